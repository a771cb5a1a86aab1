using System.Collections.Generic;
using MediaPlanner.DataAccess;

namespace MediaPlanner
{
	/// <summary>
	/// The planner's settings common to all its users, read from the database (mp_settings).
	/// </summary>
	public partial class MediaPlannerComponentSettings
	{
		public MediaPlannerComponentSettings()
		{
			CurrencyName = string.Empty;
		}

		/// <summary>Whether amounts are shown with VAT as well.</summary>
		public bool VatEnabled { get; set; }
		public string CurrencyName { get; set; }
		/// <summary>Whether new bills are numbered by the planner rather than by hand.</summary>
		public bool BillNameAutoGenerate { get; set; }
		public bool HideIgnoredMediaPlans { get; set; }

		public void Load(MediaPlanDBAccessor dataAccessor)
		{
			Dictionary<string, string> values = dataAccessor.GetSettings();
			VatEnabled = GetBool(values, "VatEnabled", VatEnabled);
			BillNameAutoGenerate = GetBool(values, "BillNameAutoGenerate", BillNameAutoGenerate);
			HideIgnoredMediaPlans = GetBool(values, "HideIgnoredMediaPlans", HideIgnoredMediaPlans);
			string currency;
			if (values.TryGetValue("CurrencyName", out currency))
				CurrencyName = currency;
			LoadDisplay(values);
		}

		private static bool GetBool(Dictionary<string, string> values, string name, bool defaultValue)
		{
			string value;
			return values.TryGetValue(name, out value) ? bool.Parse(value) : defaultValue;
		}
	}
}
