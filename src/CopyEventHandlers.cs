using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace HowToCopyEventHandlers
{
    public class CopyEventHandlers
    {
        // Maps the name of the static field that Control keys an event's handlers by to the event's name:
        // Mono names it ClickEvent, the .NET Framework EventClick, or EventText for TextChanged.
        public Dictionary<string, string> KeyEventNameMapping { get; } = new Dictionary<string, string>();

        public CopyEventHandlers()
        {
            var fields = typeof(Control).GetFields(BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.DeclaredOnly).Select(f => f.Name).ToList();
            foreach (var e in typeof(Control).GetEvents())
            {
                var key = new[] { e.Name + "Event", "Event" + e.Name, "Event" + e.Name.Replace("Changed", "") }.FirstOrDefault(fields.Contains);
                if (key != null)
                    KeyEventNameMapping[key] = e.Name;
            }
        }
    }
}
