using MediaPlanner.ObjectModel;

namespace MediaPlanner.Common
{
	/// <summary>
	/// What edits a schedule's blocks, as its grid cells see it: the schedule, its view over the
	/// period shown, and the planner's settings.
	/// </summary>
	public interface IAdvertisingScheduleEditor
	{
		Schedule AdvertisingSchedule { get; }
		AdvertisingGridView ScheduleGridView { get; }
		MediaPlannerComponentSettings Settings { get; }
	}
}
