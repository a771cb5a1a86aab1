// Stand-in for the maker's NetHelpers library (NetHelpers.Localized): attributes whose texts come
// from a generated resource class.
using System;
using System.ComponentModel;
using System.Reflection;
using System.Resources;

namespace NetHelpers.Localized
{
    public static class ResourceLookup
    {
        /// <summary>
        /// Reads key from the static ResourceManager of a generated resource class; a missing
        /// string gives the key itself.
        /// </summary>
        public static string GetString(Type resourceType, string key)
        {
            PropertyInfo property = resourceType.GetProperty("ResourceManager", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            return ((ResourceManager)property.GetValue(null)).GetString(key) ?? key;
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class LocalizedDisplayNameAttribute : DisplayNameAttribute
    {
        private readonly string ResourceKey;
        private readonly Type ResourceType;

        public LocalizedDisplayNameAttribute(string resourceKey, Type resourceType)
        {
            ResourceKey = resourceKey;
            ResourceType = resourceType;
        }

        public override string DisplayName => ResourceLookup.GetString(ResourceType, ResourceKey);
    }

    [AttributeUsage(AttributeTargets.All)]
    public class LocalizedCategoryAttribute : CategoryAttribute
    {
        private readonly Type ResourceType;

        public LocalizedCategoryAttribute(string resourceKey, Type resourceType) : base(resourceKey)
        {
            ResourceType = resourceType;
        }

        protected override string GetLocalizedString(string value)
        {
            return ResourceLookup.GetString(ResourceType, value);
        }
    }
}
