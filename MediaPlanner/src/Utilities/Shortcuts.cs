/*
 * Holds the planner's default keyboard shortcuts for the commands on a spot's position. A static
 * constructor fills a single dictionary keyed by command type, so Get answers by lookup and All
 * lists every entry. MpShortcut only carries a command's type, keys and description, which are
 * fixed when it is built.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace MediaPlanner.Utilities
{
	/// <summary>
	/// The commands on a spot's position that have shortcuts; the order matters: ClockBound to
	/// LastInBlock are the placements.
	/// </summary>
	public enum ShortCutType
	{
		EnteredRelease,
		ExitRelease,
		FloatingRightRelease,
		BonusedSpot,
		NotBonusedSpot,
		ClockBound,
		Unbound,
		FirstInBlock,
		SecondInBlock,
		ThirdInBlock,
		LastInBlock,
		Clear
	}

	/// <summary>
	/// A command's keys and what it does.
	/// </summary>
	public class MpShortcut
	{
		public MpShortcut(ShortCutType type, Keys keys, string description)
		{
			Type = type;
			Keys = keys;
			Description = description;
		}

		public ShortCutType Type { get; private set; }
		public Keys Keys { get; private set; }
		public string Description { get; private set; }
	}

	/// <summary>
	/// The shortcuts the planner comes with.
	/// </summary>
	public static class DefaultShortcut
	{
		/// <summary>
		/// Filled once by the static constructor before any member is used; since it is keyed by
		/// command, each type holds at most one shortcut.
		/// </summary>
		private static readonly Dictionary<ShortCutType, MpShortcut> shortcuts = new Dictionary<ShortCutType, MpShortcut>();

		static DefaultShortcut()
		{
			Add(ShortCutType.EnteredRelease, Keys.Control | Keys.E, "Released");
			Add(ShortCutType.ExitRelease, Keys.Control | Keys.X, "Not released");
			Add(ShortCutType.FloatingRightRelease, Keys.Control | Keys.F, "Release by the check");
			Add(ShortCutType.BonusedSpot, Keys.Control | Keys.B, "Bonus");
			Add(ShortCutType.NotBonusedSpot, Keys.Control | Keys.N, "Not bonus");
			// D0 to D3 are the digit keys of the top row, not those of the numeric keypad.
			Add(ShortCutType.ClockBound, Keys.Control | Keys.D0, "Clock bound");
			Add(ShortCutType.Unbound, Keys.Control | Keys.U, "Unbound");
			Add(ShortCutType.FirstInBlock, Keys.Control | Keys.D1, "First in block");
			Add(ShortCutType.SecondInBlock, Keys.Control | Keys.D2, "Second in block");
			Add(ShortCutType.ThirdInBlock, Keys.Control | Keys.D3, "Third in block");
			Add(ShortCutType.LastInBlock, Keys.Control | Keys.L, "Last in block");
			// Delete is the only default without the Control modifier.
			Add(ShortCutType.Clear, Keys.Delete, "Remove");
		}

		private static void Add(ShortCutType type, Keys keys, string description)
		{
			// Assigning through the indexer rather than Dictionary.Add means a second entry for
			// the same type replaces the first instead of throwing.
			shortcuts[type] = new MpShortcut(type, keys, description);
		}

		/// <summary>
		/// The command's shortcut, or null.
		/// </summary>
		public static MpShortcut Get(ShortCutType type)
		{
			MpShortcut shortcut;
			return shortcuts.TryGetValue(type, out shortcut) ? shortcut : null;
		}

		/// <summary>
		/// The library does not define the order in which a Dictionary yields its values, so
		/// callers should not count on the enum's order here.
		/// </summary>
		public static IEnumerable<MpShortcut> All { get { return shortcuts.Values; } }
	}
}
