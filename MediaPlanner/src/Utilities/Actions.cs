namespace MediaPlanner.Utilities
{
	/// <summary>
	/// The kinds of action written to the planner's log.
	/// </summary>
	public enum Actions
	{
		ADD,
		UPDATE,
		DELETE,
		Edit,
		CHANGE_MANAGER,
		BillCreated,
		BillUpdated,
		BillNameChanged,
		BillDateChanged,
		BillContractorChanged,
		BillOrganizationChanged,
		BillMediaplanChanged,
		BillChangeCost,
		CreatePayment,
		UpdatePayment,
		PaymentDeleted,
		ChangePaymentOrderNumber,
		ChangePaymentDate,
		ChangePaymentPrice,
		ChangePaymentAccount,
		CreatePrice,
		ChangeTariffScale,
		MediaPlannerSettings,
		WorkOffline
	}
}
