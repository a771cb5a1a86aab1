using Solrovan.Sys;

namespace MediaPlanner.Utilities
{
	/// <summary>
	/// The planner's permissions under their rights.
	/// </summary>
	public static class Rights
	{
		/// <summary>Edit the contractors, plans and bills of every manager, not only one's own.</summary>
		public const RIGHTS ObjectsToAllEditPermission = RIGHTS.rdMediaScheduler_ObjectsToAllEdit;
		/// <summary>Held by those who see every plan; without it, only the plans one owns.</summary>
		public const RIGHTS AccessOnlyOwnMediaplansPermission = RIGHTS.rdMediaScheduler_AccessOnlyOwnMediaplans;
		public const RIGHTS AccountPaymentEditPermission = RIGHTS.rdMediaScheduler_AccountPaymentEdit;
		public const RIGHTS RequestOnAccountEditPermission = RIGHTS.rdMediaScheduler_RequestOnAccountEdit;
	}
}
