using System;
using System.IO;

namespace Solrovan.SolrovanEnvironment
{
	/// <summary>
	/// Where the Solrovan installation lies on this machine.
	/// </summary>
	public static class ConfigurationImpl
	{
		/// <summary>
		/// The system folder: the "System" folder beside the running program's own folder
		/// (the folder need not exist).
		/// </summary>
		public static string GetSystemPath()
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "System");
		}
	}
}
