using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using MdbHistoryBrowser.Models;

namespace MdbHistoryBrowser.ViewModels.Filters
{
    /// <summary>
    /// Compares a column with one of the values offered.
    /// </summary>
    [DataContract(Name = "ComboBoxFilterBaseOf{0}", Namespace = "http://solrovan.ru")]
    public abstract class ComboBoxFilterBase<T> : FilterBase<T, ComboBoxFilterEnum>
    {
        protected ComboBoxFilterBase(string propertyName, Enum mark)
            : base(propertyName, true, mark, ComboBoxFilterEnum.Equal)
        {
        }

        public abstract IEnumerable Values { get; }

        public abstract object SelectedValue { get; set; }

        /// <summary>
        /// The chosen value as the column holds it; null while none is chosen.
        /// </summary>
        protected abstract object ParameterValue { get; }

        public override PhHistoryFilter GetFilter(string id)
        {
            if (ParameterValue == null)
                return null;
            string name = ParameterName(id);
            string op = SelectedItem.Value == ComboBoxFilterEnum.Not ? "<>" : "=";
            return CreateFilter(string.Format("{0} {1} @{2}", PropertyName, op, name), name, ParameterValue);
        }
    }

    /// <summary>
    /// Offers every value of an enum TValue, or the values it is given.
    /// </summary>
    [DataContract(Name = "ComboBoxFilterOf{0}{1}", Namespace = "http://solrovan.ru")]
    public class ComboBoxFilter<T, TValue> : ComboBoxFilterBase<T>
    {
        [DataMember(Name = "Values")]
        private List<TValue> _values;
        [DataMember(Name = "SelectedValue")]
        private TValue _selectedValue;

        public ComboBoxFilter(string propertyName, Enum mark)
            : this(propertyName, mark, typeof(TValue).IsEnum ? Enum.GetValues(typeof(TValue)).Cast<TValue>() : Enumerable.Empty<TValue>())
        {
        }

        public ComboBoxFilter(string propertyName, Enum mark, IEnumerable<TValue> values)
            : base(propertyName, mark)
        {
            _values = values.ToList();
            _selectedValue = _values.FirstOrDefault();
        }

        public override IEnumerable Values => _values;

        public override object SelectedValue
        {
            get { return _selectedValue; }
            set
            {
                if (Equals(_selectedValue, value))
                    return;
                _selectedValue = (TValue)value;
                RaisePropertyChanged(nameof(SelectedValue));
            }
        }

        /// <summary>
        /// An enum value is kept in the text column Value as its number.
        /// </summary>
        protected override object ParameterValue
        {
            get
            {
                Enum enumValue = _selectedValue as Enum;
                return enumValue == null ? (object)_selectedValue : Convert.ToInt32(enumValue).ToString(CultureInfo.InvariantCulture);
            }
        }
    }

    /// <summary>
    /// The action of a change: OP_Code, one of PH_HISTORY_ACTION.
    /// </summary>
    [DataContract(Name = "ComboboxFilter4Action", Namespace = "http://solrovan.ru")]
    public class ComboboxFilter4Action : ComboBoxFilter<PH_HISTORY, PH_HISTORY_ACTION>
    {
        public ComboboxFilter4Action()
            : base("OP_Code", null)
        {
        }

        /// <summary>
        /// OP_Code is a tinyint: the action goes as its byte.
        /// </summary>
        protected override object ParameterValue => (byte)(PH_HISTORY_ACTION)SelectedValue;
    }
}
