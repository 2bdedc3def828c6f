/*
 * Hands CopyTo an event-name map of console-printing handlers for a new Button, then clicks it and
 * sets its Text so the Click and TextChanged handlers print.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using HowToCopyEventHandlers;

class Program
{
    /// <summary>
    /// Each call groups all its handlers under one new object key.
    /// </summary>
    static Dictionary<object, Delegate[]> Handlers(params string[] lines) =>
        new Dictionary<object, Delegate[]> { [new object()] = Array.ConvertAll(lines, line => (Delegate)new EventHandler((s, e) => Console.WriteLine(line))) };

    static void Main()
    {
        var button = new Button();
        new Dictionary<string, Dictionary<object, Delegate[]>>
        {
            ["Click"] = Handlers("Click handler 1", "Click handler 2"),
            ["TextChanged"] = Handlers("TextChanged handler"),
        }.CopyTo(button);
        button.PerformClick();
        button.Text = "copied";
    }
}
