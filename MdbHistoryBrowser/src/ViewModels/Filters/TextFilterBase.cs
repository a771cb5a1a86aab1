using System;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using MdbHistoryBrowser.Models;

namespace MdbHistoryBrowser.ViewModels.Filters
{
    /// <summary>
    /// Compares a text column with Text; nothing is compared before a text is given.
    /// </summary>
    [DataContract(Name = "TextFilterBaseOf{0}", Namespace = "http://solrovan.ru")]
    public class TextFilterBase<T> : FilterBase<T, TextFilterEnum>
    {
        private string _text;

        public TextFilterBase(string propertyName, bool canDelete, Enum mark)
            : base(propertyName, canDelete, mark, TextFilterEnum.Contains)
        {
        }

        [DataMember]
        public string Text
        {
            get { return _text; }
            set { SetProperty(ref _text, value, () => Text); }
        }

        /// <summary>
        /// For an attribute condition: the attribute's name.
        /// </summary>
        [DataMember]
        public object ExtendedParams { get; set; }

        public override PhHistoryFilter GetFilter(string id)
        {
            return GetFilter(PropertyName, id);
        }

        /// <summary>
        /// The same condition on the value name of an attribute, alias being its ATTRIB_VALS row.
        /// </summary>
        public PhHistoryFilter GetAttributeFilter(string alias, string id)
        {
            return GetFilter(alias + ".Name", id);
        }

        private PhHistoryFilter GetFilter(string column, string id)
        {
            if (Text == null)
                return null;
            string name = ParameterName(id);
            string like = column + " LIKE @" + name + " ESCAPE '~'";
            switch (SelectedItem.Value)
            {
                case TextFilterEnum.Not:
                    return CreateFilter(column + " <> @" + name, name, Text);
                case TextFilterEnum.IgnoreCase:
                    return CreateFilter("LOWER(" + column + ") = LOWER(@" + name + ")", name, Text);
                case TextFilterEnum.StartsWith:
                    return CreateFilter(like, name, Escape(Text) + "%");
                case TextFilterEnum.EndsWith:
                    return CreateFilter(like, name, "%" + Escape(Text));
                case TextFilterEnum.Contains:
                    return CreateFilter(like, name, "%" + Escape(Text) + "%");
                default:
                    return CreateFilter(column + " = @" + name, name, Text);
            }
        }

        /// <summary>
        /// Marks ~, %, _ and [ with ~, so that LIKE takes them as they are.
        /// </summary>
        private static string Escape(string text)
        {
            return Regex.Replace(text, @"[~%_\[]", "~$0");
        }
    }
}
