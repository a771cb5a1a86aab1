using System.Collections.Generic;
using System.Windows.Forms;
using MediaPlanner.ObjectModel;
using MediaPlanner.Properties;
using MediaPlanner.Reports;

namespace MediaPlanner
{
	/// <summary>
	/// The reports: a toolbar menu opens each report's dialog, and the report is made from it.
	/// The request on account is made from the bill form.
	/// </summary>
	public partial class MediaPlannerControl
	{
		private void AddReportCommands()
		{
			ToolStripDropDownButton reports = new ToolStripDropDownButton("Reports", Resources.report_mp);
			reports.DropDownItems.Add("Grid occupancy", null, (s, e) => ShowScheduleReport());
			reports.DropDownItems.Add("Technical report", null, (s, e) => ShowTechnicalReport());
			reports.DropDownItems.Add("Contractor balance", null, (s, e) => ShowCovenanteeBalanceReport());
			toolStrip.Items.Add(new ToolStripSeparator());
			toolStrip.Items.Add(reports);
		}

		/// <summary>
		/// Makes the report through its dialog; returns the files made.
		/// </summary>
		private List<string> ShowReport(ReportTypes type, IReportParams reportParams)
		{
			using ((Form)reportParams)
				return ReportHelper.GenerateWithProgressReport(new ReportSettings { Component = this, ReportType = type, ReportParams = reportParams });
		}

		private List<string> ShowScheduleReport()
		{
			return ShowReport(ReportTypes.Schedule, new ScheduleReportForm(this));
		}

		private List<string> ShowTechnicalReport()
		{
			return ShowReport(ReportTypes.Technical, new TechnicalReportForm(this));
		}

		private List<string> ShowCovenanteeBalanceReport()
		{
			return ShowReport(ReportTypes.CovenanteeBalance, new CovenanteeBalansReportForm(this));
		}
	}
}
