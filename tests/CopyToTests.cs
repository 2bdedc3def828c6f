/*
 * xUnit tests for CopyTo and CopyEventHandlers. Copied handlers must run in order when the Button
 * raises Click and TextChanged. Every mapping key must name a static non-public Control field. An
 * event name with no mapping must make CopyTo throw InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using HowToCopyEventHandlers;
using Xunit;

public class CopyToTests
{
    static Dictionary<string, Dictionary<object, Delegate[]>> Handlers(string eventName, params EventHandler[] handlers) =>
        new Dictionary<string, Dictionary<object, Delegate[]>> { [eventName] = new Dictionary<object, Delegate[]> { [new object()] = handlers } };

    [Fact]
    public void CopiedHandlersRunWhenTheDestinationRaisesTheirEvent()
    {
        var ran = new List<string>();
        var button = new Button();
        Handlers("Click", (s, e) => ran.Add("click 1"), (s, e) => ran.Add("click 2")).CopyTo(button);
        // The lambda reads button.Text only when it is raised, so its entry records the value just
        // assigned, "new".
        Handlers("TextChanged", (s, e) => ran.Add("text " + button.Text)).CopyTo(button);

        button.PerformClick();
        button.Text = "new";

        Assert.Equal(new[] { "click 1", "click 2", "text new" }, ran);
    }

    [Fact]
    public void MappingKeysAreControlsEventKeyFields()
    {
        var mapping = new CopyEventHandlers().KeyEventNameMapping;

        Assert.Contains("TextChanged", mapping.Values);
        foreach (var key in mapping.Keys)
            Assert.NotNull(typeof(Control).GetField(key, BindingFlags.NonPublic | BindingFlags.Static));
    }

    [Fact]
    public void UnmappedEventNameThrows()
    {
        // The call passes no handlers, leaving an empty delegate array under the name.
        Assert.Throws<InvalidOperationException>(() => Handlers("NoSuchEvent").CopyTo(new Button()));
    }
}
