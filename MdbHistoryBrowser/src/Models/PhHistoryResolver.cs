/*
 * Maps short data-contract type names to concrete filter and menu types, so DataContractSerializer
 * can rebuild them when reading. ResolveName checks its fixed table first, then falls back to the
 * known-type resolver, and logs when neither knows the name. TryResolveType always delegates to
 * the known-type resolver and logs failures, so the table is used only on the reading side. An
 * entry here therefore takes effect only if the name written for that type equals the key.
 */
using System;
using System.Runtime.Serialization;
using Solrovan;
using Solrovan.Sys;
using MdbHistoryBrowser.ViewModels;
using MdbHistoryBrowser.ViewModels.Filters;

namespace MdbHistoryBrowser.Models
{
    internal class PhHistoryResolver : DataContractResolver
    {
        #region Fields

        /// <summary>
        /// Filled once in the constructor. Lookups use the default case-sensitive string comparer
        /// and ignore the namespace, and because Add throws on a duplicate key, a repeated name
        /// fails construction.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, Type> _nameTypeDictionary;

        #endregion

        public PhHistoryResolver()
        {
            _nameTypeDictionary = new System.Collections.Generic.Dictionary<string, Type>();

            _nameTypeDictionary.Add("FilteredProperties", typeof(FilteredProperties));
            _nameTypeDictionary.Add("FilteredAttributes", typeof(FilteredAttributes));

            _nameTypeDictionary.Add("FilterTreeNode", typeof(FilterTreeNode));

            _nameTypeDictionary.Add("CombinerFilterOfPH_HISTORY", typeof(CombinerFilter<PH_HISTORY>));
            _nameTypeDictionary.Add("ComboBoxFilterBaseOfPH_HISTORY", typeof(ComboBoxFilterBase<PH_HISTORY>));
            _nameTypeDictionary.Add("ComboBoxFilterOfPH_HISTORYMediaType", typeof(ComboBoxFilter<PH_HISTORY, MediaType>));
            _nameTypeDictionary.Add("ComboBoxFilterOfPH_HISTORYstring", typeof(ComboBoxFilter<PH_HISTORY, string>));
            _nameTypeDictionary.Add("ComboboxFilter4Action", typeof(ComboboxFilter4Action));
            _nameTypeDictionary.Add("IntFilterOfPH_HISTORY", typeof(IntFilter<PH_HISTORY>));
            _nameTypeDictionary.Add("TextFilterBaseOfPH_HISTORY", typeof(TextFilterBase<PH_HISTORY>));
            _nameTypeDictionary.Add("TextFilterWithDataOfPH_HISTORY", typeof(TextFilterWithData<PH_HISTORY>));
            _nameTypeDictionary.Add("DateFilterOfPH_HISTORY", typeof(DateFilter<PH_HISTORY>));
            _nameTypeDictionary.Add("NameValueFilter", typeof(NameValueFilter));

            _nameTypeDictionary.Add("PropertyMenuItemSelfOfType", typeof(MdbHistoryBrowser.ViewModels.PropertyMenuItemSelf<Type>));
            _nameTypeDictionary.Add("EnumMenuItemSelfOfTypeFilteredProperties", typeof(MdbHistoryBrowser.ViewModels.EnumMenuItemSelf<Type, FilteredProperties>));
            _nameTypeDictionary.Add("EnumMenuItemSelfOfTypeFilteredAttributes", typeof(MdbHistoryBrowser.ViewModels.EnumMenuItemSelf<Type, FilteredAttributes>));
        }

        #region Overridings of DataContractResolver

        /// <summary>
        /// A table hit returns whatever namespace was given, so the same name from any namespace
        /// maps here. The fallback call passes null as its own resolver. An unknown name is logged
        /// and returned as null.
        /// </summary>
        public override Type ResolveName(string typeName, string typeNamespace, Type declaredType,
            DataContractResolver knownTypeResolver)
        {
            if (_nameTypeDictionary.TryGetValue(typeName, out var resolvedType))
            {
                return resolvedType;
            }

            resolvedType = knownTypeResolver.ResolveName(typeName, typeNamespace, declaredType, null);

            if (resolvedType == null)
            {
                string _errorMessage = string.Format(
                    "{0}: Can not ResolveName typeName = {1}, typeNamespace = {2}",
                    "MdbHistoryBrowser", typeName, typeNamespace);

                DebugLog.DoDbgLog("MdbHistoryBrowser", "ResolveName Error", _errorMessage, EVT_LOG_TYPE.ERROR);
            }

            return resolvedType;
        }

        /// <summary>
        /// On failure, the out names hold whatever the known-type resolver set; they are logged as
        /// they are and passed on with the false result.
        /// </summary>
        public override bool TryResolveType(Type type, Type declaredType,
            DataContractResolver knownTypeResolver, out System.Xml.XmlDictionaryString typeName,
            out System.Xml.XmlDictionaryString typeNamespace)
        {
            var res = knownTypeResolver.TryResolveType(type, declaredType, null, out typeName, out typeNamespace);

            if (!res)
            {
                string _errorMessage = string.Format(
                    "{0}: Can not TryResolveType typeName = {1}, typeNamespace = {2}",
                    "MdbHistoryBrowser", typeName, typeNamespace);

                DebugLog.DoDbgLog("MdbHistoryBrowser", "TryResolveType Error", _errorMessage, EVT_LOG_TYPE.ERROR);
            }

            return res;
        }

        #endregion
    }
}
