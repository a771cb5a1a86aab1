using System.Globalization;

namespace MdbHistoryBrowser.Models
{
    /// <summary>
    /// One entry of a change as the detail window shows it: a name and a value.
    /// </summary>
    public abstract class PhHistoryItem
    {
        public abstract PhHistoryType PhType { get; }

        public abstract string Name { get; }

        public abstract string Value { get; }
    }

    /// <summary>
    /// A named value: a changed property of the item, or a field such as the item's title.
    /// </summary>
    public class PhHistoryField : PhHistoryItem
    {
        private readonly PhHistoryType _phType;
        private readonly string _name;
        private readonly string _value;

        public PhHistoryField(string name, string value, PhHistoryType phType = PhHistoryType.Fields)
        {
            _name = name;
            _value = value;
            _phType = phType;
        }

        public override PhHistoryType PhType => _phType;

        public override string Name => _name;

        public override string Value => _value;
    }

    /// <summary>
    /// A changed attribute: the row gives the ATTRIB_VALS ID, AttributeItem its names once read.
    /// </summary>
    public class PhHistoryAttribute : PhHistoryItem
    {
        public PhHistoryAttribute(PH_HISTORY row)
        {
            Row = row;
        }

        public PH_HISTORY Row { get; }

        public AttributeItem AttributeItem { get; set; }

        /// <summary>
        /// Whether the attribute value was added or deleted.
        /// </summary>
        public PH_HISTORY_ACTION Action => (PH_HISTORY_ACTION)Row.OP_Code;

        public override PhHistoryType PhType => PhHistoryType.Attributes;

        public override string Name => AttributeItem?.AttrName ?? Row.AttrVal_ID.Value.ToString(CultureInfo.InvariantCulture);

        public override string Value => AttributeItem?.ValueName ?? Row.Value;
    }
}
