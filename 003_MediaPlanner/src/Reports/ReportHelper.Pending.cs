using System;
using System.Collections.Generic;
using System.Xml;

namespace MediaPlanner.Reports
{
	/// <summary>
	/// The members of ReportHelper that the compiled files name and that come with the reports
	/// (issue 12), which replace this file.
	/// </summary>
	public static partial class ReportHelper
	{
		public static void GenerateWithProgressReport(ReportSettings settings)
		{
			throw new NotImplementedException("Reports are not in the build yet.");
		}

		public static void GetVars(XmlNodeList nodes, string tag, ref Dictionary<string, string> vars)
		{
			throw new NotImplementedException("Reports are not in the build yet.");
		}

		public static string GetByUser(string prompt)
		{
			throw new NotImplementedException("Reports are not in the build yet.");
		}

		public static Dictionary<string, XmlDocument> Combine(Dictionary<string, string> values, XmlDocument xmlTemplate, Dictionary<string, XmlDocument> tables)
		{
			throw new NotImplementedException("Reports are not in the build yet.");
		}
	}
}
