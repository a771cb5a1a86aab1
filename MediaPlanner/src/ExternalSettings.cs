using Solrovan.Events;

namespace MediaPlanner
{
	/// <summary>
	/// The user's own settings of the planner, kept by the host between runs; paths go down
	/// with backslashes ("MediaPlanReportForm\\AddDiscount").
	/// </summary>
	public class ExternalSettings
	{
		private readonly IValueContainer node;

		public ExternalSettings(IValueContainer node)
		{
			this.node = node;
		}

		/// <summary>Null where nothing is kept under the path.</summary>
		public object GetValue(string path)
		{
			return node == null ? null : node.GetValue(path);
		}

		public void SetValue(string path, object value)
		{
			if (node != null)
				node.SetValue(path, value);
		}
	}
}
