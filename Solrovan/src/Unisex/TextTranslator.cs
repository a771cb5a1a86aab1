using System.Globalization;
using System.Windows.Forms;

namespace Solrovan.Unisex
{
    /// <summary>
    /// Picks the Russian or the English text by the user interface language: Russian for a Russian
    /// culture, English for any other.
    /// </summary>
    public static class TextTranslator
    {
        private const string Separator = "-=-";

        public static string RET(string ru, string en)
        {
            return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ru" ? ru : en;
        }

        /// <summary>
        /// Replaces each "Russian-=-English" text of the control and of all controls within it.
        /// </summary>
        public static void TranslateGui(Control root)
        {
            int at = root.Text.IndexOf(Separator);
            if (at >= 0)
                root.Text = RET(root.Text.Substring(0, at), root.Text.Substring(at + Separator.Length));
            foreach (Control child in root.Controls)
                TranslateGui(child);
        }
    }
}
