using MediaPlanner.DataAccess;
using Solrovan.Sys;

namespace MediaPlanner
{
	/// <summary>
	/// The planner as the reports and helpers see it: its settings, its database and the user's rights.
	/// </summary>
	public interface IMediaPlannerComponent
	{
		MediaPlannerComponentSettings Settings { get; }
		MediaPlanDBAccessor DataAccessor { get; }

		/// <summary>
		/// Whether the current user holds the right; when not and showWarning is set, the user is told.
		/// </summary>
		bool CheckPermission(RIGHTS right, bool showWarning);
	}
}
