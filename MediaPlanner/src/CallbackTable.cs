using System.IO;
using System.Media;
using MediaPlanner.DataAccess;
using Solrovan.Sys;

namespace MediaPlanner
{
	/// <summary>
	/// What the planner asks of the host: to log a message and to play a recording to the user.
	/// </summary>
	public class CallbackTable
	{
		private readonly MediaPlanDBAccessor dataAccessor;
		private SoundPlayer player;

		public CallbackTable(MediaPlanDBAccessor dataAccessor)
		{
			this.dataAccessor = dataAccessor;
		}

		public void SendMessage(MessageType type, string text)
		{
			DebugLog.DoDbgLog(DbgProfile.MAIN, "MediaPlanner", text, type == MessageType.Error ? EVT_LOG_TYPE.ERROR : type == MessageType.Warning ? EVT_LOG_TYPE.WARNING : EVT_LOG_TYPE.INFO);
		}

		/// <summary>
		/// Plays the recording's file (a WAV file) on this machine, for the window's user.
		/// </summary>
		public void PlayTrailer(int hwnd, int id)
		{
			string fileName = dataAccessor.GetExternalPhonogramFile(id);
			if (fileName == null || !File.Exists(fileName))
			{
				SendMessage(MessageType.Warning, "No file for the recording " + id);
				return;
			}
			if (player != null)
				player.Stop();
			player = new SoundPlayer(fileName);
			player.Play();
		}
	}
}
