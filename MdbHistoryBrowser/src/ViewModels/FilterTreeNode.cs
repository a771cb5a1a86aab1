/*
 * Represents a node in a tree of filters over PH_HISTORY rows, editable from a context menu of
 * fields. The field menu is built from the IPH_HISTORY properties, the FilteredProperties values
 * and the attribute names the provider reports. Picking a menu item runs FieldCommand, which
 * clears the node's children and sets a FilterAction that matches the item's kind. Anything it
 * does not handle goes to the base FieldCommandHandler. GetFilterExtended then wraps each filter's
 * SQL text in an EXISTS subquery tied to the row's GroupID. The main view and provider must be
 * set, by a constructor or SetContext, before the menu is built.
 */
using Solrovan.Helpers;
using Solrovan.Practices.Prism.Extender.View;
using MdbHistoryBrowser.Models;
using MdbHistoryBrowser.Properties;
using MdbHistoryBrowser.ViewModels.Filters;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Runtime.Serialization;

namespace MdbHistoryBrowser.ViewModels
{
    /// <summary>
    /// With IsReference set, the data contract serializer keeps object identity, so a node reached
    /// through several references is written once and comes back as one object.
    /// </summary>
    [DataContract(Namespace = "http://solrovan.ru", IsReference = true)]
    class FilterTreeNode : FilterTreeNodeBase<PH_HISTORY>
    {
        /// <summary>
        /// Neither field carries a DataMember attribute, so both are null after deserialization
        /// until SetContext runs. They are only passed into the filters FieldCommand creates, and
        /// _provider also supplies the attribute names for the menu.
        /// </summary>
        IView _mainView;
        PhHistoryProvider _provider;

        public FilterTreeNode(IView main_view, PhHistoryProvider provider, FilterBase<PH_HISTORY> filterBase, string fieldView, bool enabledContextMenuCommand = true)
            : base(filterBase, fieldView, enabledContextMenuCommand)
        {
            _mainView = main_view;
            _provider = provider;
        }

        /// <summary>
        /// Builds a group node: an AND combiner labelled with Resources.Group, with no field chosen
        /// yet.
        /// </summary>
        public FilterTreeNode(IView main_view, PhHistoryProvider provider, bool enabledContextMenuCommand = true) 
            : this(main_view, provider, new CombinerFilter<PH_HISTORY>(CombinerFilterEnum.And, true), Resources.Group, enabledContextMenuCommand)
        {
        }

        public override MenuItemSelf<Type> RootFieldNode
        {
            get 
            {
                // The menu is built on the first read and then reused while the field stays set.
                // Attribute names the provider gains after that do not show up in it.
                if (_rootFieldNode == null)
                    _rootFieldNode = GetRootFieldNodeExtended(true);

                return _rootFieldNode;
            }
        }
        /// <summary>
        /// Hands the main view and the provider to this node and the nodes below it, which a tree
        /// read from a file does not hold.
        /// </summary>
        internal void SetContext(IView main_view, PhHistoryProvider provider)
        {
            _mainView = main_view;
            _provider = provider;
            // Every child must be a FilterTreeNode, because the foreach casts each one and any
            // other type throws InvalidCastException.
            foreach (FilterTreeNode child in Children)
                child.SetContext(main_view, provider);
        }

        /// <summary>
        /// Puts together the full field menu: the base items for IPH_HISTORY, then a Properties
        /// submenu, then an Attributes submenu.
        /// </summary>
        internal MenuItemSelf<Type> GetRootFieldNodeExtended(bool addGroup)
        {
            MenuItemSelf<Type> RootFieldNode;

            #region Поля

            RootFieldNode = GetRootMenuItems(typeof(IPH_HISTORY), addGroup);


            MenuItemSelf<Type> miProperties = new MenuItemSelf<Type>(Resources.Properties);
            Type propertiesType = typeof(FilteredProperties);
            // Adds one item per enum value in declaration order, with a separator placed just
            // before NameValue. Each item's Parameter is a non-null Type, so FieldCommand does not
            // stop early on it.
            foreach (FilteredProperties mi in Enum.GetValues(propertiesType))
            {
                MenuItemSelf<Type> child = new EnumMenuItemSelf<Type, FilteredProperties>(EnumDescription.GetDescription(mi), mi, FieldCommand, propertiesType, true, false, false);
                {
                    if (mi == FilteredProperties.NameValue)
                        miProperties.AddSeparator();

                    miProperties.AddChildItem(child);
                }
            }
            RootFieldNode.AddChildItem(miProperties);


            MenuItemSelf<Type> miAttributes = new MenuItemSelf<Type>(Resources.Attributes);
            Type attributesType = typeof(FilteredAttributes);
            // Each attribute name becomes a String-kind item whose header is that name.
            // FieldCommand copies the header into ExtendedParams, and GetFilterExtended uses it as
            // the A.Name value in the SQL.
            foreach (string name in _provider.Attributes)
                miAttributes.AddChildItem(new EnumMenuItemSelf<Type, FilteredAttributes>(name, FilteredAttributes.String, FieldCommand, attributesType, true, false, false));

            // After a separator, a single Integer item is added, labelled with its enum
            // description.
            miAttributes.AddSeparator();
            miAttributes.AddChildItem(new EnumMenuItemSelf<Type, FilteredAttributes>(EnumDescription.GetDescription(FilteredAttributes.Integer), FilteredAttributes.Integer, FieldCommand, attributesType, true, false, false));
            RootFieldNode.AddChildItem(miAttributes);

            #endregion

            return RootFieldNode;
        }

