namespace storm.controls.planningGrid {
	/// <summary>
	/// Permanent click actions defined in this class.
	/// Other classes method define the corresponding behaviour.
	/// </summary>
	public static class PlanningGridClickActions {
		
		/// <summary>
		/// A single shared instance stands for the add-trailer action wherever it is used.
		/// </summary>
		public static readonly ClickAction AddTrailer = new ClickAction();
		
	}
	
}
