namespace MdbHistoryBrowser.Properties
{
    /// <summary>
    /// The strings of Resources.resx. The enums' descriptions read their keys from it by name.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("MdbHistoryBrowser.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string After => ResourceManager.GetString("After", Culture);
        internal static string AllTrue => ResourceManager.GetString("AllTrue", Culture);
        internal static string AndHelpUri => ResourceManager.GetString("AndHelpUri", Culture);
        internal static string AnyTrue => ResourceManager.GetString("AnyTrue", Culture);
        internal static string Attributes => ResourceManager.GetString("Attributes", Culture);
        internal static string Before => ResourceManager.GetString("Before", Culture);
        internal static string Between => ResourceManager.GetString("Between", Culture);
        internal static string ConnectionNotExists => ResourceManager.GetString("ConnectionNotExists", Culture);
        internal static string Contains => ResourceManager.GetString("Contains", Culture);
        internal static string Count => ResourceManager.GetString("Count", Culture);
        internal static string DeleteCaptionFormat => ResourceManager.GetString("DeleteCaptionFormat", Culture);
        internal static string DeleteCaptionGroup => ResourceManager.GetString("DeleteCaptionGroup", Culture);
        internal static string DeleteConfirmation => ResourceManager.GetString("DeleteConfirmation", Culture);
        internal static string EndsWith => ResourceManager.GetString("EndsWith", Culture);
        internal static string Equal => ResourceManager.GetString("Equal", Culture);
        internal static string Error => ResourceManager.GetString("Error", Culture);
        internal static string GreaterThan => ResourceManager.GetString("GreaterThan", Culture);
        internal static string Group => ResourceManager.GetString("Group", Culture);
        internal static string IgnoreCase => ResourceManager.GetString("IgnoreCase", Culture);
        internal static string LessThan => ResourceManager.GetString("LessThan", Culture);
        internal static string Name => ResourceManager.GetString("Name", Culture);
        internal static string NeedUpdates => ResourceManager.GetString("NeedUpdates", Culture);
        internal static string Not => ResourceManager.GetString("Not", Culture);
        internal static string OrHelpUri => ResourceManager.GetString("OrHelpUri", Culture);
        internal static string Properties => ResourceManager.GetString("Properties", Culture);
        internal static string StartsWith => ResourceManager.GetString("StartsWith", Culture);
        internal static string TableNotExists => ResourceManager.GetString("TableNotExists", Culture);
        internal static string Value => ResourceManager.GetString("Value", Culture);
    }
}
