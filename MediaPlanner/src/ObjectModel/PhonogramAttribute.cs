using System.Collections.Generic;

namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// A property that spots are described by (a voice, a genre), with the values it offers.
	/// </summary>
	public class PhonogramAttribute : Entity
	{
		public PhonogramAttribute()
		{
			Values = new List<PhonogramAttributeValue>();
		}

		public string Name { get; set; }
		public List<PhonogramAttributeValue> Values { get; private set; }
	}
}
