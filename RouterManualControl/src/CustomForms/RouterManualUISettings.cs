using System;
using System.Windows.Forms;
using Solrovan.Plugins;

namespace RouterManualControl.CustomForms
{
    /// <summary>
    /// Настройки отображения главной панели плагина.
    /// </summary>
    public partial class RouterManualUISettings : Form
    {
        #region Fields

        // Данные.
        private MatrixUISettings uiSettings;

        #endregion
        #region Constructors

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="settings">Данные.</param>
        public RouterManualUISettings(MatrixUISettings settings)
        {
            InitializeComponent();
            uiSettings = settings;
            ApplySettings();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Применить настройки.
        /// </summary>
        private void ApplySettings()
        {
            // If ViewDirection is neither Direct nor Back, both buttons end up unchecked, and
            // saving would then store Back.
            directViewCheckBtn.Checked = uiSettings.ViewDirection == MainPanelViewDirection.Direct;
            backViewCheckBtn.Checked = uiSettings.ViewDirection == MainPanelViewDirection.Back;
        }

        /// <summary>
        /// Обработчик события нажатия на кнопку "Сохранить".
        /// </summary>
        /// <param name="sender">Отправитель.</param>
        /// <param name="e">Параметры.</param>
        private void SaveBtn_Click(object sender, EventArgs e)
        {
            // The caller's settings object is changed in place, and only on Save. Cancel leaves it
            // untouched.
            uiSettings.ViewDirection = directViewCheckBtn.Checked ? MainPanelViewDirection.Direct : MainPanelViewDirection.Back;
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        #endregion
    }
}
