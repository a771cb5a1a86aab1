using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using MediaPlanner;
using MediaPlanner.Forms;
using MediaPlanner.ObjectModel;
using MediaPlanner.Properties;

namespace FilesControl
{
	/// <summary>
	/// The file control: checks that the recordings of the spots placed in a period are there
	/// to be played, and shows those that are not.
	/// </summary>
	public class FilesControl
	{
		/// <summary>
		/// Seconds that a file's runtime may differ from the catalogue's duration.
		/// </summary>
		public const int RuntimeTolerance = 1;

		/// <summary>
		/// The errors of the recordings of the spots placed from begin to end (whole days), by spot
		/// and plan: the first recording of a spot that fails gives its entry.
		/// </summary>
		public Dictionary<int, Dictionary<int, FileControlErrData>> Find(DateTime begin, DateTime end, MediaPlannerControl component)
		{
			Dictionary<int, Dictionary<int, FileControlErrData>> result = new Dictionary<int, Dictionary<int, FileControlErrData>>();
			foreach (KeyValuePair<Phonogram, string> placed in component.DataAccessor.GetPlacedSpots(begin.Date, end.Date.AddDays(1)))
			{
				Phonogram spot = placed.Key;
				foreach (IPhonogramItem item in spot.InnerPhonograms.Items)
				{
					ExternalPhonogram recording = item as ExternalPhonogram;
					string reason;
					if (recording == null || PhIsCorrect(recording, out reason))
						continue;
					if (!result.ContainsKey(spot.Id))
						result[spot.Id] = new Dictionary<int, FileControlErrData>();
					result[spot.Id][spot.MediaPlan.Id] = new FileControlErrData
					{
						PH_DB_ID = recording.Id,
						PH_ID_Number = recording.IdNumber,
						PH_Name = recording.Name,
						PH_Duration = recording.Duration,
						PH_Runtime = File.Exists(recording.FileName ?? string.Empty) ? GetRuntime(recording.FileName) : 0,
						MP_Name = spot.MediaPlan.Name,
						MP_Status = (int)spot.MediaPlan.Status,
						CovenanteesName = spot.Covenantee == null ? null : spot.Covenantee.Name,
						MP_Description = spot.MediaPlan.Description,
						PH_ShedulesList = placed.Value,
						ReasonText = reason
					};
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Checks the period and shows its errors, or tells that there are none.
		/// </summary>
		public void Check(DateTime begin, DateTime end, MediaPlannerControl component, Form owner)
		{
			Dictionary<int, Dictionary<int, FileControlErrData>> result = Find(begin, end, component);
			if (result.Count == 0)
			{
				MessageBox.Show(owner, Resources.Str_FileControl_NotFound, Resources.Str_FileControl, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			using (FileControlResult form = new FileControlResult(result, component))
				form.ShowDialog(owner);
		}

		/// <summary>
		/// Whether the recording's file is there and plays as long as the catalogue says; else
		/// the reason: no file, a file that plays nothing, no duration in the catalogue, or a
		/// runtime that differs from it.
		/// </summary>
		public static bool PhIsCorrect(ExternalPhonogram spot, out string reason)
		{
			reason = null;
			string fileName = spot.FileName == null ? string.Empty : spot.FileName.Trim();
			int runtime = fileName.Length == 0 || !File.Exists(fileName) ? -1 : GetRuntime(fileName);
			if (runtime < 0)
				reason = Resources.Str_FileNotFound + ": " + fileName;
			else if (runtime == 0)
				reason = Resources.Str_RuntimeIsNil;
			else if (spot.Duration <= 0)
				reason = Resources.Str_DurationIsNil;
			else if (Math.Abs(runtime - spot.Duration) > RuntimeTolerance)
				reason = string.Format("{0}: {1} <> {2}", Resources.Str_Duration, runtime, spot.Duration);
			return reason == null;
		}

		/// <summary>
		/// Seconds that a WAV file plays (its data chunk over its byte rate), rounded; 0 for a
		/// file that is missing or is not a WAV file.
		/// </summary>
		public static int GetRuntime(string fileName)
		{
			try
			{
				using (BinaryReader reader = new BinaryReader(File.OpenRead(fileName), Encoding.ASCII))
				{
					if (new string(reader.ReadChars(4)) != "RIFF")
						return 0;
					reader.ReadInt32();
					if (new string(reader.ReadChars(4)) != "WAVE")
						return 0;
					int byteRate = 0;
					while (reader.BaseStream.Position + 8 <= reader.BaseStream.Length)
					{
						string chunk = new string(reader.ReadChars(4));
						int size = reader.ReadInt32();
						long next = reader.BaseStream.Position + size + (size & 1);
						if (chunk == "fmt ")
						{
							reader.ReadBytes(8);
							byteRate = reader.ReadInt32();
						}
						else if (chunk == "data")
							return byteRate == 0 ? 0 : (int)Math.Round((double)Math.Min(size, reader.BaseStream.Length - reader.BaseStream.Position) / byteRate);
						reader.BaseStream.Position = next;
					}
					return 0;
				}
			}
			catch (IOException)
			{
				return 0;
			}
			catch (UnauthorizedAccessException)
			{
				return 0;
			}
		}
	}
}