        public override DelegateCommand<MenuItemSelf<System.Type>> FieldCommand
        {
            get 
            {
                if (_fieldCommand == null)
                    _fieldCommand = new DelegateCommand<MenuItemSelf<System.Type>>(
                        menuItem =>
                        {
                            Type type = menuItem.Parameter;
                            // Items with no Parameter, such as submenu headers, do nothing. The
                            // label and children are left untouched.
                            if (type == null)
                                return;

                            TypeCode typeCode = Type.GetTypeCode(type);

                            // Takes the item's header as the node label and drops the old
                            // children, since a new filter such as NameValue may add its own.
                            FieldView = menuItem.Header;
                            Children.Clear();
                            // Thanks to the finally, UpdateParentState runs on every early return
                            // and also when one of the throws below leaves the command.
                            try
                            {
                                switch (menuItem)
                                {
                                    #region Properties
                                    case EnumMenuItemSelf<Type, FilteredProperties> ml:
                                        switch (ml.EnumValue)
                                        {
                                            case FilteredProperties.Type:
                                                FilterAction = new ComboBoxFilter<PH_HISTORY, Solrovan.MediaType>("Value", ml.EnumValue);
                                                return;
                                            case FilteredProperties.NameValue:
                                                NameValueFilter nameValueFilter = new NameValueFilter(_mainView, _provider, ml.EnumValue);
                                                FilterAction = nameValueFilter;

                                                // The NameValue filter shows its name and value
                                                // parts as two child nodes of this one.
                                                Children.Add(nameValueFilter.NameNode);
                                                Children.Add(nameValueFilter.ValueNode);
                                                return;
                                            default:
                                                // Every other property gets a text filter on Value.
                                                // Its mark, the enum value, is what
                                                // GetFilterExtended writes into ph.Name.
                                                FilterAction = new TextFilterBase<PH_HISTORY>("Value", true, ml.EnumValue);
                                                return;
                                        }
                                    #endregion

                                    #region Attributes
                                    case EnumMenuItemSelf<Type, FilteredAttributes> ml:
                                        switch (ml.EnumValue)
                                        {
                                            case FilteredAttributes.String:
                                                // A String attribute filters on Name. ExtendedParams
                                                // holds the attribute name that the SQL will match.
                                                FilterAction = new TextFilterWithData<PH_HISTORY>(_mainView, "Name", menuItem.Header, true, ml.EnumValue) { ExtendedParams = ml.Header };
                                                return;
                                            case FilteredAttributes.Integer:
                                                FilterAction = new NullableIntFilter<PH_HISTORY>("AttrVal_ID", ml.EnumValue);
                                                return;
                                            default:
                                                throw new NotSupportedException();
                                        }
                                    #endregion

                                    #region Type
                                    case PropertyMenuItemSelf<Type> pt:
                                        // Among byte properties only OP_Code gets a filter, and
                                        // any other byte property throws. Among string properties
                                        // only UserName and HostName are handled here, and the
                                        // rest break out to the base handler.
                                        if (typeCode == TypeCode.Byte)
                                        {
                                            if (pt.PropertyName == "OP_Code")
                                            {
                                                FilterAction = new ComboboxFilter4Action();
                                                return;
                                            }
                                            else
                                                throw new NotImplementedException();

                                        } else if (typeCode == TypeCode.String)
                                            switch (pt.PropertyName)
                                            {
                                                case "UserName":
                                                case "HostName":
                                                    FilterAction = new TextFilterWithData<PH_HISTORY>(_mainView, pt.PropertyName, pt.PropertyName, true);
                                                    return;
                                            }
                                        break;
                                    #endregion

                                    default:
                                        break;
                                }
                            }
                            finally
                            {
                                UpdateParentState();
                            }

                            // This is reached only through the breaks above (properties the
                            // switch leaves to the base, and the Group entry). Every other path
                            // returns first.
                            FieldCommandHandler(menuItem);
                        }
                    , menuItem => EnabledContextMenuCommand);

                return _fieldCommand;
            }
        }

