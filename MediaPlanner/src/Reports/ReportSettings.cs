/*
 * Carries the options for running one report and checks permissions through the component.
 * CheckPermission passes ShowPermissionWarningView along, so Component must be set before calling
 * it. New instances show the report view and no warning.
 */
using MediaPlanner.Reports;

namespace MediaPlanner.Reports
{
	public class ReportSettings
	{
        public IMediaPlannerComponent Component { get; set; }
		public MediaPlanner.ObjectModel.ReportTypes ReportType { get; set; }
		public IReportParams ReportParams { get; set; }
		public string ReportName { get; set; }
        public bool ShowReportView { get; set; }
        public bool ShowPermissionWarningView { get; set; }
        public bool CheckPermission(Solrovan.Sys.RIGHTS rights) { return Component.CheckPermission(rights, ShowPermissionWarningView); }
        public ReportSettings()
        {
            ShowReportView = true;
            ShowPermissionWarningView = false;
        }
	}
}
