using System.Collections.Generic;
using MediaPlanner.ObjectModel;

namespace MediaPlanner
{
	/// <summary>
	/// What edits a media plan's spots and prices them: a grid view asks it for the spots.
	/// </summary>
	public interface IMediaPlanEditor
	{
		Phonogram GetPhonogram(int id);
		List<Phonogram> GetPhonograms();
		decimal GetBlockPureCost(GridBlock block);
	}
}
