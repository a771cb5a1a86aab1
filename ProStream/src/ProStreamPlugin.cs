/*
 * Plugin entry point for the host. SetSite stores the environment, ProcessConfig receives each
 * configuration line, ConfigFinished builds and activates the manager from the collected
 * parameters, and Shutdown deactivates it. ConfigFinished needs the site from SetSite, and
 * Shutdown needs the manager created in ConfigFinished.
 */
using Solrovan.Events;
using Solrovan.Plugins;

namespace Solrovan
{
    #region Locale

    [NetHelpers.Localized.LocalizedDisplayName("ComponentNameStr", typeof(Properties.Resource))]
    [Helpers.LocalizedDescription("DescriptionStr", typeof(Properties.Resource))]
    [Helpers.LocalizedHelpURI("HelpStr", typeof(Properties.Resource))]

    #endregion

    public class ProStreamPlugin : IBasePlugin, IConfigMember, IConfigPart
    {
        ////////////////////////////////////////////////////////////////////////////
        //Fields                                                                  //
        ////////////////////////////////////////////////////////////////////////////

        #region fields

        private IPluginSite PluginSite;
        private ProStreamPluginManager PluginManager;

        private readonly ProStreamParams ProStreamParam = new ProStreamParams();

        #endregion


        ////////////////////////////////////////////////////////////////////////////
        //public methods                                                          //
        ////////////////////////////////////////////////////////////////////////////

        #region public methods

        public void SetSite(IPluginSite environment)
        {
            this.PluginSite = environment;
        }

        public void Shutdown()
        {
            // Throws if ConfigFinished never ran, since PluginManager is only created there.
            PluginManager.Deactivate();
            PluginSite = null;
        }
        #endregion

        ////////////////////////////////////////////////////////////////////////////
        //IPluginConfig methods                                                   //
        ////////////////////////////////////////////////////////////////////////////

        #region IPluginConfig methods

        public bool ProcessConfig(string[] strings)
        {
            // Always reports success; unrecognized keys are dropped and bad values are logged
            // inside LoadParams.
            ProStreamParam.LoadParams(strings);
            return true;
        }

        public void ConfigFinished()
        {
            // The site's unique id becomes the manager's event endpoint name, which is used both
            // as the sender of its events and to ignore its own events.
            PluginManager = new ProStreamPluginManager(PluginSite.UniqueId, ProStreamParam);
            PluginManager.Activate();
        }

        #endregion
    }
}
