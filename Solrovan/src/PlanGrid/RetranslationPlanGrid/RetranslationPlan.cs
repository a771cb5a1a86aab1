/*
 * Keeps an in-memory PlanData in step with a PlansByDay grid editor and a PlaneChannelsTree of
 * axes and sources, and loads and saves that plan as ".plan" files in a folder. Set receives the
 * plan information (store folder, line objects, axes). It rebuilds the grid's axis and line
 * definitions only when those differ from the previous call. Grid events (day added or removed,
 * interval added, removed, changed) are mirrored into plandata.Days, which is keyed by day ID,
 * then line (found by position), axis type and begin time. BeginXml holds the plan's XML at
 * create, load or save time; ClosePlan compares it with the current XML to decide whether to offer
 * saving. Color edits in the tree are pushed to the grid and the plan information and are
 * bracketed by the UploadColorScheme and SaveColorScheme events.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Collections;

namespace Solrovan.PlanGrid.RetranslationPlanGrid
{
  ///<summary>
  ///Элемент управления для визуального редактирования изображения плана
  ///</summary>
  public class RetranslationPlan : UserControl
  {

    /// <summary>
    /// Grid editor with one tab per day; its events are handled below and written into plandata.
    /// </summary>
    private PlansByDay PlansControl;
		private PlaneChannelsTree ChannelsTreeControl;
		private Label lblPlaneName;
		private Label lblPlanFilename;
		private Panel panPlan;

		/// <summary>
		/// Null means no plan is open; CreatePlan creates it lazily, _LoadPlan replaces it, and
		/// ClosePlan sets it back to null.
		/// </summary>
		protected PlanData plandata;
    /// <summary>
    /// XML of the plan as last created, loaded or saved; ClosePlan treats any difference from the
    /// current XML as unsaved changes. Set to null when a load fails.
    /// </summary>
    protected string BeginXml;
    protected IPlanInformation _PlanInformation;

    private IEditionData _EditionDataObject;
    private string _PlansPath;

		private ToolStripMenuItem mnuPlan;
		private ToolStripItem mnuPlanClose;
		private ToolStripItem mnuPlanSave;
		private ToolStripItem mnuPlansList;
		private ToolStripItem mnuPlansView;
		private ToolStripItem mnuPlansExportToExcel;
    /// <summary>
    /// Line objects and axes from the previous Set call, compared with the new ones to decide what
    /// must be rebuilt; null before the first call.
    /// </summary>
    private List<ILineObject> lines_objects;
    private List<AxisInfo> axises_info;

		///<summary>
		///Сообщение об ошибке
		///</summary>
		public event MessageHandler Error;

		///<summary>
		///Запрос на установку атрибутов анонса
		///</summary>
		public event PlanGridLine.SetIntervalEventHandler SetIntervalOperation;
    /// <summary>
    /// Swaps the dialog the grid offers for a frmSetInterval bound to the interval stored in
    /// plandata, then forwards the event. Without an edition object, or when the interval is not in
    /// plandata, it returns without forwarding and ea.Form is left as it was.
    /// </summary>
    private void OnSetIntervalOperation(object sender, PlanGridLine.SetIntervalEventArgs ea)
    {
      if (_EditionDataObject == null)
        return;

      IntervalData planinterval = FindIntervalData(
          ea.PlanDayControl.DayID, ea.IntervalData.AxisType,
          ea.IntervalData.Begin, ea.LineControl);

      if (planinterval == null)
        return;

      // The stored comment wins; the grid's comment is copied in only when the stored one is null
      // or empty.
      if (String.IsNullOrEmpty(planinterval.Comment))
        planinterval.Comment = ea.IntervalData.Comment;

      frmSetInterval frm = new frmSetInterval(_EditionDataObject,
          planinterval, ea.IntervalData, ea.Form.OnTime, ea.Form.ToTime, ea.Form.MinSize);

      frm.Text = Localization.Getting.EO("Event properties", "Свойства события");

      // The previous form is disposed before being replaced, because subscribers see only the new
      // ea.Form.
      ea.Form.Dispose();
      ea.Form = frm;

      if (SetIntervalOperation != null)
        SetIntervalOperation(sender, ea);
    }

		///<summary>
		///Вызывается при сохранении цветовой схемы
		///</summary>
		public event EventHandler SaveColorScheme;
		///<summary>
		///Вызывается при обновлении цветовой схемы
		///</summary>
		public event EventHandler UploadColorScheme;
		///<summary>
		///Вызывает событие сохранения цветовой схемы
		///</summary>
		protected virtual void OnSaveColorScheme()
		{
			// Raised with null event args; subscribers must not rely on them.
			if (SaveColorScheme != null)
				SaveColorScheme(this, null);
		}
		///<summary>
		///Вызывает событие обновления цветовой схемы
		///</summary>
		protected virtual void OnUploadColorScheme()
		{
			if (UploadColorScheme != null)
				UploadColorScheme(this, null);
		}

		///<summary>
		///Content equality evaluation result
		///</summary>
		internal static bool EqualIntervalToTag(LineIntervalData left, LineIntervalData right)
		{
			// Two grid intervals count as equal when their tagged IntervalData have equal MetaData
			// and comments comparing to zero. Example: left comment null, right comment "" with
			// equal metadata gives true.
			if (left == null || right == null)
				return false;

			// Both Tags must be IntervalData; any other tag makes the cast throw.
			IntervalData left_data = (IntervalData)left.Tag;
			IntervalData right_data = (IntervalData)right.Tag;
			// A null comment is replaced by "" in the tag object itself, so CompareTo is never
			// called on null; this writes back into the stored intervals.
			if (String.IsNullOrEmpty(left_data.Comment)) left_data.Comment = string.Empty;
			if (String.IsNullOrEmpty(right_data.Comment)) right_data.Comment = string.Empty;
			return
					(left_data.MetaData.Equals(right_data.MetaData)) &&
					(left_data.Comment.CompareTo(right_data.Comment) == 0);
		}

		///<summary>
		///Создает новый объект
		///</summary>
		public RetranslationPlan() : this(1033)
		{
		}
		///<summary>
		///Создает новый объект
		///</summary>
		public RetranslationPlan(int lang_id)
		{
			// Set before InitializeComponent and before any EO call, so every localized text from
			// here on uses this language.
			Solrovan.Localization.Getting.CurrentCultureName = lang_id;

			InitializeComponent();

			// Hands the grid the content comparison above, so it can match intervals by metadata
			// and comment instead of by reference.
			PlansControl.EqualIntervalToTagMethod =
				new PlansByDay.EqualIntervalToTag(EqualIntervalToTag);
			PlansControl.SetIntervalOperation += this.OnSetIntervalOperation;

			// The plan menu is built in code and attached to the grid's menu rather than to this
			// control.
			mnuPlan = new ToolStripMenuItem(Solrovan.Localization.Getting.EO("Plan", "План"));
			mnuPlanSave = mnuPlan.DropDown.Items.Add(Solrovan.Localization.Getting.EO("Save", "Сохранить"));
			mnuPlanClose = mnuPlan.DropDown.Items.Add(Solrovan.Localization.Getting.EO("Close", "Закрыть"));
			mnuPlan.DropDown.Items.Add(new ToolStripSeparator());
			mnuPlansList = mnuPlan.DropDown.Items.Add(Solrovan.Localization.Getting.EO("Plans list...", "Список планов..."));
			mnuPlansView = mnuPlan.DropDown.Items.Add(Solrovan.Localization.Getting.EO("Plan view...", "Просмотр плана..."));
			mnuPlan.DropDown.Items.Add(new ToolStripSeparator());
			mnuPlansExportToExcel = mnuPlan.DropDown.Items.Add(Solrovan.Localization.Getting.EO("Export to Excel...", "Экспорт в Excel..."));

			((ToolStripMenuItem)mnuPlansList).ShortcutKeys =
				Keys.Control | Keys.O;

			PlansControl.AddMenuItem(new ToolStripSeparator());
			// Stays disabled until UpdatePlanMenuEnabled runs, which happens on the first Clear,
			// Set or PlansPath assignment.
			mnuPlan.Enabled = false;
			PlansControl.AddMenuItem(mnuPlan);

			mnuPlanSave.Click += new EventHandler(PlanSave_Click);
			mnuPlanClose.Click += new EventHandler(PlanClose_Click);
			mnuPlansList.Click += new EventHandler(PlansList_Click);
			mnuPlansView.Click += new EventHandler(PlansView_Click);
			mnuPlansExportToExcel.Click += new EventHandler(PlansExportToExcel_Click);
		}

		///<summary>
		///Занчение смещения левого края списка анонсов
		///</summary>
		public int Splitter
		{
			get { return this.PlansControl.Splitter; }
			set { this.PlansControl.Splitter = value; }
		}

		///<summary>
		///Значение смещения для редакторов
		///</summary>
		public int EditorsSplitter
		{
			get { return this.PlansControl.EditorsSplitter; }
			set { this.PlansControl.EditorsSplitter = value; }
		}

		///<summary>
		///Cостояние редактора дерева анонсов
		///</summary>
		public bool ViewTreeEditor
		{
			get { return this.PlansControl.ViewTreeEditor; }
			set { this.PlansControl.ViewTreeEditor = value; }
		}

		///<summary>
		///Cостояние визуального редактора анонса
		///</summary>
		public bool ViewVisualEditor
		{
			get { return this.PlansControl.ViewVisualEditor; }
			set { this.PlansControl.ViewVisualEditor = value; }
		}

    ///<summary>
    ///Запрашивает обновление состояния пунктов меню.
    ///</summary>
    ///<param name="is_msg">Покзывать ли окно с предупреждением об ошибке</param>
    public virtual void UpdatePlanMenuEnabled(bool is_msg)
    {
      // The top-level menu is enabled on every call; the sub-items below are what actually gate
      // the commands.
      this.mnuPlan.Enabled = true;

      // Если путь задан, но не существует - отключаем элементы.
			if (PlansPath != null && !Directory.Exists(PlansPath))
      {
        this.PlansControl.Enabled = false;

        this.mnuPlansList.Enabled = false;

        if (is_msg)
          MessageBox.Show(string.Format(
            Solrovan.Localization.Getting.EO("Directory '{0}' not found.", "Директория '{0}' не найдена."), this.PlansPath),
            Solrovan.Localization.Getting.EO("Warning", "Внимание"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
      else
      {
        // Если путь не задан, то путь не существует, т.е. доступен просмотр
        this.mnuPlansList.Enabled = true;

        this.PlansControl.Enabled = true;
      }

			// Editing needs an open plan, plan information with at least one axis, and both the
			// draw and edition objects.
			bool can_edit = (plandata != null) &&
				(_PlanInformation != null) &&
				(_PlanInformation.GetAxises().Count > 0) &&
				(this.PlansControl.DrawIntervalObject != null && _EditionDataObject != null);

      // Saving also needs at least one day and a usable folder (the list item is disabled when the
      // folder is missing); export follows the same rule.
      mnuPlanSave.Enabled =
        can_edit &&
        (plandata.Days.Count > 0) &&
        mnuPlansList.Enabled;

      mnuPlanClose.Enabled =
        can_edit;

      mnuPlansExportToExcel.Enabled = this.mnuPlanSave.Enabled;
    }

		/// <summary>
		/// Compares axes position by position: count, Type, UserTypeName, source count and each
		/// source's UserName. Colors are not compared, so a color-only change returns false; the
		/// same axes in a different order return true.
		/// </summary>
		private bool IsAxisesChanged(
				List<AxisInfo> axises_old, List<AxisInfo> axises_new)
		{
			if (axises_old.Count != axises_new.Count)
				return true;

			for (int i = 0; i < axises_old.Count; i++)
			{
				AxisInfo a_old = axises_old[i];
				AxisInfo a_new = axises_new[i];
				if (a_old.Sources.Count != a_new.Sources.Count ||
					  a_old.Type != a_new.Type ||
					  a_old.UserTypeName != a_new.UserTypeName)
					return true;

				for (int j = 0; j < a_old.Sources.Count; j++)
				{
					ISourceInfo s_old = a_old.Sources[j];
					ISourceInfo s_new = a_new.Sources[j];
					if (s_old.UserName != s_new.UserName)
						return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Compares lines position by position by UID and UserName; a reordered list counts as
		/// changed.
		/// </summary>
		private bool IsLinesChanged(
				List<ILineObject> lines_old, List<ILineObject> lines_new)
		{
			if (lines_old.Count != lines_new.Count)
				return true;

			for (int i = 0; i < lines_old.Count; i++)
			{
				ILineObject l_old = lines_old[i];
				ILineObject l_new = lines_new[i];
				if (l_old.UID != l_new.UID || l_old.UserName != l_new.UserName)
					return true;
			}

			return false;
		}

		///<summary>
		///Задает атрибуты анонса
		///</summary>
		public void Set(IPlanInformation planinfo)
    {
			// A null argument leaves all current state untouched.
			if (planinfo == null)
				return;

      // A null PlansPath counts as a change, so the first call always goes on to build the grid.
      bool changed_path =
        (this.PlansPath == null ||
          planinfo.PlanStoreFolder != this.PlansPath);

      List<ILineObject> lines_new = planinfo.GetLineObjects();
      bool changed_lines =
        lines_objects == null ||
        IsLinesChanged(lines_objects, lines_new);

      List<AxisInfo> axises_new = planinfo.GetAxises();
      bool changed_axises =
        axises_info == null ||
        IsAxisesChanged(axises_info, axises_new);

      // Assigning through the property also runs UpdatePlanMenuEnabled via its setter.
      this.PlansPath = planinfo.PlanStoreFolder;

      // Stored before the early return so that the next call compares against these lists.
      lines_objects = lines_new;
      axises_info = axises_new;

      this._PlanInformation = planinfo;

      // Если план открыт и каталог не меняется и состав осей эфара тот же,
      // а только сменилась цветовая схема, то обновлять все не нужно.
      if (plandata != null && (!changed_path) && (!changed_lines) && (!changed_axises))
        return;

      // An open plan is closed because the grid is about to be rebuilt; without a Cancel button
      // the user can only save or discard, and the cancel result is not consulted.
      if (plandata != null)
      {
        MessageBox.Show(
            Solrovan.Localization.Getting.EO("Change system settings", "Изменились параметры системы"),
            Solrovan.Localization.Getting.EO("Information", "Внимание"),
            MessageBoxButtons.OK, MessageBoxIcon.Warning);
        bool canceled;
        this.ClosePlan(false, out canceled);
      }

      // Empties the grid and labels; plandata itself is reset only through ClosePlan.
      this.Clear();

			// Keyed by axis Type; two axes with the same Type make Add throw.
			Dictionary<string, AxisData> axises = new Dictionary<string, AxisData>();
			foreach (AxisInfo ax_info in axises_info)
			{
				AxisData ax = new AxisData(ax_info.Type, ax_info.UserTypeName, ax_info.BackgroundColor);
				axises.Add(ax_info.Type, ax);
			}

			// Tree and grid axes are rebuilt only when the axes changed, line definitions only
			// when the lines changed.
			if (changed_axises)
			{
				this.ChannelsTreeControl.Clear();
				foreach (AxisInfo ax_info in axises_info)
				{
					this.ChannelsTreeControl.AddAxisInfo(ax_info);
				}

				// The grid's axis array follows the dictionary's enumeration order.
				PlansControl.LineAxis = new AxisData[axises.Count];
				axises.Values.CopyTo(this.PlansControl.LineAxis, 0);
			}

			if (changed_lines)
			{
				this.PlansControl.LinesNames =
					new Dictionary<string, LineTypeData>(lines_objects.Count);

				foreach (ILineObject obj in lines_objects)
				{
					List<AxisData> axes = new List<AxisData>();
					foreach (AxisInfo ax_info in obj.TypeInfo.AxisInfo)
					{
						// Every axis a line uses must be one of the plan's axes; otherwise the
						// indexer throws KeyNotFoundException.
						AxisData ax = axises[ax_info.Type];
						axes.Add(ax);
					}
					LineTypeData data = new LineTypeData();
					data.Name = obj.UID;
					data.OutputUserName = obj.UserName;
					data.AxisData = axes;

					// Lines are keyed by UID, so a duplicate UID makes Add throw.
					this.PlansControl.LinesNames.Add(obj.UID, data);
				}
			}

      this.UpdatePlanMenuEnabled(false);
    }

		///<summary>
		///Очищает план
		///</summary>
		public void Clear()
		{
			this.lblPlaneName.Text = Solrovan.Localization.Getting.EO("(Plan not set)", "(План не указан)");
			this.lblPlanFilename.Text = String.Empty;

			// Close is disabled directly; UpdatePlanMenuEnabled below recomputes it from the
			// current state.
			this.mnuPlanClose.Enabled = false;

			this.PlansControl.Clear();

			this.UpdatePlanMenuEnabled(false);
		}

    /// <summary>
    /// Needs plandata to be non-null. An empty filename shows the "not saved" text instead.
    /// </summary>
    private void RefreshTitle(string filename)
    {
      this.lblPlaneName.Text = plandata.Name;
      this.lblPlanFilename.Text = String.IsNullOrEmpty(filename) ? Solrovan.Localization.Getting.EO("(Plan is not saved)", "(План небыл сохранен)") : filename;
    }

    /// <summary>
    /// The snapshot of a fresh empty plan is taken at once, so closing a plan that was never edited
    /// asks nothing.
    /// </summary>
    private void CreatePlan()
    {
      if (plandata == null)
      {
        plandata = new PlanData();
        BeginXml = plandata.PlanToXMLString();
      }
    }

		/// <summary>
		/// Sets the placeholder labels and menu state when the control is first shown.
		/// </summary>
		private void RetranslationPlan_Load(object sender, EventArgs e)
		{
			this.Clear();
		}

    private void PlanSave_Click(object sender, EventArgs e)
    {
      SaveCurrentPlan();
    }

    private void PlanClose_Click(object sender, EventArgs e)
    {
      bool d;
      // Просто закрываем план и отключаем кнопки сохранения и закрытия.
      this.ClosePlan(true, out d);
    }

    /// <summary>
    /// canceling decides whether the question offers Cancel. cancel becomes true when the user
    /// picks Cancel, or picks Yes and SaveCurrentPlan returns false (save error or name dialog
    /// cancelled); the plan then stays open. A null current XML is treated as unchanged.
    /// </summary>
    protected void ClosePlan(bool canceling, out bool cancel)
    {
      cancel = false;
      if (plandata == null)
        return;

      string cur = plandata.PlanToXMLString();
      if ((cur != null) && (BeginXml != cur))
      {
        DialogResult answer = MessageBox.Show(
          Solrovan.Localization.Getting.EO("The plan was changed, want to save changes before closing it?", "План был изменен, сохранить изменения перед закрытием?"),
          Solrovan.Localization.Getting.EO("Question", "Внимание"),
          canceling ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.YesNo,
          MessageBoxIcon.Question);

        if (answer == DialogResult.Cancel ||
            (answer == DialogResult.Yes && SaveCurrentPlan() == false))
        {
          cancel = true;
          return;
        }
      }

      // Closing the plan also resets the labels, grid and menu state.
      this.plandata = null;
      this.Clear();
    }
    private void PlansList_Click(object sender, EventArgs e)
    {
      if (this.PlansPath == null ||
          Directory.Exists(this.PlansPath) == false)
        return;

      frmPlansList frm = new frmPlansList(
        this.PlansPath, this.plandata, this._PlanInformation, this.Error);
      // Any result other than Cancel is taken as a choice; nothing happens when the dialog gives
      // no full name.
      if (frm.ShowDialog() != DialogResult.Cancel)
      {
        // Если план выбран

        string plan_name = frm.SelectedName;
        string plan_filename = frm.SelectedFullname;

        if (plan_filename != null)
        {
          // The open plan is closed first; if the user cancels that, the new plan is not opened.
          if (this.plandata != null)
          {
            bool cl;
            this.ClosePlan(true, out cl);

            if (cl == true)
              return;
          }

          // Открываем его
          try
          {
            // When LoadPlan returns null, plandata is left null, so the next line throws and the
            // catch below reports the failure.
            _LoadPlan(plan_filename, Error);
            this.BeginXml = plandata.PlanToXMLString();
          }
          catch
          {
            // After a failed load no plan is considered open.
            this.BeginXml = null;
            this.plandata = null;
            MessageBox.Show(String.Format(
              Solrovan.Localization.Getting.EO("Plan file \"{0}\" could not be opened", "Файл плана \"{0}\" открыть не удалось"), plan_filename),
              Solrovan.Localization.Getting.EO("Warning", "Внимание"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
          }
        }
      }
    }

    private void PlansView_Click(object sender, EventArgs e)
    {
      if (this.PlansPath == null || Directory.Exists(this.PlansPath) == false)
        return;

      // The preview gets the current time and this grid control and is shown modeless, so editing
      // can go on alongside it.
      frmRetranslationPlanPreview frm = new frmRetranslationPlanPreview( 
				DateTime.Now, 
				this.PlansPath, 
				this._PlanInformation, 
				this.PlansControl,
				this.Error);
      frm.Show();
    }

    private void PlansExportToExcel_Click(object sender, EventArgs e)
    {
      // Needs an open plan; the menu item is enabled only together with Save, which requires one.
      plandata.ExportToExcel(this, plandata.Name);
    }

    ///<summary>
    ///Сохраняет план
    ///</summary>
    ///<param name="plan">Данные плана для сохранения</param>
    ///<param name="filename">Файл, куда сохранять</param>
    public static void SavePlan(PlanData plan, string filename)
    {
      if (plan == null)
        return;

      // A null plan is ignored; otherwise any exception from SaveToFile reaches the caller.
      plan.SaveToFile(filename);
    }
    ///<summary>
    ///Сохраняет План
    ///</summary>
    ///<param name="filename">Файл, куда сохранять</param>
    public void SavePlan(string filename)
    {
      if (plandata == null)
        return;

      SavePlan(plandata, filename);

      // The title then shows the target file name.
      this.RefreshTitle(filename);
    }

    ///<summary>
    ///Загружает данные плана из файла
    ///</summary>
    ///<param name="filename">Файл, откуда загружать</param>
    public static PlanData LoadPlan(string filename, IPlanInformation planinfo, MessageHandler onerror)
    {
      // Returns null on any exception from reading or parsing the file, so callers must check for
      // null instead of catching.
      PlanData plan = null;

      XmlDocument doc = new XmlDocument();
      // With no resolver, external resources referenced from the document are not fetched while
      // loading.
      doc.XmlResolver = null;
      try
      {
        doc.Load(filename);

        // The error handler goes to PlanData, so problems that do not throw are reported through
        // it rather than through the return value.
        plan = new PlanData(doc.DocumentElement, planinfo, onerror);
      }
      catch
      {
        return null;
      }

      return plan;
    }
    private bool _LoadPlan(string filename, MessageHandler onerror)
    {
      // Overwrites plandata before the null check, so a failed load leaves no plan open.
      this.plandata = LoadPlan(filename, this._PlanInformation, onerror);
      if (this.plandata == null)
        return false;

      // Rebuilds the grid from the freshly loaded data.
      this.Upload(filename);

      return true;
    }

    internal static string GetPlanFullname(string path, bool plan_active, 
			string plan_name, DateTime plan_begindate, out bool new_plan_active, 
			out DateTime new_plan_begindate, out string fullname)
    {
      // With edit false, the name dialog is shown only when the plan has no name yet.
      return SettingPlanDate(false, path, plan_active, plan_name, plan_begindate, 
				out new_plan_active, out new_plan_begindate, out fullname);
    }

    /// <summary>
    /// Returns the chosen plan name and sets fullname to "&lt;path&gt;\&lt;name&gt;.plan", or
    /// returns null with fullname null when the dialog is cancelled. Invalid names, names of
    /// existing files and begin dates already used by another plan show a warning and recurse, so
    /// the dialog repeats until the input passes or is cancelled.
    /// </summary>
    internal static string SettingPlanDate(bool edit, string path,
      bool plan_active, string plan_name, DateTime plan_begindate, 
      out bool new_plan_active, out DateTime new_plan_begindate, out string fullname)
    {
      fullname = null;

      bool na_changed = false;
      bool nb_changed = false;

      string n = plan_name;
      new_plan_active = plan_active;
      new_plan_begindate = plan_begindate;

      // The dialog is shown for an unnamed plan or in edit mode; a named plan outside edit mode
      // skips it and keeps its name, flag and date.
      if (String.IsNullOrEmpty(plan_name) | edit == true)
      {
        // Надо спросить
        frmInputName dlg = new frmInputName(plan_active,
          (edit == true) ? plan_name : Solrovan.Localization.Getting.EO("New plan", "Новый план"),
          (edit || plan_begindate != DateTime.MinValue) ? plan_begindate : DateTime.MinValue);

        if (dlg.ShowDialog() == DialogResult.Cancel)
          return null;

        n = dlg.NameValue;

        new_plan_active = dlg.Active;
        new_plan_begindate = dlg.BeginDate;

        // In edit mode the name counts as changed only if it differs, so keeping "A" does not trip
        // the existing-file check on A.plan. When no dialog was shown both flags stay false and
        // both checks below are skipped.
        na_changed = edit == false || (edit == true && plan_name != n);
        nb_changed = edit == false || (edit == true && plan_begindate != new_plan_begindate);
      }

      // Задали нормальное имя?
      try
      {
        // GetFullPath throws for names that cannot form a valid path; the catch turns that into a
        // new prompt.
        fullname = Path.GetFullPath(Path.Combine(path, n + ".plan"));
      }
      catch
      {
        MessageBox.Show(
          Solrovan.Localization.Getting.EO("An invalid file name, you must specify a different name.", "Задано недопустимое имя файла, необходимо задать другое имя."),
          Solrovan.Localization.Getting.EO("Warning", "Внимание"),
          MessageBoxButtons.OK,
          MessageBoxIcon.Warning);

        // Recurses in edit mode with the rejected name, so the dialog reopens prefilled with it.
        return SettingPlanDate(true, path,
          new_plan_active, n, new_plan_begindate,
          out new_plan_active, out new_plan_begindate,
          out fullname);
      }

      // Файл с таким именем уже существует
      if (na_changed && File.Exists(fullname))
      {
        MessageBox.Show(
					Solrovan.Localization.Getting.EO("Plan with the same name already exists, you must specify a different name.", "План с таким именем уже существует, необходимо задать другое имя."),
          Solrovan.Localization.Getting.EO("Warning", "Внимание"),
          MessageBoxButtons.OK,
          MessageBoxIcon.Warning);

        // Recurses with the original name: in edit mode the dialog shows it again; otherwise the
        // name was empty and the dialog opens as a new plan.
        return SettingPlanDate(edit, path,
          new_plan_active, plan_name, new_plan_begindate,
          out new_plan_active, out new_plan_begindate,
          out fullname);
      }

      // Every .plan file in the folder is opened and its begin date compared; a file whose
      // attributes cannot be read makes GetPlanItem throw out of this method.
      if (nb_changed && new_plan_begindate != DateTime.MinValue)
      {
        // Проверим что не равна дата с другим проигрыванием
				string[] plan_files = Directory.GetFiles(path, "*.plan");
				foreach (string plan_file in plan_files)
				{
					string p_n; bool p_a; DateTime p_d;
					GetPlanItem(plan_file, out p_n, out p_a, out p_d);
          // Only day, month and year are compared, so two begin dates on the same calendar day
          // with different times count as equal.
          if (new_plan_begindate.ToString("ddMMyyyy") == p_d.ToString("ddMMyyyy"))
          {
            MessageBox.Show(
              Solrovan.Localization.Getting.EO("Plan with the same begin date already exists, you must specify a different date value.", "План с указанной датой начала уже существует, необходимо задать другую дату."),
              Solrovan.Localization.Getting.EO("Warning", "Внимание"),
              MessageBoxButtons.OK,
              MessageBoxIcon.Warning);

            // Recurses with the original arguments, discarding the values just entered.
            return SettingPlanDate(edit, path, 
              plan_active, plan_name, plan_begindate,
              out new_plan_active, out new_plan_begindate,
              out fullname);
          }
        }
      }

      return n;
    }

		///<summary>
		///Сохраняет текущий план
		///</summary>
		private bool SaveCurrentPlan()
    {
      if (plandata == null)
        return false;

      string fullname = null;
      DateTime plan_begindate = DateTime.MinValue;
      bool plan_active = false;
      string newn = GetPlanFullname(this.PlansPath,
				plandata.IsActive, plandata.Name, plandata.Date,
        out plan_active, out plan_begindate, out fullname);
      if (fullname != null)
      {
        // The plan's flag, name and date are updated before writing and keep the new values even
        // if the write fails.
        plandata.IsActive = plan_active;
        plandata.Name = newn;
        plandata.Date = plan_begindate;

        // The temporary file sits next to the target, e.g. "plans\A.plan" gives "plans\A___.tmp".
        string tmp_fullname = Path.Combine(
          Path.GetDirectoryName(fullname),
          Path.GetFileNameWithoutExtension(fullname) + "___.tmp");
        try
        {
          // Serializing to the temporary file first means a failure there leaves any existing plan
          // file untouched.
          SavePlan(plandata, tmp_fullname);

          // The target is deleted and then replaced by a copy of the temporary file.
          if (File.Exists(fullname))
            File.Delete(fullname);

          File.Copy(tmp_fullname, fullname);

          // The new snapshot marks the plan as unchanged for ClosePlan.
          BeginXml = plandata.PlanToXMLString();
          return true;
        }
        catch
        {
          MessageBox.Show(Solrovan.Localization.Getting.EO("Plan file could not be saved", "Файл плана не удалось сохранить"), Solrovan.Localization.Getting.EO("Warning", "Внимание"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
          return false;
        }
        finally
        {
          // Runs on success and failure alike; the title shows the target name either way, and the
          // temporary file is removed.
          this.RefreshTitle(fullname);

          if (File.Exists(tmp_fullname))
            File.Delete(tmp_fullname);
        }
      }

      // fullname is null only when the name dialog was cancelled: nothing was saved.
      return false;
    }

		/// <summary>
		/// Reads the name, active flag and begin date from the first "plan" element without loading
		/// the whole document. FileShare.ReadWrite lets it open files other processes hold open for
		/// writing. A missing or non-boolean "active" attribute makes Boolean.Parse throw; a
		/// missing "date" gives DateTime.MinValue.
		/// </summary>
		public static void GetPlanItem(string filename, out string Name, out bool IsActive, out DateTime Date)
		{
			using (Stream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				using (XmlReader reader = XmlReader.Create(fs))
				{
					reader.ReadToFollowing("plan");
					Name = reader.GetAttribute("name");
					IsActive = Boolean.Parse(reader.GetAttribute("active"));
					string date = reader.GetAttribute("date");
					if (date != null)
						Date = DateTime.Parse(date, System.Globalization.CultureInfo.InvariantCulture);
					else
						Date = DateTime.MinValue;
				}
			}
		}

    /// <summary>
    /// Rebuilds the grid from plandata: days are recreated as day-of-month tabs or by day type,
    /// then each stored interval is placed on its line with the stored IntervalData as tag.
    /// CreatePlan does nothing here because plandata is already set.
    /// </summary>
    private void Upload(string filename)
    {
      this.Clear();

      this.CreatePlan();

      this.RefreshTitle(filename);

      // While updating, the grid's event handlers below return at once, so placing the loaded days
      // and intervals does not write them back into plandata. EndUpdate runs in finally even if a
      // step throws.
      this.PlansControl.BeginUpdate();

      try
      {
        foreach (int dayid in plandata.Days.Keys)
        {
          PlanDayData planday = plandata.Days[dayid];

          DayType xdt = PlanData.WeekDayEnumToBlockType(planday.DayType);

          PlanDay plan_day = null;
          TabPage tabPage = null;
          // Days of type Other are tied to a calendar day and month; the rest are added by their
          // day type.
          if (xdt == DayType.Other)
          {
            plan_day = PlansControl.AddDayOfMonth(planday.Day, planday.Month, out tabPage);
          }
          else
          {
            plan_day = PlansControl.AddDayByType(xdt);
          }

          // В плане могли быть линии, которых в каталоге уже нет
          int linepos = -1;
          foreach (string suid in planday.Lines.Keys)
          {
            linepos++;

            LineData xl = planday.Lines[suid];
            ILineObject linedata = (ILineObject)xl.MetaData;

            PlanGridLine line = plan_day.GetLine(linedata.UID);
            // Lines present in the file but missing from the grid's current line set are skipped.
            if (line == null)
              continue;

            // Задаем интервалы
            foreach (string atype in xl.AxisData.Keys)
            {
              SortedList<TimeSpan, IntervalData> ivs = xl.AxisData[atype];
              foreach (TimeSpan t in ivs.Keys)
              {
                IntervalData xi = ivs[t];
                // Sources use their own background color; other metadata is drawn white.
                Color bc = Color.White;
                if (xi.MetaData is ISourceInfo)
                  bc = ((ISourceInfo)xi.MetaData).BackgroundColor;
                LineIntervalData li = new LineIntervalData(
                  atype, t, xi.MetaData.UserName, xi.Comment,
                  bc, xi);
                line.SetInterval(t, li, false, false);
              }
            }
          }
        }
      }
      finally
      {
        this.PlansControl.EndUpdate();
      }
    }

    /// <summary>
    /// Adds a PlanDayData for a day the user added in the grid, with an empty interval list per
    /// axis for every line that has axes. Ignored while the grid is updating or before Set has
    /// supplied plan information.
    /// </summary>
    private void PlansControl_DayAdded(object sender, PlansByDay.DayEventArgs e)
    {
      if (this.PlansControl.IsUpdating || this._PlanInformation == null)
        return;

      this.CreatePlan();

      PlanDay planday = e.DayControl;

      PlanDayData pd = new PlanDayData();
      pd.DayType = PlanData.BlockTypeToWeekDayEnum(planday.Type);
      pd.Day = planday.Day;
      pd.Month = planday.Month;

      List<ILineObject> linedatas = _PlanInformation.GetLineObjects();

      int linepos = 0;

      foreach (string l in planday.Lines.Keys)
      {
        // Grid lines are paired with line objects by position, so both must enumerate in the same
        // order.
        ILineObject linedata = linedatas[linepos++];
        PlanGridLine line = planday.Lines[l];

        if (line.Axis != null)
        {
          Dictionary<string, SortedList<TimeSpan, IntervalData>> ax =
            new Dictionary<string, SortedList<TimeSpan, IntervalData>>();
          foreach (AxisData axis in line.Axis)
            ax.Add(axis.AxisType, new SortedList<TimeSpan, IntervalData>());
          // The day's line is keyed by the UID of the object CreateLineObject returns, while
          // LineData keeps the grid's line key.
          ILineData line_object = _PlanInformation.CreateLineObject((ILineData)linedata);
          pd.Lines.Add(line_object.UID,
            new LineData(linedata.TypeInfo.Type, l, ax, (IMetaData)linedata));
        }
      }

      // A day with the same ID replaces the existing entry instead of making Add throw.
      if (plandata.Days.ContainsKey(planday.DayID))
        plandata.Days.Remove(planday.DayID);
      plandata.Days.Add(planday.DayID, pd);

      // The tag links the grid day back to its data.
      planday.Tag = pd;

      // Passing true shows a warning if the plans folder has disappeared.
      this.UpdatePlanMenuEnabled(true);
    }

    private void PlansControl_DayRemoved(object sender, PlansByDay.DayEventArgs e)
    {
      if (this.PlansControl.IsUpdating || this._PlanInformation == null)
        return;

      PlanDay planday = e.DayControl;

      // Removing a day ID that is not present does nothing.
      plandata.Days.Remove(planday.DayID);

      this.UpdatePlanMenuEnabled(true);
    }

    /// <summary>
    /// Mirrors an interval the grid is adding into plandata. The line is found by
    /// LineControl.LineIndex as a position among the day's line keys, so grid line order and
    /// dictionary order must match. An interval already stored at the same begin time is kept and
    /// the new one ignored.
    /// </summary>
    private void PlansControl_IntervalAdding(object sender, PlanGridLine.IntervalEventArgs e)
    {
      if (this.PlansControl.IsUpdating || this._PlanInformation == null)
        return;

      short d = e.PlanDayControl.DayID;
      if (!plandata.Days.ContainsKey(d) || (e.LineControl.LineIndex == -1))
        return;
      PlanDayData pdd = plandata.Days[d];

      IntervalData idata = (IntervalData)e.IntervalData.Tag;

      // Keys are copied into an array because the dictionary has no positional indexer; the other
      // handlers and FindIntervalData do the same.
      string[] lids = new string[pdd.Lines.Count];
      pdd.Lines.Keys.CopyTo(lids, 0);

      SortedList<TimeSpan, IntervalData> ivs =
				pdd.Lines[lids[e.LineControl.LineIndex]].
					AxisData[e.IntervalData.AxisType];

      if (!ivs.ContainsKey(idata.Begin))
        ivs.Add(idata.Begin, idata);
    }

    /// <summary>
    /// Removes the stored interval at the grid interval's begin time from the matching line and
    /// axis; missing entries are ignored.
    /// </summary>
    private void PlansControl_IntervalRemoving(object sender, PlanGridLine.IntervalEventArgs e)
    {
      if (this.PlansControl.IsUpdating || this._PlanInformation == null)
        return;

      short d = e.PlanDayControl.DayID;
      if (!plandata.Days.ContainsKey(d) || (e.LineControl.LineIndex == -1))
        return;
      PlanDayData pdd = plandata.Days[d];

      string[] lids = new string[pdd.Lines.Count];
      pdd.Lines.Keys.CopyTo(lids, 0);

      SortedList<TimeSpan, IntervalData> ivs =
        pdd.Lines[lids[e.LineControl.LineIndex]].AxisData[e.IntervalData.AxisType];

      if (ivs.ContainsKey(e.IntervalData.Begin))
        ivs.Remove(e.IntervalData.Begin);
    }

    /// <summary>
    /// Moves a stored interval after a drag or resize: a copy with the same metadata and comment
    /// but the new begin time replaces the old entry. The old entry is looked up under the old axis
    /// type, while the copy goes into the list of the new axis type.
    /// </summary>
    private void PlansControl_IntervalChanging(object sender, PlanGridLine.IntervalChangeEventArgs e)
    {
      if (this.PlansControl.IsUpdating || this._PlanInformation == null)
        return;

      short d = e.PlanDayControl.DayID;
      if (!plandata.Days.ContainsKey(d) || (e.LineControl.LineIndex == -1))
        return;

      PlanDayData pdd = plandata.Days[d];

      IntervalData id = FindIntervalData(e.PlanDayControl.DayID,
        e.IntervalDataOld.AxisType, e.IntervalDataOld.Begin, e.LineControl);
      if (id == null)
        return;

      IntervalData od = new IntervalData(id.MetaData);
      od.Comment = id.Comment;
      od.Begin = e.IntervalData.Begin;
      // The grid interval shows the name from the stored metadata.
      e.IntervalData.UserName = od.UserName;

      string[] lids = new string[pdd.Lines.Count];
      pdd.Lines.Keys.CopyTo(lids, 0);

      SortedList<TimeSpan, IntervalData> ivs =
        pdd.Lines[lids[e.LineControl.LineIndex]].AxisData[e.IntervalData.AxisType];

      // Any exception while updating the list is swallowed, leaving plandata as far as it got.
      try
      {
        if (!ivs.ContainsKey(e.IntervalDataOld.Begin))
          return;

        ivs.Remove(e.IntervalDataOld.Begin);

        // An interval already at the new begin time is overwritten.
        if (!ivs.ContainsKey(od.Begin))
          ivs.Add(od.Begin, od);
        else
          ivs[od.Begin] = od;
      }
      catch
      {
      }
    }

    /// <summary>
    /// Gives a new grid interval an IntervalData tag, reusing the stored one when an interval
    /// already exists at that begin time. Unlike the other handlers this one also runs while the
    /// grid is updating.
    /// </summary>
    private void PlansControl_AddIntervalOperation(object sender, PlanGridLine.IntervalEventArgs e)
    {
      if (this._PlanInformation == null)
        return;

      IntervalData idata = FindIntervalData(e.PlanDayControl.DayID,
        e.IntervalData.AxisType, e.IntervalData.Begin, e.LineControl);

      if (idata == null)
      {
        ISourceInfo source = null;
        // An IntervalData tag comes from an interval being copied within the grid; otherwise the
        // tag is taken to be a source, e.g. dragged from the tree.
        if (e.IntervalData.Tag is IntervalData)
          source = (ISourceInfo)((IntervalData)e.IntervalData.Tag).MetaData;
        else
          source = (ISourceInfo)e.IntervalData.Tag;

        ILineData line_object = (ILineData)_PlanInformation.GetLineObjects()[e.LineControl.LineIndex];
        // The line object creates the interval's own source object, whose name the grid then
        // displays.
        ISourceInfo interval_source = (ISourceInfo)line_object.CreateInterval(source);
        e.IntervalData.UserName = interval_source.UserName;

        idata = new IntervalData(interval_source);
        idata.Comment = e.IntervalData.Comment;
        idata.Begin = e.IntervalData.Begin;
      }

      e.IntervalData.Tag = idata;
    }


    ///<summary>
    ///Возвращает данные интервала плана
    ///</summary>
    ///<param name="dayID">Идентификатор дня</param>
    ///<param name="axis_type">Название события</param>
    ///<param name="begin">Начало события</param>
    ///<param name="LineControl">Указатель на линию плана</param>
    private IntervalData FindIntervalData(short dayID, string axis_type, TimeSpan begin,
        PlanGridLine LineControl)
    {
      if (!this.plandata.Days.ContainsKey(dayID) ||
        LineControl.LineIndex == -1)
        return null;

      PlanDayData planday = this.plandata.Days[dayID];
      string[] lid = new string[planday.Lines.Count];
      planday.Lines.Keys.CopyTo(lid, 0);

			SortedList<TimeSpan, IntervalData> planintervals = planday.Lines[lid[LineControl.LineIndex]].AxisData[axis_type];
      if (!planintervals.ContainsKey(begin))
        return null;

      return planintervals[begin];
    }

    ///<summary>
    ///Задает объект для рисования анонсов
    ///</summary>
    ///<param name="obj">Указатель на объект</param>
    public void SetDrawIntervalObject(IDrawInterval obj)
    {
      this.PlansControl.SetDrawIntervalObject(obj);
    }

    ///<summary>
    ///Задает объект вызывающий диалог выбора анонсов в плане
    ///</summary>
    ///<param name="obj">Указатель на объект</param>
    public void SetEditionDataObject(IEditionData obj)
    {
      // Without this object, OnSetIntervalOperation forwards nothing and editing stays disabled in
      // the menu.
      this._EditionDataObject = obj;
    }

    ///<summary>
    ///Путь к файлам планов
    ///</summary>
    [DefaultValue("")]
    public string PlansPath
    {
      get { return this._PlansPath; }
      // Every assignment recomputes the menu state, without a warning message.
      set
      {
        this._PlansPath = value;
        this.UpdatePlanMenuEnabled(false);
      }
    }

		///<summary>
		///Задает оси
		///</summary>
		public AxisData[] LineAxis
    {
      get { return this.PlansControl.LineAxis; }
      set { this.PlansControl.LineAxis = value; }
    }

		///<summary>
		///Задает высоту редактора (грида) плана
		///</summary>
		public int RowHeigth
    {
      get { return this.PlansControl.RowHeigth; }
      set { this.PlansControl.RowHeigth = value; }
    }

		///<summary>
		///Задает масштаб грида плана
		///</summary>
		public int Zoom
    {
      get { return this.PlansControl.Zoom; }
      set { this.PlansControl.Zoom = value; }
    }

		///<summary>
		///Задает шаг выравнивания по времени
		///</summary>
		public TimeSpan Step
    {
      get { return this.PlansControl.Step; }
      set { this.PlansControl.Step = value; }
    }

		private void PlansControl_DragState(object sender, PlanGridLine.DragStateEventArgs e)
    {
      // Every drag over the grid is accepted as a copy.
      e.Effect = DragDropEffects.Copy;
    }

		///<summary>
		///Обновить цвета осей в дереве
		///</summary>
		private void UpdateAxisesColorsInTree()
		{
			// Uses the axes stored by the last Set call.
			foreach (AxisInfo axis in axises_info)
			{
				this.ChannelsTreeControl.UpdateAxisColor(axis);
			}
		}

		///<summary>
		///Обновить цвет источников в дереве
		///</summary>
		private void UpdateChannelsColorsInTree(AxisInfo parent_axis)
		{
			foreach (ISourceInfo source in parent_axis.Sources)
			{
				this.ChannelsTreeControl.UpdateChannelColor(parent_axis, source);
			}
		}

		/// <summary>
		/// Lets the user pick an axis color and returns the resulting color, unchanged if the
		/// dialog is cancelled. On a real change, UploadColorScheme is raised before anything is
		/// written and SaveColorScheme after the grid, the plan information and the tree have the
		/// new color.
		/// </summary>
		private Color ChannelsTreeControl_LineColor(AxisInfo axisinfo)
    {
      if (axisinfo == null)
        return Color.White;

      ColorDialog dlg = new ColorDialog();
      dlg.Color = axisinfo.BackgroundColor;
      if (dlg.ShowDialog() == DialogResult.OK)
      {
				bool changed = (dlg.Color.Equals(axisinfo.BackgroundColor) == false);
				if (changed)
				{
					this.OnUploadColorScheme();
					this.UpdateAxisesColorsInTree();
					this.PlansControl.ResetAxisesColors();
				}

        // Written even when the color is unchanged, so the grid and plan information are set on
        // every OK.
        axisinfo.BackgroundColor = dlg.Color;

        // Every grid axis and plan-information axis of the same Type gets the color, not only the
        // instance that was clicked.
        foreach (AxisData ax in this.PlansControl.LineAxis)
        {
          if (ax.AxisType == axisinfo.Type)
            ax.BackColor = dlg.Color;
        }

        foreach (AxisInfo os in _PlanInformation.GetAxises())
        {
          if (os.Type == axisinfo.Type)
            os.BackgroundColor = dlg.Color;
        }

				this.PlansControl.ResetAxisesColors();
				this.PlansControl.Refresh();

				if (changed)
					this.OnSaveColorScheme();
      }

      return axisinfo.BackgroundColor;
    }

		///<summary>
		///Сбросить цвет интервалов
		///</summary>
		private bool ResetIntervalColor(LineIntervalData interval, object tag, Color color)
		{
			// Callback for the grid's ResetIntervalsColorByTag: returns true and recolors the
			// interval when its metadata equals tag. A cloneable tag is copied into the interval
			// with the interval's own ParentLine kept, so each interval carries the new color in
			// its own metadata object.
			if ((interval == null) || (tag == null))
				return false;

			IntervalData idata = (IntervalData)interval.Tag;
			if (idata.MetaData.Equals(tag) == false)
				return false;

			interval.BackColor = color;

			if (tag is ICloneable)
			{
				ISourceInfo d = (ISourceInfo)((ICloneable)tag).Clone();
				d.ParentLine = ((ISourceInfo)idata.MetaData).ParentLine;
				idata.MetaData = d;
			}

			return true;
		}

    /// <summary>
    /// Same flow as the axis color handler, for a single source; a source without a parent axis is
    /// ignored and gets white.
    /// </summary>
    private Color ChannelsTreeControl_ChannelColor(ISourceInfo metadata)
    {
      if ((metadata == null) || (metadata.ParentAxis == null))
        return Color.White;

      ColorDialog dlg = new ColorDialog();
      dlg.Color = metadata.BackgroundColor;
      if (dlg.ShowDialog() == DialogResult.OK)
      {
				bool changed = (dlg.Color.Equals(metadata.BackgroundColor) == false);
				if (changed)
				{
					this.OnUploadColorScheme();
					this.UpdateChannelsColorsInTree(metadata.ParentAxis);
				}

				metadata.BackgroundColor = dlg.Color;

				// Every grid interval whose metadata equals this source is recolored through
				// ResetIntervalColor.
				this.PlansControl.ResetIntervalsColorByTag(metadata, metadata.BackgroundColor, ResetIntervalColor);

				foreach (AxisInfo os in _PlanInformation.GetAxises())
        {
          foreach (ISourceInfo osc in os.Sources)
          {
            // Matching copies of the source in the plan information get the same color.
            if (osc.Equals(metadata))
              osc.BackgroundColor = metadata.BackgroundColor;
          }
        }

        this.PlansControl.Refresh();

				if (changed)
					this.OnSaveColorScheme();
			}

			return metadata.BackgroundColor;
    }

		#region Component Designer generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblPlaneName = new Label();
			this.lblPlanFilename = new Label();
			this.panPlan = new Panel();
			this.PlansControl = new PlansByDay();
			this.ChannelsTreeControl = new PlaneChannelsTree();
			this.panPlan.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblPlaneName
			// 
			this.lblPlaneName.BackColor = SystemColors.ControlLight;
			this.lblPlaneName.Dock = DockStyle.Top;
			this.lblPlaneName.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
			this.lblPlaneName.Location = new Point(0, 22);
			this.lblPlaneName.Name = "lblPlaneName";
			this.lblPlaneName.Padding = new Padding(3, 2, 0, 0);
			this.lblPlaneName.Size = new Size(642, 20);
			this.lblPlaneName.TabIndex = 2;
			this.lblPlaneName.Text = "...";
			// 
			// lblPlanFilename
			// 
			this.lblPlanFilename.BackColor = SystemColors.ControlLight;
			this.lblPlanFilename.Dock = DockStyle.Top;
			this.lblPlanFilename.Location = new Point(0, 0);
			this.lblPlanFilename.Name = "lblPlanFilename";
			this.lblPlanFilename.Padding = new Padding(3, 0, 0, 0);
			this.lblPlanFilename.Size = new Size(642, 22);
			this.lblPlanFilename.TabIndex = 3;
			this.lblPlanFilename.Text = "...";
			this.lblPlanFilename.Visible = false;
			// 
			// panPlan
			// 
			this.panPlan.Controls.Add(this.PlansControl);
			this.panPlan.Controls.Add(this.lblPlaneName);
			this.panPlan.Controls.Add(this.lblPlanFilename);
			this.panPlan.Dock = DockStyle.Fill;
			this.panPlan.Location = new Point(0, 0);
			this.panPlan.MinimumSize = new Size(30, 30);
			this.panPlan.Name = "panPlan";
			this.panPlan.Size = new Size(642, 378);
			this.panPlan.TabIndex = 4;
			// 
			// PlansControl
			// 
			this.PlansControl.Dock = DockStyle.Fill;
			this.PlansControl.EditorsSplitter = 200;
			this.PlansControl.LineAxis = null;
			this.PlansControl.LinesNames = null;
			this.PlansControl.Location = new Point(0, 42);
			this.PlansControl.Name = "PlansControl";
			this.PlansControl.RowHeigth = 29;
			this.PlansControl.Size = new Size(642, 336);
			this.PlansControl.Splitter = 80;
			this.PlansControl.Step = TimeSpan.Parse("00:00:01");
			this.PlansControl.TabIndex = 0;
			this.PlansControl.ViewTreeEditor = false;
			this.PlansControl.ViewVisualEditor = true;
			this.PlansControl.Zoom = 1;
			this.PlansControl.DayRemoved += new PlansByDay.DayEventHandler(this.PlansControl_DayRemoved);
			this.PlansControl.IntervalRemoving += new PlanGridLine.PeriodEventHandler(this.PlansControl_IntervalRemoving);
			this.PlansControl.IntervalChanging += new PlanGridLine.PeriodChangeEventHandler(this.PlansControl_IntervalChanging);
			this.PlansControl.DayAdded += new PlansByDay.DayEventHandler(this.PlansControl_DayAdded);
			this.PlansControl.AddIntervalOperation += new PlanGridLine.AddIntervalEventHandler(this.PlansControl_AddIntervalOperation);
			this.PlansControl.DragState += new PlanGridLine.DragStateEventHandler(this.PlansControl_DragState);
			this.PlansControl.IntervalAdding += new PlanGridLine.PeriodEventHandler(this.PlansControl_IntervalAdding);
			// 
			// ChannelsTreeControl
			// 
			this.ChannelsTreeControl.Dock = DockStyle.Right;
			this.ChannelsTreeControl.Location = new Point(642, 0);
			this.ChannelsTreeControl.Name = "ChannelsTreeControl";
			this.ChannelsTreeControl.Size = new Size(187, 378);
			this.ChannelsTreeControl.TabIndex = 1;
			this.ChannelsTreeControl.ChannelColor += new PlaneChannelsTree.SourceColorHandler(this.ChannelsTreeControl_ChannelColor);
			this.ChannelsTreeControl.LineColor += new PlaneChannelsTree.AxisInfoColorHandler(this.ChannelsTreeControl_LineColor);
			// 
			// RetranslationPlan
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.panPlan);
			this.Controls.Add(this.ChannelsTreeControl);
			this.Name = "RetranslationPlan";
			this.Size = new Size(829, 378);
			this.Load += new EventHandler(this.RetranslationPlan_Load);
			this.panPlan.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
