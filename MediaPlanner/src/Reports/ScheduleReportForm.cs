/*
 * Collects the report's settings and builds from them an XML table of how full each block is on
 * each day: the date range, a time-of-day window, block-type filters, and a network and schedule.
 * The form works in one of two modes. By default, the Load handler lists networks, choosing a
 * network lists its schedules, and Accept builds a MediaGridView from the first matching media
 * plan. After SeletedMediaGridView, mode is 1: the caller's view and date bounds are used and the
 * network and schedule pickers are hidden. GetTable, GetValue and the cost and phonogram accessors
 * read mediaGridView and tariffication, so one of those two paths must have set them first.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using MediaPlanner.ObjectModel;
using System.Xml;
using MediaPlanner.Utils;
using MediaPlanner.Properties;

namespace MediaPlanner.Reports
{
	public partial class ScheduleReportForm : Form, IReportParams, IDialogReportParams, IMediaPlanEditor
	{
		/// <summary>
		/// Created in SeletedMediaGridView for mode 1 or in the Load handler otherwise;
		/// acceptButton_Click attaches the schedule, plan and view to it in the default mode.
		/// </summary>
		private Tariffication tariffication;

		public storm.controls.planningGrid.BlockOccupationType BlockOccupationType;
		MediaPlannerControl component;
		MediaGridView mediaGridView;
		private Schedule selectedSchedule;

		public ScheduleReportForm(MediaPlannerControl component)
		{
			InitializeComponent();
			this.component = component;

			// Item values equal their indexes (hours 0..23, minutes 0..59), which lets GetTable
			// build TimeSpans straight from SelectedIndex.
			for (int i = 0; i < 24; i++)
			{
				begHourComboBox.Items.Add(i);
				endHourComboBox.Items.Add(i);
			}
			for (int j = 0; j < 60; j++)
			{
				begMinComboBox.Items.Add(j);
				endMinComboBox.Items.Add(j);
			}
			// The default time window covers the whole day, 00:00 through 23:59, inclusive.
			begHourComboBox.SelectedIndex = 0;
			begMinComboBox.SelectedIndex = 0;
			endHourComboBox.SelectedIndex = 23;
			endMinComboBox.SelectedIndex = 59;

			// The default period starts three days ago and ends four days from today. End is set
			// first so the new end is already in place when beginDatePicker_ValueChanged compares
			// the two.
			DateTime date = DateTime.Today.AddDays(-3);
			SelectPeriod(date, date.AddDays(7));
		}

		/// <summary>
		/// 0 means the network and schedule are chosen in this dialog; 1 means SeletedMediaGridView
		/// supplied the view.
		/// </summary>
		private int mode = 0;
		/// <summary>
		/// Set only in mode 1; acceptButton_Click rejects any range that reaches outside these
		/// dates.
		/// </summary>
		private DateTime? BaseBeginDate;
		private DateTime? BaseEndDate;

		/// <summary>
		/// Must run before the form loads so that the Load handler sees mode 1. Both from and to
		/// must have values, because reading Value on an empty nullable throws
		/// InvalidOperationException.
		/// </summary>
		public void SeletedMediaGridView(MediaGridView mediaGridView, DateTime? from, DateTime? to)
		{
			this.mediaGridView = mediaGridView;
			tariffication = new Tariffication(component);
			tariffication.MediaPlan = mediaGridView.MediaPlan;
			tariffication.MediaGridView = mediaGridView;

			mode = 1;
			endDatePicker.Value = to.Value;
			beginDatePicker.Value = from.Value;
			BaseBeginDate = from.Value.Date;
			BaseEndDate = to.Value.Date;
		}


		#region IReportParams Members

		public bool IsDevided
		{
			get { return false; }
		}

		public void UpdateWindowParams(Report report) { }

		/// <summary>
		/// Unknown keys return null. Colours are returned as ARGB integers written out as strings.
		/// </summary>
		public string GetValue(string key)
		{
			DateTime fromDate = beginDatePicker.Value;
			DateTime toDate = endDatePicker.Value;
			switch (key)
			{
				case "disabled-cell-color":
					return component.Settings.DisabledCellColor.ToArgb().ToString();
				case "patial-cell-color":
					return component.Settings.PartialCellColor.ToArgb().ToString();
				case "from-date":
					return fromDate.ToShortDateString();
				case "to-date":
					return toDate.ToShortDateString();
				case "released-count":
					return mediaGridView.GetPhonogramsTotal(false).ToString();
				case "schedule":
					return GetSchedule().Name;
				case "schedule-name":
					return GetSchedule().UserName;
			}
			return null;
		}

		/// <summary>
		/// Falls back from the combo selection to the plan's schedule, then to a new Schedule, so
		/// callers reading Name never get null.
		/// </summary>
		private Schedule GetSchedule()
		{
			Schedule selSchedule = (Schedule)schedulesComboBox.SelectedItem;
			if (selSchedule != null)
				return selSchedule;

			if (mediaGridView != null && mediaGridView.MediaPlan != null)
				return mediaGridView.MediaPlan.Schedule;

			return new Schedule();
		}

		/// <summary>
		/// The result has a tract-data root with report-data below it. Under that come a header row
		/// (time, day1..dayN, count, price, total), then one row for each grid row that passes the
		/// type and time filters.
		/// </summary>
		public Dictionary<string, XmlDocument> GetTable()
		{
			XmlDocument document = null;

			DateTime fromDate = beginDatePicker.Value;
			DateTime toDate = endDatePicker.Value;

			Schedule selectedSchedule = (Schedule)schedulesComboBox.SelectedItem;
			if (selectedSchedule == null && mediaGridView != null && mediaGridView.MediaPlan != null)
				selectedSchedule = mediaGridView.MediaPlan.Schedule;

			document = new XmlDocument();

			//Root
			XmlNode tractData = document.CreateNode(XmlNodeType.Element, "tractt:tract-data", "urn:www.tract.ru:solrovan2:report-template");
			document.AppendChild(tractData);

			XmlNode reportData = document.CreateNode(XmlNodeType.Element, "tractt:report-data", string.Empty);
			tractData.AppendChild(reportData);

			// An inclusive count: a range that starts and ends on the same date gives 1. The count
			// is then capped at the grid's column count, so a ten-day range on a seven-column grid
			// yields day1..day7.
			int daysCount = (endDatePicker.Value - beginDatePicker.Value).Days + 1;

			int totalDaysCount = daysCount;
			if (mediaGridView.ColumnsCount < totalDaysCount)
				totalDaysCount = mediaGridView.ColumnsCount;

			// rows title

			XmlNode rowTitle = document.CreateNode(XmlNodeType.Element, "row", "urn:www.tract.ru:solrovan2:report-template");

			rowTitle.AppendChild(ReportHelper.CreateColumn(document, "time", Resources.Str_TimeDate));

			int adddays = 0;

			for (int k = 1; k <= totalDaysCount; k++)
			{
				XmlElement dateColum = document.CreateElement("day" + k);
				dateColum.SetAttribute("text", beginDatePicker.Value.AddDays(adddays).ToShortDateString());

				rowTitle.AppendChild(dateColum);

				adddays++;
			}
			rowTitle.AppendChild(ReportHelper.CreateColumn(document, "translation-count", Resources.Str_TranslationCount));
			rowTitle.AppendChild(ReportHelper.CreateColumn(document, "translation-price", Resources.Str_TranslationPrice));
			rowTitle.AppendChild(ReportHelper.CreateColumn(document, "total", Resources.Str_Total));
			reportData.AppendChild(rowTitle);

			TimeSpan from, to;
			decimal cost = 0;

			List<GridBlockType> BlockTypes = new List<GridBlockType>();
			if (advertCheckBox.Checked)
				BlockTypes.Add(GridBlockType.Advertisement);
			if (newsCheckBox.Checked)
				BlockTypes.Add(GridBlockType.News);
			if (musicCheckBox.Checked)
				BlockTypes.Add(GridBlockType.Music);
			if (programCheckBox.Checked)
				BlockTypes.Add(GridBlockType.Show);
			if (blockCheckBox.Checked)
				BlockTypes.Add(GridBlockType.Undefined);
			// Both ends of the window are inclusive when compared with a block's DayOffset.
			from = new TimeSpan(begHourComboBox.SelectedIndex, begMinComboBox.SelectedIndex, 0);
			to = new TimeSpan(endHourComboBox.SelectedIndex, endMinComboBox.SelectedIndex, 0);

			if (mediaGridView.Rows.Count > 0)
			{
				// Looked up once for the plan's network; it is added to the occupied time of every
				// non-empty cell and taken off its free time.
				int mOffsetStaticValue = MediaPlanUtils
					.GetStaticBlockValue(mediaGridView.MediaPlan.Network.Id, new List<StaticBlock>(component.Settings.StaticSpotsInBlock.ToArray()));
				for (int row = 0; row < mediaGridView.Rows.Count; row++)
				{
					//Row
					rowTitle = document.CreateNode(XmlNodeType.Element, "row", "urn:www.tract.ru:solrovan2:report-template");

					// Whole days are stripped from To, so a block that ends after midnight shows
					// 00:30:00 rather than 1.00:30:00.
					rowTitle.AppendChild(ReportHelper.CreateColumn(document, "time", mediaGridView.Rows[row].From.ToString() + " - " + (mediaGridView.Rows[row].To - new TimeSpan(mediaGridView.Rows[row].To.Days, 0, 0, 0))));
					rowTitle.AppendChild(ReportHelper.CreateColumn(document, "cut_time", mediaGridView.Rows[row].From.ToString()));
					// The first non-null block across the columns stands for the row and decides
					// whether the row is included; a row with no block in any column is skipped.
					GridBlock blockType = mediaGridView.GetBlock(0, row);
					if (blockType == null)
						for (int an = 1; an < totalDaysCount; an++)
						{
							blockType = mediaGridView.GetBlock(an, row);
							if (blockType != null) break;
						}
					if (blockType != null && BlockTypes.Contains(blockType.Type) && !(blockType.DayOffset < from || blockType.DayOffset > to))
					{
						rowTitle.AppendChild(ReportHelper.CreateColumn(document, "block_name", blockType.Name));

						adddays = 0;
						GridBlockType gridBlockType = GridBlockType.Undefined;
						for (int k = 1; k <= totalDaysCount; k++)
							if (adddays < daysCount)
							{
								int phonogramsCount = 0;
								// An empty cell still gets a day element, with a count of 0, zero
								// durations and empty_block set to true.
								blockType = mediaGridView.GetBlock(k - 1, row);
								IList<Phonogram> phonograms = null;
								//If MediaGridView contains this cell
								if (blockType != null)
								{
									List<Phonogram> templist = new List<Phonogram>(mediaGridView.GetPhonograms(blockType, true));

									// in the case of the expor to excel return only relevant roles
									phonograms = templist.FindAll(delegate(Phonogram ph) { return ph.MediaPlan.ScheduleExists(selectedSchedule.Id); });
									phonogramsCount = phonograms.Count;
								}

								XmlElement dateColum = document.CreateElement("day" + k);
								dateColum.SetAttribute("count", phonogramsCount.ToString());
								// Worked example: a Duration of 60000, spots totalling 30000, a
								// RunTime of 5000 counted by the setting and a static value of
								// 2000 give 37000 occupied ("37") and 23000 free ("23").
								// Convert.ToInt32 rounds, while service_duration uses integer
								// division and so truncates.
								int occupied = blockType == null ? 0 : mediaGridView.GetPhonogramsDuration(phonograms, false); // spot duration

								int free = blockType == null ? 0 : blockType.Duration - occupied;

								if (blockType != null && component.Settings.UseStaticSpotsInBlockCheck)
								{
									occupied += blockType.RunTime;
									free -= blockType.RunTime;
								}

								if (blockType != null)
								{
									occupied += mOffsetStaticValue;
									free -= mOffsetStaticValue;
								}

								int PhonogramDuration = Convert.ToInt32((double)occupied / 1000);
								dateColum.SetAttribute("occupied", PhonogramDuration.ToString());

								int blockDuration = blockType == null ? 0 : Convert.ToInt32(blockType.Duration / 1000d);
								dateColum.SetAttribute("duration", blockDuration.ToString());
								dateColum.SetAttribute("service_duration", (mOffsetStaticValue / 1000).ToString());
								dateColum.SetAttribute("empty_block", blockType == null ? "true" : "false");


								// The text attribute holds free or used seconds, or is left out
								// when neither box is checked; OnDisplayMinutesTypeChanged keeps
								// the two from both being on.
								if (freeSecondsInfoCheck.Checked)
								{
									int freeDuration = Convert.ToInt32((double)free / 1000);
									dateColum.SetAttribute("text", freeDuration.ToString());

								}
								else if (usedSecondsInfoCheck.Checked)
								{
									int buzyDuration = Convert.ToInt32((double)occupied / 1000);
									dateColum.SetAttribute("text", buzyDuration.ToString());

								}


								// Gives 1 when any version-1 reference in the block is placed
								// first in the block. Parameters private to the selected schedule
								// override the public ones.
								ReferenceSet<Phonogram>.ReferenceItem item = null;
								if (blockType != null)
								{
									item = blockType.Phonograms.FindReference(delegate(ReferenceSet<Phonogram>.ReferenceItem phRef)
									{
										PositionAttribute pOsAttr = phRef.PublicParams;
										if (phRef.ContainsPrivateParam(selectedSchedule.Id))
											pOsAttr = phRef[selectedSchedule.Id];
										return phRef.Version == 1 &&
											pOsAttr.Placement == TrailerPlacementMethod.FirstInBlock;
									});
								}

								dateColum.SetAttribute("is_first_place", item != null ? "1" : "0");

								rowTitle.AppendChild(dateColum);

								// Ends as the type of the row's last non-empty cell and is written
								// out as its integer value.
								if (blockType != null)
									gridBlockType = blockType.Type;
								
								adddays++;
							}
						// Count and Price arrive as strings; a value that cannot be parsed stays
						// 0. The translation-price column is the average per translation, for
						// example a total of 1500 over 3 gives 500, and it shows "-" when the
						// count is 0.
						decimal translationsCount = 0; decimal totalcost = 0;
						try { translationsCount = decimal.Parse(mediaGridView.GetRowSummary(row).Count); }
						catch { }
						try { totalcost = decimal.Parse(mediaGridView.GetRowSummary(row).Price); }
						catch { }
						rowTitle.AppendChild(ReportHelper.CreateColumn(document, "block_type", ((int)gridBlockType).ToString()));
						rowTitle.AppendChild(ReportHelper.CreateColumn(document, "translation-count", translationsCount.ToString()));
						rowTitle.AppendChild(ReportHelper.CreateColumn(document, "translation-price", translationsCount == 0 ? "-" : (totalcost / translationsCount).ToString()));
						rowTitle.AppendChild(ReportHelper.CreateColumn(document, "total", totalcost.ToString()));
						reportData.AppendChild(rowTitle);
						cost = cost + totalcost;

					}

				}
			}

			// The only document is stored under the empty-string key.
			Dictionary<string, XmlDocument> retDict = new Dictionary<string, XmlDocument>();
			retDict.Add(string.Empty, document);

			return retDict;
		}

		#endregion

		#region IReportParams Members

		public string ReportName
		{
			get { return Text; }
		}

		#endregion

		#region IReportParams Members


		public Phonogram GetPhonogram(int number)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		#endregion

		#region IReportParams Members

		/// <summary>
		/// Depends on tariffication having been set by one of the two setup paths.
		/// </summary>
		public decimal GetBlockPureCost(GridBlock block)
		{
			return tariffication.GetBlockPureCost(block, false);
		}

		#endregion

		#region IReportParams Members


		public List<Phonogram> GetPhonograms()
		{
			return new List<Phonogram>(mediaGridView.MediaPlan.Phonograms);
		}

		#endregion

		#region IDialogReportParams Members

		DialogResult IDialogReportParams.ShowDialog()
		{
			return ShowDialog();
		}

		#endregion

		/// <summary>
		/// Checks the range order first, then the mode-1 bounds. Only after both pass does it, in
		/// the default mode, load the plan and build the view.
		/// </summary>
		private void acceptButton_Click(object sender, EventArgs e)
		{
			DateTime fromDate = beginDatePicker.Value;

			if (fromDate.Date > endDatePicker.Value)
			{
				eP.SetError(beginDatePicker, Resources.Str_DatesPeriodIsIncorrect);
				return;
			}

			if (BaseBeginDate != null && BaseEndDate != null && (beginDatePicker.Value.Date < BaseBeginDate || endDatePicker.Value.Date > BaseEndDate))
			{
				eP.SetError(endDatePicker, Resources.Str_DatesPeriodForSheduleIsIncorrect);
				return;
			}

			if (mode != 1)
			{
				Network network = (Network)networksСomboBox.SelectedItem;
				Schedule schedule = (Schedule)schedulesComboBox.SelectedItem;

				if (network == null)
					return;

				if (schedule == null)
				{
					MessageBox.Show(Resources.Str_ReportNotFormed_ChooseFrequency);
					return;
				}

				List<MediaPlan> mediaPlans = component.DataAccessor.GetMediaPlans(network, schedule);

				// If no plan is tied directly to the schedule, it looks for plans whose
				// ScheduleItems list it among those returned for Schedule(-1). It assigns the
				// schedule to the first match, because that is the only plan used below.
				if (mediaPlans.Count == 0)
				{
					List<MediaPlan> plansForSchedule = component.DataAccessor.GetMediaPlans(network, new Schedule(-1));
					foreach (MediaPlan mp in plansForSchedule)
						if (mp.ScheduleItems.Contains(schedule))
							mediaPlans.Add(mp);
					if (mediaPlans.Count > 0)
						mediaPlans[0].Schedule = schedule;
				}

				if (mediaPlans.Count == 0)
				{
					MessageBox.Show(Resources.Str_ReportNotFormed_MediaplanMissedOnThisFrequency);
					return;
				}

				MediaGrid mediaGrid = component.GetMediaGrid(network);
				// The view covers exactly the chosen dates and is limited to version 1.
				mediaGridView = MediaGridView.Build(mediaGrid, mediaPlans[0], this, beginDatePicker.Value, endDatePicker.Value);
				mediaGridView.MediaGridViewType = MediaGridView.MediaGridType.MediaplanGrid;
				mediaGridView.SetVersionRange(1, 1);  // Version controll
				tariffication.Schedule = schedule;
				tariffication.MediaPlan = mediaGridView.MediaPlan;
				tariffication.MediaGridView = mediaGridView;
			}

			eP.SetError(endDatePicker, string.Empty);

			// Setting DialogResult closes the modal dialog and returns OK.
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// In the default mode, the Accept button is only ever switched off here, when there are no
		/// networks; OnNetworkChanged sets it again from the schedule count.
		/// </summary>
		private void ScheduleReportForm_Load(object sender, EventArgs e)
		{
			if (mode != 1)
			{
				tariffication = new Tariffication(component);
				List<Network> networks = component.DataAccessor.GetNetworks();
				networksСomboBox.DataSource = networks;
				networksСomboBox.ValueMember = "Id";
				networksСomboBox.DisplayMember = "Name";
				acceptButton.Enabled &= networks != null && networks.Count > 0;
			}
			else
			{
				NetworkLabel.Visible = false;
				networksСomboBox.Visible = false;
				schedulesComboBox.Visible = false;
				frequencyLabel.Visible = false;
			}
			// Makes end no earlier than begin for values set before loading, including those from
			// SeletedMediaGridView.
			beginDatePicker_ValueChanged(null, null);
		}

		/// <summary>
		/// Moving end forward fires endDatePicker_ValueChanged, which then clears the errors.
		/// </summary>
		private void beginDatePicker_ValueChanged(object sender, EventArgs e)
		{
			if (beginDatePicker.Value > endDatePicker.Value)
				endDatePicker.Value = beginDatePicker.Value;
		}

		/// <summary>
		/// Compares dates only. Clear removes every error on the form, including the one
		/// acceptButton_Click may have set on beginDatePicker.
		/// </summary>
		private void endDatePicker_ValueChanged(object sender, EventArgs e)
		{
			if (beginDatePicker.Value.Date > endDatePicker.Value.Date)
				eP.SetError(endDatePicker, Resources.Str_DatesPeriodIsIncorrect);
			else
				eP.Clear();
		}

		private void SelectPeriod(DateTime from, DateTime to)
		{
			endDatePicker.Value = to;
			beginDatePicker.Value = from;
		}

		private void schedulesComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			selectedSchedule = (schedulesComboBox.SelectedItem != null)? (Schedule) schedulesComboBox.SelectedItem:null;
		}

		/// <summary>
		/// Assigning the same value does nothing. Otherwise the value is pushed to the combo, whose
		/// SelectedIndexChanged handler writes the same value back to the field.
		/// </summary>
		public Schedule SelectedSchedule
		{
			get { return selectedSchedule; }
			set {
				if(selectedSchedule== value)return;
				selectedSchedule = value;
				if (schedulesComboBox!= null)
					schedulesComboBox.SelectedItem = value;
			}
		}

		private void OnNetworkChanged(object sender, EventArgs e)
		{
			Network selectedNetwork = (Network)networksСomboBox.SelectedItem;

			if (selectedNetwork == null)
				return;

			List<Schedule> schedules = component.DataAccessor.GetSchedulesByNetwork(selectedNetwork);

			// Accept and the schedule list are enabled only when the network has at least one
			// schedule.
			schedulesComboBox.Enabled = acceptButton.Enabled = (schedules != null && schedules.Count > 0);

			schedulesComboBox.DataSource = schedules;
			schedulesComboBox.ValueMember = "Id";
			schedulesComboBox.DisplayMember = "Name";
			schedulesComboBox.SelectedIndex = schedules.Count > 0 ? 0 : -1;
		}

		/// <summary>
		/// Checking either box unchecks the other, while both may be left unchecked.
		/// </summary>
		private void OnDisplayMinutesTypeChanged(object sender, EventArgs e)
		{
			CheckBox checkBox = (CheckBox)sender;
			if (checkBox == freeSecondsInfoCheck && checkBox.Checked)
			{
				usedSecondsInfoCheck.Checked = false;
			}else	if (checkBox == usedSecondsInfoCheck && checkBox.Checked)
			{
				freeSecondsInfoCheck.Checked = false;
			}
		}

	}



}
