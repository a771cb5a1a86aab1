namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// A spot type's prices in a price list, as edited: Save writes them into another (new)
	/// list, Update writes them over those stored in the given list, Remove deletes them from the
	/// list edited.
	/// </summary>
	public interface ITariffication
	{
		void Save(TariffScale tariffScale);
		void Update(TariffScale tariffScale);
		void Remove();
	}
}
