using System.Xml;

namespace MediaPlanner.Reports
{
	/// <summary>
	/// Builds, fills and shows reports.
	/// </summary>
	public static partial class ReportHelper
	{
		/// <summary>
		/// A column of a report row: an element of that name holding the value as text.
		/// </summary>
		public static XmlNode CreateColumn(XmlDocument doc, string name, string value)
		{
			XmlElement column = doc.CreateElement(name);
			column.InnerText = value;
			return column;
		}
	}
}
