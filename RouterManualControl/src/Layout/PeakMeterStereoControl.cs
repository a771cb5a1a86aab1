// Stand-in for the stereo peak meter, a WPF control shown through an ElementHost, which Mono
// cannot run: plain WinForms controls that draw the levels they are given.
using System;
using System.Drawing;
using System.Windows.Forms;
using ControlSettings.Controls;

namespace RouterManualControl.Layout
{
    /// <summary>
    /// Two bars, left and right channel, from -100 dB at the bottom to 0 dB at the top, each with
    /// a line at its peak.
    /// </summary>
    public class PeakMeterStereoControl : Control
    {
        private readonly double[] bars = { -100, -100 };
        private readonly double[] peaks = { -100, -100 };

        public PeakMeterStereoControl()
        {
            DoubleBuffered = true;
            Dock = DockStyle.Fill;
        }

        public void SetLevel(int channel, double bar, double peak)
        {
            bars[channel] = bar;
            peaks[channel] = peak;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            int width = Width / 2 - 2;
            for (int channel = 0; channel < 2; channel++)
            {
                int left = channel * (width + 4);
                int top = LevelTop(bars[channel]);
                e.Graphics.FillRectangle(Brushes.Black, left, 0, width, Height);
                e.Graphics.FillRectangle(Brushes.LimeGreen, left, top, width, Height - top);
                e.Graphics.FillRectangle(Brushes.Red, left, LevelTop(peaks[channel]), width, 2);
            }
        }

        private int LevelTop(double level)
        {
            return (int)(Height * Math.Min(1, Math.Max(0, -level / 100)));
        }
    }

    /// <summary>
    /// Holds the meter (Child) and the layout settings given to it.
    /// </summary>
    public class PeakMeterStereoElementHost : Panel, ITunable
    {
        public Control Child
        {
            get { return Controls.Count == 0 ? null : Controls[0]; }
            set
            {
                Controls.Clear();
                Controls.Add(value);
            }
        }

        public object TunableSettings { get; set; }
    }
}
