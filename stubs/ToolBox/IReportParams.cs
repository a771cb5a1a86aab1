// Stand-in for the maker's ToolBox library (ToolBox.Interfaces.IReportParams): the data that a
// report dialog hands to a report.
using System.Collections.Generic;
using System.Xml;

namespace ToolBox.Interfaces
{
	public interface IReportParams
	{
		/// <summary>The value of a template field.</summary>
		string GetValue(string key);
		/// <summary>The report's tables by the name of the file each one goes to.</summary>
		Dictionary<string, XmlDocument> GetTable();
		bool IsDevided { get; }
		string ReportName { get; }
	}
}
