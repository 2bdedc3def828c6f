using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace HowToCopyEventHandlers
{
    public static class CopyEventsHandlersExtensionMethods
    {
        public static void CopyTo(this Dictionary<string, Dictionary<object, Delegate[]>> handlers, Control destination)
        {
            var copyEventHandlers = new CopyEventHandlers();
            string key;
            foreach (var eventName in handlers.Keys)
            {
                // First throws if no mapping entry has this event name, so every key in
                // handlers must appear in KeyEventNameMapping.
                key = copyEventHandlers.KeyEventNameMapping.First(x => x.Value == eventName).Key;

                // Get the field for delegating the event response to the event's attached handlers
                FieldInfo eventField = typeof(Control).GetField(key, BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.GetField | BindingFlags.DeclaredOnly);
                // A mapped name with no matching static field on Control is skipped silently
                // rather than failing.
                if (eventField != null)
                {
                    // Get the key object that identifies the event in the handler list
                    object eventKey = eventField.GetValue(destination);

                    // The next step is to get the property that holds the collection of attached event handlers
                    // This property is "Events" and it is typically found on types that derive from System.ComponentModel.Component
                    // GetProperty searches base types too, so this finds the protected Events
                    // property that Control inherits from Component.
                    PropertyInfo propertyInfo = destination.GetType().GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance);
                    System.ComponentModel.EventHandlerList eventHandlers = (System.ComponentModel.EventHandlerList)propertyInfo.GetValue(destination, null);

                    // now copy the collection to the new control
                    var events = handlers[eventName].First().Value;

                    // AddHandler appends, so running this twice attaches each handler twice.
                    foreach (var e in events)
                        eventHandlers.AddHandler(eventKey, e);
                }
            }
        }
    }
}
