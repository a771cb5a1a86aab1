using System;
using System.IO;
using System.Xml;
using System.Threading;
using System.Windows.Forms;
using System.Security;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MediaPlanner.Properties;
using MediaPlanner.ObjectModel;
using ToolBox.Interfaces;
using ToolBox.Reports;

namespace MediaPlanner.Reports
{
	/// <summary>
	/// Расширенный диалог для отчетов TV-скейджа
	/// </summary>
	public partial class ExtendedReport : Form, ToolBox.Interfaces.IReportParams, IDialogReportParams
	{
		/// <summary>
		/// Путь куда сохраняются отчеты. Если значение равно null - отчеты не сохраняются
		/// </summary>
		public string PathToSaveReports { get; set; }

		private ObjectModel.ReportTypes CurrentType;

		private MediaPlannerControl CurrentComponent;
		private List<NodeData> ReportDataList = null;
		private List<Dictionary<int, GridBlock>> ReportBlocksList = null;
		private Thread ReportThread = null;

		/// <summary>
		/// Сеть, включаемая в отчет
		/// </summary>
		Network CurrentNetwork = null;

		/// <summary>
		/// Список графиков, включаемых в отчет
		/// </summary>
		List<Schedule> SelectedSchedules = null;
		/// <summary>
		/// Менеджер
		/// </summary>
		User CurrentUser = null;

		private bool IsDivedByMonth = false;

		// Для индексации расписаний
		List<Schedule> AllSchedulesList = new List<Schedule>();
		private MediaPlan _mediaplan;

		/// <summary>
		/// План размещения.
		/// </summary>
		public MediaPlan Mediaplan
		{
			get { return _mediaplan; }
			set
			{
				_mediaplan = value;
				// Plan dates are copied into the pickers only for custom reports.
				if (_mediaplan == null || CurrentType != ReportTypes.CustomReport) return;

				this.beginDatePicker.Value = _mediaplan.BeginDate;
				this.endDatePicker.Value = _mediaplan.EndDate;
			}
		}

		/// <summary>
		/// Имя файла, где будут храниться данные диалога.
		/// </summary>
		private string SettingsPath = "ExtendedReport";

		public System.DateTime BeginDate 
		{
			get { return beginDatePicker.Value.Date; }
		}

		public System.DateTime EndDate
		{
			get { return endDatePicker.Value.Date; }
		}

		/// <summary>
		/// Конструктор диалога
		/// </summary>
		/// <param name="component">Активный компонент</param>
		/// <param name="type">Тип отчета</param>
		public ExtendedReport(MediaPlannerControl component, ObjectModel.ReportTypes type)
		{
			InitializeComponent();

			// Settings are kept per report type.
			SettingsPath = string.Format("ExtendedReport_{0}", type.ToString());
			CurrentComponent = component;
			CurrentType = type;
			this.Text = AvailableReports.GetReportByType(type).Name;
		}

		/// <summary>
		/// Загрузка настроек диалога
		/// </summary>
		void LoadLayout()
		{
			ExternalSettings lNode = CurrentComponent.SettingsNode;
			
			return;
		}

		/// <summary>
		/// Сохранение нового макета
		/// </summary>
		void SaveLayout()
		{
			ExternalSettings lNode = CurrentComponent.SettingsNode;
			return;
		}

		/// <summary>
		/// Инициализация диалога
		/// </summary>
		/// <param name="sender">Параметр игнорируется</param>
		/// <param name="e">Параметр игнорируется</param>
		private void OnFormLoad(object sender, EventArgs e)
		{
			this.CurrentProcScheduleLabel.Visible = this.ProcScheduleLabel.Visible = false;

			this.acceptButton.Enabled = this.rangeBox.Enabled = this.FiltersGroupBox.Enabled = this.groupBox1.Enabled = true;

			List<Network> networks = CurrentComponent.DataAccessor.GetNetworks();

			NetworksList.ValueMember = "Id";
			NetworksList.DisplayMember = "Name";
			NetworksList.DataSource = networks;

			if (networks.Count > 0) this.NetworksList.SelectedItem = networks[0];

			OnUpdateLabel(BlocksProgressLabel, "");
			// Minimum, maximum, then value, so the value always falls inside the range.
			OnUpdateProgress(DayProgressBar, 0, 0);
			OnUpdateProgress(DayProgressBar, 1, 100);
			OnUpdateProgress(DayProgressBar, 2, 0);
			OnUpdateLabel(DaysProgressLabel, "");
			OnUpdateProgress(DaysProgressBar, 0, 0);
			OnUpdateProgress(DaysProgressBar, 1, 100);
			OnUpdateProgress(DaysProgressBar, 2, 0);

			OnUpdateLabel(ProcScheduleLabel, "");

			List<User> users = CurrentComponent.DataAccessor.GetUsers();

			// The placeholder inserted at index 0 is the first entry in the list.
			users.Insert(0, CreateDefaultUser());

			this.ManagersList.DisplayMember = "FullName";
			this.ManagersList.ValueMember = "Id";
			this.ManagersList.DataSource = users;

			// Индексируем графики
			AllSchedulesList = CurrentComponent.DataAccessor.GetSchedules();

			LoadLayout();

			// Accept stays disabled when there are no networks.
			this.acceptButton.Enabled = this.acceptButton.Enabled && networks != null && networks.Count > 0;
		}

		/// <summary>
		/// Диалог закрывается
		/// </summary>
		/// <param name="sender">Игнорируется</param>
		/// <param name="e">Игнорируется</param>
		private void ExtendedReport_FormClosing(object sender, FormClosingEventArgs e)
		{
			SaveLayout();
		}

		/// <summary>
		/// Создать запись пользователя по умолчанию
		/// </summary>
		/// <returns>Пользователь по умолчанию</returns>
		User CreateDefaultUser()
		{
			User user = new User();
			user.FullName = " ---- ";
			return user;
		}

		/// <summary>
		/// Обновить параметры окна.
		/// </summary>
		/// <param name="report">Настройки отчета.</param>
		public void UpdateWindowParams(Report report)
		{
			XmlDocument doc = report.XSLTTemplate;

			LoadLayout();

			// Month splitting starts off and unavailable unless a template field changes it.
			DivByMonths.Checked = false;
			DivByMonths.Enabled = false;

			Dictionary<string, string> fields = new Dictionary<string, string>();
			ReportHelper.GetVars(doc.ChildNodes, "tractt:field", ref fields);

			foreach (KeyValuePair<string, string> pair in fields)
			{
				// Fields are applied in template order, so a later used_by_month can re-enable the
				// box after only_by_month has locked it. bool.Parse throws on anything but true or
				// false text.
				switch (pair.Key)
				{
					case "used_by_month":
						DivByMonths.Enabled = bool.Parse(pair.Value);
						break;

					case "only_by_month":
						if (bool.Parse(pair.Value))
						{
							DivByMonths.Checked = true;
							DivByMonths.Enabled = false;
						}
						break;
				}
			}

			if (!string.IsNullOrEmpty(report.ReportName))
			{
				this.Text = report.ReportName;
			}
		}

