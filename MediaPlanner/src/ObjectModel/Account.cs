using System;
using System.Collections.Generic;
using System.Linq;
using MediaPlanner.DataAccess;

namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// A bill: issued to a contractor's organization for the spots of one or more media plans,
	/// with additional services, paid by payments.
	/// </summary>
	public class Account : Entity
	{
		public Account()
		{
			AccountMediaplans = new List<AccountMediaPlan>();
			AdditionServices = new List<AccountService>();
			EditType = AccountEditType.Auto;
		}

		public string Number { get; set; }
		public DateTime? Date { get; set; }
		public Covenantee Covenantee { get; set; }
		public Organization Organization { get; set; }
		/// <summary>The amount without VAT.</summary>
		public decimal? Price { get; set; }
		public int? SpotsCount { get; set; }
		public bool Barter { get; set; }
		/// <summary>Auto: the amount and count are summed from the linked plans; Manual: typed.</summary>
		public AccountEditType EditType { get; set; }
		public List<AccountMediaPlan> AccountMediaplans { get; set; }
		public List<AccountService> AdditionServices { get; set; }

		public decimal PaymentsSum(MediaPlanDBAccessor dataAccessor)
		{
			return dataAccessor.GetPayments(this).Sum(p => p.Price);
		}

		public override string ToString()
		{
			return Number;
		}
	}
}
