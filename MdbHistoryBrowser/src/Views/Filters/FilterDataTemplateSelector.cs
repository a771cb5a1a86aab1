/*
 * Chooses the data template that edits a filter action according to the action's concrete type.
 * Each template is looked up by resource key from the container element's resources. A date filter
 * set to Between gets a template with two dates. Filter types not tested for get an empty
 * template, and items that are not FilterBase<T> get null.
 */
using MdbHistoryBrowser.ViewModels.Filters;
using System;
using System.Windows;
using System.Windows.Controls;

namespace MdbHistoryBrowser.Views.Filters
{
    public class FilterDataTemplateSelector<T> :DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            DataTemplate template = null;
            FilterBase<T> filterAction = item as FilterBase<T>;
            // Returning null lets WPF use its default presentation for items that are not filters.
            if (filterAction == null)
                return template;

            FrameworkElement element = container as FrameworkElement;

            // The type tests run in order and the first match wins, so TextFilterWithData<T> is
            // tested ahead of TextFilterBase<T>.
            if (filterAction is TextFilterWithData<T>)
                template = GetDataTemplateFromString(element, "TextFilterWithDataInstance");
            else if (filterAction is TextFilterBase<T>)
                template = GetDataTemplateFromString(element, "TextFilterInstance");
            else if (filterAction is DateFilter<T>)
            {
                if (((DateFilter<T>)filterAction).SelectedItem.Value == DataFilterEnum.Between)
                    template = GetDataTemplateFromString(element, "DoubleDateFilterInstance");
                else
                    template = GetDataTemplateFromString(element, "DateFilterInstance");
            }
            else if (filterAction is IntFilter<T>)
            {
                template = GetDataTemplateFromString(element, "IntegerFilterInstance");
            }
            else if (filterAction is ComboBoxFilterBase<T>)
            {
                template = GetDataTemplateFromString(element, "ComboboxFilterInstance");
            }
            else
            {
                template = GetDataTemplateFromString(element, "EmptyDataTemplate");
            }
            return template;
        }

        private static DataTemplate GetDataTemplateFromString(FrameworkElement element, string resourceKey)
        {
            if (element == null || string.IsNullOrEmpty(resourceKey))
                throw new ArgumentNullException();

            // FindResource searches the element, its ancestors and the application resources, and
            // throws if the key is missing; a resource that exists but is not a DataTemplate leads
            // to the InvalidCastException below.
            DataTemplate template = element.FindResource(resourceKey) as DataTemplate;
            if (template == null)
                throw new System.InvalidCastException();

            return template;
        }
    }
}
