/*
 * Base for nodes of a tree of history filters, in which each node holds one filter action over the
 * public properties of T. A node offers a menu, built by reflection over T, whose items run
 * FieldCommand. Choosing an item replaces the node's FilterAction with a filter that matches the
 * property type, or with a combiner for a group. Each field choice, and any property change on the
 * current filter action, calls UpdateParentState. GetFilter walks the subtree from this node and
 * folds the child filters of combiner nodes into one PhHistoryFilter, and derived classes can take
 * over any node through GetFilterExtended.
 */
using Solrovan.Practices.Prism.Extender.ICSharpCodeTreeView;
using MdbHistoryBrowser.Models;
using MdbHistoryBrowser.ViewModels.Filters;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace MdbHistoryBrowser.ViewModels
{    
    /// <summary>
    /// Базовый класс для элемента дерева фильтров
    /// </summary>
    /// <typeparam name="T"></typeparam>
    [DataContract(IsReference = true, Namespace = "http://solrovan.ru")]
    public abstract class FilterTreeNodeBase<T> : SharpTreeNodeWithState
    {
        #region Data members
        /// <summary>
        /// Serves both as the serialized member name and as the property-changed name, so the two
        /// stay in step.
        /// </summary>
        private const string _fieldViewProp = "FieldView";
        [DataMember(Name = _fieldViewProp)]
        private string _fieldView;

        /// <summary>
        /// Cache for RootFieldNode; protected so derived classes can fill or replace it.
        /// </summary>
        protected MenuItemSelf<Type> _rootFieldNode;

        /// <summary>
        /// Действие фильтра
        /// </summary>
        internal const string FilterActionProp = "FilterAction";
        private FilterBase<T> _filterAction;
        #endregion
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="filterAction"></param>
        /// <param name="fieldView"></param>
        /// <param name="enabledContextMenuCommand"></param>
        protected FilterTreeNodeBase(FilterBase<T> filterAction, string fieldView, bool enabledContextMenuCommand = true)
        {
            // Assigned through the property so the change handler is attached to the initial
            // filter as well.
            if ((FilterAction = filterAction) == null)
                throw new ArgumentNullException("Filter Action can not be a null");

            if (string.IsNullOrEmpty(_fieldView = fieldView))
                throw new ArgumentException("Field View can not be a null or empty");

            _enabledContextMenuCommand = enabledContextMenuCommand;

            IsExpanded = true;
        }
        /// <summary>
        /// Значения полей
        /// </summary>
        public string FieldView
        {
            get
            {
                return _fieldView;
            }
            set
            {
                if (_fieldView != value)
                {
                    _fieldView = value;
                    RaisePropertyChanged(_fieldViewProp);
                }
            }
        }
        /// <summary>
        /// Получение всего меню
        /// </summary>
        public virtual MenuItemSelf<Type> RootFieldNode
        {
            get
            {
                if (_rootFieldNode == null)
                {
                    // Built once with the group entry included and then reused, so later reads
                    // share the same menu items and their checked state.
                    _rootFieldNode = GetRootMenuItems(typeof(T), true);
                }
                return _rootFieldNode;
            }
        }

        /// <summary>
        /// Создание выпадающего меню 
        /// </summary>
        protected MenuItemSelf<Type> GetRootMenuItems(Type t, bool addGroup = true)
        {
            MenuItemSelf<Type> root = new MenuItemSelf<Type>();

            // The group entry carries typeof(CombinerFilter<T>) as its parameter, which
            // FieldCommandHandler recognises and uses to create a combiner instead of a property
            // filter.
            if (addGroup)
            { 
                // Добавляем группу
                root.AddChildItem(new MenuItemSelf<Type>(Properties.Resources.Group, FieldCommand, typeof(CombinerFilter<T>)));
                // Добавляем сепаратор
                root.AddSeparator();
            }

            List<PropertyMenuItemSelf<Type>> colMenuItem = new List<PropertyMenuItemSelf<Type>>();
            // Only public instance properties are listed, inherited ones included.
            foreach (System.Reflection.PropertyInfo info in t.GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
            {
                int order = 0;
                string description = string.Empty;
                Helpers.DescriptionExtendedAttribute attrEx;
                // The extended attribute supplies the sort order and a description; a plain
                // DescriptionAttribute, when also present, overrides only the description.
                if((attrEx = info.GetCustomAttributes(typeof(Helpers.DescriptionExtendedAttribute), false).SingleOrDefault() as Helpers.DescriptionExtendedAttribute) != null)
                {
                    order = attrEx.Order;
                    description = attrEx.Description;
                }
                DescriptionAttribute attr;
                if ((attr = info.GetCustomAttributes(typeof(DescriptionAttribute), false).SingleOrDefault() as DescriptionAttribute) != null)
                {
                    description = attr.Description;
                }
                // Properties without any description are logged and left out of the menu.
                if(string.IsNullOrEmpty(description))
                {
                    Solrovan.Sys.DebugLog.DoDbgLog("MdbHistoryBrowser",
                        "GetRootMenuItems",
                        string.Format("{0}: Description of property can not be a null or empty", "MdbHistoryBrowser"),
                        Solrovan.Sys.EVT_LOG_TYPE.EVL_DBG_LOG_ERROR);
                    continue;
                }
                PropertyMenuItemSelf<Type> item = new PropertyMenuItemSelf<Type>(info.Name, description, order, FieldCommand, info.PropertyType);
                colMenuItem.Add(item);
            }

            // Sorted by Order, then by header; e.g. (2, "B"), (1, "Z"), (1, "A") come out as "A",
            // "Z", "B", and properties without the extended attribute have order 0 and come first.
            foreach (PropertyMenuItemSelf<Type> item in colMenuItem.OrderBy(o => o.Order).ThenBy(o => o.Header))
            {
                root.AddChildItem(item);
            }
            return root;
        }

        /// <summary>
        /// Действие фильтра
        /// </summary>
        [DataMember(Name = FilterActionProp, EmitDefaultValue = true)]
        public FilterBase<T> FilterAction
        {
            get
            {
                return _filterAction;
            }
            set
            {
                // The old filter is unhooked before the new one is hooked, so a replaced filter no
                // longer calls UpdateParentState on this node.
                if (_filterAction == value)
                    return;
                if (_filterAction != null)
                    _filterAction.PropertyChanged -= FilterActionPCH;

                _filterAction = value;
                if (_filterAction != null)
                    _filterAction.PropertyChanged += FilterActionPCH;

                RaisePropertyChanged(FilterActionProp);
            }
        }
        /// <summary>
        /// Обновить 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FilterActionPCH(object sender, PropertyChangedEventArgs e)
        {
            UpdateParentState();
        }
        #region Commands

        /// <summary>
        /// Serialized with the node, so the menu's enabled state is saved and restored along with
        /// it.
        /// </summary>
        [DataMember]
        private bool _enabledContextMenuCommand;
        /// <summary>
        /// Включение\выключение контекстного меню
        /// </summary>
        public bool EnabledContextMenuCommand
        {
            get
            {
                return _enabledContextMenuCommand;
            }
            set
            {
                if(_enabledContextMenuCommand != value)
                {
                    _enabledContextMenuCommand = value;
                    // Lets menu items bound to FieldCommand re-query whether they are enabled.
                    FieldCommand.RaiseCanExecuteChanged();
                }
            }
        }
        protected DelegateCommand<MenuItemSelf<Type>> _fieldCommand;
        /// <summary>
        /// Команда с параметром
        /// </summary>
        public virtual DelegateCommand<MenuItemSelf<Type>> FieldCommand
        {
            get
            {
                if (_fieldCommand == null)
                {
                    _fieldCommand = new DelegateCommand<MenuItemSelf<Type>>((a) => 
                    {
                        FieldCommandHandler(a);
                    },
                    (p)=>
                    {
                        return EnabledContextMenuCommand;
                    });
                }
                return _fieldCommand;
            }
        }
        /// <summary>
        /// Обработчик команды Field
        /// </summary>
        /// <param name="menuItem"></param>
        protected void FieldCommandHandler(MenuItemSelf<Type> menuItem)
        {
            // FieldView takes the header even when the item is rejected below and FilterAction
            // stays as it was.
            FieldView = menuItem.Header;
            Type t = menuItem.Parameter;

            if (t == null)
                return;
            TypeCode typeCode = Type.GetTypeCode(t);

            PropertyMenuItemSelf<Type> item = menuItem as PropertyMenuItemSelf<Type>;
            // Besides property items, only the group entry, whose parameter is the combiner type,
            // gets past this check.
            if (item == null && t != _combinerFilterType)
                return;

            // The property name is null only for the group entry, which reaches the combiner
            // branch.
            string propName = item?.PropertyName;
            // The type code picks the filter: int gives IntFilter, DateTime gives DateFilter and
            // string gives TextFilterBase. An enum whose underlying type is int also reports
            // Int32. Nullable types such as int? report Object and fall to default, where only the
            // combiner type sets a new action, so they keep the previous FilterAction.
            switch (typeCode)
            {
                case TypeCode.Int32:
                    FilterAction = new IntFilter<T>(propName, null);
                    break;
                case TypeCode.DateTime:
                    FilterAction = new DateFilter<T>(propName, this);
                    break;
                case TypeCode.String:
                    FilterAction = new TextFilterBase<T>(propName, true, null);
                    break;
                default:
                    if (t == _combinerFilterType)
                    {
                        FilterAction = new CombinerFilter<T>();
                        break;
                    }
                    break;
            }
            UpdateParentState();
        }
        #endregion
        /// <summary>
        /// Получить фильтр
        /// </summary>
        /// <returns></returns>
        public Models.PhHistoryFilter GetFilter()
        {
            return GetFilter(this, string.Empty);
        }

        /// <summary>
        /// Получить фильтр расширенный
        /// </summary>
        /// <param name="currentFilterBase"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        protected abstract Models.PhHistoryFilter GetFilterExtended(FilterBase<T> currentFilterBase, string id);

        /// <summary>
        /// Static per closed generic type, so each T is compared against its own
        /// CombinerFilter&lt;T&gt;.
        /// </summary>
        private static readonly Type _combinerFilterType = typeof(CombinerFilter<T>);
        /// <summary>
        /// Получить фильтр
        /// </summary>
        /// <param name="currentNode"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        private Models.PhHistoryFilter GetFilter(FilterTreeNodeBase<T> currentNode, string id)
        {
            FilterBase<T> curFilter = currentNode.FilterAction;
            if (curFilter == null)
                return null;

            // A derived class can return a filter here to replace the default handling of any
            // node, combiners included.
            Models.PhHistoryFilter extendFilter = GetFilterExtended(curFilter, id);
            if (extendFilter != null)
                return extendFilter;

            CombinerFilter<T> combinerFilter = curFilter as CombinerFilter<T>;
            // A non-combiner filter produces its own result for the id, and that node's children
            // are not visited.
            if (combinerFilter == null)
                return curFilter.GetFilter(id);

            int children = currentNode.Children.Count;
            // An empty group contributes nothing, so its parent skips it.
            if (children == 0)
                return null;

            Models.PhHistoryFilter curResult = null;
            // Child results are folded left to right with the group's operator, skipping children
            // whose action or result is null; for results A, null, C the group yields A combined
            // with C, and a single result is returned as is.
            for (int i = 0; i < children; i++)
            {
                // Every child must be a FilterTreeNodeBase<T>, or the cast throws.
                FilterTreeNodeBase<T> child = (FilterTreeNodeBase<T>)currentNode.Children[i];
                if (child.FilterAction != null)
                {
                    // Ids are string concatenations. Root children are "0_" and "1_", and the
                    // children of "1_" are "1_0_" and "1_1_".
                    Models.PhHistoryFilter childResult = GetFilter(child, id + i + "_");
                    if (childResult != null)
                    {
                        if (curResult == null)
                            curResult = childResult;
                        else
                            curResult = curResult.CombineFilter(childResult, combinerFilter.SelectedItem.Value);
                    }
                }
            }
            return curResult;
        }

  }
}
