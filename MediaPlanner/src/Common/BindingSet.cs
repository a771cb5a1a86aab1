using System.Collections.Generic;
using System.ComponentModel;

namespace MediaPlanner.Common
{
	/// <summary>
	/// A list that a grid binds to and follows as it changes.
	/// </summary>
	public class BindingSet<T> : BindingList<T>
	{
		public BindingSet(IEnumerable<T> items) : base(new List<T>(items))
		{
		}
	}
}
