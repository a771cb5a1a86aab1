namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// A plan's stage; the order matters: later stages compare greater.
	/// </summary>
	public enum MediaPlanStatus
	{
		None,
		WorkingVariant,
		Agreed,
		Approved,
		Reserved,
		ToAir,
		Closed,
		Blocked
	}

	/// <summary>
	/// Local: one schedule; MultiLocal: several schedules of a network; Normal: the whole network.
	/// </summary>
	public enum MediaPlanType
	{
		Local,
		MultiLocal,
		Normal
	}

	public enum AccountEditType
	{
		Auto,
		Manual
	}

	/// <summary>
	/// The order is that of the contractor form's discount list.
	/// </summary>
	public enum DiscountApplyType
	{
		Discount = 0,
		Margin = 1
	}

	public enum PaymentWay
	{
		Barter,
		Promo,
		Agency,
		DirectSale,
		RegionalSale
	}

	public enum GridBlockType
	{
		Advertisement,
		Music,
		News,
		Show,
		Undefined
	}

	public enum TrailerPlacementMethod
	{
		Unbound,
		ClockBound,
		FirstInBlock,
		SecondInBlock,
		ThirdInBlock,
		LastInBlock
	}

	public enum ReportTypes
	{
		CustomReport,
		RequestOnAccount,
		MediaPlan,
		Schedule,
		Technical,
		CovenanteeBalance
	}
}