        /// <summary>
        /// Gets the base filter for id and returns null when it has none. Otherwise it wraps the
        /// filter according to its Mark. Case order matters: the guarded NameValue and Integer
        /// cases must come before the general enum cases. Example: Mark FilteredProperties.Type
        /// with text X becomes EXISTS (... AND ph.Name = 'Type' AND (X)), because string.Format
        /// writes the enum member name.
        /// </summary>
        protected override PhHistoryFilter GetFilterExtended(FilterBase<PH_HISTORY> currentFilterBase, string id)
        {
            PhHistoryFilter filter = currentFilterBase.GetFilter(id);
            if (filter == null)
                return null;

            switch (currentFilterBase.Mark)
            {
                // NameValue adds no ph.Name condition, because its child nodes supply the name and
                // value conditions themselves.
                case FilteredProperties x when x == FilteredProperties.NameValue:
                    filter.StringBuilder.Insert(0, "EXISTS (SELECT 1 FROM PH_HISTORY AS ph WHERE PH_HISTORY.GroupID = ph.GroupID AND (");
                    filter.StringBuilder.Append("))");
                    return filter;
                case FilteredProperties _:
                    filter.StringBuilder.Insert(0, string.Format("EXISTS (SELECT 1 FROM PH_HISTORY AS ph WHERE PH_HISTORY.GroupID = ph.GroupID AND ph.Name = '{0}' AND (", currentFilterBase.Mark));
                    filter.StringBuilder.Append("))");
                    return filter;
                case FilteredAttributes x when x == FilteredAttributes.Integer:
                    filter.StringBuilder.Insert(0, "EXISTS (SELECT 1 FROM PH_HISTORY AS ph WHERE PH_HISTORY.GroupID = ph.GroupID AND (");
                    filter.StringBuilder.Append("))");
                    return filter;
                case FilteredAttributes _:
                    // Only String attribute filters reach this case, since Integer is caught
                    // above. They are created as TextFilterWithData and are cast here to
                    // TextFilterBase.
                    TextFilterBase<PH_HISTORY> textFilterBase = (TextFilterBase<PH_HISTORY>)currentFilterBase;
                    // Doubles single quotes so the name fits in an SQL literal, e.g. O'Neil
                    // becomes O''Neil. A null ExtendedParams yields null, which the interpolation
                    // below writes as empty text.
                    string attrName = ((string)textFilterBase.ExtendedParams)?.Replace("'", "''");

                    // The alias comes from id, e.g. id 3 gives AV_3, so each attribute filter in
                    // one query gets its own alias. The text here comes from GetAttributeFilter,
                    // and the filter fetched above serves only as the null check.
                    string aliasAttrA = "AV_" + id;
                    PhHistoryFilter cascadeFilter = textFilterBase.GetAttributeFilter(aliasAttrA, id);
                    cascadeFilter.StringBuilder.Insert(0, $@"
                                EXISTS (
                                    SELECT 1 
                                    FROM PH_HISTORY AS ph 
                                    WHERE PH_HISTORY.GroupID = ph.GroupID
                                        AND ph.AttrVal_ID IS NOT NULL 
                                        AND EXISTS (
                                            SELECT 1 
                                            FROM ATTRIBS AS A
                                            INNER JOIN ATTRIB_VALS AS {aliasAttrA} ON A.id = {aliasAttrA}.attr_id
                                            WHERE A.Name = '{attrName}'
                                                AND (");
                    // Closes the inner condition and links the matching attribute value row to the
                    // history row through AttrVal_ID.
                    cascadeFilter.StringBuilder.Append($") AND {aliasAttrA}.id = ph.AttrVal_ID))");

                    return cascadeFilter;
            }

            // A Mark of any other type yields null, even when a base filter exists.
            return null;
        }
    }
}
