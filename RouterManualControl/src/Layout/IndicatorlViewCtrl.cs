/*
 * Shows one stereo peak meter for a matrix indicator, with a name label and a PFL toggle button.
 * Value events from the indicator record the latest meter item and keep a running maximum. The
 * designer's 40 ms timer then draws the larger of the two through MeterData onto the stereo
 * control and resets the maximum. Drawing stops once 5 s pass without updates. PFL events swap the
 * button image, and the button asks PflHelper to route or clear the indicator's pin on the active
 * matrix.
 */
using System;
using System.Windows.Forms;

namespace RouterManualControl.Layout
{
    using Solrovan;
    using Peakmeter;
    using ControlSettings.Controls;
    using MatrixTypes;
    using System.Drawing;
    using D3API.Common;
    using RouterManualControl.Properties;

    /// <summary>
    /// Контрол с настройками отображения элементов матрицы.
    /// </summary>
    public partial class IndicatorlViewCtrl : UserControl, ITunable
    {
        #region Fields
        // Настройки индикатора.
        private ICommonIndicatorSettings indicatorSettings;
        // Целевой индикатор.
        private IIndicatorData indicator;
        // Время последнего обновления.
        private DateTime? lastUpdateTime;
        // Признак активности PFL.
        private Boolean pflIsActive;
        // Индекс левого канала.
        private int leftChannel = 0;
        // Индекс правого канала.
        private int rightChannel = 1;
        // Пиковые значения.
        private MeterData meterData = new MeterData();
        // Индикатор, который отображается.
        private IMeterItem lastMeterItem = new MeterItem();
        // Максимальные показатели.
        private IMeterItem maxMeterItem = new MeterItem();
        // Максимальная высота заголовка.
        private int maxTitleHeight = 28;
        // Текущие настройки группы.
        private IIndicatorGroupSettings indicatorGroupSettings;

        #endregion

