namespace storm.controls.planningGrid {
	/// <summary>
	/// A click action of the planning grid. An action is known by its instance
	/// (see PlanningGridClickActions); the behaviour is defined by the classes that handle it.
	/// </summary>
	public class ClickAction {
	}
}
