using System;
using System.IO;

namespace MediaPlanner.ReportTemplates
{
	/// <summary>
	/// The report templates (XSLT) ship in this folder and are copied beside the program.
	/// </summary>
	public static class TemplateFolder
	{
		public static string GetPath(string fileName)
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReportTemplates", fileName);
		}
	}
}
