using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace MediaPlanner.Reports
{
	/// <summary>
	/// The data of a report: values for the template's fields, and tables by file name.
	/// </summary>
	public interface IReportParams
	{
		/// <summary>Null where the key is unknown; the user is asked for it then.</summary>
		string GetValue(string key);
		Dictionary<string, XmlDocument> GetTable();
		void UpdateWindowParams(Report report);
		/// <summary>Whether the report is split into several files.</summary>
		bool IsDevided { get; }
		string ReportName { get; }
	}

	/// <summary>
	/// Report data that asks the user for its parameters first.
	/// </summary>
	public interface IDialogReportParams : IReportParams
	{
		DialogResult ShowDialog();
	}
}
