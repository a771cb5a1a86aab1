namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// A way a plan is paid for; a price list names the one that its plans take by default.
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