		/// <summary>
		/// Получить значение параметра отчета.
		/// </summary>
		/// <param name="key">Ключ искомого параметра (определен в дескрипторе полей шаблона).</param>
		/// <returns>Значение ключа.</returns>
		public string GetValue(string key)
		{
			return String.Empty;
		}

		/// <summary>
		/// Имя отчета.
		/// </summary>
		public string ReportName
		{
			get { return Text; }
		}

		/// <summary>
		/// Получить таблицу или таблицы Xml, на основе которой строиться отчет.
		/// </summary>
		/// <returns>Словарь имен сохранения и таблиц.</returns>
		public Dictionary<string, XmlDocument> GetTable()
		{
			Dictionary<string, XmlDocument> documents = new Dictionary<string, XmlDocument>();

			// Количество скачанных элементов отчета
			int current_report_element = 0;

			// Идем по всем элементам загруженного отчета
			foreach (NodeData el in ReportDataList)
			{
				// Создаем XML документ
				XmlDocument doc = new XmlDocument();
				// Корневой элемент
				XmlElement root = (XmlElement)doc.CreateNode(XmlNodeType.Element, "report", "");
				// Устанавливаем параметры
				string filename;

				// The merged container has no "name" child, so its file name starts with an empty
				// part, as in "_<from>-<to>".
				NodeData nd_name = el.GetChildByName("name");
				// Если нет сронков дат - установить их из выбранного интервала
				NodeData nd_dtbegin = el.GetChildByName("dtbegin");
				NodeData nd_dtend = el.GetChildByName("dtend");
				DateTime dtbegin = this.beginDatePicker.Value;
				DateTime dtend = this.endDatePicker.Value;

				// Если не мсячный разбор
				if (nd_dtbegin == null || nd_dtend == null)
				{
					root.SetAttribute("from", this.beginDatePicker.Value.ToShortDateString());
					root.SetAttribute("to", this.endDatePicker.Value.ToShortDateString());
					filename = String.Format("{0}_{1}-{2}",
						nd_name == null ? null : nd_name.nodeValue,
						beginDatePicker.Value.ToShortDateString(),
						endDatePicker.Value.ToShortDateString());
				}
				else
				{
					dtbegin = DateTime.Parse(nd_dtbegin.nodeValue, CultureInfo.InvariantCulture);
					dtend = DateTime.Parse(nd_dtend.nodeValue, CultureInfo.InvariantCulture);

					root.SetAttribute("from", dtbegin.ToShortDateString());
					root.SetAttribute("to", dtend.ToShortDateString());

					// Формируем имя выходного файла
					filename = String.Format("{0}_{1:D2}-{2:D4}", nd_name.nodeValue, dtbegin.Month, dtbegin.Year);
				}

				// Добавляем типы оплаты
				XmlNode p_types = doc.CreateNode(XmlNodeType.Element, "payment_types", "");
				foreach (PaymentType type in CurrentComponent.DataAccessor.GetPaymentTypes())
				{
					XmlElement pn = doc.CreateElement("payment_type");
					pn.InnerText = type.Name;
					p_types.AppendChild(pn);
				}
				root.AppendChild(p_types);

				// Создаем таблицу размещения
				XmlNode grid_node = doc.CreateNode(XmlNodeType.Element, "grid", "");
				// Если оставки рекламы есть
				if (ReportBlocksList.Count > current_report_element)
				{
					// Берем список соответствия
					Dictionary<int, GridBlock> grid_blocks_list = ReportBlocksList[current_report_element++];
					// В список добавляем результат
					List<GridBlock> grid_blocks = new List<GridBlock>(grid_blocks_list.Values);
					// Сортируем ряды по времени
					grid_blocks.Sort(delegate(GridBlock gb1, GridBlock gb2)
					{
						// Rows are ordered by time of day only. List.Sort is not stable, so rows
						// with equal times may come out in any order.
						return gb1.DateTime.TimeOfDay.CompareTo(gb2.DateTime.TimeOfDay);
					});
					// Очищаем список соответствий
					grid_blocks_list.Clear();
					// И пополняем его в порядке очередности
					foreach (var block in grid_blocks)
					{
						XmlElement xml_block = doc.CreateElement("block");
						xml_block.SetAttribute("id", block.DayOffset.GetHashCode().ToString());

						XmlElement xml_begin = doc.CreateElement("begin");
						xml_begin.InnerText = block.DateTime.TimeOfDay.ToString();
						xml_block.AppendChild(xml_begin);

						XmlElement xml_rt = doc.CreateElement("runtime");
						xml_rt.InnerText = block.RunTime.ToString();
						xml_block.AppendChild(xml_rt);

						XmlElement xml_duration = doc.CreateElement("duration");
						xml_duration.InnerText = block.Duration.ToString();
						xml_block.AppendChild(xml_duration);

						grid_node.AppendChild(xml_block);
					}
				}
				root.AppendChild(grid_node);
				// Если имеются внутренние элементы
				if (el.internalNodes.Count > 0 && String.IsNullOrEmpty(el.nodeName))
				{
					// Выполняем прежнюю процедуру, но начальный элемент пропускаем
					foreach (NodeData nd in el.internalNodes)
					{
						WalkReportDataTree(doc, root, nd);
					}
				}
				else // Иначе
				{
					// Выполняем процедуру относительно root
					WalkReportDataTree(doc, root, el);
				}
				// Добавляем элемент в список отчетов
				doc.AppendChild(root);

				// Add throws if two elements give the same file name, for example two checked
				// schedules with the same name in the same month.
				documents.Add(filename, doc);
			}
			// Очищаем загруженный отчет
			ReportDataList.Clear();

			return documents;
		}

		/// <summary>
		/// Рекурсивный обход дерева элементов.
		/// </summary>
		/// <param name="doc">Документ Xml.</param>
		/// <param name="parentXmlNode">Родительский Xml элемент</param>
		/// <param name="parentNode">Элемент дерева.</param>
		void WalkReportDataTree(XmlDocument doc, XmlNode parentXmlNode, NodeData parentNode)
		{
			if (parentNode == null) return;

			// Иначе создеем новый Xml элемент
			XmlNode node = doc.CreateNode(XmlNodeType.Element, parentNode.nodeName, "");
			if (!parentNode.IsEmptyNode)
			{
				node.InnerText = parentNode.nodeValue;
			}

			// Для всех вложенных элементов
			foreach (NodeData el in parentNode.internalNodes)
			{
				if (el != null) WalkReportDataTree(doc, node, el);
			}

			// Добавляем полученные узлы в проебразоыванный Xml
			parentXmlNode.AppendChild(node);
		}

		/// <summary>
		/// Зависимость уданных от месяца.
		/// </summary>
		public bool IsDevided
		{
			get { return this.DivByMonths.Checked; }
		}

