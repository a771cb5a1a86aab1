using System;
using System.ComponentModel;
using System.Reflection;

namespace Solrovan.Helpers
{
    public static class EnumDescription
    {
        /// <summary>
        /// The text of the value's DescriptionAttribute (a LocalizedDescriptionAttribute reads it
        /// from its resources), or the value's name when it has none.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            DescriptionAttribute attribute = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return attribute == null ? value.ToString() : attribute.Description;
        }
    }
}
