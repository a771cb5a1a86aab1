using System.Collections.Generic;
using System.Linq;

namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// The planner's kinds of spot.
	/// </summary>
	public class SpotShowTypes : List<SpotShowType>
	{
		public SpotShowTypes(IEnumerable<SpotShowType> types) : base(types)
		{
		}

		/// <summary>
		/// The number-th (from 1) kind of spot made of several items, which the composite-spot
		/// editor gives its spots; null when there is none.
		/// </summary>
		public SpotShowType GetCustomSpotShowType(int number)
		{
			return FindAll(type => type.ShowType == SpotShowType.Custom).Skip(number - 1).FirstOrDefault();
		}
	}
}
