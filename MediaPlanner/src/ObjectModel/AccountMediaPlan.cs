namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// The link of a bill to one media plan.
	/// </summary>
	public class AccountMediaPlan : Entity
	{
		public AccountMediaPlan()
		{
		}

		public AccountMediaPlan(Account account, MediaPlan mediaPlan)
		{
			Account = account;
			MediaPlan = mediaPlan;
		}

		public Account Account { get; set; }
		public MediaPlan MediaPlan { get; set; }
	}
}