		/// <summary>
		/// Создает дерево данных согласно графику.
		/// </summary>
		/// <param name="schedule">График.</param>
		/// <param name="grid_blocks">Хранит информацию о блоках размещения. 
		/// Словарь, где ключ - время блока, а значение - блок размещения.
		/// Необходимо для того, чтобы как можно точнее создать таблицу размещения</param>
		/// <returns>Дерево данных.</returns>
		List<NodeData> CreateRecursiveNodeData(Schedule schedule, ref  List<Dictionary<int, GridBlock>> grid_blocks)
		{
			List<NodeData> datalist = new List<NodeData>();
			if (grid_blocks == null) grid_blocks = new List<Dictionary<int, GridBlock>>();

			Dictionary<int, GridBlock> grid_blocks_list;

			// Выполняем сначала поиск эфирных спотов в заданный период
			// Устанавливаем дату начала сбора информации
			DateTime begin_date = this.beginDatePicker.Value.Date;
			// Устанавливаем дату окончания, а также ее конец. Окончание на день больше
			DateTime end_date = this.endDatePicker.Value.Date;
			// This end is the exclusive midnight after the last picked day, and callers pass it
			// minus one second so the last day is included. Picking 20 Feb gives 21 Feb 00:00, so
			// the data runs to 20 Feb 23:59:59.
			DateTime tmp_end_date = end_date.Date.AddDays(1.0);

			// Если необходимо разделить по "месяцам"
			if (IsDivedByMonth)
			{
				// Устанавливаем дату начала
				DateTime current_date_begin = begin_date.Date;
				// Устанавливаем дату начала вспомогательную
				DateTime tmp_begin_date = begin_date;
				DateTime current_date_end;
				// Splits the range into calendar-month chunks. Each chunk ends one second before
				// the next month's first day, or one second before tmp_end_date. For 15 Jan–20 Feb
				// the chunks are 15 Jan 00:00–31 Jan 23:59:59 and 1 Feb 00:00–20 Feb 23:59:59. The
				// loop ends only because the last chunk's end is clamped to exactly tmp_end_date.
				do
				{
					// Устанавливаем конец месяца
					current_date_end = new DateTime(tmp_begin_date.Year, tmp_begin_date.Month, 1);
					current_date_end = current_date_end.AddMonths(1);

					// Если конец месяца больше конца интервала - ограничиваем концом интервала
					if (current_date_end > tmp_end_date) current_date_end = tmp_end_date;

					// Получаем данные
					GetNodeData(tmp_begin_date,
						current_date_end <= tmp_end_date ? current_date_end.Subtract(TimeSpan.FromSeconds(1.0)) : current_date_end,
						schedule,
						ref datalist,
						out grid_blocks_list);
					// Если имеются спотоы
					if (grid_blocks_list != null)
					{
						// Добавляем их в список
						grid_blocks.Add(grid_blocks_list);
					}
					// Продолжаем разбор до конца интервала
					tmp_begin_date = current_date_end;
				}
				while (current_date_end != tmp_end_date);
			}
			else
			{
				GetNodeData(begin_date, tmp_end_date.Subtract(TimeSpan.FromSeconds(1.0)), schedule, ref datalist, out grid_blocks_list);
				if (grid_blocks_list != null)
				{
					grid_blocks.Add(grid_blocks_list);
				}
			}
			return datalist;
		}

		/// <summary>
		/// Создать сетку размещния согласно графику.
		/// </summary>
		/// <param name="schedule">График размещения.</param>
		/// <returns>Сетка.</returns>
		MediaGrid CreateMediaGrid(Schedule schedule)
		{
			MediaGrid m_grid = CurrentComponent.GetMediaGrid(CurrentNetwork);
			m_grid.Schedule = schedule;
			m_grid.ClearBlocks();
			return m_grid;
		}

		/// <summary>
		/// Получить данные о графике за выбранный интервал.
		/// </summary>
		/// <param name="beginDate">Начало интервала.</param>
		/// <param name="endDate">Конец интревала.</param>
		/// <param name="schedule">График размещения.</param>
		/// <param name="result">Список, куда помещаются результаты.</param>
		/// <param name="grid_blocks_list">Словарь блоков. Ключ - хэш код выбранного времени, элемент = блок.</param>
		void GetNodeData(DateTime beginDate, DateTime endDate, Schedule schedule, ref List<NodeData> result, out Dictionary<int, GridBlock> grid_blocks_list)
		{
			// Создаем новый элемент дерева, который содержит элемент графика
			NodeData schedule_node = new NodeData("schedule");
			schedule_node.InsertChild(new NodeData("name", schedule.Name));
			if (IsDivedByMonth)
			{
				schedule_node.InsertChild(new NodeData("dtbegin", beginDate.ToString(CultureInfo.InvariantCulture)));
				schedule_node.InsertChild(new NodeData("dtend", endDate.ToString(CultureInfo.InvariantCulture)));
			}
			schedule_node.InsertChild(new NodeData("user_name", GetScheduleUserName(schedule)));
			schedule_node.InsertChild(new NodeData("manager", CurrentUser.Id == -1 ? "" : CurrentUser.FullName));

			TimeSpan tspan = new TimeSpan(endDate.Ticks - beginDate.Ticks);
			int days = 0;

			// Обновляем прогрессбар
			OnUpdateProgress(DaysProgressBar, 0, 0);
			// endDate is 23:59:59 of the last day, so tspan.Days is one less than the day count. A
			// chunk from 15 Jan 00:00 to 31 Jan 23:59:59 spans 16 days 23:59:59, giving Days 16
			// and a maximum of 17.
			OnUpdateProgress(DaysProgressBar, 1, tspan.Days + 1);

			// Создаем сетку размещения
			MediaGrid m_grid = CreateMediaGrid(schedule);
			// Создаем список соответстивий
			grid_blocks_list = new Dictionary<int, GridBlock>();

			// This value is passed both as the view's id and as the traffic version to
			// AddMediaplanNode. GetSpotInfo compares against the literal 1, so the two must stay
			// equal for the counts to describe the same spots.
			int _schedule_id = 1;

			// Получаем информацию о графике
			AdvertisingGridView view = new AdvertisingGridView(null, m_grid, beginDate, endDate, _schedule_id);
			view.UpdateSpotsDefaultState();

			// Заполняем список соответствия (берем информацию о блоках из таблицы размещения)
			foreach (DateTime day in m_grid.Blocks.Keys)
			{
				GridBlockList blockList = m_grid.Blocks[day];
				foreach (GridBlock block in blockList)
				{
					// Blocks are keyed by the hash of their time of day, so blocks at the same
					// offset on different days collapse into one row, and the first one found is
					// kept. The same hash is written as the grid block id and as each spot's
					// block_id, which is how templates match spots to rows.
					int hash_val = block.DayOffset.GetHashCode();
					if (!grid_blocks_list.ContainsKey(hash_val))
					{
						grid_blocks_list.Add(hash_val, block);
					}
				}
			}

			// Идем по всем дням
			for (int current_day = 0; beginDate <= endDate; ++current_day)
			{
				// Добавляем родительский элемент
				NodeData day_node = schedule_node.InsertChild(new NodeData("date"));
				// Добавляем информацию о текущей дате и ее порядковом номера в неделе
				day_node.InsertChild(new NodeData("value", beginDate.ToShortDateString()));
				day_node.InsertChild(new NodeData("day", beginDate.DayOfWeek.ToString()));
				// Заполняем информацию об элементе мелиаплана
				AddMediaplanNode(view, day_node, current_day, CurrentUser, _schedule_id);
				// Если не добавлено внутренних узлов - очищаем список, так как текущих день не содержит информации
				if (day_node.internalNodes.Count == 2)
				{
					schedule_node.internalNodes.RemoveAt(schedule_node.internalNodes.Count - 1);
				}
				OnUpdateProgress(DaysProgressBar, 2, ++days);
				OnUpdateLabel(DaysProgressLabel, String.Format("{0}/{1}", days, tspan.Days + 1));
				beginDate = beginDate.AddDays(1.0);
			}

			// Добавляем график сетки к списку результатов
			result.Add(schedule_node);
		}

