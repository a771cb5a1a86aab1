using System;
using System.Globalization;
using System.Windows.Data;
using Solrovan.Helpers;

namespace Solrovan.Practices.Prism.Extender.Xaml
{
    /// <summary>
    /// Shows an enum value by its description; any other value as it is.
    /// </summary>
    public class EnumDescriptionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Enum enumValue = value as Enum;
            return enumValue == null ? value : enumValue.GetDescription();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
