// Stand-in for the maker's Peakmeter library: the ballistics of a stereo peak meter. Each
// NewPeaks call is one frame: a bar jumps up to a higher level and falls back slowly; the peak
// mark stays at the highest level for a while, then drops to the bar.
using System;

namespace Peakmeter
{
    public class MeterDataSettings
    {
        // dB that a bar falls in one frame.
        public double FallPerFrame = 1.5;
        // Frames that a peak mark is held.
        public int PeakHoldFrames = 25;
    }

    public class ChannelData
    {
        private int heldFrames;

        public double Bar { get; private set; } = -100;
        public double Peak { get; private set; } = -100;

        internal void NewPeak(double level, MeterDataSettings settings)
        {
            Bar = Math.Max(level, Bar - settings.FallPerFrame);
            if (level >= Peak || ++heldFrames > settings.PeakHoldFrames)
            {
                Peak = Math.Max(level, Bar);
                heldFrames = 0;
            }
        }
    }

    public class MeterData
    {
        private MeterDataSettings settings = new MeterDataSettings();

        public ChannelData LeftChannel { get; } = new ChannelData();
        public ChannelData RightChannel { get; } = new ChannelData();

        /// <summary>
        /// Null keeps the present settings.
        /// </summary>
        public void SetParams(MeterDataSettings meterSettings)
        {
            if (meterSettings != null)
                settings = meterSettings;
        }

        public void NewPeaks(double left, double right)
        {
            LeftChannel.NewPeak(left, settings);
            RightChannel.NewPeak(right, settings);
        }
    }
}
