namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// A conflict value with the conflict's text, as the conflicts dialog lists it.
	/// </summary>
	public class NamedConflictValue : ConflictValue
	{
		public NamedConflictValue(Conflicts conflict, bool isChecked) : base(conflict, isChecked)
		{
		}

		public string Name
		{
			get { return MediaPlannerUtils.ConflictToString(Conflict); }
		}
	}
}
