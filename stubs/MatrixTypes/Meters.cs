// Stand-in for the maker's MatrixTypes library: the levels of a matrix input (peak P0/P1 and
// RMS R0/R1 of its two channels, in dB, -100 being silence) and the data that an indicator shows.
using System;
using System.Drawing;

namespace MatrixTypes
{
    public interface IMeterItem
    {
        double P0 { get; }
        double P1 { get; }
        double R0 { get; }
        double R1 { get; }
        void UpdateValues(double p0, double p1, double r0, double r1);
    }

    public class MeterItem : CustomItem, IMeterItem
    {
        public double P0 { get; private set; } = -100;
        public double P1 { get; private set; } = -100;
        public double R0 { get; private set; } = -100;
        public double R1 { get; private set; } = -100;

        public void UpdateValues(double p0, double p1, double r0, double r1)
        {
            P0 = p0;
            P1 = p1;
            R0 = r0;
            R1 = r1;
        }
    }

    public interface IIndicatorGroupSettings
    {
        Color TextColor { get; }
        Font TextFont { get; }
    }

    /// <summary>
    /// How an indicator's name is drawn; OverrideCmnSettings puts these before its group's.
    /// </summary>
    public class IndicatorSettings : IIndicatorGroupSettings
    {
        public bool OverrideCmnSettings { get; set; }
        public Color TextColor { get; set; } = SystemColors.ControlText;
        public Font TextFont { get; set; } = SystemFonts.DefaultFont;
    }

    /// <summary>
    /// One matrix input as an indicator shows it: its levels, raised as they arrive, and whether
    /// it is heard on the PFL output.
    /// </summary>
    public interface IIndicatorData
    {
        event Action<object> OnUpdateValuesEvent;
        event Action<bool> OnUpdatePflEvent;
        string UserName { get; }
        MatrixPin Pin { get; }
        IndicatorSettings IndicatorSettings { get; }
        MeterItem MeterItem { get; }
    }
}