		/// <summary>
		/// Заполняет дерево данных информацией о размещенных роликах в сетке
		/// </summary>
		/// <param name="mediaGridView">Сетка размещения</param>
		/// <param name="parentNode">Родительский элемент дерева</param>
		/// <param name="dayNumber">День на сетке</param>
		/// <param name="userFilter">Менеджер для фильтрации роликов</param>
		/// <param name="trafficVersion">Версия трафика</param>
		private void AddMediaplanNode(AdvertisingGridView mediaGridView, NodeData parentNode, int dayNumber, User userFilter, int trafficVersion)
		{
			OnUpdateProgress(DayProgressBar, 0, 0);
			OnUpdateProgress(DayProgressBar, 1, mediaGridView.RowsCount);

			// По каждому ряду сетки
			for (int cur_block = 0; cur_block != mediaGridView.RowsCount; ++cur_block)
			{
				// Получаем блок размещения
				GridBlock gridBlock = mediaGridView.GetBlock(dayNumber, cur_block);
				if (gridBlock == null) continue;

				// Running offset in seconds inside the block. Each kept spot starts where the
				// previous kept spot ended, so a block at 10:00:00 with spots of 30 and 20 seconds
				// gives 10:00:00–10:00:30 and 10:00:30–10:00:50. Skipped spots do not advance it.
				double offset_sec = 0.0;
				// По каждому споту
				for (int i = 0; i != gridBlock.Phonograms.Count; ++i)
				{
					// Берем но такой, чтобы он был согласно указанной версии ГТ
					if (gridBlock.Phonograms[i] == null || gridBlock.Phonograms[i].Version != trafficVersion) continue;
					Phonogram phonogram = gridBlock.Phonograms[i].Value;
					if (phonogram == null) continue;

					// Если выделен конкретный менеджер - пропускаем ролики других менеджеров
					if (userFilter.Id > 0 && phonogram.Covenantee != null && !userFilter.Equals(phonogram.Covenantee.ResponsibleManager)) continue;

					// A Local plan must belong to this grid's schedule, and a MultiLocal plan must
					// list it. Other plan types pass.
					if (phonogram.MediaPlan.PlanType == MediaPlanType.Local)
					{
						if (phonogram.MediaPlan.Schedule.Id != mediaGridView.MediaGrid.Schedule.Id) continue;
					}
					else if (phonogram.MediaPlan.PlanType == MediaPlanType.MultiLocal)
					{
						if (phonogram.MediaPlan.ScheduleItems.Count == 0) continue;

						List<Schedule> sched_list = phonogram.MediaPlan.ScheduleItems;
						if (!sched_list.Exists(delegate(Schedule exSched) { return exSched.Id == mediaGridView.MediaGrid.Schedule.Id; })) continue;
					}

					// Спот может быть замещен
					ReplacementSpot replSpot = phonogram.SubstSpots.Find(delegate(ReplacementSpot replSpot_)
					{
						return replSpot_.ScheduleId == mediaGridView.MediaGrid.Schedule.Id;
					});
					bool is_federal_spot = phonogram.IsFederalSpot;
					if (replSpot != null)
					{
						phonogram = replSpot.Spot;
						is_federal_spot = false;
					}
					// Получаем сведения о внешнейся привязке
					// С помощью данной привязки будем потом получать информацию о необходимом файле
					ExternalPhonogram ext_phon = phonogram.GetExternalPhonogram();
					// Spots without an external binding are left out of the report and do not
					// advance offset_sec.
					if (ext_phon == null) continue;

					// Добавляем информацию о медиаплане
					NodeData ndMediaplan = parentNode.TryToGetNode("mediaplan", "id", phonogram.MediaPlan.Id.ToString());
					if (ndMediaplan == null)
					{
						// Создаем новый медиаплан
						ndMediaplan = parentNode.InsertChild(new NodeData("mediaplan"));

						// Заполняем основную информацию
						ndMediaplan.InsertChild(new NodeData("name", SecurityElement.Escape(phonogram.MediaPlanName)));
						ndMediaplan.InsertChild(new NodeData("name_detailed", string.IsNullOrEmpty(phonogram.MediaPlan.NameDetailed) ? "" : SecurityElement.Escape(phonogram.MediaPlan.NameDetailed)));
						ndMediaplan.InsertChild(new NodeData("type", phonogram.MediaPlan.PlanType.ToString()));
						ndMediaplan.InsertChild(new NodeData("payment_type", phonogram.MediaPlan.Payment.Name));
						ndMediaplan.InsertChild(new NodeData("id", phonogram.MediaPlan.Id.ToString()));
						ndMediaplan.InsertChild(new NodeData("from", phonogram.MediaPlan.BeginDate.ToShortDateString()));
						ndMediaplan.InsertChild(new NodeData("to", phonogram.MediaPlan.EndDate.ToShortDateString()));
						ndMediaplan.InsertChild(new NodeData("description", (string.IsNullOrEmpty(phonogram.MediaPlan.Description) ? "" : SecurityElement.Escape(phonogram.MediaPlan.Description))));
						ndMediaplan.InsertChild(new NodeData("payer", phonogram.MediaPlan.Organization != null ? SecurityElement.Escape(phonogram.MediaPlan.Organization.Name) : ""));

						NodeData ndMediaplanParent = parentNode.TryToGetNode("mediaplan", "id", phonogram.MediaPlan.Id.ToString());

						// Заполняем споты которые используются на плане
						NodeData ndChildSpot = ndMediaplan.InsertChild(new NodeData("child_spots"));
						foreach (Phonogram spot in phonogram.MediaPlan.Phonograms)
						{
							// Lists every spot of the plan, using the replacement for this
							// schedule where one exists and preferring DDB_ID to Id.
							Phonogram _substSpot = spot.SubstSpots.Find(delegate(ReplacementSpot replSpot_)
							{
								return replSpot_.ScheduleId == mediaGridView.MediaGrid.Schedule.Id;
							}) != null ? spot.SubstSpots.Find(delegate(ReplacementSpot replSpot_)
							{
								return replSpot_.ScheduleId == mediaGridView.MediaGrid.Schedule.Id;
							}).Spot : spot;
							ndChildSpot.InsertChild(new NodeData("spot_id", _substSpot.DDB_ID.HasValue ? _substSpot.DDB_ID.ToString() : _substSpot.Id.ToString()));
						}

						// Если медиаплан существует - заполняем общей информацией
						if (phonogram.MediaPlan != null && phonogram.MediaPlan.Covenantee != null)
						{
							List<Account> accounts = this.CurrentComponent.DataAccessor.GetAccounts(phonogram.MediaPlan);

							Covenantee covenantee = this.CurrentComponent.DataAccessor.GetCovenantee(phonogram.MediaPlan.Covenantee.Id);

							// Заполняем информацию о клиенте
							NodeData ndClient = ndMediaplan.InsertChild(new NodeData("client"));

							ndClient.InsertChild(new NodeData("name", SecurityElement.Escape(covenantee.Name)));
							ndClient.InsertChild(new NodeData("order", SecurityElement.Escape(phonogram.MediaPlanName)));


							// Заполняем информацию о менеджере клиента
							NodeData ndManager = ndMediaplan.InsertChild(new NodeData("manager"));
							// Written as "true" or "false" in lower case.
							ndManager.InsertChild(new NodeData("is_agency", (!string.IsNullOrEmpty(covenantee.Agency)).ToString().ToLower()));
							ndManager.InsertChild(new NodeData("type", string.IsNullOrEmpty(covenantee.Agency) ? "" : covenantee.Agency));
							ndManager.InsertChild(new NodeData("name", covenantee.ResponsibleManager.FullName));

							// Формируем список платеов
							List<Payment> payments = new List<Payment>();
							decimal pay_summ = 0.0M; // Сумма платежей

							foreach (Account account in accounts)
							{
								if (account == null) continue;
								foreach (Payment pmnt in this.CurrentComponent.DataAccessor.GetPayments(account))
								{
									pay_summ += pmnt.Price;
									payments.Add(pmnt);
								}
							}

							// Payments from all accounts are merged and written in payment-date
							// order. OrderBy keeps equal dates in account order.
							payments = payments.OrderBy(x => x.PaymentDate).ToList();

							// Debt is the discounted cost minus all payments, floored at zero, and
							// it is zero when the cost is unset. A cost of 1000 with 400 paid
							// gives 600; with 1200 paid it gives 0.
							decimal debt = 0.0M; // Сумма долга
							if (phonogram.MediaPlan.Cost.HasValue)
							{
								debt = phonogram.MediaPlan.Cost.Value - pay_summ;
							}
							if (debt < 0.0M)
							{
								debt = 0.0M;
							}

							// Заполняем информацию о плательщиках медиаплана
							NodeData ndPayers = ndMediaplan.InsertChild(new NodeData("payers"));

							foreach (Account account in accounts)
							{
								NodeData ndPayer = ndPayers.InsertChild(new NodeData("p"));
								ndPayer.InsertChild(new NodeData("id", account.Id.ToString()));
								ndPayer.InsertChild(new NodeData("name", account.Organization != null ? account.Organization.Name : ""));
								ndPayer.InsertChild(new NodeData("number", account.Number));
								ndPayer.InsertChild(new NodeData("date", account.Date.HasValue ? account.Date.Value.ToShortDateString() : ""));
								ndPayer.InsertChild(new NodeData("price", account.Price.HasValue ? account.Price.Value.ToString() : "0"));
							}

							// Заполняем информацию о платежах
							NodeData ndPayments = ndMediaplan.InsertChild(new NodeData("payments"));
							foreach (Payment pay in payments)
							{
								NodeData ndPayment = ndPayments.InsertChild(new NodeData("p"));
								ndPayment.InsertChild(new NodeData("id", pay.Id.ToString()));
								ndPayment.InsertChild(new NodeData("payer_id", pay.Account.Id.ToString()));
								ndPayment.InsertChild(new NodeData("order", pay.OrderNumber));
								ndPayment.InsertChild(new NodeData("date", pay.PaymentDate.ToShortDateString()));
								ndPayment.InsertChild(new NodeData("price", pay.Price.ToString()));
							}

							// Заполняем информацию о стоимости
							NodeData ndCost = ndMediaplan.InsertChild(new NodeData("cost"));
							ndCost.InsertChild(new NodeData("bill", ""));
							ndCost.InsertChild(new NodeData("full_cost", String.Format("{0}", phonogram.MediaPlan.ReleasedCost.HasValue ? (double)phonogram.MediaPlan.ReleasedCost.Value : 0.0)));	// Полная стоимость плана
							ndCost.InsertChild(new NodeData("cost_without_tax", ""));																					// Неизвесно - что это значит
							ndCost.InsertChild(new NodeData("cost_with_discount", String.Format("{0}", phonogram.MediaPlan.Cost.HasValue ? (double)phonogram.MediaPlan.Cost.Value : 0.0)));	// Стоимость со скидкой плана
							ndCost.InsertChild(new NodeData("payed", String.Format("{0}", (double)pay_summ)));															// Сумма платежей
							ndCost.InsertChild(new NodeData("debt", String.Format("{0}", (double)debt)));																// Сумма долга
							ndCost.InsertChild(new NodeData("barter_for_period", ""));																					// Неизвесно - что это значит
							ndCost.InsertChild(new NodeData("barter", ""));																								// Неизвесно - что это значит
							ndCost.InsertChild(new NodeData("payment_way", phonogram.MediaPlan.Payment.Name));															// Тип оплаты
						}
					}

					//Дочерний элемент с информацией о споте
					NodeData ndSpot = ndMediaplan.InsertChild(new NodeData("spot"));

					// Falls back to Id when DDB_ID is unset.
					ndSpot.InsertChild(new NodeData("DbId", phonogram.DDB_ID != null ? phonogram.DDB_ID.ToString() : phonogram.Id.ToString()));		// Код спота в БД
					ndSpot.InsertChild(new NodeData("name", SecurityElement.Escape(phonogram.Text)));				// Название
					ndSpot.InsertChild(new NodeData("calc_length", phonogram.PlannedDuration.ToString()));			// Расчетная длительность
					ndSpot.InsertChild(new NodeData("really_length", phonogram.Duration.ToString()));					// Реальная (фактическая) длительность
					// The placement is looked up by the CurrentSchedule of the spot being written,
					// which is the replacement when one applies.
					ndSpot.InsertChild(new NodeData("position", MediaPlannerUtils.PlacementMethodToString(gridBlock.Phonograms[i][phonogram.CurrentSchedule.Id].Placement)));					// Способ привязки
					ndSpot.InsertChild(new NodeData("position_enum", ((int)gridBlock.Phonograms[i][phonogram.CurrentSchedule.Id].Placement).ToString()));	// Код способа привязки из базового словаря
					ndSpot.InsertChild(new NodeData("is_federal", is_federal_spot.ToString()));							// Признак федерального спота
					// Получаем доплонительную информацию для спота
					Dictionary<string, int> info = GetSpotInfo(mediaGridView, phonogram.MediaPlan, phonogram, trafficVersion);
					//заполняем информацию о споте
					foreach (KeyValuePair<string, int> pair in info)
					{
						ndSpot.InsertChild(new NodeData(pair.Key, pair.Value.ToString()));
					}
					ndSpot.InsertChild(new NodeData("virtual_exit", ""));																				// Неизвесно - что это значит
					ndSpot.InsertChild(new NodeData("canceled", ""));																					// Неизвесно - что это значит
					ndSpot.InsertChild(new NodeData("block_id", gridBlock.DayOffset.GetHashCode().ToString()));											// Код времени выхода в блоке
					ndSpot.InsertChild(new NodeData("block_time", gridBlock.DateTime.TimeOfDay.ToString()));											// Время в блоке
					ndSpot.InsertChild(new NodeData("show_type", phonogram.Type.ToString()));															// Тип спота

					//Атрибуты
					NodeData ndAttrCollection = ndSpot.InsertChild(new NodeData("attributes"));
					foreach (PhonogramAttribute attr in phonogram.Attributes.Keys)
					{
						NodeData ndAttr = ndAttrCollection.InsertChild(new NodeData("attribute"));
						ndAttr.InsertChild(new NodeData("id", attr.Id.ToString()));
						ndAttr.InsertChild(new NodeData("name", attr.Name));
						NodeData ndAttrValue = ndAttr.InsertChild(new NodeData("attr_values"));
						foreach (PhonogramAttributeValue attrValue in attr.Values)
						{
							NodeData ndValueOut = ndAttrValue.InsertChild(new NodeData("attr_value"));
							ndValueOut.InsertChild(new NodeData("id", attrValue.Id.ToString()));
							ndValueOut.InsertChild(new NodeData("name", attrValue.Text));
						}
					}
					// Выясняем время выхода в эфир ролика
					NodeData ndOutTimeNode = ndSpot.InsertChild(new NodeData("out_time"));
					// begin is taken before the compound assignment in the end expression adds
					// this spot's duration.
					TimeSpan beginO = gridBlock.DayOffset.Add(TimeSpan.FromSeconds(offset_sec)),
						endO = gridBlock.DayOffset.Add((TimeSpan.FromSeconds(offset_sec += phonogram.Duration)));
					ndOutTimeNode.InsertChild(new NodeData("begin", beginO.ToString()));
					ndOutTimeNode.InsertChild(new NodeData("end", endO.ToString()));
					ndOutTimeNode.InsertChild(new NodeData("block_pos", phonogram.PlanNumber.ToString()));

					// Добавляем имя звукового файла
					ndOutTimeNode.InsertChild(new NodeData("attach", ext_phon.FileName == null ? "" : SecurityElement.Escape(ext_phon.FileName)));
				}
				OnUpdateLabel(BlocksProgressLabel, String.Format("{0}/{1}", cur_block, mediaGridView.RowsCount));
				OnUpdateProgress(DayProgressBar, 2, cur_block);
			}
		}

