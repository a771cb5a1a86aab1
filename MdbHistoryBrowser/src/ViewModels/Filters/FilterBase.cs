using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Solrovan;
using Solrovan.Helpers;
using Solrovan.Practices.Prism.Extender;
using MdbHistoryBrowser.Models;

namespace MdbHistoryBrowser.ViewModels.Filters
{
    /// <summary>
    /// The condition of one node of the filter tree, on the column PropertyName. GetFilter gives it
    /// as a WHERE fragment whose parameters carry the node's id, or null while it has nothing to
    /// compare.
    /// </summary>
    [DataContract(Name = "FilterBaseOf{0}", Namespace = "http://solrovan.ru")]
    [KnownType(nameof(GetKnownTypes))]
    public abstract class FilterBase<T> : ObservableObject
    {
        protected FilterBase(string propertyName, bool canDelete, Enum mark)
        {
            PropertyName = propertyName;
            CanDelete = canDelete;
            Mark = mark;
        }

        [DataMember]
        public string PropertyName { get; private set; }

        /// <summary>
        /// False for a condition that belongs to another, such as the parts of a NameValue pair.
        /// </summary>
        [DataMember]
        public bool CanDelete { get; set; }

        /// <summary>
        /// The menu choice the condition was made from (FilteredProperties or FilteredAttributes), or
        /// null for a column of PH_HISTORY itself.
        /// </summary>
        [DataMember]
        public Enum Mark { get; private set; }

        public abstract PhHistoryFilter GetFilter(string id);

        /// <summary>
        /// The parameter of the node with this id, e.g. PH_ID_10.
        /// </summary>
        protected string ParameterName(string id)
        {
            return PropertyName + "_" + id;
        }

        protected static PhHistoryFilter CreateFilter(string sql, string parameterName, object value)
        {
            PhHistoryFilter filter = new PhHistoryFilter();
            filter.StringBuilder.Append(sql);
            filter.DynamicParameters.Add(parameterName, value);
            return filter;
        }

        /// <summary>
        /// Every condition a saved tree may hold, and the marks.
        /// </summary>
        private static IEnumerable<Type> GetKnownTypes()
        {
            return new[]
            {
                typeof(CombinerFilter<T>), typeof(IntFilter<T>), typeof(NullableIntFilter<T>), typeof(DateFilter<T>),
                typeof(TextFilterBase<T>), typeof(TextFilterWithData<T>), typeof(ComboBoxFilter<T, string>),
                typeof(ComboBoxFilter<T, MediaType>), typeof(ComboboxFilter4Action), typeof(NameValueFilter),
                typeof(FilteredProperties), typeof(FilteredAttributes)
            };
        }
    }

    /// <summary>
    /// A condition with an operator chosen from the values of TEnum.
    /// </summary>
    [DataContract(Name = "FilterBaseOf{0}{1}", Namespace = "http://solrovan.ru")]
    public abstract class FilterBase<T, TEnum> : FilterBase<T> where TEnum : struct, Enum
    {
        [DataMember(Name = "SelectedItem")]
        private TEnum _selectedValue;

        protected FilterBase(string propertyName, bool canDelete, Enum mark, TEnum selectedValue)
            : base(propertyName, canDelete, mark)
        {
            _selectedValue = selectedValue;
        }

        /// <summary>
        /// Every operator with its description.
        /// </summary>
        public IEnumerable<KeyValuePair<string, TEnum>> Items
        {
            get { return Enum.GetValues(typeof(TEnum)).Cast<TEnum>().Select(Item).ToList(); }
        }

        public KeyValuePair<string, TEnum> SelectedItem
        {
            get { return Item(_selectedValue); }
            set
            {
                if (EqualityComparer<TEnum>.Default.Equals(_selectedValue, value.Value))
                    return;
                _selectedValue = value.Value;
                RaisePropertyChanged(nameof(SelectedItem));
            }
        }

        private static KeyValuePair<string, TEnum> Item(TEnum value)
        {
            return new KeyValuePair<string, TEnum>(((Enum)value).GetDescription(), value);
        }
    }
}
