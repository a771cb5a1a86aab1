// Stand-in for the maker's MatrixTypes library: the items that a router matrix keeps by id
// (macros, presets, meters) and the state of an item while a request about it is under way.
using System;
using System.Collections.Generic;

namespace MatrixTypes
{
    public enum ItemState
    {
        None,
        Creating,
        Updating,
        Removing
    }

    public interface ICustomItem
    {
        string Id { get; set; }
        string UserName { get; set; }
        ItemState State { get; set; }
    }

    /// <summary>
    /// An item with nothing but its id and name, such as a preset.
    /// </summary>
    public class CustomItem : ICustomItem
    {
        public string Id { get; set; }
        public string UserName { get; set; }
        public ItemState State { get; set; }
    }

    /// <summary>
    /// A macro: the presets that it applies, in order.
    /// </summary>
    public class MacrosItem : CustomItem, ICloneable
    {
        public List<string> Presets { get; set; } = new List<string>();

        public object Clone()
        {
            MacrosItem clone = (MacrosItem)MemberwiseClone();
            clone.Presets = new List<string>(Presets);
            return clone;
        }
    }
}
