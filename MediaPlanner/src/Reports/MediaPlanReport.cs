using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using MediaPlanner.ObjectModel;

namespace MediaPlanner.Reports
{
	/// <summary>
	/// The data of a media plan's report: the plan's grid over a period in one schedule and
	/// version (a row per block time, a cell per day with the plan's spots there and their
	/// cost), the totals, and on request the spots and the discounts.
	/// The template says which options it has, by its fields hide_empty_cells, hide_empty_rows,
	/// show_discounts and one_month_only ("true" or "false").
	/// </summary>
	public class MediaPlanReport : IReportParams, IMediaPlanEditor
	{
		private readonly MediaPlannerControl component;
		private readonly Tariffication tariffication;
		private Schedule schedule;
		private int version;
		private MediaGridView gridView;

		public MediaPlanReport(MediaPlannerControl component, MediaPlan mediaPlan)
		{
			this.component = component;
			Mediaplan = mediaPlan;
			schedule = mediaPlan.Schedule;
			version = mediaPlan.Version;
			BeginDate = mediaPlan.BeginDate;
			EndDate = mediaPlan.EndDate;
			tariffication = new Tariffication(component) { MediaPlan = mediaPlan };
		}

		public MediaPlan Mediaplan { get; private set; }
		public DateTime BeginDate { get; set; }
		public DateTime EndDate { get; set; }
		/// <summary>Whether cells without spots stay blank (the template offers it, then the user asks it).</summary>
		public bool HideEmptyCells { get; set; }
		/// <summary>Whether rows without spots are left out (the template offers it, then the user asks it).</summary>
		public bool HideEmptyRows { get; set; }
		/// <summary>Whether the plan's discounts are listed (the template offers it, then the user asks it).</summary>
		public bool ShowDiscounts { get; set; }
		/// <summary>Whether the plan's spots are listed with their counts.</summary>
		public bool ShowRollInfo { get; set; }
		/// <summary>Whether the template reports one calendar month at a time.</summary>
		public bool ShowOneMonthOnly { get; private set; }

		public bool IsDevided
		{
			get { return false; }
		}

		public string ReportName
		{
			get { return Mediaplan.Name; }
		}

		public void UpdateWindowParams(Report report)
		{
			Dictionary<string, string> fields = new Dictionary<string, string>();
			ReportHelper.GetVars(report.XSLTTemplate.ChildNodes, "tractt:field", ref fields);
			HideEmptyCells = IsSet(fields, "hide_empty_cells");
			HideEmptyRows = IsSet(fields, "hide_empty_rows");
			ShowDiscounts = IsSet(fields, "show_discounts");
			ShowOneMonthOnly = IsSet(fields, "one_month_only");
		}

		private static bool IsSet(Dictionary<string, string> fields, string name)
		{
			string value;
			return fields.TryGetValue(name, out value) && bool.Parse(value);
		}

		public void ChangeVersion(int version)
		{
			this.version = version;
		}

		public void SetSchedule(Schedule schedule)
		{
			this.schedule = schedule;
		}

		/// <summary>
		/// Builds the plan's grid of the schedule, period and version chosen.
		/// </summary>
		public void UpdateGrid()
		{
			MediaGrid grid = component.GetMediaGrid(Mediaplan.Network);
			grid.Schedule = schedule;
			gridView = MediaGridView.Build(grid, Mediaplan, this, BeginDate, EndDate);
			gridView.MediaGridViewType = MediaGridView.MediaGridType.MediaplanGrid;
			gridView.SetVersionRange(version, version);
			gridView.CurrentVersion = version;
			tariffication.Schedule = schedule;
			tariffication.MediaGridView = gridView;
		}

		public Phonogram GetPhonogram(int number)
		{
			return Mediaplan.Phonograms.FirstOrDefault(ph => ph.PlanNumber == number);
		}

		public List<Phonogram> GetPhonograms()
		{
			return Mediaplan.Phonograms.ToList();
		}

		public decimal GetBlockPureCost(GridBlock block)
		{
			return tariffication.GetBlockPureCost(block, false);
		}

		private IEnumerable<GridBlock> Blocks()
		{
			for (int column = 0; column < gridView.ColumnsCount; column++)
				for (int row = 0; row < gridView.RowsCount; row++)
					if (gridView.HasBlock(column, row))
						yield return gridView.GetBlock(column, row);
		}

		private decimal GetTotalCost()
		{
			return Blocks().Sum(block => GetBlockPureCost(block));
		}

		/// <summary>The discounts' percentages added up.</summary>
		private decimal GetDiscount()
		{
			return tariffication.Discounts.Sum(discount => (decimal)discount.Value);
		}

