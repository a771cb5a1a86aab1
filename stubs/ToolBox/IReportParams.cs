// Stand-in for the maker's ToolBox library (ToolBox.Interfaces.IReportParams): the data that a
// report dialog hands to a report. MediaPlanner's ExtendedReport declares it; nothing calls a member of it
// through this interface, so it has none here.
namespace ToolBox.Interfaces
{
	public interface IReportParams
	{
	}
}
