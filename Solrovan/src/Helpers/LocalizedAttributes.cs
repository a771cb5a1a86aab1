/*
 * Supplies description and help-link attributes whose text is looked up by resource key and
 * resource type each time the property is read, so the attribute stores only the key and type.
 */
using System;
using System.ComponentModel;
using NetHelpers.Localized;

namespace Solrovan.Helpers
{
    [AttributeUsage(AttributeTargets.All)]
    public class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        private readonly string ResourceKey;
        private readonly Type ResourceType;

        public LocalizedDescriptionAttribute(string resourceKey, Type resourceType)
        {
            ResourceKey = resourceKey;
            ResourceType = resourceType;
        }

        /// <summary>
        /// Overrides the base description, so the lookup result is the only text returned.
        /// </summary>
        public override string Description => ResourceLookup.GetString(ResourceType, ResourceKey);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class LocalizedHelpURIAttribute : Attribute
    {
        private readonly string ResourceKey;
        private readonly Type ResourceType;

        public LocalizedHelpURIAttribute(string resourceKey, Type resourceType)
        {
            ResourceKey = resourceKey;
            ResourceType = resourceType;
        }

        public string HelpURI => ResourceLookup.GetString(ResourceType, ResourceKey);
    }
}
