namespace MediaPlanner.Forms
{
	/// <summary>
	/// An editing form that its owner can close, saving or not.
	/// </summary>
	public interface IEditForm
	{
		/// <summary>
		/// False when saving failed and the form stays open; callClose false leaves the closing
		/// to the caller.
		/// </summary>
		bool Close(bool save, bool callClose = true);
	}
}
