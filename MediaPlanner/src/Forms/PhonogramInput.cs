using System.Linq;
using System.Windows.Forms;
using MediaPlanner.ObjectModel;

namespace MediaPlanner.Forms
{
	/// <summary>
	/// Opens the spot editor (the composite-spot form) for a spot, new or stored.
	/// </summary>
	public static class PhonogramInput
	{
		/// <summary>
		/// Edits the spot in memory; true when the user accepted.
		/// </summary>
		public static bool Edit(MediaPlannerControl component, Phonogram phonogram, IWin32Window owner)
		{
			using (PhonogramForm2 form = new PhonogramForm2(component, phonogram))
				return form.ShowDialog(owner) == DialogResult.OK;
		}

		/// <summary>
		/// A new spot named after the template, of the first kind with the show type, as the user
		/// makes it; null when cancelled.
		/// </summary>
		public static Phonogram Get(MediaPlannerControl component, string template, int showType)
		{
			Phonogram phonogram = new Phonogram(component) { Text = template };
			phonogram.Type = component.SpotShowTypes.FirstOrDefault(type => type.ShowType == showType) ?? phonogram.Type;
			return Edit(component, phonogram, null) ? phonogram : null;
		}

		/// <summary>
		/// Edits a stored spot and saves it; the spot, or null when cancelled.
		/// </summary>
		public static Phonogram CallTrailerProperties(MediaPlannerControl component, Phonogram phonogram, IWin32Window owner)
		{
			if (!Edit(component, phonogram, owner))
				return null;
			component.DataAccessor.UpdatePhonogram(phonogram);
			return phonogram;
		}
	}
}
