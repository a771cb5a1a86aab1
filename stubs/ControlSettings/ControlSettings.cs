// Stand-in for the maker's ControlSettings library: controls whose look is set from outside
// (ITunable), and the settings common to the level indicators.

namespace ControlSettings
{
    /// <summary>
    /// One group of settings, of a type that the control that takes it knows.
    /// </summary>
    public class SettingsItem
    {
        public object Settings { get; set; }
    }
}

namespace ControlSettings.Controls
{
    public interface ITunable
    {
        object TunableSettings { get; set; }
    }

    public interface ICommonIndicatorSettings
    {
        SettingsItem IndicatorMeterSettings { get; }
        SettingsItem IndicatorLayoutSettings { get; }
    }
}
