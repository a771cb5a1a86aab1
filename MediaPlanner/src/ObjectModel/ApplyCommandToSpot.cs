namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// Applies a command that has no shortcut of its own to a spot's position.
	/// </summary>
	public delegate void ApplyCommandToSpot(ReferenceSet<Phonogram>.ReferenceItem phRef);
}
