namespace FilesControl
{
	/// <summary>
	/// A spot of a plan whose recording failed the file control, and why.
	/// </summary>
	public class FileControlErrData
	{
		/// <summary>The recording's Id in the audio database.</summary>
		public int PH_DB_ID;
		public string PH_ID_Number;
		public string PH_Name;
		/// <summary>Seconds, as the catalogue gives it.</summary>
		public int PH_Duration;
		/// <summary>Seconds that the file plays.</summary>
		public int PH_Runtime;
		public string MP_Name;
		/// <summary>A MediaPlanStatus.</summary>
		public int MP_Status;
		public string CovenanteesName;
		public string MP_Description;
		/// <summary>The names of the schedules where the spot is placed in the period.</summary>
		public string PH_ShedulesList;
		public string ReasonText;
	}
}