        #region Constructors

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="titleHeight">Высота заголовка.</param>
        /// <param name="item">Индикатор.</param>
        /// <param name="groupSettings">Настройки группы.</param>
        public IndicatorlViewCtrl(int titleHeight, IIndicatorData item, IIndicatorGroupSettings groupSettings)
        {
            InitializeComponent();
            maxTitleHeight = titleHeight;
            indicator = item;
            indicatorGroupSettings = groupSettings;
            indicator.OnUpdateValuesEvent += OnUpdateValuesEvent;
            indicator.OnUpdatePflEvent += OnUpdatePflEvent;
            this.IndicatorNameLabel.Text = indicator.UserName;
            // When the indicator overrides the common settings, its own colour and font win;
            // otherwise the group's apply.
            if (item.IndicatorSettings.OverrideCmnSettings)
            {
                this.IndicatorNameLabel.ForeColor = item.IndicatorSettings.TextColor;
                this.IndicatorNameLabel.Font = item.IndicatorSettings.TextFont;
            }
            else
            {
                this.IndicatorNameLabel.ForeColor = indicatorGroupSettings.TextColor;
                this.IndicatorNameLabel.Font = indicatorGroupSettings.TextFont;
            }
            // The label may be at most two text lines plus 2 px tall; for example, a font height
            // of 13 gives 28.
            int titleConstFontHeight = 2 * this.IndicatorNameLabel.Font.Height + 2;
            this.IndicatorNameLabel.MaximumSize = new Size(this.IndicatorNameLabel.MaximumSize.Width, titleConstFontHeight);
            this.IndicatorNameLabel.Height = maxTitleHeight;
            this.peakMeterStereoElementHost.Child = this.peakMeterStereoCtrl;

            // The meter starts 10 px below the title area reserved by maxTitleHeight, not below
            // the label's actual text.
            int indicatorTop = this.IndicatorNameLabel.Location.Y + maxTitleHeight + 10;

            this.peakMeterStereoElementHost.Location = new Point(0, indicatorTop);
            // The meter fills what is left above the toolbar, with a 5 px gap; for example, height
            // 300, top 38 and toolbar 25 give 300 - 38 - 25 - 5 = 232.
            this.peakMeterStereoElementHost.Size = new Size(this.Size.Width,
                this.Size.Height - indicatorTop - this.PflToolbar.Size.Height - 5);
            this.peakMeterStereoElementHost.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            this.peakMeterStereoElementHost.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(peakMeterStereoElementHost);
            // Both channels start at -100, the same floor that OnTimerTick resets the maximum to.
            peakMeterStereoCtrl.SetLevel(0, -100, -100);
            peakMeterStereoCtrl.SetLevel(1, -100, -100);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Настройки контрола.
        /// </summary>
        public object TunableSettings
        {
            get { return indicatorSettings; }
            set 
            { 
                // Values of any other type are ignored, and the previous settings stay.
                ICommonIndicatorSettings settings = value as ICommonIndicatorSettings;
                if (settings != null)
                {
                    indicatorSettings = settings;
                    this.meterData.SetParams(settings.IndicatorMeterSettings.Settings as MeterDataSettings);
                    this.peakMeterStereoElementHost.TunableSettings = settings.IndicatorLayoutSettings.Settings;                
                }
            }
        }

        public string Id
        {
            get 
            {
                return indicator.MeterItem.Id;
            }
        }

        #endregion

        #region Evnents
        /// <summary>
        /// Обработчик ивента обновления данных.
        /// </summary>
        /// <param name="result"></param>
        private void OnUpdateValuesEvent(Object result)
        {
            // Updates can arrive more often than ticks, so the maximum keeps the highest of them
            // until the next tick draws it and resets it.
            var peakP0 = Math.Max(indicator.MeterItem.P0, maxMeterItem.P0);
            var peakP1 = Math.Max(indicator.MeterItem.P1, maxMeterItem.P1);
            var peakR0 = Math.Max(indicator.MeterItem.R0, maxMeterItem.R0);
            var peakR1 = Math.Max(indicator.MeterItem.R1, maxMeterItem.R1);
            this.maxMeterItem.UpdateValues(peakP0, peakP1, peakR0, peakR1);
            this.lastMeterItem = indicator.MeterItem;
            this.lastUpdateTime = DateTime.Now;
        }

        /// <summary>
        /// Обработчик ивента обновления состояния PFL.
        /// </summary>
        /// <param name="active"></param>
        private void OnUpdatePflEvent(Boolean active)
        {
            pflIsActive = active;
            PlfToolStripButton.Image = pflIsActive ? Resources.pfl_on : Resources.pfl_off;
        }

        /// <summary>
        /// Обработчик тика таймера обновления индикатора.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTimerTick(Object sender, EventArgs e)
        {
            if (this.lastUpdateTime == null)
                return;

            // lastUpdateTime is null until the first update. After more than 5 s of silence it is
            // cleared, and the meter keeps its last drawn levels until a new update arrives.
            if ((DateTime.Now - this.lastUpdateTime.Value).TotalSeconds > 5)
            {
                this.lastUpdateTime = null;
                return;
            }

            // Only P0 and P1 are drawn; for example, a latest P0 of -20 with a maximum of -12
            // draws -12.
            var peakP0 = Math.Max(lastMeterItem.P0, maxMeterItem.P0);
            var peakP1 = Math.Max(lastMeterItem.P1, maxMeterItem.P1);
            meterData.NewPeaks(peakP0, peakP1);
            peakMeterStereoCtrl.SetLevel(leftChannel, meterData.LeftChannel.Bar, meterData.LeftChannel.Peak);
            peakMeterStereoCtrl.SetLevel(rightChannel, meterData.RightChannel.Bar, meterData.RightChannel.Peak);
            // The reset makes the next tick show only the values that arrive after this one.
            maxMeterItem.UpdateValues(-100, -100, -100, -100);
        }


        /// <summary>
        /// Нажатие на кнопку PLF
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PlfToolStripButton_Click(object sender, EventArgs e)
        {
            IMatrixControl active = RouterMatrixManager.MatrixManager.ActiveMatrixControl;
            if (active == null)
                return;

            if (indicator == null)
                return;

            // The button does not change pflIsActive; the image and flag follow only from the next
            // OnUpdatePflEvent. While inactive it routes the indicator's pin to the current PFL
            // destination; while active it sends a default MatrixPin to that destination.
            if (!pflIsActive)
                PflHelper.SetPfl(active, RouterMatrixManager.SettingsManager.Settings.CurrentPfl.DstPin, indicator.Pin);
            else
                PflHelper.SetPfl(active, RouterMatrixManager.SettingsManager.Settings.CurrentPfl.DstPin, new MatrixPin());
        }

        private void OnResize(object sender, EventArgs e)
        {
            // The label's maximum width follows the control's width while its height stays as it
            // is.
            IndicatorNameLabel.MaximumSize = new Size(this.Width, IndicatorNameLabel.Height);
        }
        #endregion
    }
}
