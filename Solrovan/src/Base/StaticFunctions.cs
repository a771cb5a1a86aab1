using System.Drawing;

namespace Solrovan.Base
{
    public static class StaticFunctions
    {
        /// <summary>
        /// Black text on light backgrounds and white text on dark ones. Callers compare the
        /// result with Color.White, so only these two values are returned.
        /// </summary>
        public static Color ForeColorByBackColor(Color back)
        {
            int brightness = (back.R * 299 + back.G * 587 + back.B * 114) / 1000;
            return brightness < 128 ? Color.White : Color.Black;
        }
    }
}
