using System;
using System.Collections.Generic;
using Solrovan.Plugins;
using ControlSettings;
using ControlSettings.Controls;
using Solrovan.Actions;
using System.Windows.Forms;

namespace RouterManualControl.CmnSettings
{
    /// <summary>
    /// Плагин настроек общих для плагинов управления матричными коммутаторами.
    /// </summary>
    [DependsFrom(typeof(RouterMatrixManager))]
    [Extender("MainMenu")]
    [Extender("MainHotKeys")]
    public class CmnPlugSettings : IBasePlugin, IActionExtender
    {
        #region Fields

        // Плагин.
        IPluginSite PluginSite;

        #endregion

        #region Methods

        /// <summary>
        /// Установить сайт.
        /// </summary>
        /// <param name="site">Сайт.</param>
        public void SetSite(IPluginSite site)
        {
            // PluginSite must be set before GetActionsFor is called, because it is dereferenced
            // there.
            PluginSite = site;
        }

        /// <summary>
        /// Закрыть.
        /// </summary>
        public void Shutdown()
        {
            PluginSite = null;
        }

        /// <summary>
        /// Получить действия для объекта.
        /// </summary>
        /// <param name="any_object">Объект.</param>
        /// <returns>Список действий.</returns>
        public IEnumerable<Solrovan.Actions.IAction> GetActionsFor(Object any_object)
        {
            // One instance serves both MainMenu and MainHotKeys. Only the Service menu site gets
            // the settings action, and every other site gets an empty list.
            List<IAction> list = new List<IAction>();

            // Главное меню/Сервис.
            if (PluginSite.UniqueId == "MainMenu.Service-RouterManualControl.CmnSettings.CmnPlugSettings")
                list.Add(new CmnPlugSettingsAction("CmnPlugSettingsAction", Properties.Resources.CommutationMatrix, ""));

            return list;
        }

        #endregion

    }
}
