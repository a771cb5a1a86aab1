using MediaPlanner.Properties;

namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// How a discount comes into a plan: by itself (Auto) or when the manager gives it (Manual).
	/// Stored by its Id.
	/// </summary>
	public class DiscountApplyMethod
	{
		public static readonly DiscountApplyMethod Auto = new DiscountApplyMethod(1, Resources.Str_DiscountApplyMethod_Auto);
		public static readonly DiscountApplyMethod Manual = new DiscountApplyMethod(2, Resources.Str_DiscountApplyMethod_Manual);

		private DiscountApplyMethod(int id, string title)
		{
			Id = id;
			Title = title;
		}

		public int Id { get; private set; }
		public string Title { get; private set; }

		public static DiscountApplyMethod FromId(int id)
		{
			return id == Auto.Id ? Auto : Manual;
		}

		public override string ToString()
		{
			return Title;
		}
	}
}
