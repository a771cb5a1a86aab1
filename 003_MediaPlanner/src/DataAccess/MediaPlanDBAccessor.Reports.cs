using System.Collections.Generic;
using MediaPlanner.ObjectModel;

namespace MediaPlanner.DataAccess
{
	/// <summary>
	/// The report templates. Only what the report-template namer needs stands here; the reports
	/// (issue 12) replace this file.
	/// </summary>
	public partial class MediaPlanDBAccessor
	{
		public List<ReportTemplate> GetReportTemplates()
		{
			return connector.Query("SELECT id, name FROM mp_report_templates ORDER BY name",
				r => new ReportTemplate { Id = (int)r["id"], Name = (string)r["name"] }, null);
		}
	}
}
