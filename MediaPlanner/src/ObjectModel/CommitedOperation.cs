using MediaPlanner.Properties;

namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// An operation that the user may be asked to confirm, and whether the user is.
	/// </summary>
	public class CommitedOperation
	{
		public CommitedOperation(CommitedOperations operation, bool used)
		{
			CommitedOperations = operation;
			OperationUsed = used;
		}

		public CommitedOperations CommitedOperations { get; private set; }
		/// <summary>Whether the operation asks for confirmation.</summary>
		public bool OperationUsed { get; set; }

		public string GetOperationName()
		{
			switch (CommitedOperations)
			{
				case CommitedOperations.First:
					return Resources.Str_FirstCommitedOperations;
				case CommitedOperations.Second:
					return Resources.Str_SecondCommitedOperations;
				case CommitedOperations.Third:
					return Resources.Str_ThirdCommitedOperations;
				default:
					return Resources.Str_FourthCommitedOperations;
			}
		}
	}
}
