namespace Solrovan.Sys
{
	/// <summary>
	/// The rights a user can be granted; a module checks them by name against the user's list.
	/// </summary>
	public enum RIGHTS
	{
		CHANGE_TARIFF_SCALE,
		EDIT_CONTRACTOR,
		EDIT_CONTRACTOR_RESPONSIBLE_MANAGER,
		rdMediaScheduler_MediaPlanEdit_Covenantee,
		rdMediaScheduler_MediaPlanEdit_ScheduleEdit,
		rdMediaScheduler_ObjectsToAllEdit,
		rdMediaScheduler_AccessOnlyOwnMediaplans,
		rdMediaScheduler_AccountPaymentEdit,
		rdMediaScheduler_RequestOnAccountEdit
	}
}
