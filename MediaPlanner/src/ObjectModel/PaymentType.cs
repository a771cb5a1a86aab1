namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// A way a plan is paid for.
	/// </summary>
	public class PaymentType : Entity
	{
		public string Name { get; set; }

		public override string ToString()
		{
			return Name;
		}
	}
}
