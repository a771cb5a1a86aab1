using System;

namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// A contractor (client) with its responsible manager and its own discount or margin.
	/// </summary>
	public class Covenantee : Entity
	{
		public Covenantee()
		{
			InsertionTime = DateTime.Now;
			ModificationTime = InsertionTime;
		}

		public string Name { get; set; }
		public User ResponsibleManager { get; set; }
		public string Agency { get; set; }
		public string Contacts { get; set; }
		public DateTime InsertionTime { get; set; }
		public DateTime ModificationTime { get; set; }
		public DiscountApplyType DiscountType { get; set; }
		public double DiscountValue { get; set; }
		public bool UseDiscount { get; set; }

		public override string ToString()
		{
			return Name;
		}
	}
}
