using System.Collections.Generic;
using MediaPlanner.Properties;

namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// A report that the planner makes: its type and its name, which is also its template's.
	/// </summary>
	public class AvailableReport
	{
		public AvailableReport(ReportTypes type, string name)
		{
			Type = type;
			Name = name;
		}

		public ReportTypes Type { get; private set; }
		public string Name { get; private set; }
	}

	/// <summary>
	/// The reports that the planner makes.
	/// </summary>
	public static class AvailableReports
	{
		/// <summary>
		/// The custom report (the extended dialog of the schedules' spots) is named after the
		/// template that ships for it, the playlist for a period.
		/// </summary>
		private static readonly List<AvailableReport> reports = new List<AvailableReport>
		{
			new AvailableReport(ReportTypes.CustomReport, Resources.Str_Report_PlaylistForPeriod),
			new AvailableReport(ReportTypes.RequestOnAccount, Resources.Str_Report_RequestOnAccount),
			new AvailableReport(ReportTypes.MediaPlan, Resources.Str_Report_MediaPlan),
			new AvailableReport(ReportTypes.Schedule, Resources.Str_Report_Schedule),
			new AvailableReport(ReportTypes.Technical, Resources.Str_Report_Technical),
			new AvailableReport(ReportTypes.CovenanteeBalance, Resources.Str_Report_CovenanteeBalance)
		};

		public static AvailableReport GetReportByType(ReportTypes type)
		{
			return reports.Find(r => r.Type == type);
		}
	}
}
