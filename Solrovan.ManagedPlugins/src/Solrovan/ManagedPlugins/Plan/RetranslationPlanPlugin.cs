using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Solrovan.Events;
using Solrovan.PlanGrid.RetranslationPlanGrid;
using Solrovan.Plugins;
using Solrovan.Sys;

namespace Solrovan.ManagedPlugins.Plan
{
    /// <summary>
    /// The switch plan window. Its configuration lines are the values of the plan description
    /// event, a path and a value each: "PlansPath folder", "outs\count 2",
    /// "outs\out00\name id", "outs\out00\user_name name", "outs\out00\switch 1",
    /// "outs\out00\reserve 1", "srcs\count 3", "srcs\src00\name id", "srcs\src00\user_name name".
    /// </summary>
    [DisplayName("Retranslation plan")]
    [Description("Switch plan of the outputs by day: inputs and reserve")]
    public class RetranslationPlanPlugin : RetranslationPlan, IBasePlugin, IConfigMember, IConfigPart, IWindowPlugin, IWindow
    {
        private readonly IEvent Config = EventManager.CreateDigiEvent();
        private IPluginSite PluginSite;

        public void SetSite(IPluginSite site)
        {
            PluginSite = site;
        }

        public bool ProcessConfig(string[] strings)
        {
            if (strings.Length != 2)
                return false;
            Config.SetValue(strings[0], strings[1]);
            return true;
        }

        /// <summary>
        /// The plans folder is made when it is missing, so a first start can save plans.
        /// </summary>
        public void ConfigFinished()
        {
            string folder = (string)Config.GetValue("PlansPath");
            if (!string.IsNullOrEmpty(folder))
                Directory.CreateDirectory(folder);
            SwitchPlanInfo info = SwitchPlanInfo.CreateFromEvent(Config);
            if (info == null)
                return;
            Error += message => DebugLog.DoDbgLog(DbgProfile.MAIN, PluginSite.UniqueId, message, EVT_LOG_TYPE.WARNING);
            SetDrawIntervalObject(info.DrawInterval);
            SetEditionDataObject(info.EditionData);
            Set(info);
        }

        public bool CreateChildWnd(object parent_window)
        {
            Control parent = parent_window as Control;
            if (parent == null)
                return false;
            parent.Controls.Add(this);
            return true;
        }

        public void SetWindowPosSize(int x, int y, int cx, int cy)
        {
            SetBounds(x, y, cx, cy);
        }

        /// <summary>
        /// A changed plan is offered for saving first; cancelling keeps the window.
        /// </summary>
        public bool CanDestroyWindow()
        {
            bool cancel;
            ClosePlan(true, out cancel);
            return !cancel;
        }

        public void DestroyWindow()
        {
            Dispose();
        }

        public void Shutdown()
        {
        }
    }
}
