namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// A kind of conflict and whether it is ticked: the settings tick the conflicts that are
	/// impossible, which the schedule does not let happen.
	/// </summary>
	public class ConflictValue
	{
		public ConflictValue(Conflicts conflict, bool isChecked)
		{
			Conflict = conflict;
			Checked = isChecked;
		}

		public Conflicts Conflict { get; private set; }
		public bool Checked { get; set; }
	}
}
