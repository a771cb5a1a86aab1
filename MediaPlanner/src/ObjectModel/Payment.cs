using System;

namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// A payment against a bill (a payment order).
	/// </summary>
	public class Payment : Entity
	{
		public Payment()
		{
			PaymentDate = DateTime.Now;
		}

		public Account Account { get; set; }
		public string OrderNumber { get; set; }
		public DateTime PaymentDate { get; set; }
		public decimal Price { get; set; }
		public bool Barter { get; set; }
	}
}
