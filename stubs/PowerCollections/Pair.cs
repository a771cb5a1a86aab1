// Stand-in for Wintellect PowerCollections' Pair<TFirst,TSecond>: the members that MediaPlanner
// calls, written from its callers.
namespace Wintellect.PowerCollections
{
	/// <summary>
	/// Two values kept together.
	/// </summary>
	public struct Pair<TFirst, TSecond>
	{
		public TFirst First;
		public TSecond Second;

		public Pair(TFirst first, TSecond second)
		{
			First = first;
			Second = second;
		}
	}
}
