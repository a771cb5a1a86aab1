using System;
using System.Collections.Generic;
using System.Linq;

namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// The view as the extended report reads it: its period, and each position's spot as its
	/// plan holds it.
	/// </summary>
	public partial class AdvertisingGridView
	{
		/// <summary>The first day.</summary>
		public DateTime Begin
		{
			get { return GetDay(0); }
		}

		/// <summary>The last day.</summary>
		public DateTime End
		{
			get { return GetDay(ColumnsCount - 1); }
		}

		/// <summary>
		/// Gives each position the spot as its plan holds it (its items, its replacements, its
		/// attributes and its contractor with the responsible manager), seen in the grid's
		/// schedule, with the time the play history has for the position.
		/// </summary>
		public void UpdateSpotsDefaultState()
		{
			Dictionary<int, Covenantee> covenantees = new Dictionary<int, Covenantee>();
			List<ReferenceSet<Phonogram>.ReferenceItem> positions = MediaGrid.Blocks.Values.SelectMany(blocks => blocks).SelectMany(block => block.Phonograms.References).ToList();
			Dictionary<int, DateTime> playTimes = MediaGrid.DataAccessor.GetPlayTimes(positions.Select(phRef => phRef.Id).ToArray());
			List<Phonogram> spots = positions.Select(phRef => phRef.Value.MediaPlan).Distinct().SelectMany(plan => plan.Phonograms).ToList();
			MediaGrid.DataAccessor.ReadPhonogramAttributes(spots);
			foreach (ReferenceSet<Phonogram>.ReferenceItem phRef in positions)
			{
				Phonogram spot = phRef.Value.MediaPlan.Phonograms.First(ph => ph.Id == phRef.Value.Id).DeepClone();
				spot.MediaPlan = phRef.Value.MediaPlan;
				spot.CurrentSchedule = MediaGrid.Schedule;
				foreach (ReplacementSpot replacement in spot.SubstSpots)
					replacement.Spot.CurrentSchedule = MediaGrid.Schedule;
				if (spot.Covenantee != null)
				{
					Covenantee covenantee;
					if (!covenantees.TryGetValue(spot.Covenantee.Id, out covenantee))
						covenantees.Add(spot.Covenantee.Id, covenantee = MediaGrid.DataAccessor.GetCovenantee(spot.Covenantee.Id));
					spot.Covenantee = covenantee;
				}
				DateTime playTime;
				if (playTimes.TryGetValue(phRef.Id, out playTime))
					spot.ReleaseDate = playTime;
				phRef.Value = spot;
			}
		}
	}
}
