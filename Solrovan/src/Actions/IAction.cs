using System;
using System.Collections.Generic;
using System.Drawing;

namespace Solrovan.Actions
{
    /// <summary>
    /// A command that a plugin offers to the host: a menu item or a hot key. The host shows Text
    /// and Image, and calls Execute when the user picks it.
    /// </summary>
    public interface IAction
    {
        string ID { get; }
        string Text { get; }
        Image Image { get; }
        void Execute();
    }

    /// <summary>
    /// A plugin that adds actions to the places (sites) named by its Extender attributes. The host
    /// asks it once per site; any_object is what the actions are for, or null.
    /// </summary>
    public interface IActionExtender
    {
        IEnumerable<IAction> GetActionsFor(Object any_object);
    }
}
