/*
 * Holds the latest artist, title and optional web fields as shared state and renders them as a
 * small XML now-playing document. Subclasses override UpdateMetadata to either push these values
 * out or serve them when asked.
 */
using System.Text;

namespace Solrovan
{
    public abstract class DataStream
    {
        /// <summary>
        /// Artist and title are always emitted, even when empty, while the two web elements are
        /// added only when they are non-null and non-empty.
        /// </summary>
        public StringBuilder GetMetadata()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(@"<?xml version=""1.0"" ?>");
            sb.Append("<nowplaying>");
            sb.AppendFormat("<ARTIST><![CDATA[{0}]]></ARTIST>", Artist);
            sb.AppendFormat("<TITLE><![CDATA[{0}]]></TITLE>", Title);
            if (!string.IsNullOrEmpty(ArtistWeb))
                sb.AppendFormat("<ARTIST_WEB><![CDATA[{0}]]></ARTIST_WEB>", ArtistWeb);

            if (!string.IsNullOrEmpty(TitleWeb))
                sb.AppendFormat("<TITLE_WEB><![CDATA[{0}]]></TITLE_WEB>", TitleWeb);

            sb.Append("</nowplaying>");
            return sb;
        }

        public virtual void UpdateMetadata(string artist, string title, string artist_web = null, string title_web = null)
        {
            Artist = artist;
            Title = title;
            ArtistWeb = artist_web;
            TitleWeb = title_web;
        }

        #region variables

        protected string Title = "";
        protected string Artist = "";
        protected string TitleWeb = "";
        protected string ArtistWeb = "";

        #endregion

    }
}