		public string GetValue(string key)
		{
			switch (key)
			{
				case "mediaplan":
					return Mediaplan.Name;
				case "covenantee":
					return Mediaplan.Covenantee.Name;
				case "network":
					return Mediaplan.Network.Name;
				case "schedule":
					return schedule.Name;
				case "from-date":
					return BeginDate.ToShortDateString();
				case "to-date":
					return EndDate.ToShortDateString();
				case "version":
					return version.ToString();
				case "total-count":
					return gridView.GetPhonogramsTotal(false).ToString();
				case "total-cost":
					return GetTotalCost().ToString("N2");
				case "discount":
					return GetDiscount().ToString("N2");
				case "total-with-discount":
					return (GetTotalCost() * (100 - GetDiscount()) / 100).ToString("N2");
				case "hide_empty_cells":
					return HideEmptyCells.ToString().ToLower();
				case "hide_empty_rows":
					return HideEmptyRows.ToString().ToLower();
				case "show_discounts":
					return ShowDiscounts.ToString().ToLower();
				case "one_month_only":
					return ShowOneMonthOnly.ToString().ToLower();
			}
			return null;
		}

		private static XmlElement AddTable(XmlDocument doc, string tableName)
		{
			XmlElement table = doc.CreateElement("report-data");
			if (tableName != null)
				table.SetAttribute("tableName", tableName);
			doc.DocumentElement.AppendChild(table);
			return table;
		}

		private static XmlElement AddItem(XmlElement table, string name)
		{
			return (XmlElement)table.AppendChild(table.OwnerDocument.CreateElement("tractt", name, ReportHelper.TemplateNamespace));
		}

		/// <summary>
		/// The grid: a header row with the days, then a row per block time (time, and for each
		/// day the count of the plan's spots and their cost), then the spots and the discounts
		/// when asked.
		/// </summary>
		public Dictionary<string, XmlDocument> GetTable()
		{
			XmlDocument doc = new XmlDocument();
			doc.AppendChild(doc.CreateElement("tractt", "tract-data", ReportHelper.TemplateNamespace));
			XmlElement grid = AddTable(doc, null);
			XmlElement title = AddItem(grid, "row");
			title.AppendChild(ReportHelper.CreateColumn(doc, "time", Properties.Resources.Str_TimeDate));
			for (int column = 0; column < gridView.ColumnsCount; column++)
				title.AppendChild(ReportHelper.CreateColumn(doc, "day" + (column + 1), BeginDate.AddDays(column).ToShortDateString()));
			title.AppendChild(ReportHelper.CreateColumn(doc, "count", Properties.Resources.Str_TranslationCount));
			title.AppendChild(ReportHelper.CreateColumn(doc, "cost", Properties.Resources.Str_Total));
			IList<MediaGridView.Row> rows = gridView.Rows;
			for (int row = 0; row < gridView.RowsCount; row++)
			{
				MediaGridView.RowSummary summary = gridView.GetRowSummary(row);
				if (HideEmptyRows && summary.Count == "0")
					continue;
				XmlElement item = AddItem(grid, "row");
				item.AppendChild(ReportHelper.CreateColumn(doc, "time", rows[row].From.ToString()));
				for (int column = 0; column < gridView.ColumnsCount; column++)
				{
					GridBlock block = gridView.GetBlock(column, row);
					int count = block == null ? 0 : gridView.GetPhonograms(block, false).Count();
					XmlElement day = (XmlElement)item.AppendChild(ReportHelper.CreateColumn(doc, "day" + (column + 1), HideEmptyCells && count == 0 ? "" : count.ToString()));
					day.SetAttribute("empty_block", block == null ? "true" : "false");
					if (count > 0)
						day.SetAttribute("cost", GetBlockPureCost(block).ToString("N2"));
				}
				item.AppendChild(ReportHelper.CreateColumn(doc, "count", summary.Count));
				item.AppendChild(ReportHelper.CreateColumn(doc, "cost", decimal.Parse(summary.Price).ToString("N2")));
			}
			if (ShowRollInfo)
			{
				XmlElement spots = AddTable(doc, "spots");
				Dictionary<Phonogram, int> bonuses = gridView.GetAllBonusCountForPhonograms();
				foreach (Phonogram phonogram in Mediaplan.Phonograms)
				{
					List<Phonogram> placed = Blocks().SelectMany(block => gridView.GetPhonograms(block, false)).Where(ph => ph.Id == phonogram.Id).ToList();
					int bonus;
					bonuses.TryGetValue(phonogram, out bonus);
					XmlElement spot = AddItem(spots, "spot");
					spot.AppendChild(ReportHelper.CreateColumn(doc, "number", phonogram.PlanNumber.ToString()));
					spot.AppendChild(ReportHelper.CreateColumn(doc, "text", phonogram.Text));
					spot.AppendChild(ReportHelper.CreateColumn(doc, "duration", phonogram.Duration.ToString()));
					spot.AppendChild(ReportHelper.CreateColumn(doc, "count", placed.Count.ToString()));
					spot.AppendChild(ReportHelper.CreateColumn(doc, "bonus", bonus.ToString()));
				}
			}
			if (ShowDiscounts)
			{
				XmlElement discounts = AddTable(doc, "discounts");
				foreach (UsedDiscount used in tariffication.Discounts)
				{
					XmlElement discount = AddItem(discounts, "discount");
					discount.AppendChild(ReportHelper.CreateColumn(doc, "name", used.Discount.Name));
					discount.AppendChild(ReportHelper.CreateColumn(doc, "value", used.Value.ToString()));
				}
			}
			return new Dictionary<string, XmlDocument> { { string.Empty, doc } };
		}
	}
}
