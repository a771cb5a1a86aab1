//------------------------------------------------------------------------------
// Strongly typed access to Resources.resx.
//------------------------------------------------------------------------------
using System.Resources;

namespace PodCasts.Settings.Properties
{
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager => resourceMan ?? (resourceMan = new ResourceManager("PodCasts.Settings.Properties.Resources", typeof(Resources).Assembly));

        internal static string AddingPublishProfile => ResourceManager.GetString("AddingPublishProfile");

        internal static string EditingPublishProfile => ResourceManager.GetString("EditingPublishProfile");

        internal static string DeleteWarningUndoneAction => ResourceManager.GetString("DeleteWarningUndoneAction");

        internal static string NewProfile => ResourceManager.GetString("NewProfile");

        internal static string OperationCanceledDueToTimeout => ResourceManager.GetString("OperationCanceledDueToTimeout");

        internal static string Warning => ResourceManager.GetString("Warning");

        internal static string Error => ResourceManager.GetString("Error");

        internal static string ErrorConnectionToGoogleOAuth2 => ResourceManager.GetString("ErrorConnectionToGoogleOAuth2");

        internal static string VideoEncodingSetingsTemplates => ResourceManager.GetString("VideoEncodingSetingsTemplates");

        internal static string DeleteTemplateQuestion => ResourceManager.GetString("DeleteTemplateQuestion");

        internal static string PodCastsSettings => ResourceManager.GetString("PodCastsSettings");
    }
}
