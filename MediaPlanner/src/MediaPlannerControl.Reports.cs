using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using MediaPlanner.ObjectModel;
using MediaPlanner.Properties;
using MediaPlanner.ReportProcessors;
using MediaPlanner.ReportProcessors.Managers;
using MediaPlanner.Reports;

namespace MediaPlanner
{
	/// <summary>
	/// The reports: a toolbar menu opens each report's dialog, and the report is made from it.
	/// The request on account is made from the bill form. The report processors found in their
	/// folder make the selected plan's report each by its own means.
	/// </summary>
	public partial class MediaPlannerControl
	{
		private void AddReportCommands()
		{
			ToolStripDropDownButton reports = new ToolStripDropDownButton("Reports", Resources.report_mp);
			reports.DropDownItems.Add("Media plan report", null, (s, e) => ShowMediaPlanReport());
			reports.DropDownItems.Add("Extended report", null, (s, e) => ShowExtendedReport());
			reports.DropDownItems.Add("Grid occupancy", null, (s, e) => ShowScheduleReport());
			reports.DropDownItems.Add("Technical report", null, (s, e) => ShowTechnicalReport());
			reports.DropDownItems.Add("Contractor balance", null, (s, e) => ShowCovenanteeBalanceReport());
			foreach (string processor in ReportProcessorManager.Instance.GetAvailableProcessors())
			{
				string name = processor;
				reports.DropDownItems.Add(name, null, (s, e) => MessageBox.Show(this, RunReportProcessor(name), name));
			}
			toolStrip.Items.Add(new ToolStripSeparator());
			toolStrip.Items.Add(reports);
		}

		/// <summary>
		/// Makes the report through its dialog.
		/// </summary>
		private void ShowReport(ReportTypes type, IReportParams reportParams)
		{
			using ((Form)reportParams)
				ReportHelper.GenerateWithProgressReport(new ReportSettings { Component = this, ReportType = type, ReportParams = reportParams });
		}

		/// <summary>
		/// The report of the media plan selected on the plans' page.
		/// </summary>
		private void ShowMediaPlanReport()
		{
			MediaPlan mediaPlan = Selected<MediaPlan>(mediaPlansGrid);
			if (mediaPlan != null)
				ShowReport(ReportTypes.MediaPlan, new MediaPlanReportForm(this, DataAccessor.GetMediaPlan(mediaPlan.Id), ReportTypes.MediaPlan));
		}

		/// <summary>
		/// Runs the processor on the selected plan over its period and version; returns what the
		/// processor answers, or why it failed.
		/// </summary>
		private string RunReportProcessor(string processor)
		{
			MediaPlan mediaPlan = Selected<MediaPlan>(mediaPlansGrid);
			if (mediaPlan == null)
				return Resources.Str_ReportCreateError;
			ReportProcessorConfig config = new ReportProcessorConfig
			{
				BeginDate = mediaPlan.BeginDate,
				EndDate = mediaPlan.EndDate,
				Version = mediaPlan.Version,
				ReportType = ReportTypes.MediaPlan,
				ReportName = processor,
				ReportFilePath = Path.Combine(Settings.ReportCatalog, processor + "_" + mediaPlan.Id),
				TemplateFolder = Path.GetDirectoryName(ReportTemplates.TemplateFolder.GetPath(processor))
			};
			try
			{
				Directory.CreateDirectory(Settings.ReportCatalog);
				return ReportProcessorManager.Instance.CreateReportThrow(processor, this, mediaPlan.Id, config, CancellationToken.None);
			}
			catch (Exception e)
			{
				return Resources.Str_ReportCreateError + ": " + e.Message;
			}
		}

		/// <summary>
		/// The spots of a network's schedules over a period (the custom report's dialog).
		/// </summary>
		private void ShowExtendedReport()
		{
			ShowReport(ReportTypes.CustomReport, new ExtendedReport(this, ReportTypes.CustomReport) { PathToSaveReports = Settings.ReportCatalog });
		}

		private void ShowScheduleReport()
		{
			ShowReport(ReportTypes.Schedule, new ScheduleReportForm(this));
		}

		private void ShowTechnicalReport()
		{
			ShowReport(ReportTypes.Technical, new TechnicalReportForm(this));
		}

		private void ShowCovenanteeBalanceReport()
		{
			ShowReport(ReportTypes.CovenanteeBalance, new CovenanteeBalansReportForm(this));
		}
	}
}
