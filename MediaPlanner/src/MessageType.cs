namespace MediaPlanner
{
	/// <summary>
	/// The kinds of message the planner sends to the host's log.
	/// </summary>
	public enum MessageType
	{
		Information,
		Warning,
		Error
	}
}
