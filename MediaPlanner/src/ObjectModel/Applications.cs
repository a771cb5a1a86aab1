using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// An application that reports are made for: the output file takes its extension and is
	/// opened with the application that the system gives that extension.
	/// </summary>
	public class ReportApplication
	{
		public ReportApplication(string applicationName, string extension)
		{
			ApplicationName = applicationName;
			Extension = extension;
		}

		public string ApplicationName { get; private set; }
		public string Extension { get; private set; }

		/// <summary>
		/// Opens the file; where the system has no application for it, the user is told where
		/// the file is.
		/// </summary>
		public void Open(string path)
		{
			try
			{
				Process.Start(path);
			}
			catch (Win32Exception)
			{
				MessageBox.Show(path, ApplicationName);
			}
		}
	}

	/// <summary>
	/// The applications that reports are made for; the templates' XSLT writes HTML tables, which
	/// both open.
	/// </summary>
	public static class Applications
	{
		private static readonly List<ReportApplication> applications = new List<ReportApplication>
		{
			new ReportApplication("Excel", ".xls"),
			new ReportApplication("Browser", ".html")
		};

		public static IEnumerable<ReportApplication> GetApplications()
		{
			return applications;
		}

		/// <summary>The application of that name, or the first one.</summary>
		public static ReportApplication GetApplication(string name)
		{
			return applications.Find(a => a.ApplicationName == name) ?? applications[0];
		}
	}
}
