using System.Collections.Generic;

namespace MediaPlanner.ObjectModel
{
	public static class MediaPlannerControlHelper
	{
		/// <summary>
		/// Puts a multi-local plan's own (root) schedule first in the list of its schedules,
		/// adding it when the list lacks it.
		/// </summary>
		public static void PrepareRootScheduleForMultilocal(List<Schedule> schedules, Schedule root)
		{
			if (root == null)
				return;
			schedules.Remove(root);
			schedules.Insert(0, root);
		}
	}
}
