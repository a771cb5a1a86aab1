using MediaPlanner.DataAccess;

namespace MediaPlanner.ObjectModel
{
	public partial class MediaGrid
	{
		/// <summary>The database the grid reads its blocks from and writes its positions to.</summary>
		public MediaPlanDBAccessor DataAccessor { get { return dataAccessor; } }
	}
}