		/// <summary>
		/// Получить доплонительную информацию о споте
		/// </summary>
		/// <param name="media_grid_view">Сетка размещения</param>
		/// <param name="plan">Активный мелиаплан</param>
		/// <param name="curSpot">Запись размещения</param>
		/// <param name="version">Версия трафика</param>
		/// <returns></returns>
		private Dictionary<string, int> GetSpotInfo(AdvertisingGridView media_grid_view, MediaPlan plan, Phonogram curSpot, int version)
		{
			//пусть храниться в словаре таком образом:
			//Ключ - имя информационного элемента (должно соответствовать т.н. имени тэга в базе знаний)
			//Значение - данные в этом тэге
			Dictionary<string, int> result = new Dictionary<string, int>();

			//создаем соответсвующие тэги
			result.Add("exit_count", 0);					//количество выходов спота для данного медиаплана на полном промежутки выполнения поиска
			result.Add("bonus_count", 0);					//количество бонусных выходв спота для данного медиаплана на полном промежутки выполнения поиска
			result.Add("time_study", 0);					//суммарное время выхода (учебное время)
			result.Add("exit_count_by_period", 0);			//количество выходов спота для данного медиаплана на выбранном промежутки выполнения поиска
			result.Add("bonus_count_by_period", 0);			//количество бонусных выходв спота для данного медиаплана на выбранном промежутки выполнения поиска
			result.Add("time_study_by_period", 0);			//суммарное время выхода (учебное время) на выбранном промежутке
			result.Add("exit_in_play_list", 0);				//количество выходов спота в плейлистах
			result.Add("exit_in_play_list_by_period", 0);	//количество выходов спота в плейлистах за период

			// The by_period counters compare block dates with the whole picked range. The column
			// limits below come from the view and the plan instead.
			DateTime start = this.beginDatePicker.Value.Date;
			DateTime end = this.endDatePicker.Value.Date;

			// Получаем первый и последний день
			int begin_col = 0,
				end_col = media_grid_view.ColumnsCount;

			// Если план начинается позже начала сетки - начинаем с начала плана
			if (media_grid_view.Begin < plan.BeginDate)
			{
				// Получаем отклонение дате от начала плана
				TimeSpan tspan = new TimeSpan(plan.BeginDate.Ticks - media_grid_view.Begin.Ticks);
				// Columns before the plan start are skipped, so a view starting on the 1st with a
				// plan from the 5th gives begin_col 4.
				begin_col = tspan.Days;
			}
			if (media_grid_view.End > plan.EndDate)
			{
				// Получаем отклонение от конца плана
				TimeSpan tspan = new TimeSpan(media_grid_view.End.Ticks - plan.EndDate.Ticks);
				// Columns after the plan end are dropped, so a view ending on the 31st with a plan
				// ending on the 20th loses 11 columns.
				end_col = media_grid_view.ColumnsCount - tspan.Days;
			}

			// Получаем количество выходов
			// Идем по всему гриду
			for (int i = begin_col; i < end_col; ++i)
			{
				for (int j = 0; j != media_grid_view.RowsCount; ++j)
				{
					// Берем ссылку на блок выхода
					GridBlock block = media_grid_view.GetBlock(i, j);
					// Если ссылка пуста - пропускаем итерацию
					if (block == null) continue;

					//берем спот
					for (int k = 0; k != block.Phonograms.Count; ++k)
					{
						// Если спот пуст - пропускаем итерацию
						if (block.Phonograms[k] == null) continue;

						// Отбираем все споты кроме спотов из найденной версии
						if (block.Phonograms[k].Version != 1) continue;

						Phonogram phon = block.Phonograms[k].Value;
						if (phon == null) continue;

						// Пример замещения спота
						ReplacementSpot replSpot = phon.SubstSpots.Find(delegate(ReplacementSpot replSpot_)
						{
							return replSpot_.ScheduleId == plan.Schedule.Id;
						});

						if (replSpot != null)
						{
							phon = replSpot.Spot;
						}
						// Если план совпадает
						if (phon.MediaPlan.Id == plan.Id)
						{
							// Если совпадает спот отслеживаемый и спот размещенный 
							if (phon.DDB_ID.HasValue || curSpot.DDB_ID.HasValue ? phon.DDB_ID == curSpot.DDB_ID : phon.Id == curSpot.Id)
							{
								// Увеличиваем счетчик выходов
								result["exit_count"]++;
								// The attribute is read through the spot placed in the block, not
								// through its replacement.
								PositionAttribute attr = block.Phonograms[k][block.Phonograms[k].Value.CurrentSchedule.Id];
								// Если выход бонусный
								if (attr.Bonus != null && attr.Bonus.Value) result["bonus_count"]++;
								// Если спот выходит в ПЛ
								if (phon.ReleaseDate != null || (attr.Released != null && attr.Released.Value && attr.ReleaseDate != null)) result["exit_in_play_list"]++;
								// Если текущий день лежит в указанном диапазоне
								if (start <= block.Date && end >= block.Date)
								{
									// Повторяем все те же итерации
									result["exit_count_by_period"]++;
									if (attr.Bonus != null && attr.Bonus.Value) result["bonus_count_by_period"]++;
									// Если спот выходит в РЛ
									if (phon.ReleaseDate == null && !(attr.Released != null && attr.Released.Value && attr.ReleaseDate != null))
									{
										// Skips only the play-list count; the period exit and
										// bonus counts are already taken.
										continue;
									}
									result["exit_in_play_list_by_period"]++;
								}
							}
						}
					}
				}
			}


			// Фомируем время учебное время
			result["time_study"] = curSpot.Duration * result["exit_count"];
			result["time_study_by_period"] = curSpot.Duration * result["exit_count_by_period"];
			result["time_study_by_list"] = curSpot.Duration * result["exit_in_play_list"];
			result["time_study_by_list_for_period"] = curSpot.Duration * result["exit_in_play_list_by_period"];

			return result;
		}

