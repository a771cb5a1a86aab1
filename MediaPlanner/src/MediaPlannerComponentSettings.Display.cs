/*
 * Holds the display and behaviour settings of the media planner and turns them into a flat
 * string-to-string map for storage and back. Save builds one map entry per setting, and
 * LoadDisplay reads the same keys back. Colours, trailer styles, enum names and comma lists each
 * get a text form that the matching parse helper reads. Grid columns and confirmed operations are
 * stored one key per entry, with a prefix of their kind. A key absent from the stored map leaves
 * the current value untouched. That way settings added later keep their initial values until the
 * first Save.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using MediaPlanner.DataAccess;
using MediaPlanner.ObjectModel;
using storm.controls;
using storm.controls.planningGrid;

namespace MediaPlanner
{
	/// <summary>
	/// The settings that the settings and conflicts dialogs edit and the schedule shows by:
	/// grid columns and colours, the styles of plans by status, the operations to confirm, the
	/// double-click action and the impossible conflicts. Save stores them in mp_settings; Load
	/// reads them back (LoadDisplay).
	/// </summary>
	public partial class MediaPlannerComponentSettings
	{
		/// <summary>
		/// One settings object per horizontal-grid column, created here and never replaced. Callers
		/// of GetHorizontalGridColumnByType get the same instance that Save reads, so setting
		/// Visible on it is what gets stored.
		/// </summary>
		private readonly Dictionary<HorizontalGridColumn, GridColumnSettings> horizontalGridColumns = new Dictionary<HorizontalGridColumn, GridColumnSettings>
		{
			{ HorizontalGridColumn.TimeColumn, new GridColumnSettings { Visible = true } },
			{ HorizontalGridColumn.TypeColumn, new GridColumnSettings { Visible = true } },
			{ HorizontalGridColumn.DurationColumn, new GridColumnSettings { Visible = true } },
			{ HorizontalGridColumn.BroadcastColumn, new GridColumnSettings { Visible = false } },
			{ HorizontalGridColumn.FreeTimeColumn, new GridColumnSettings { Visible = false } }
		};
		/// <summary>
		/// The same arrangement as the horizontal map, for the two vertical-grid columns.
		/// LoadDisplay changes Visible on these objects in place rather than swapping them.
		/// </summary>
		private readonly Dictionary<VerticalGridColumn, GridColumnSettings> verticalGridColumns = new Dictionary<VerticalGridColumn, GridColumnSettings>
		{
			{ VerticalGridColumn.FreeTimeColumn, new GridColumnSettings { Visible = true } },
			{ VerticalGridColumn.OccupationTimeColumn, new GridColumnSettings { Visible = false } }
		};
		/// <summary>
		/// One entry per CommitedOperations value, in enum order, all starting as used (true). The
		/// list itself is never reassigned. Save and LoadDisplay walk it and key each entry by its
		/// operation's name.
		/// </summary>
		private readonly List<CommitedOperation> commitedOperationGroup =
			Enum.GetValues(typeof(CommitedOperations)).Cast<CommitedOperations>().Select(o => new CommitedOperation(o, true)).ToList();
		/// <summary>
		/// Stored by its enum name under "DoubleClickAction" and read back with Enum.Parse, so
		/// renaming an enum member breaks reading earlier saved values.
		/// </summary>
		private DoubleClickActions doubleClickAction = DoubleClickActions.AddSpotAction;

		/// <summary>How many days the schedule shows at first (1 to 7).</summary>
		public int MediaPlanDefaultPeriodView { get; set; } = 7;
		public bool CascadeMediaplanSelection { get; set; }
		public bool BackgroundColorFromAttribute { get; set; }
		public bool SplitGridByHour { get; set; }
		public int AdvertisingVerticalGridCellWidth { get; set; } = 200;

		/// <summary>
		/// The three Default colour properties return the same values as the initial
		/// HGPartialCellColor, HGFullCellColor and HGOverflowCellColor.
		/// </summary>
		public Color DefaultHGPartialCellColor { get { return Color.FromArgb(255, 255, 192); } }
		public Color DefaultHGFullCellColor { get { return Color.FromArgb(192, 255, 192); } }
		public Color DefaultHGOverflowCellColor { get { return Color.FromArgb(255, 160, 160); } }
		public Color HGPartialCellColor { get; set; } = Color.FromArgb(255, 255, 192);
		public Color HGFullCellColor { get; set; } = Color.FromArgb(192, 255, 192);
		public Color HGOverflowCellColor { get; set; } = Color.FromArgb(255, 160, 160);

		/// <summary>
		/// Each Default style getter builds a new PlanningGridTrailerStyle on every call, equal to
		/// the initial value of the matching style property below. Changing a returned default
		/// therefore never changes another caller's copy.
		/// </summary>
		public PlanningGridTrailerStyle DefaultOnAirMpStyle { get { return new PlanningGridTrailerStyle(Color.DarkRed, true, null, null); } }
		public PlanningGridTrailerStyle DefaultApprovedMpStyle { get { return new PlanningGridTrailerStyle(Color.DarkGreen, null, null, null); } }
		public PlanningGridTrailerStyle DefaultReservedMpStyle { get { return new PlanningGridTrailerStyle(Color.DarkBlue, null, null, null); } }
		public PlanningGridTrailerStyle DefaultBlockedMpStyle { get { return new PlanningGridTrailerStyle(Color.Gray, null, true, null); } }
		public PlanningGridTrailerStyle DefaultMpReadOnlyStyle { get { return new PlanningGridTrailerStyle(Color.DimGray, null, true, null); } }
		public PlanningGridTrailerStyle OnAirMpStyle { get; set; } = new PlanningGridTrailerStyle(Color.DarkRed, true, null, null);
		public PlanningGridTrailerStyle ApprovedMpStyle { get; set; } = new PlanningGridTrailerStyle(Color.DarkGreen, null, null, null);
		public PlanningGridTrailerStyle ReservedMpStyle { get; set; } = new PlanningGridTrailerStyle(Color.DarkBlue, null, null, null);
		public PlanningGridTrailerStyle BlockedMpStyle { get; set; } = new PlanningGridTrailerStyle(Color.Gray, null, true, null);
		public PlanningGridTrailerStyle MpReadOnlyStyle { get; set; } = new PlanningGridTrailerStyle(Color.DimGray, null, true, null);

		/// <summary>The columns of the media plans' list in the order shown, by their properties.</summary>
		public List<string> MediaPlanColumnsOrder { get; set; } = new List<string>();

		/// <summary>Every kind of conflict but None, ticked where impossible.</summary>
		public ImmutableList<ConflictValue> VisibleConflicts { get; set; } = new ImmutableList<ConflictValue>(
			Enum.GetValues(typeof(Conflicts)).Cast<Conflicts>().Where(c => c != Conflicts.None).Select(c => new ConflictValue(c, false)));

		/// <summary>The operations that may ask for confirmation, in their enum order.</summary>
		public List<CommitedOperation> CommitedOperationGroup
		{
			// Returns the live list, not a copy, so edits to its items reach Save directly.
			get { return commitedOperationGroup; }
		}

		public GridColumnSettings GetHorizontalGridColumnByType(HorizontalGridColumn column)
		{
			// Throws KeyNotFoundException for any column that is not one of the five keys set up
			// in the field initializer.
			return horizontalGridColumns[column];
		}

		public GridColumnSettings GetVerticalGridColumnByType(VerticalGridColumn column)
		{
			return verticalGridColumns[column];
		}

		public DoubleClickActions GetActiveDoubleClickAction()
		{
			return doubleClickAction;
		}

		public void SetActiveDoubleClickAction(DoubleClickActions action)
		{
			doubleClickAction = action;
		}

		/// <summary>
		/// Stores these settings in the database, where every user of the planner finds them.
		/// </summary>
		public void Save(MediaPlanDBAccessor dataAccessor, ExternalSettings settingsNode)
		{
			// Numbers are written with the invariant culture and bools as "True" or "False", so
			// the stored text does not depend on the machine's culture. ImpossibleConflicts keeps
			// only the names of ticked conflicts: with two ticked it becomes "A,B", and with none
			// it becomes the empty string.
			Dictionary<string, string> values = new Dictionary<string, string>
			{
				{ "MediaPlanDefaultPeriodView", MediaPlanDefaultPeriodView.ToString(CultureInfo.InvariantCulture) },
				{ "CascadeMediaplanSelection", CascadeMediaplanSelection.ToString() },
				{ "BackgroundColorFromAttribute", BackgroundColorFromAttribute.ToString() },
				{ "SplitGridByHour", SplitGridByHour.ToString() },
				{ "AdvertisingVerticalGridCellWidth", AdvertisingVerticalGridCellWidth.ToString(CultureInfo.InvariantCulture) },
				{ "HGPartialCellColor", ColorToString(HGPartialCellColor) },
				{ "HGFullCellColor", ColorToString(HGFullCellColor) },
				{ "HGOverflowCellColor", ColorToString(HGOverflowCellColor) },
				{ "OnAirMpStyle", StyleToString(OnAirMpStyle) },
				{ "ApprovedMpStyle", StyleToString(ApprovedMpStyle) },
				{ "ReservedMpStyle", StyleToString(ReservedMpStyle) },
				{ "BlockedMpStyle", StyleToString(BlockedMpStyle) },
				{ "MpReadOnlyStyle", StyleToString(MpReadOnlyStyle) },
				{ "DoubleClickAction", doubleClickAction.ToString() },
				{ "ImpossibleConflicts", string.Join(",", VisibleConflicts.Where(c => c.Checked).Select(c => c.Conflict.ToString())) },
				{ "MediaPlanColumnsOrder", string.Join(",", MediaPlanColumnsOrder) }
			};
			// Keys take the form "HorizontalGrid." plus the enum name, for example
			// "HorizontalGrid.TimeColumn" with the value "True". LoadDisplay builds exactly the
			// same key.
			foreach (KeyValuePair<HorizontalGridColumn, GridColumnSettings> column in horizontalGridColumns)
				values["HorizontalGrid." + column.Key] = column.Value.Visible.ToString();
			foreach (KeyValuePair<VerticalGridColumn, GridColumnSettings> column in verticalGridColumns)
				values["VerticalGrid." + column.Key] = column.Value.Visible.ToString();
			foreach (CommitedOperation operation in commitedOperationGroup)
				values["CommitedOperation." + operation.CommitedOperations] = operation.OperationUsed.ToString();
			dataAccessor.SaveSettings(values);
		}

		/// <summary>
		/// Takes the stored values; what is not stored keeps its default.
		/// </summary>
		private void LoadDisplay(Dictionary<string, string> values)
		{
			string value;
			// Each call passes the property's current value as the fallback, so a missing key
			// keeps whatever the property already holds.
			MediaPlanDefaultPeriodView = GetInt(values, "MediaPlanDefaultPeriodView", MediaPlanDefaultPeriodView);
			CascadeMediaplanSelection = GetBool(values, "CascadeMediaplanSelection", CascadeMediaplanSelection);
			BackgroundColorFromAttribute = GetBool(values, "BackgroundColorFromAttribute", BackgroundColorFromAttribute);
			SplitGridByHour = GetBool(values, "SplitGridByHour", SplitGridByHour);
			AdvertisingVerticalGridCellWidth = GetInt(values, "AdvertisingVerticalGridCellWidth", AdvertisingVerticalGridCellWidth);
			if (values.TryGetValue("HGPartialCellColor", out value))
				HGPartialCellColor = ParseColor(value);
			if (values.TryGetValue("HGFullCellColor", out value))
				HGFullCellColor = ParseColor(value);
			if (values.TryGetValue("HGOverflowCellColor", out value))
				HGOverflowCellColor = ParseColor(value);
			if (values.TryGetValue("OnAirMpStyle", out value))
				OnAirMpStyle = ParseStyle(value);
			if (values.TryGetValue("ApprovedMpStyle", out value))
				ApprovedMpStyle = ParseStyle(value);
			if (values.TryGetValue("ReservedMpStyle", out value))
				ReservedMpStyle = ParseStyle(value);
			if (values.TryGetValue("BlockedMpStyle", out value))
				BlockedMpStyle = ParseStyle(value);
			if (values.TryGetValue("MpReadOnlyStyle", out value))
				MpReadOnlyStyle = ParseStyle(value);
			if (values.TryGetValue("DoubleClickAction", out value))
				doubleClickAction = (DoubleClickActions)Enum.Parse(typeof(DoubleClickActions), value);
			if (values.TryGetValue("ImpossibleConflicts", out value))
			{
				// RemoveEmptyEntries turns a stored empty string into an empty array, so every
				// conflict then ends up unticked.
				string[] impossible = value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
				// The list is rebuilt in its existing order, and each conflict is ticked only if
				// its name appears in the stored list. For example, a stored value of "A" ticks A
				// and unticks every other conflict. Stored names that match no conflict are
				// ignored.
				VisibleConflicts = new ImmutableList<ConflictValue>(VisibleConflicts.Select(c => new ConflictValue(c.Conflict, impossible.Contains(c.Conflict.ToString()))));
			}
			if (values.TryGetValue("MediaPlanColumnsOrder", out value))
				MediaPlanColumnsOrder = value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
			foreach (KeyValuePair<HorizontalGridColumn, GridColumnSettings> column in horizontalGridColumns)
				column.Value.Visible = GetBool(values, "HorizontalGrid." + column.Key, column.Value.Visible);
			foreach (KeyValuePair<VerticalGridColumn, GridColumnSettings> column in verticalGridColumns)
				column.Value.Visible = GetBool(values, "VerticalGrid." + column.Key, column.Value.Visible);
			foreach (CommitedOperation operation in commitedOperationGroup)
				operation.OperationUsed = GetBool(values, "CommitedOperation." + operation.CommitedOperations, operation.OperationUsed);
		}

		private static int GetInt(Dictionary<string, string> values, string name, int defaultValue)
		{
			string value;
			// int.Parse with the invariant culture reads what Save wrote, and throws
			// FormatException on text that is not an integer.
			return values.TryGetValue(name, out value) ? int.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
		}

		/// <summary>A named colour by its name, another as ARGB in hex.</summary>
		private static string ColorToString(Color color)
		{
			// Colours built with Color.FromArgb, as all the defaults here are, are not named, so
			// they are stored as hex. For example, (255,255,192) with alpha 255 is stored as
			// "FFFFFFC0".
			return color.IsNamedColor ? color.Name : color.ToArgb().ToString("X8");
		}

		private static Color ParseColor(string value)
		{
			int argb;
			// Only text of exactly eight hex digits is taken as ARGB. Anything else, such as
			// "DarkRed", is looked up by name with Color.FromName.
			return int.TryParse(value, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out argb) && value.Length == 8 ? Color.FromArgb(argb) : Color.FromName(value);
		}

		/// <summary>"colour;bold;italic;underline", a flag left empty where the font's own is kept.</summary>
		private static string StyleToString(PlanningGridTrailerStyle style)
		{
			// string.Join writes a null flag as an empty field. DarkRed with Bold true and the
			// other flags null gives "DarkRed;True;;".
			return string.Join(";", ColorToString(style.Color), style.Bold, style.Italic, style.Underline);
		}

		private static PlanningGridTrailerStyle ParseStyle(string value)
		{
			string[] parts = value.Split(';');
			// An empty field reads back as null. Any other field must be text that bool.Parse
			// accepts, such as "True".
			Func<string, bool?> flag = s => s.Length == 0 ? (bool?)null : bool.Parse(s);
			// Expects the four fields that StyleToString writes. A value with fewer fields throws
			// IndexOutOfRangeException.
			return new PlanningGridTrailerStyle(ParseColor(parts[0]), flag(parts[1]), flag(parts[2]), flag(parts[3]));
		}
	}
}
