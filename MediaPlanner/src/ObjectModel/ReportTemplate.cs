using System.Xml;
using MediaPlanner.ReportTemplates;

namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// A report's template: its name (that of the report it makes), the XSLT file that turns the
	/// report's data into the output, and the application that the output is made for.
	/// </summary>
	public class ReportTemplate : Entity
	{
		public string Name { get; set; }
		public string FileName { get; set; }
		public ReportApplication ActiveApplication { get; set; }

		public XmlDocument LoadXslt()
		{
			XmlDocument xslt = new XmlDocument();
			xslt.Load(TemplateFolder.GetPath(FileName));
			return xslt;
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
