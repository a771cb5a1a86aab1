using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Xsl;
using MediaPlanner.ObjectModel;
using MediaPlanner.Properties;

namespace MediaPlanner.Reports
{
	/// <summary>
	/// Builds, fills and shows reports.
	/// </summary>
	public static partial class ReportHelper
	{
		/// <summary>The namespace of the tractt elements of the report data and templates.</summary>
		public const string TemplateNamespace = "urn:www.tract.ru:solrovan2:report-template";

		/// <summary>
		/// A column of a report row: an element of that name holding the value as text.
		/// </summary>
		public static XmlNode CreateColumn(XmlDocument doc, string name, string value)
		{
			XmlElement column = doc.CreateElement(name);
			column.InnerText = value;
			return column;
		}

		/// <summary>
		/// Makes the report of the settings: the template of the report's name (settings.ReportName,
		/// else the name of its type), the parameters' dialog, then a file per table in the
		/// report catalog, the data beside it as XML. The files are opened when ShowReportView is
		/// set.
		/// </summary>
		public static void GenerateWithProgressReport(ReportSettings settings)
		{
			IMediaPlannerComponent component = settings.Component;
			string name = string.IsNullOrEmpty(settings.ReportName) ? AvailableReports.GetReportByType(settings.ReportType).Name : settings.ReportName;
			ReportTemplate template = component.DataAccessor.GetReportTemplates().Find(t => t.Name == name);
			if (template == null)
			{
				MessageBox.Show(Resources.Str_ReportCreateError + ": " + name, Resources.Str_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			Report report = new Report(null, template.LoadXslt(), settings.ReportParams, template.Name);
			IDialogReportParams dialog = settings.ReportParams as IDialogReportParams;
			if (dialog != null)
			{
				settings.ReportParams.UpdateWindowParams(report);
				if (dialog.ShowDialog() != DialogResult.OK)
					return;
			}
			XslCompiledTransform transform = new XslCompiledTransform();
			transform.Load(report.XSLTTemplate);
			string folder = component.Settings.ReportCatalog;
			Directory.CreateDirectory(folder);
			foreach (KeyValuePair<string, XmlDocument> table in report.GenerateXml(component.DataAccessor))
			{
				// A dialog left without a choice gives no table.
				if (table.Value == null)
					continue;
				string fileName = settings.ReportParams.ReportName + (table.Key.Length == 0 ? "" : "_" + table.Key);
				foreach (char c in Path.GetInvalidFileNameChars())
					fileName = fileName.Replace(c, '_');
				string path = Path.Combine(folder, fileName);
				table.Value.Save(path + ".xml");
				path += template.ActiveApplication.Extension;
				using (XmlWriter writer = XmlWriter.Create(path, transform.OutputSettings))
					transform.Transform(table.Value, writer);
				if (settings.ShowReportView)
					template.ActiveApplication.Open(path);
			}
		}

		/// <summary>
		/// Collects, from the nodes and all below them, the elements named tag (with its prefix):
		/// their name attribute and their text.
		/// </summary>
		public static void GetVars(XmlNodeList nodes, string tag, ref Dictionary<string, string> vars)
		{
			foreach (XmlNode node in nodes)
			{
				if (node.Name == tag && node.Attributes["name"] != null)
					vars[node.Attributes["name"].Value] = node.InnerText;
				GetVars(node.ChildNodes, tag, ref vars);
			}
		}

		/// <summary>
		/// Asks the user for a value that the report's data does not give; null when cancelled.
		/// </summary>
		public static string GetByUser(string prompt)
		{
			using (Form form = new Form { Text = Resources.Str_TitleReportGeneration, FormBorderStyle = FormBorderStyle.FixedDialog, ClientSize = new Size(360, 100), StartPosition = FormStartPosition.CenterScreen, MinimizeBox = false, MaximizeBox = false })
			{
				TextBox value = new TextBox { Bounds = new Rectangle(12, 36, 336, 20) };
				Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(192, 66, 75, 23) };
				Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(273, 66, 75, 23) };
				form.Controls.AddRange(new Control[] { new Label { Text = prompt, Bounds = new Rectangle(12, 12, 336, 20) }, value, ok, cancel });
				form.AcceptButton = ok;
				form.CancelButton = cancel;
				return form.ShowDialog() == DialogResult.OK ? value.Text : null;
			}
		}

		/// <summary>
		/// Each table with the values under its root as tractt:header (an element per value) and
		/// the XML template, if any, as tractt:templates.
		/// </summary>
		public static Dictionary<string, XmlDocument> Combine(Dictionary<string, string> values, XmlDocument xmlTemplate, Dictionary<string, XmlDocument> tables)
		{
			Dictionary<string, XmlDocument> result = new Dictionary<string, XmlDocument>();
			foreach (KeyValuePair<string, XmlDocument> table in tables)
			{
				XmlDocument doc = table.Value;
				if (doc != null)
				{
					XmlElement header = doc.CreateElement("tractt", "header", TemplateNamespace);
					foreach (KeyValuePair<string, string> value in values)
						header.AppendChild(CreateColumn(doc, value.Key, value.Value));
					doc.DocumentElement.AppendChild(header);
					if (xmlTemplate != null)
						doc.DocumentElement.AppendChild(doc.CreateElement("tractt", "templates", TemplateNamespace))
							.AppendChild(doc.ImportNode(xmlTemplate.DocumentElement, true));
				}
				result.Add(table.Key, doc);
			}
			return result;
		}
	}
}