		/// <summary>
		/// Создание отдельного потока для формирования данных для отчета
		/// </summary>
		private void CreateReportThread()
		{
			// The list is reused between runs. On the first run it is null, and
			// CreateRecursiveNodeData creates it through ref.
			if (ReportBlocksList != null)
				ReportBlocksList.Clear();
			try
			{
				// Получаем список выбранных графиков
				List<Schedule> schedules = getSelectedSchedules();
				// With no schedule checked, the method returns before DialogResult is set.
				if (schedules.Count == 0) return;

				// Запишем в список дерева данных отчет
				ReportDataList = new List<NodeData>();
				// Если выбран один график
				if (schedules.Count == 1)
				{
					// Обновляем собственно прогрессбар
					OnUpdateLabel(ProcScheduleLabel, schedules[0].Name);
					// With one schedule the result is used as is, giving one element per month
					// when the range is split.
					ReportDataList = CreateRecursiveNodeData(schedules[0], ref ReportBlocksList);
				}
				else
				{
					// Если разбор по месяцам
					if (IsDivedByMonth)
					{
						foreach (var schedule in schedules)
						{
							OnUpdateLabel(ProcScheduleLabel, schedule.Name);
							// Создаем Xml дерево согласно графику работы
							List<NodeData> datalist = CreateRecursiveNodeData(schedule, ref ReportBlocksList);
							ReportDataList.AddRange(datalist);
						}
					}
					else // Если разбора на месяцы нет
					{
						// Элемент, куда добавлятся все графики
						NodeData root = new NodeData();
						foreach (var schedule in schedules)
						{
							OnUpdateLabel(ProcScheduleLabel, schedule.Name);
							// Создаем Xml дерево согласно графику работы
							List<NodeData> datalist = CreateRecursiveNodeData(schedule, ref ReportBlocksList);
							// Добавляем только первый элемент
							if (datalist.Count == 1) root.InsertChild(datalist[0]);
						}
						ReportDataList.Add(root);
					}
				}
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Resources.Str_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.DialogResult = DialogResult.Cancel;
				return;
			}

			// Setting DialogResult closes the modal dialog, and the caller then reads the data
			// through GetTable. An exception above is reported and the dialog closes with Cancel.
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Спецификация делегата обновления прогрессбара
		/// </summary>
		/// <param name="progress">Прогрессбар</param>
		/// <param name="type_data">Тип работы с прогрессбаром</param>
		/// <param name="data_value">Устанавливаемое значение</param>
		private delegate void OnUpdateProgressCallback(ProgressBar progress, int type_data, int data_value);

		/// <summary>
		/// Обновление прогрессбара с учетом потока.
		/// </summary>
		/// <param name="progress">Ссылка на прогрессбар</param>
		/// <param name="type_data">Тип работы с прогрессбаром: 0 - минимальное значение, 1 - максимальное значение, 2 - текущее значение</param>
		/// <param name="data_value">Устанавливаемое значение</param>
		private void OnUpdateProgress(ProgressBar progress, int type_data, int data_value)
		{
			if (progress == null) return;
			// Invoke runs the update on the UI thread and blocks the worker until it is done.
			if (progress.InvokeRequired)
			{
				OnUpdateProgressCallback d = new OnUpdateProgressCallback(UpdateProgress);
				progress.Invoke(d, new object[] { progress, type_data, data_value });
			}
			else
			{
				UpdateProgress(progress, type_data, data_value);
			}
		}

		/// <summary>
		/// Обновление прогресса
		/// </summary>
		/// <param name="progress">Ссылка на прогрессбар</param>
		/// <param name="type_data">Тип работы с прогрессбаром</param>
		/// <param name="data_value">Значение</param>
		private void UpdateProgress(ProgressBar progress, int type_data, int data_value)
		{
			// Value must lie within Minimum and Maximum or its setter throws. That is why callers
			// set the minimum first, then the maximum, then the value.
			switch (type_data)
			{
				case 0: //минимум
					progress.Minimum = data_value;
					break;
				case 1: //максимум
					progress.Maximum = data_value;
					break;
				case 2: //текущее
					progress.Value = data_value;
					break;
			}
		}

		/// <summary>
		/// Спецификация делегата обновления лейбла
		/// </summary>
		/// <param name="label">лейбл</param>
		/// <param name="text">текст</param>
		private delegate void OnUpdateLabelCallback(Label label, string text);

		/// <summary>
		/// Обновление текста на лейбле
		/// </summary>
		/// <param name="label">Лейбл</param>
		/// <param name="text">Текст</param>
		private void OnUpdateLabel(Label label, string text)
		{
			if (label == null) return;
			if (label.InvokeRequired)
			{
				OnUpdateLabelCallback d = new OnUpdateLabelCallback(UpdateLabel);
				label.Invoke(d, new object[] { label, text });
			}
			else
			{
				UpdateLabel(label, text);
			}
		}

		/// <summary>
		/// Непосредственное обвновление лейбла
		/// </summary>
		/// <param name="label">Лейбл</param>
		/// <param name="text">Текст</param>
		private void UpdateLabel(Label label, string text)
		{
			label.Text = text;
		}

		/// <summary>
		/// Метод, выполняющий подготовку данных для отчета
		/// </summary>
		/// <param name="sender">Кнопка OK на форме, параметр игнорируется</param>
		/// <param name="e">Параметр игнорируется</param>
		private void acceptButton_Click(object sender, EventArgs e)
		{
			// Если нить формирования данных есть - прерываем ее
			if (ReportThread != null)
			{
				// Abort raises ThreadAbortException in the worker. The catch there does not stop
				// it, because the runtime rethrows it at the end of the catch, so an aborted run
				// never sets DialogResult.
				ReportThread.Abort();
				ReportThread = null;
			}

			// Проверяем, корректность выбора диапазонов
			DateTime startMpl = beginDatePicker.Value.Date;
			DateTime endMpl = endDatePicker.Value.Date;
			if (endMpl < startMpl)
			{
				MessageBox.Show(Resources.Str_DatesPeriodIsIncorrect, Resources.Str_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// Если установлен флаг о разборе по месяцам, но путь к отчету неверен - прерываем
			if (this.DivByMonths.Checked && !Directory.Exists(CurrentComponent.Settings.ReportCatalog))
			{
				MessageBox.Show(Resources.Str_PathToReportsNotExists, Resources.Str_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// Inputs stay disabled for the whole run, leaving only Cancel usable.
			this.acceptButton.Enabled = this.rangeBox.Enabled = this.FiltersGroupBox.Enabled = this.groupBox1.Enabled = false;
			this.CurrentProcScheduleLabel.Visible = true;
			this.ProcScheduleLabel.Text = "";
			this.ProcScheduleLabel.Visible = true;
			// Selections are copied into fields before the worker starts, and the worker reads
			// them from its own thread.
			this.CurrentNetwork = (Network)NetworksList.SelectedItem;
			this.IsDivedByMonth = DivByMonths.Checked;
			this.SelectedSchedules = getSelectedSchedules();
			this.CurrentUser = (User)ManagersList.SelectedItem;

			// Создаем поток формирования данных для отчета и запускаем его
			ReportThread = new Thread(new ThreadStart(CreateReportThread));
			ReportThread.Priority = ThreadPriority.Normal;
			ReportThread.Start();
		}

		/// <summary>
		/// Процедура выполняется по нажатию кнопки "Отмена"
		/// </summary>
		/// <param name="sender">Кнопка диалога</param>
		/// <param name="e">Игнорируется</param>
		private void cancelBtn_Click(object sender, EventArgs e)
		{
			// Прерываем поток формирования данных для отчета
			if (ReportThread != null)
			{
				// Same as in acceptButton_Click: an aborted worker never reaches its DialogResult
				// line.
				ReportThread.Abort();
				ReportThread = null;
			}
			this.DialogResult = DialogResult.Cancel;
		}

		#region Обработчики действий
		private void OnNetworkChanged(object sender, EventArgs e)
		{
			Network activeNetwork = (Network)NetworksList.SelectedItem;
			if (activeNetwork == null) return;

			List<Schedule> schedules = CurrentComponent.DataAccessor.GetSchedulesByNetwork(activeNetwork);

			// Обновляем дерево с графиками
			setSchedulesTree(schedules);
		}

		/// <summary>
		/// Обновление дерева с графиками
		/// </summary>
		/// <param name="schedules"></param>
		private void setSchedulesTree(List<Schedule> schedules)
		{
			this.SchedulesTree.Nodes.Clear();

			TreeNode rootNode = new TreeNode(Resources.Str_SchedulesTreeAll);
			this.SchedulesTree.Nodes.Add(rootNode);

			// With no schedules the checkboxes are off, and getSelectedSchedules returns nothing.
			this.SchedulesTree.Enabled = schedules.Count > 0;
			this.SchedulesTree.CheckBoxes = schedules.Count > 0;

			foreach (var schedule in schedules)
			{
				rootNode.Nodes.Add(new TreeNode(schedule.Name) { Tag = schedule });
			}
			if (this.SchedulesTree.CheckBoxes)
			{
				// A newly selected network starts with all schedules checked, through the cascade
				// from the root.
				rootNode.Checked = true;
				rootNode.Expand();
			}

			this.acceptButton.Enabled = schedules != null && schedules.Count > 0;
		}

		/// <summary>
		/// Setting Checked in code raises AfterCheck again. This flag makes those nested calls
		/// return at once, so changes do not cascade back.
		/// </summary>
		private volatile bool lockChecked = false;
		/// <summary>
		/// Обработка нажатия на галочки в дереве графики
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ShedulesTree_AfterCheck(object sender, TreeViewEventArgs e)
		{
			// Если уже был этот метод вызван - выходим из него
			if (lockChecked) return;
			lockChecked = true;

			try
			{
				// Если нажата галочка на графике "Все графики" - отмечаем все графики в дереве
				if (e.Node.Level == 0)
				{
					foreach (TreeNode node in e.Node.Nodes)
					{
						node.Checked = e.Node.Checked;
					}
				}
				else
				{
					if (!e.Node.Checked)
					{
						// Unchecking any schedule clears "All" without unchecking the others,
						// because the nested event is ignored.
						e.Node.Parent.Checked = false;
					}
					else
					{
						foreach (TreeNode node in e.Node.Parent.Nodes)
						{
							// "All" is checked only when every schedule is. The return still runs
							// the finally block.
							if (!node.Checked) return;
						}
						e.Node.Parent.Checked = true;
					}
				}
			}
			finally
			{
				lockChecked = false;
			}
		}

		/// <summary>
		/// Получить список выбранных графиков
		/// </summary>
		/// <returns></returns>
		List<Schedule> getSelectedSchedules()
		{
			List<Schedule> sch = new List<Schedule>();

			// The first node is always the "All" root built by setSchedulesTree, and schedules are
			// its children.
			TreeNode rootNode = this.SchedulesTree.Nodes[0];
			if (rootNode.Nodes.Count == 0) return sch;
			
			foreach (TreeNode node in rootNode.Nodes)
			{
				if (node.Checked)
				{
					sch.Add((Schedule)node.Tag);
				}
			}

			return sch;
		}

		/// <summary>
		/// Получить название сетки
		/// </summary>
		/// <param name="selSched"></param>
		/// <returns></returns>
		string GetScheduleUserName(Schedule selSched)
		{
			if (selSched == null) return string.Empty;
			if (!string.IsNullOrEmpty(selSched.UserName)) return selSched.UserName;

			// The name falls back from the schedule's UserName to the indexed copy's UserName,
			// then to the indexed copy's Name.
			Schedule sched = AllSchedulesList.Find(delegate(Schedule curSched) { return curSched.Id == selSched.Id; });
			if (sched == null) return selSched.Name;
			if (!string.IsNullOrEmpty(sched.UserName)) return sched.UserName;

			return sched.Name;
		}


		private void DivByMonths_CheckedChanged(object sender, EventArgs e)
		{

		}

		private void OnDateChanged(object sender, EventArgs e)
		{
			// Keeps the end from falling before the begin when either picker changes.
			if (this.beginDatePicker.Value > this.endDatePicker.Value)
				this.endDatePicker.Value = this.beginDatePicker.Value;
		}
		#endregion

		DialogResult IDialogReportParams.ShowDialog()
		{
			return ShowDialog();
		}
	}
}
