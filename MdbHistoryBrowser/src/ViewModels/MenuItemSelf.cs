/*
 * Menu model for the filter field menus: each MenuItemSelf holds a header, a command, a parameter
 * and an ordered list of children, where null entries mark separators. Checking an item that is
 * not optional first clears its checked non-optional siblings, so within one parent they act like
 * radio buttons. Optional items keep their own state and leave their siblings alone. The two
 * subclasses add data for command handlers to read: a property name with a sort order, or an enum
 * value. All three are data contracts whose names take in their generic type arguments.
 */
using Solrovan.Practices.Prism.Extender;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace MdbHistoryBrowser.ViewModels
{
    /// <summary>
    /// Элемент меню расширенный для свойств 
    /// </summary>
    /// <typeparam name="T"></typeparam>
    [DataContract(IsReference = false, Namespace = "http://solrovan.ru", Name = "PropertyMenuItemSelfOf{0}")]
    public class PropertyMenuItemSelf<T> : MenuItemSelf<T> 
    {
        /// <summary>
        /// Sort key; FilterTreeNodeBase.GetRootMenuItems orders menu items by it, then by header.
        /// </summary>
        [DataMember]
        public readonly int Order;
        /// <summary>
        /// Name of the property the item stands for, passed to the filter created when the item is
        /// chosen.
        /// </summary>
        [DataMember]
        public readonly string PropertyName;
        public PropertyMenuItemSelf(string propName, string header, int order, DelegateCommand<MenuItemSelf<T>> command, T parameter, bool isCheckable = true, bool isChecked = false, bool isOptional = false)
            : base(header, command, parameter, isCheckable, isChecked, isOptional)
        {
            Order = order;
            PropertyName = propName;
        }
    }
    /// <summary>
    /// Элемент меню расширенный для перечислений
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <typeparam name="U"></typeparam>
    [DataContract(IsReference = false, Namespace = "http://solrovan.ru", Name = "EnumMenuItemSelfOf{0}{1}")]
    public class EnumMenuItemSelf<T, U> : MenuItemSelf<T> where U : struct
    {
        /// <summary>
        /// Enum value carried by the item for whatever handles its command.
        /// </summary>
        [DataMember]
        public readonly U EnumValue;
        public EnumMenuItemSelf(string header, U enumValue, DelegateCommand<MenuItemSelf<T>> command, T parameter, bool isCheckable = true, bool isChecked = false, bool isOptional = false)
            : base(header, command, parameter, isCheckable, isChecked, isOptional)
        {
            EnumValue = enumValue;
        }
    }
    /// <summary>
    /// Элемент меню в том числе и с дочерними элементами
    /// </summary>
    /// <typeparam name="T"></typeparam>
    [DataContract(IsReference = false, Namespace = "http://solrovan.ru", Name = "MenuItemSelfOf{0}")]
    public class MenuItemSelf<T> : ObservableObject
    {
        /// <summary>
        /// Used both as the serialized name of _isChecked and in change notifications, so the two
        /// match.
        /// </summary>
        private const string _isCheckedProperty = "IsChecked";

        #region Data members
        [DataMember]
        public string Header { get; private set; }
        [DataMember]
        public bool IsOptional { get; set; }
        [DataMember]
        public bool IsCheckable { get; private set; }
        [DataMember(Name = _isCheckedProperty, EmitDefaultValue = true)]
        private bool _isChecked = false;
        /// <summary>
        /// Set only by the full constructor; header-only items keep default(T).
        /// </summary>
        [DataMember]
        public readonly T Parameter;
        /// <summary>
        /// Children in insertion order; null entries are separators from AddSeparator, so readers
        /// of Childrens must skip nulls.
        /// </summary>
        [DataMember]
        private List<MenuItemSelf<T>> _childrens = new List<MenuItemSelf<T>>();
        #endregion

        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                if (_isChecked != value)
                {
                    // Clears this item and any checked non-optional sibling before the new value
                    // is stored; e.g. with A checked, setting B to true clears A, then stores true
                    // in B.
                    SetIsUnChecked(true);
                    _isChecked = value;
                    RaisePropertyChanged(_isCheckedProperty);//делегат - нельзя
                }
            }
        }
        /// <summary>
        /// Родительский элемент
        /// </summary>
        public MenuItemSelf<T> Parent { get; private set; }
        /// <summary>
        /// Дочерние элементы
        /// </summary>
        public IEnumerable<MenuItemSelf<T>> Childrens { get { return _childrens; } }
        /// <summary>
        /// Добавить разделитель элементов
        /// </summary>
        public void AddSeparator()
        {
            // A null entry stands for a separator.
            _childrens.Add(null);
        }
        /// <summary>
        /// Добавить дочерний элемент
        /// </summary>
        /// <param name="child"></param>
        public void AddChildItem(MenuItemSelf<T> child)
        {
            // An item can belong to only one parent.
            if (child.Parent != null)
                throw new ArgumentException("Link on parent item must be a null");

            child.Parent = this;

            // An item already in the list is rejected.
            if (_childrens.Contains(child))
                throw new ArgumentException("Child item is already added in collection");
            _childrens.Add(child);
        }
        /// <summary>
        /// Сбросить значение
        /// </summary>
        /// <param name="updateFromParent"></param>
        private void SetIsUnChecked(bool updateFromParent)
        {
            // Если опциональное свойство, то не сбрасываем 
            if (IsOptional)
            {
                return;
            }

            // Only the call from the IsChecked setter walks the siblings; the nested calls pass
            // false, so they clear just their own item and do not recurse.
            if (updateFromParent)
            {
                // Ищем в родителских элементах все выбранные и сбрасываем
                MenuItemSelf<T> parent = Parent;
                if (parent != null)
                {
                    // Separators are null and skipped; optional siblings return early in their own
                    // call and stay checked.
                    foreach (MenuItemSelf<T> item in parent.Childrens)
                    {
                        if (item != null &&
                            item.IsChecked)
                        {
                            item.SetIsUnChecked(false);
                        }
                    }
                }
            }

            // The view is notified of false here, before the setter stores and announces the new
            // value.
            _isChecked = false;
            RaisePropertyChanged(_isCheckedProperty);
        }
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="header"></param>
        public MenuItemSelf(string header = null)
        {
            // A header-only item has no command or parameter; GetRootMenuItems uses one as the
            // menu root.
            Header = header;
        }
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="header"></param>
        /// <param name="command"></param>
        /// <param name="parameter"></param>
        /// <param name="isCheckable"></param>
        /// <param name="isChecked"></param>
        /// <param name="isOptional"></param>
        public MenuItemSelf(string header, DelegateCommand<MenuItemSelf<T>> command, T parameter, bool isCheckable = true, bool isChecked = false, bool isOptional = false)
        {
            if (string.IsNullOrEmpty(Header = header))
                throw new ArgumentNullException("Header can not be a null or empty");

            IsCheckable = isCheckable;
            // Runs while Parent is still null and IsOptional still false, so it only resets this
            // item before storing the value.
            IsChecked = isChecked;
            IsOptional = isOptional;

            if ((Command = command) == null)
                throw new ArgumentNullException("Command can not be a null");

            if ((Parameter = parameter) == null)
                throw new ArgumentNullException("Parameter can not be a null");
        }

        /// <summary>
        /// Команда
        /// </summary>
        public DelegateCommand<MenuItemSelf<T>> Command { get; private set; }
        /// <summary>
        /// Параметр команды
        /// </summary>
        public MenuItemSelf<T> CommandParameter { get; set; }
    }
}
