using System.Collections.Generic;
using System.Threading;

namespace MediaPlanner.ReportProcessors
{
	/// <summary>
	/// A report processor: an assembly in its own folder of the processors' folder that makes a
	/// media plan's report by its own means and says where the report is (or what it is).
	/// </summary>
	public interface IReportProcessor
	{
		string CreateReport(IMediaPlannerComponent component, int mediaplanId, ReportProcessorConfig config, CancellationToken token);
	}

	/// <summary>
	/// Finds the report processors and runs them.
	/// </summary>
	public interface IReportProcessorManager
	{
		List<string> GetAvailableProcessors();
		string CreateReportThrow(string processorName, IMediaPlannerComponent component, int mediaplanId, ReportProcessorConfig config, CancellationToken token);
	}
}
