/*
 * A Windows Forms user control that manages a set of day plans, one tab per day. Each tab page is
 * keyed by the day's DayID, shows its name as the caption, and holds its PlanDay both in Tag and
 * as a docked child control. The Days, View and Settings menus add days by type or by day of month
 * and change zoom, step, editor panes and row height. These shared settings live in fields here
 * and are pushed to every open PlanDay. Events from each PlanDay are re-raised through this
 * control's own events, and a one-slot buffer supports copying a whole plan or a single line and
 * pasting it into another tab. Several boolean flags stop menu handlers from reacting while the
 * code itself changes check states, and EqualIntervalToTagMethod must be set before any day is
 * added.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;

namespace Solrovan.PlanGrid
{
  public class PlansByDay : UserControl 
  {
    /// <summary>
    /// Comparison handed to every line built in ResetLinesToPlan through the line's
    /// EqualIntervalToTagMethod.
    /// </summary>
    public delegate bool EqualIntervalToTag( 
      LineIntervalData left,
      LineIntervalData right
    );

    /// <summary>
    /// Callback that ResetIntervalsColorByTag runs once for every interval of every line of every
    /// open day, passing the caller's tag and color through unchanged.
    /// </summary>
    public delegate bool ResetIntervalColor(
      LineIntervalData interval,
      object tag,
      Color color );
      
    /// <summary>
    /// Line definitions used by ResetLinesToPlan to build the lines of each day as it is added;
    /// replacing it does not rebuild days that are already open.
    /// </summary>
    private Dictionary<string, LineTypeData> _LinesNames = null;
    /// <summary>
    /// Only its Length is read here, as a list capacity in ResetLinesToPlan, so it must be set
    /// before adding a day while LinesNames has entries with AxisData.
    /// </summary>
    private AxisData[] _LineAxis = null;
    /// <summary>
    /// Set by BeginUpdate and briefly by Clear; while true, Days_Click ignores clicks on the Days
    /// menu items.
    /// </summary>
    private bool _IsUpdating = false;
    /// <summary>
    /// Copy buffer read by Past. A whole-plan copy clears ToCopyLine and a line copy clears
    /// ToCopyPlan.
    /// </summary>
    private PlanDay ToCopyPlan;
    private PlanGridLine ToCopyLine;
    /// <summary>
    /// Defaults below are applied to each new PlanDay in AppendDayPlan.
    /// </summary>
    private int _RowHeigth = 29;
    /// <summary>
    /// One second, matching the first Step menu item, which the constructor checks.
    /// </summary>
    private TimeSpan _Step = new TimeSpan( 0, 0, 1 );
    /// <summary>
    /// Hours shown across the grid; matches mnu24, which the designer checks. The Zoom setter keeps
    /// it within 1 to 24.
    /// </summary>
    private int _Zoom = 24;
    private int _Splitter = 80;
    private int _EditorsSplitter = 200;
    private IDrawInterval _DrawIntervalObject;
    /// <summary>
    /// Last scroll offsets reported by any day; tabDays_SelectedIndexChanged applies them to the
    /// newly selected day so switching tabs keeps the same position.
    /// </summary>
    private Point scrollPlanePositions = new Point( 0, 0 );
    /// <summary>
    /// Must be non-null before AppendDayPlan runs, because ResetLinesToPlan throws otherwise.
    /// </summary>
    public EqualIntervalToTag EqualIntervalToTagMethod;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TabControl tabDays;
    protected System.Windows.Forms.MenuStrip mnuMain;
    private System.Windows.Forms.ToolStripMenuItem mnuDays;
    private System.Windows.Forms.ToolStripSeparator mnuSeparator1;
    private System.Windows.Forms.ToolStripMenuItem mnuDayOfTheMonth;
    private System.Windows.Forms.ToolStripMenuItem mnuView;
    private System.Windows.Forms.ToolStripMenuItem mnuViewZoom;
    private System.Windows.Forms.ToolStripMenuItem mnuViewStep;
    private System.Windows.Forms.ContextMenuStrip cmnuDayTab;
    private System.Windows.Forms.ToolStripMenuItem cmnuDayTabRemove;
    private System.Windows.Forms.ToolStripMenuItem cmnuDayTabCopy;
    private System.Windows.Forms.ToolStripMenuItem cmnuDayTabPast;
    private System.Windows.Forms.ToolStripMenuItem mnu24;
    private System.Windows.Forms.ToolStripMenuItem mnu12;
    private System.Windows.Forms.ToolStripMenuItem mnu8;
    private System.Windows.Forms.ToolStripMenuItem mnu6;
    private System.Windows.Forms.ToolStripMenuItem mnu4;
    private System.Windows.Forms.ToolStripMenuItem mnu3;
    private System.Windows.Forms.ToolStripMenuItem mnu2;
    private System.Windows.Forms.ToolStripMenuItem mnu1;
    private System.Windows.Forms.Panel panPages;
    private System.Windows.Forms.ToolStripMenuItem mnuSettings;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
    private System.Windows.Forms.ToolStripMenuItem mnuViewTreeEditor;
    private System.Windows.Forms.ToolStripMenuItem mnuViewVisualEditor;
    private System.Windows.Forms.ToolStripMenuItem mnuSettingsRowHeight;
    private System.Windows.Forms.ToolStripMenuItem cmnuDayTabLineCopy;

    /// <summary>
    /// Carries the PlanDay that was added or removed.
    /// </summary>
    public class DayEventArgs : EventArgs 
    {
      public PlanDay DayControl;

      public DayEventArgs( 
        PlanDay day_control )
      {
        DayControl = day_control;
      }
    }
    public delegate void DayEventHandler(
      object sender, DayEventArgs e );

    /// <summary>
    /// DayAdded is raised at the end of AppendDayPlan, once the tab is built and its lines are
    /// loaded. DayRemoved is raised after the tab is removed.
    /// </summary>
    public event DayEventHandler DayAdded;
    public event DayEventHandler DayRemoved;

    /// <summary>
    /// Re-raised from each PlanDay; the subscriptions are made in AppendDayPlan.
    /// </summary>
    public event PlanGridLine.PeriodEventHandler IntervalAdding;
    public event PlanGridLine.PeriodEventHandler IntervalRemoving;
    public event PlanGridLine.PeriodChangeEventHandler IntervalChanging; 
    public event PlanGridLine.SetIntervalEventHandler SetIntervalOperation;
    public event PlanGridLine.AddIntervalEventHandler AddIntervalOperation;
    public event PlanGridLine.DragStateEventHandler DragState;

    /// <summary>
    /// Keeps horizontal and vertical offsets separately, so a vertical scroll leaves the stored X
    /// untouched.
    /// </summary>
    private void OnPlanScroll(
        object sender, 
        ScrollEventArgs e )
    {
      if( e.ScrollOrientation == ScrollOrientation.HorizontalScroll )
        scrollPlanePositions.X = e.NewValue;
      if( e.ScrollOrientation == ScrollOrientation.VerticalScroll )
        scrollPlanePositions.Y = e.NewValue;
    }
    private void OnDayAdded( 
      object sender, 
      DayEventArgs ea )
    {
      if( DayAdded != null )
        DayAdded( sender, ea );
    }
    private void OnDayRemoved( 
      object sender, 
      DayEventArgs ea )
    {
      if( DayRemoved != null )
        DayRemoved( sender, ea );
    }
    private void OnIntervalAdding( 
      object sender, 
      PlanGridLine.IntervalEventArgs ea )
    {
      if( IntervalAdding != null )
        IntervalAdding( sender, ea );
    }
    private void OnIntervalRemoving( 
      object sender, 
      PlanGridLine.IntervalEventArgs ea )
    {
      if( IntervalRemoving != null )
        IntervalRemoving( sender, ea );
    }
    private void OnIntervalChanging(
      object sender, 
      PlanGridLine.IntervalChangeEventArgs ea )
    {
      if( IntervalChanging != null )
        IntervalChanging( sender, ea );
    }
    private void OnSetIntervalOperation(
      object sender,
      PlanGridLine.SetIntervalEventArgs ea  )
    {
      if( SetIntervalOperation != null )
        SetIntervalOperation( sender, ea );
    }
    private void OnAddIntervalOperation(
      object sender,
      PlanGridLine.IntervalEventArgs ea )
    {
      if( AddIntervalOperation != null )
        AddIntervalOperation( sender, ea );
    }
    /// <summary>
    /// Unlike the other forwarders, this passes this control as the sender rather than the PlanDay
    /// that raised the event.
    /// </summary>
    private void OnDragState(
      object sender,
      PlanGridLine.DragStateEventArgs ea )
    {
      if( DragState != null )
        DragState( this, ea );
    }
    /// <summary>
    /// Shared by PlanDay.LineCopy and the context menu; a line copy discards any whole-plan copy.
    /// </summary>
    private void OnLineCopy( PlanGridLine line )
    {
      ToCopyLine = line;
      ToCopyPlan = null;
    }
    /// <summary>
    /// Applies the buffer to the selected day. If both buffers were set, the plan data is copied
    /// first and the line data second.
    /// </summary>
    public void Past()
    {
      if( tabDays.SelectedTab == null )
        return;
      PlanDay control = (PlanDay)tabDays.SelectedTab.Tag;
      if( control == null )
        return;
      if( ToCopyPlan != null )
        control.CopyDataFrom( ToCopyPlan );
      if( ToCopyLine != null )
        control.CopyLineDataFrom( ToCopyLine );
    }

    /// <summary>
    /// InitializeComponent must run first because it creates every menu item that is relabelled and
    /// filled below.
    /// </summary>
    public PlansByDay( )
    {
      InitializeComponent();
      Array days_type = Enum.GetValues( typeof(DayType) );
      mnuDays.Text = Localization.Getting.EO("Days","День");
      mnuDayOfTheMonth.Text = Localization.Getting.EO("By day of the month...","По дню месяца...");
      mnuView.Text = Localization.Getting.EO("View","Вид");
      mnuViewStep.Text = Localization.Getting.EO("Step","Шаг");
      mnuViewZoom.Text = Localization.Getting.EO("Zoom","Масштаб");
      mnuViewTreeEditor.Text = Localization.Getting.EO("Tree editor","Древовидный редактор");
      mnuViewVisualEditor.Text = Localization.Getting.EO("Visual editor","Визуальный редактор");
      mnuSettings.Text = Localization.Getting.EO("Settings","Настройки");
      mnuSettingsRowHeight.Text = Localization.Getting.EO("RowHeight...","Высота строки...");
      cmnuDayTabCopy.Text = Localization.Getting.EO("Copy all","Копировать все");
      cmnuDayTabLineCopy.Text = Localization.Getting.EO("Copy line","Копировать строку");
      cmnuDayTabPast.Text = Localization.Getting.EO("Past","Вставить");

      // Each item is inserted at the index equal to its enum value. Clear, AppendDayPlan and
      // RemoveDayPlan later look it up by that same index, so this mapping must hold for those
      // lookups to reach the right item.
      foreach( DayType day_type in days_type )
      {
        // Dated days, Preview and the two clock-change days get no item here.
        if( day_type == DayType.Other || 
            day_type == DayType.Preview || 
            day_type == DayType.ToSavingTime25H ||
            day_type == DayType.ToWinterTime23H ) continue;
        ToolStripMenuItem item = 
          new ToolStripMenuItem( GetEnumDayTypeDescription( day_type ) );
        mnuDays.DropDownItems.Insert( (short)day_type, item );
        item.Tag = day_type;
        item.Click += Days_Click;
      }
      // Labels for the Step menu, in the same order as the indices of GetStepValue. For example,
      // entry 2, "5 minutes", gets the Tag TimeSpan(0,5,0).
      string[] zooms = new string[] { 
        Localization.Getting.EO("1 second","1 секунда"), 
        Localization.Getting.EO("1 minute","1 минута"), 
        Localization.Getting.EO("5 minutes","5 минут"), 
        Localization.Getting.EO("10 minutes","10 минут"), 
        Localization.Getting.EO("15 minutes","15 минут"), 
        Localization.Getting.EO("20 minutes","20 минут"), 
        Localization.Getting.EO("30 minutes","30 минут"), 
        Localization.Getting.EO("1 hour","1 час") };
      // The Tags are boxed ints. The Zoom setter matches them with Equals, and ResetZoom unboxes
      // them with a cast to int.
      mnu24.Text = Localization.Getting.EO("24 hour","24 часа");
      mnu24.Tag = 24;
      mnu12.Text = Localization.Getting.EO("12 hour","12 часов");
      mnu12.Tag = 12;
      mnu8.Text = Localization.Getting.EO("8 hour","8 часов");
      mnu8.Tag = 8;
      mnu6.Text = Localization.Getting.EO("6 hour","6 часов");
      mnu6.Tag = 6;
      mnu4.Text = Localization.Getting.EO("4 hour","4 часа");
      mnu4.Tag = 4;
      mnu3.Text = Localization.Getting.EO("3 hour","3 часа");
      mnu3.Tag = 3;
      mnu2.Text = Localization.Getting.EO("2 hour","2 часа");
      mnu2.Tag = 2;
      mnu1.Text = Localization.Getting.EO("1 hour","1 час");
      mnu1.Tag = 1;
      int index = 0;
      foreach( string zoom in zooms )
      {
        ToolStripMenuItem item = (ToolStripMenuItem)mnuViewStep.DropDownItems.Add( zoom );
        // Checked before CheckedChanged is attached, so no handler runs; this agrees with the
        // default _Step of one second.
        if( index == 0 )
          item.CheckState = CheckState.Checked;
        item.CheckOnClick = true;
        item.CheckedChanged += StepCheckedChanged;
        item.Tag = GetStepValue( index++ );
      }
      ResetSplitter( null );
    }
    /// <summary>
    /// Any index outside 0 to 7 falls back to one second.
    /// </summary>
    public static TimeSpan GetStepValue( 
      int index )
    {
      switch (index) 
        {
        case 0: return new TimeSpan( 0, 0, 1 );
        case 1: return new TimeSpan( 0, 1, 0 );
        case 2: return new TimeSpan( 0, 5, 0 );
        case 3: return new TimeSpan( 0, 10, 0 );
        case 4: return new TimeSpan( 0, 15, 0 );
        case 5: return new TimeSpan( 0, 20, 0 );
        case 6: return new TimeSpan( 0, 30, 0 );
        case 7: return new TimeSpan( 1, 0, 0 );
        }
      return new TimeSpan( 0, 0, 1 );
    }
    /// <summary>
    /// Typed days use their localized description, while a dated day becomes a day-and-month-name
    /// string.
    /// </summary>
    public static string GetPlanDayName( PlanDay plan )
    {
      string text = null;
      if( plan.Type != DayType.Other )
        text = GetEnumDayTypeDescription( plan.Type );
      else
      {
        try
        {
        // 2000 is a leap year, so 29 February is accepted. An impossible date such as 31 April
        // throws, and the method then returns null, which AppendDayPlan reports as an invalid day.
        DateTime date_time = new DateTime( 2000, plan.Month, plan.Day );
        text = date_time.ToString( "dd, MMMM" );
        }
        catch
        {
          return null;
        }
      }
      return text;
    }
    /// <summary>
    /// Types without a case, such as Other, return the enum name, so this never returns null.
    /// </summary>
    public static string GetEnumDayTypeDescription( DayType day_type )
    {
      switch (day_type) 
      {
        case DayType.Preview:return Localization.Getting.EO("Preview","Просмотр");
        case DayType.AllDays:return Localization.Getting.EO("All days","Все дни");
        case DayType.Working:return Localization.Getting.EO("Working days","Рабочие дни");
        case DayType.Weekend:return Localization.Getting.EO("Weekend days","Выходные дни");
        case DayType.Monday:return Localization.Getting.EO("Monday","Понедельник");
        case DayType.Tuesday:return Localization.Getting.EO("Tuesday","Вторник");
        case DayType.Wednesday:return Localization.Getting.EO("Wednesday","Среда");
        case DayType.Thursday:return Localization.Getting.EO("Thursday","Четверг");
        case DayType.Friday:return Localization.Getting.EO("Friday","Пятница");
        case DayType.Saturday:return Localization.Getting.EO("Saturday","Суббота");
        case DayType.Sunday:return Localization.Getting.EO("Sunday","Воскресенье");
        case DayType.ToWinterTime23H:return Localization.Getting.EO("Day of the transition to winter time","День перевода часов на зимнее время");
        case DayType.ToSavingTime25H:return Localization.Getting.EO("Day of daylight saving time","День перевода часов на летнее время");
        }
      return day_type.ToString();
    }
    /// <summary>
    /// Added after Days, View and Settings; a null item is ignored.
    /// </summary>
    internal void AddMenuItem( ToolStripItem menu )
    {
      if( menu != null )
        mnuMain.Items.Add( menu );  
    }
    /// <summary>
    /// Not counted: one EndUpdate undoes any number of BeginUpdate calls.
    /// </summary>
    internal void BeginUpdate()
    {
      _IsUpdating = true;
      panPages.Visible = false;
    }
    internal void EndUpdate()
    {
      _IsUpdating = false;
      panPages.Visible = true;
    }
    /// <summary>
    /// Disposes every PlanDay, removes all tabs and unchecks the Days items. It empties the copy
    /// buffer because the buffered plans are disposed, and it raises no DayRemoved.
    /// </summary>
    public void Clear( )
    {
      ToCopyPlan = null;
      ToCopyLine = null;
      scrollPlanePositions = new Point( 0, 0 );
      foreach( TabPage tab in tabDays.TabPages )
      {
        PlanDay day = (PlanDay)tab.Tag;
        day.Clear();
        day.Dispose();
      }
      tabDays.TabPages.Clear();

      foreach( DayType day_type in Enum.GetValues( typeof( DayType) ) )
      {
        if( day_type != DayType.Other && 
          day_type != DayType.Preview  && 
          day_type != DayType.ToSavingTime25H &&
          day_type != DayType.ToWinterTime23H )
        {
          ToolStripMenuItem day_item = (ToolStripMenuItem)mnuDays.DropDownItems[(int)day_type];
          // Set around each uncheck so Days_Click stays inert. The finally sets the flag to false
          // rather than back to its prior value.
          _IsUpdating = true;
          try
          {
          if( day_item.Checked )
            day_item.Checked = false;
          }
          finally
          {
            _IsUpdating = false;
          }
        }
      }
    }
    /// <summary>
    /// Asks each line of every open day to reset the color of each of its axes.
    /// </summary>
    public void ResetAxisesColors( )
    {
      foreach( TabPage page in tabDays.TabPages )
      {
        PlanDay plan = (PlanDay)page.Tag;
        foreach( PlanGridLine line in plan.Lines.Values )
        {
          foreach( AxisData axis_data in line.Axis )
            line.ResetAxisColor( axis_data );
        }
      }
    }
    /// <summary>
    /// A null callback does nothing. Otherwise the callback decides, interval by interval, whether
    /// the tag applies and what to recolor.
    /// </summary>
    public void ResetIntervalsColorByTag( object tag, Color color, ResetIntervalColor reset_interval_color )
    {
      if( reset_interval_color == null ) return;
      foreach( TabPage page in tabDays.TabPages )
      {
        PlanDay plan = (PlanDay)page.Tag;
        foreach( PlanGridLine line in plan.Lines.Values )
        {
          // IntervalsList holds sorted lists keyed by TimeSpan; every list is visited.
          foreach( SortedList<TimeSpan, LineIntervalData> list in line.IntervalsList.Values )
          {
          foreach( LineIntervalData interval in list.Values )
          {
            reset_interval_color( interval, tag, color );
          }
        }
      }
    }
    }
    public void SetDrawIntervalObject( IDrawInterval obj )
    {
      _DrawIntervalObject = obj;
    }
    /// <summary>
    /// Other is rejected because dated days go through AddDayOfMonth. The 23-hour and 25-hour days
    /// take one hour off or add one hour to the default duration of the new plan.
    /// </summary>
    public PlanDay AddDayByType( DayType type )
    {
      if( type == DayType.Other) return null;
      PlanDay plan = new PlanDay( type, this );
      if( type == DayType.ToWinterTime23H )
        plan.Duration = plan.Duration.Subtract( new TimeSpan( 1, 0, 0 ) );
      if( type == DayType.ToSavingTime25H )
        plan.Duration = plan.Duration.Add( new TimeSpan( 1, 0, 0 ) );
      // Hidden during insertion so the tab strip is not redrawn step by step; the finally shows it
      // again even if AppendDayPlan throws.
      tabDays.Visible = false;
      try
      {
        TabPage page = null;
        // For a typed day, GetPlanDayName never returns null, so false here means the tab already
        // exists. Its existing plan is returned and selected, and the newly built plan is dropped.
        if( !AppendDayPlan( plan, out page ) && page != null )
          plan = (PlanDay)page.Tag;
        if( page != null )
          tabDays.SelectedTab = page;
      }
      finally
      {
        tabDays.Visible = true;
      }
      return plan;
    }
    /// <summary>
    /// Returns null for an impossible date, with page null, and also for a date already open, with
    /// page set to the existing tab so the caller can select it.
    /// </summary>
    public PlanDay AddDayOfMonth( byte day, byte month, out TabPage page )
    {
      PlanDay plan = new PlanDay( day, month, this );
      tabDays.Visible = false;
      try
      {
        if( !AppendDayPlan( plan, out page ) )
          return null;
      }
      finally
      {
        tabDays.Visible = true;
      }
      return plan;
    }
    /// <summary>
    /// Builds the tab for a plan in DayID order and loads its lines. It returns false with page
    /// null for an invalid date, or false with the existing page for a duplicate key.
    /// </summary>
    private bool AppendDayPlan( PlanDay plan, out TabPage page )
    {
      string text = plan.DayID.ToString();
      page = null;
      string name = GetPlanDayName( plan );
      if( name == null )
      {
        MessageBox.Show( 
          Localization.Getting.EO( 
          String.Format("Day of month {0:D2}.{1:D2} not correct.",plan.Day, plan.Month), 
          String.Format("День месяца {0:D2}.{1:D2} не может быть установлен.", plan.Day, plan.Month)), 
          Localization.Getting.EO( "Warning", "Внимание"), 
          MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
        return false;
      }
      if( tabDays.TabPages.ContainsKey( text ) )
      {
        page = tabDays.TabPages[ text ];
        return false;
      }
      // Finds the first tab with a larger DayID. For example, with DayIDs 1, 3 and 5 open and a
      // new plan with DayID 4, the loop stops at 5 with index 2, so the new tab goes between 3 and
      // 5.
      int index = 0;
      foreach( TabPage day_tab_page in tabDays.TabPages )
      {
        PlanDay day = (PlanDay)day_tab_page.Tag;
        if( day.DayID > plan.DayID )
          break;
        index++;
      }
      tabDays.TabPages.Insert( index, text, name );
      page = tabDays.TabPages[ text ];
      page.ContextMenuStrip = cmnuDayTab;
      page.Tag = plan;
      page.Controls.Add( plan );
      plan.Margin = new Padding(1);
      plan.Dock = DockStyle.Fill;
      // Copies the shared view settings so a new day matches those already open.
      plan.RowHeigth = RowHeigth;
      plan.Step = _Step;
      plan.Zoom = _Zoom;
      plan.Splitter = _Splitter;
      plan.EditorsSplitter = _EditorsSplitter;
      plan.PlanScroll += OnPlanScroll;
      plan.IntervalAdding += OnIntervalAdding;
      plan.IntervalChanging += OnIntervalChanging;
      plan.IntervalRemoving += OnIntervalRemoving;
      plan.SplitterMoved += this.PlanLinesNameColumn_SplitterMoved;
      plan.EditorsSplitterMoved += this.PlanLinesNameColumn_EditorsSplitterMoved;
      plan.SetIntervalOperation += OnSetIntervalOperation;
      plan.AddIntervalOperation += OnAddIntervalOperation;
      plan.DragState += OnDragState;
      plan.LineCopy += OnLineCopy;

      // A new day starts with only the visual editor, whatever the View menu items show.
      plan.TreeView = false;
      plan.VisualView = true;
      // ResetLinesToPlan throws here if EqualIntervalToTagMethod is null, after the tab has
      // already been inserted.
      ResetLinesToPlan( plan );
      // Only types whose value is below 12 have a Days item looked up by that value, which is then
      // shown as checked.
      if( (short)plan.Type < 12 )
      {
        ToolStripMenuItem item = ((ToolStripMenuItem)mnuDays.DropDownItems[(short)plan.Type]);
        if( !item.Checked )
          item.Checked = true;
      }
      OnDayAdded( this, new DayEventArgs( plan ) );
      return true;
    }
    /// <summary>
    /// Stores the new X and pushes it to every other open day; the sender already has it.
    /// </summary>
    private void PlanLinesNameColumn_SplitterMoved( 
      object sender, 
      SplitterEventArgs e)
    {
      _Splitter = e.X;
      PlanDay day = (PlanDay)sender;
      ResetSplitter( day );
    }
    /// <summary>
    /// A null plan excludes nothing, so every open day receives _Splitter.
    /// </summary>
    private void ResetSplitter( PlanDay plan )
    {
      foreach( TabPage page in tabDays.TabPages )
      {
        PlanDay current = (PlanDay)page.Tag;
        if( plan == current )
          continue;
        current.Splitter = _Splitter;
      }
    }
    /// <summary>
    /// Same scheme as PlanLinesNameColumn_SplitterMoved, for the editors splitter.
    /// </summary>
    private void PlanLinesNameColumn_EditorsSplitterMoved( 
      object sender, 
      SplitterEventArgs e)
    {
      _EditorsSplitter  = e.X;
      PlanDay day = (PlanDay)sender;
      ResetEditorsSplitter( day );
    }
    private void ResetEditorsSplitter( PlanDay plan )
    {
      foreach( TabPage page in tabDays.TabPages )
      {
        PlanDay current = (PlanDay)page.Tag;
        if( plan == current )
          continue;
        current.EditorsSplitter = _EditorsSplitter;
      }
    }
    /// <summary>
    /// Clears the plan, then adds one line per LinesNames entry whose LineTypeData and AxisData are
    /// both non-null, in the dictionary's enumeration order.
    /// </summary>
    private void ResetLinesToPlan( PlanDay plan )
    {
      if( EqualIntervalToTagMethod == null )
        throw new Exception( "PlansByDay, EqualIntervalToTagMethod is null" );
      plan.Clear();
      if( LinesNames != null )
      {
        foreach( string name in LinesNames.Keys )
        {
          LineTypeData tag = LinesNames[name];
          if( tag == null || tag.AxisData == null ) continue;
          List<AxisData> split = new List<AxisData>( _LineAxis.Length );
          foreach( AxisData axis in tag.AxisData )
            split.Add( axis );
          plan.AddLine( tag ).EqualIntervalToTagMethod = EqualIntervalToTagMethod;
        }
      }
    }    
    public PlanDay GetDayPlan( DayType type )
    {
      return GetDayPlan( (short)type );
    }
    public PlanDay GetDayPlan( byte day, byte month )
    {
      return GetDayPlan( PlanDay.GetDayID( day, month ) );
    }
    /// <summary>
    /// Linear search over the tabs; returns null when no tab has this DayID.
    /// </summary>
    private PlanDay GetDayPlan( short id )
    {
      PlanDay day = null;
      foreach( TabPage page in tabDays.TabPages )
      {
        day = (PlanDay)page.Tag;
        if( day.DayID == id )
          return day;
      }
      return null;
    }
    /// <summary>
    /// Other is rejected because a dated day must be removed by day and month.
    /// </summary>
    public bool RemoveDayPlan( DayType type )
    {
      if( type == DayType.Other )
        return false;
      return RemoveDayPlan( (short)type );
    }
    public bool RemoveDayPlan( byte day, byte month )
    {
      return RemoveDayPlan( PlanDay.GetDayID( day, month ) );
    }
    /// <summary>
    /// Removes the first tab with this DayID and raises DayRemoved with its plan; the plan is not
    /// disposed here.
    /// </summary>
    private bool RemoveDayPlan( short id )
    {
      bool result = false;
      PlanDay day = null;
      foreach( TabPage page in tabDays.TabPages )
      {
        day = (PlanDay)page.Tag;
        if( day.DayID == id )
        {
          tabDays.TabPages.Remove( page );
          result = true;
          break;
        }
      }
      if( result )
      {
        // Same bound as in AppendDayPlan: only these ids have a Days item at that index to
        // uncheck.
        if( id < 12 )
          ((ToolStripMenuItem)mnuDays.DropDownItems[(int)id]).Checked = false;
        OnDayRemoved( this, new DayEventArgs( day ) );
      }
      return result;
    }
    [Browsable(false)]
    public IDrawInterval DrawIntervalObject
    {
      get
      {
        return _DrawIntervalObject;
      }
    }
    /// <summary>
    /// The setter only stores the reference; it takes effect for days added afterwards.
    /// </summary>
    [Browsable(true)]
    [Category("Planes")]
    public Dictionary<string, LineTypeData> LinesNames
    {
      get
     {
        return _LinesNames;
      }
      set
      {
        if( _LinesNames == value )
          return;
        _LinesNames = value;
      }
    }
    [Browsable(true)]
    [Category("Planes")]
    public AxisData[] LineAxis
    {
      get
      {
        return _LineAxis;
      }
      set
      {
        if( _LineAxis == value )
          return;
        _LineAxis = value;
      }
    }
    /// <summary>
    /// Each plan is hidden while its row height changes and shown again in the finally, even if the
    /// set throws.
    /// </summary>
    [Browsable(true)]
    [Category("Planes")]
    public int RowHeigth
    {
      get
      {
        return _RowHeigth;
      }
      set
      {
        if( _RowHeigth == value )
          return;
        _RowHeigth = value;
        foreach( TabPage page in tabDays.TabPages )
        {
          PlanDay plan = (PlanDay)page.Tag;
          try
          {
            plan.Visible = false;
            plan.RowHeigth = RowHeigth;
          }
          finally
          {
            plan.Visible = true;
          }
        }
      }
    }
    /// <summary>
    /// Values outside 1 to 24 throw before the equality check. A value with a matching menu item,
    /// such as 12, goes through ResetZoom. A value without one, such as 5, is stored, but the menu
    /// checks and open days keep the old zoom.
    /// </summary>
    [Browsable(true)]
    [Category("Planes")]
    public int Zoom
    {
      get
      {
        return _Zoom;
      }
      set
      {
        if( value > 24 || value < 1 )
          throw new Exception("The value must be between 1 to 24");
        if( _Zoom == value )
          return;
        _Zoom = value;
        foreach( ToolStripMenuItem item in mnuViewZoom.DropDownItems )
        {
          if( item.Tag.Equals( _Zoom ) )
          {
            ResetZoom( item );
            return;
          }
        }
      }
    }
    /// <summary>
    /// As with Zoom, a value with no Step menu item, such as two minutes, is stored but not applied
    /// to menu checks or open days.
    /// </summary>
    [Browsable(true)]
    [Category("Planes")]
    public TimeSpan Step
    {
      get
      {
        return _Step;
      }
      set
      {
        if( _Step == value )
          return;
        _Step = value;
        foreach( ToolStripMenuItem item in mnuViewStep.DropDownItems )
        {
          if( item.Tag.Equals( _Step ) )
          {
            ResetStep( item );
            return;
          }
        }
      }
    }
    /// <summary>
    /// Unlike a drag, setting this pushes the value to every open day.
    /// </summary>
    [Browsable(true)]
    [Category("Planes")]
    public int Splitter
    {
      get
      {
        return _Splitter;
      }
      set
      {
        if( _Splitter == value )
          return;
        _Splitter = value;
        ResetSplitter( null );
      }
    }
    [Browsable(true)]
    [Category("Planes")]
    public int EditorsSplitter
    {
      get
      {
        return _EditorsSplitter;
      }
      set
      {
        if( _EditorsSplitter == value )
          return;
        _EditorsSplitter = value;
        ResetEditorsSplitter( null );
      }
    }
    [Browsable(true)]
    [Category("Planes")]
    public bool ViewTreeEditor
    {
      get
      {
        return mnuViewTreeEditor.Checked;
      }
      set
      {
        mnuViewTreeEditor.Visible = false;
        toolStripMenuItem1.Visible = false;
        mnuViewVisualEditor.Visible = false;
        mnuViewTreeEditor.Checked = false;
      }
    }
    /// <summary>
    /// Setting Checked does not raise the item's Click, so mnuViewGraphicEditor_Click does not run
    /// and open days keep their VisualView.
    /// </summary>
    [Browsable(true)]
    [Category("Planes")]
    public bool ViewVisualEditor
    {
      get
      {
        return mnuViewVisualEditor.Checked;
      }
      set
      {
        mnuViewVisualEditor.Checked = value;
      }
    }
    [Browsable(false)]
    public bool IsUpdating
    {
      get
      {
        return _IsUpdating;
      }
    }
    /// <summary>
    /// True only while cmnuDayTabRemove_Click removes a day, so Days_Click ignores any click raised
    /// meanwhile.
    /// </summary>
    private bool update_days_checked = false;
    /// <summary>
    /// The item's Tag holds the DayType set in the constructor. AddDayByType either adds that day
    /// or selects it if already open.
    /// </summary>
    private void Days_Click( object sender, EventArgs e )
    {
      if( !(sender is ToolStripMenuItem) || IsUpdating || update_days_checked )
        return;
      DayType day_type = 
        (DayType)((ToolStripMenuItem)sender).Tag;
      AddDayByType( day_type );
    }
    private void Days_CheckedChanged( object sender, EventArgs e )
    {
    }
    /// <summary>
    /// If the chosen date is already open, its tab is selected instead.
    /// </summary>
    private void mnuDayOfTheMonth_Click( object sender, EventArgs e )
    {
      // Форма выбора дня месяца
      frmSetDayOfTheMonth form = new frmSetDayOfTheMonth();
      if( form.ShowDialog() == DialogResult.Cancel )
        return;
      TabPage page = null;
      AddDayOfMonth( form.Day, form.Month, out page );
      if( page != null )
        tabDays.SelectedTab = page;
    }
    private void mnuExportToExcel_Click(object sender, EventArgs e)
    {
    }
    private void mnuViewZoomComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      mnuView.HideDropDown();
    }
    /// <summary>
    /// Asks for confirmation, and only Yes continues to the removal.
    /// </summary>
    private void cmnuDayTabRemove_Click(object sender, EventArgs e)
    {
      // Remove current day from plan
      if( tabDays.SelectedTab == null )
        return;
      TabPage page = tabDays.SelectedTab;
      string caption = String.Format(Localization.Getting.EO("Delete \"{0}\"", "Удаление \"{0}\""),page.Text);
      if( MessageBox.Show( 
        String.Format(Localization.Getting.EO("Do you really want to delete \"{0}\"?\nCancel the removal will fail.\nDelete \"{0}\"?", "Вы действительно хотите удалить \"{0}\"?\nОтменить удаление будет невозможно.\nУдалить \"{0}\"?"), page.Text) ,
        caption,
        MessageBoxButtons.YesNo, 
        MessageBoxIcon.Question ) == DialogResult.No )
        return;
      PlanDay plan = (PlanDay)page.Tag;
      update_days_checked = true;
      try
      {
        // Typed days are removed by type; dated days are removed by their day and month.
        if( plan.Type != DayType.Other )
          RemoveDayPlan( plan.Type );
        else
          RemoveDayPlan( plan.Day, plan.Month );
      }
      finally
      {
        update_days_checked = false;
      }
    }
    /// <summary>
    /// The buffer holds the PlanDay object itself, so Past passes whatever that object holds at
    /// paste time.
    /// </summary>
    private void cmnuDayTabCopy_Click(object sender, EventArgs e)
    {
      if( tabDays.SelectedTab == null )
      {
        ToCopyPlan = null;
        return;
      }
      TabPage page = tabDays.SelectedTab;
      ToCopyPlan = (PlanDay)page.Tag;
      ToCopyLine = null;
    }
    /// <summary>
    /// With no focused line only the line buffer is emptied, and any whole-plan copy stays.
    /// </summary>
    private void cmnuDayTabLineCopy_Click(object sender, EventArgs e)
    {
      if( tabDays.SelectedTab == null )
        return;
      PlanDay plan = (PlanDay)tabDays.SelectedTab.Tag;
      if( plan == null || plan.FocusedLine == null )
      {
        ToCopyLine = null;
        return;
      }
      PlanGridLine line = plan.FocusedLine;
      OnLineCopy( line );
    }
    private void cmnuDayTabPast_Click(object sender, EventArgs e)
    {
      if( tabDays.SelectedTab == null )
        return;
      Past( );
    }
    /// <summary>
    /// Enables paste when a plan copy from a different tab, or any line copy, is buffered. For
    /// example, after copying Monday, right-clicking Monday leaves paste disabled unless a line is
    /// buffered. The caption names the source; if that name cannot be built, the caption is left as
    /// it was.
    /// </summary>
    internal void MnuSet_Past( ToolStripItem mnu_item )
    {
      TabPage tab = tabDays.SelectedTab;
      if( tab == null )
        return;
      mnu_item.Enabled = tab != null &&  
        ((ToCopyPlan != null && tab.Tag != ToCopyPlan) || ToCopyLine != null);
      if( mnu_item.Enabled )
      {
        if( ToCopyPlan != null )
        {
          string name = GetPlanDayName( ToCopyPlan );
          if( name == null )
            return;
          mnu_item.Text = Localization.Getting.EO("Past data by plan", "Вставить копию плана") + " \"" + name + "\"";
        }
        else 
        if( ToCopyLine != null )
        {
          string name = GetPlanDayName( ToCopyLine.ParentControl );
          if( name == null )
            return;
          mnu_item.Text = String.Format(Localization.Getting.EO( "Past copy by row \"{0}\\{1}\"", "Вставить копию строки \"{0}\\{1}\"" ),
            name, ToCopyLine.LineOutputName );
        }
        else
        {
          mnu_item.Text = Localization.Getting.EO("Past","Вставить");
        }
      }
    }
    /// <summary>
    /// True only while tabDays_MouseClick shows the menu, which raises Opening during Show. It
    /// tells a right-click on a tab header apart from the menu opening inside the page.
    /// </summary>
    bool is_cmnuDayTab_ClickTab = false;
    /// <summary>
    /// Copy-all is enabled when the selected day has lines. Line copy is shown only when the menu
    /// opens inside the page and a line is focused.
    /// </summary>
    internal void MnuSet_CopyRow( ToolStripItem mnu_item )
    {
      TabPage tab = tabDays.SelectedTab;
      if( tab == null )
        return;
      mnu_item.Enabled = tab != null &&
        ((PlanDay)tab.Tag).Lines.Count > 0;
      PlanGridLine line = ((PlanDay)tab.Tag).FocusedLine;
      cmnuDayTabLineCopy.Visible = !is_cmnuDayTab_ClickTab && line != null;
      if( !is_cmnuDayTab_ClickTab && line != null )
        cmnuDayTabLineCopy.Text = String.Format(Localization.Getting.EO("Copy row \"{0}\"", "Копировать строку \"{0}\""), line.LineOutputName);
      cmnuDayTabLineCopy.Enabled = tab != null &&
        ((PlanDay)tab.Tag).Lines.Count > 0 && line != null;
    }
    /// <summary>
    /// Remove is offered only when the menu was opened from a tab header.
    /// </summary>
    private void cmnuDayTab_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if( tabDays.SelectedTab == null )
        return;
      MnuSet_CopyRow( cmnuDayTabCopy );
      MnuSet_Past( cmnuDayTabPast );
      cmnuDayTabRemove.Visible = is_cmnuDayTab_ClickTab;
      if( is_cmnuDayTab_ClickTab )
        cmnuDayTabRemove.Text = String.Format(Localization.Getting.EO("Remove \"{0}\"...","Удалить \"{0}\"..."), tabDays.SelectedTab.Text);
    }
    /// <summary>
    /// ResetZoom unchecks the other items, which raises CheckedChanged on each of them; this flag
    /// makes those calls return early.
    /// </summary>
    private bool update_zoom_checked = false;
    /// <summary>
    /// Runs on both checking and unchecking. Clicking the already checked mnu24 makes CheckOnClick
    /// uncheck it; ResetZoom then checks it again, and the zoom stays at 24.
    /// </summary>
    private void ZoomCheckedChanged(object sender, EventArgs e)
    {
      if( update_zoom_checked )
        return;
      ToolStripMenuItem selected = (ToolStripMenuItem)sender;
      ResetZoom( selected );
      mnuView.HideDropDown();
    }
    /// <summary>
    /// Unboxes the Tag as int, clears every other check, and pushes the zoom to all open days.
    /// </summary>
    private void ResetZoom( ToolStripMenuItem selected )
    {
      update_zoom_checked = true;
      try
      {
        _Zoom = (int)selected.Tag;
        foreach( ToolStripMenuItem item in mnuViewZoom.DropDownItems )
        {
          if( item == selected )
            continue;
          item.CheckState = CheckState.Unchecked;
        }
        if( selected.CheckState != CheckState.Checked )
          selected.CheckState = CheckState.Checked;
        foreach( TabPage page in tabDays.TabPages )
        {
          PlanDay day = (PlanDay)page.Tag;
          day.Zoom = _Zoom;
        }
      }
      finally
      {
        update_zoom_checked = false;
      }
    }
    /// <summary>
    /// Same role as update_zoom_checked, for the Step items.
    /// </summary>
    private bool update_step_checked = false;
    private void StepCheckedChanged(object sender, EventArgs e)
    {
      if( update_step_checked )
        return;
      ToolStripMenuItem selected = (ToolStripMenuItem)sender;
      ResetStep( selected );
      mnuView.HideDropDown();
    }

    /// <summary>
    /// Unboxes the Tag as TimeSpan, clears every other check, and pushes the step to all open days.
    /// </summary>
    private void ResetStep( ToolStripMenuItem selected )
    {
      update_step_checked = true;
      try
      {
        _Step = (TimeSpan)selected.Tag;
        foreach( ToolStripMenuItem item in mnuViewStep.DropDownItems )
        {
          if( item == selected )
            continue;
          item.CheckState = CheckState.Unchecked;
        }
        if( selected.CheckState != CheckState.Checked )
          selected.CheckState = CheckState.Checked;
        foreach( TabPage page in tabDays.TabPages )
        {
          PlanDay day = (PlanDay)page.Tag;
          day.Step = _Step;
        }
      }
      finally
      {
        update_step_checked = false;
      }
    }
    /// <summary>
    /// Hit-tests the tab headers and returns -1 when the point is over none; pt is not changed.
    /// </summary>
    private int DetTab(ref Point pt )
    {
      for( int index = 0; index < tabDays.TabCount; index++ )
      {
        if( tabDays.GetTabRect( index ).Contains( pt ) )
          return index;
      }
      return -1;

    }
    /// <summary>
    /// Attached to MouseUp. A right-click on a header selects that tab and shows the day menu at
    /// the matching screen point.
    /// </summary>
    private void tabDays_MouseClick(object sender, MouseEventArgs e)
    {
      if( e.Button != MouseButtons.Right )
        return;
      TabControl tcSender = sender as TabControl;
      Point pt = new Point( e.X, e.Y );
      int tab_index = DetTab( ref pt );
      if( tab_index >= 0 )
      {
        tcSender.SelectedIndex = tab_index;
        pt = tabDays.PointToScreen( pt );
        this.is_cmnuDayTab_ClickTab = true;
        this.cmnuDayTab.Show( pt );
        this.is_cmnuDayTab_ClickTab = false;
      }
    }
    private bool update_view_checked = false;
    /// <summary>
    /// CheckOnClick has already toggled the item before Click is raised. If this leaves both
    /// editors off, the tree editor is checked again so one pane always stays on; otherwise the new
    /// state goes to every open day.
    /// </summary>
    private void mnuViewTreeEditor_Click(object sender, EventArgs e)
    {
      if( update_view_checked )
        return;
      update_view_checked = true;
      try
      {
        if( !mnuViewTreeEditor.Checked && mnuViewVisualEditor.Checked == false )
        {
          mnuViewTreeEditor.Checked = true;
          return;
        }
        foreach( TabPage page in tabDays.TabPages )
        {
          PlanDay day = (PlanDay)page.Tag;
          day.TreeView = mnuViewTreeEditor.Checked;
        }
      }
      finally
      {
        update_view_checked = false;
      }
    }
    /// <summary>
    /// Mirrors mnuViewTreeEditor_Click for the visual pane, keeping at least one editor checked.
    /// </summary>
    private void mnuViewGraphicEditor_Click(object sender, EventArgs e)
    {
      if( update_view_checked )
        return;
      update_view_checked = true;
      try
      {
        if( mnuViewVisualEditor.Checked == false && 
          mnuViewTreeEditor.Checked == false)
        {
          mnuViewVisualEditor.Checked = true;
          return;
        }
        foreach( TabPage page in tabDays.TabPages )
        {
          PlanDay day = (PlanDay)page.Tag;
          day.VisualView = mnuViewVisualEditor.Checked;
        }
      }
      finally
      {
        update_view_checked = false;
      }
    }
    /// <summary>
    /// The dialog starts at the current row height, and OK applies the new value through the
    /// RowHeigth setter.
    /// </summary>
    private void mnuSettingsRowHeight_Click(object sender, EventArgs e)
    {
      frmSettings form = new frmSettings( RowHeigth );
      if( form.ShowDialog() == DialogResult.Cancel )
        return;
      RowHeigth = form.RowHieght;
    }
    private void tabDays_Selected(object sender, TabControlEventArgs e)
    {
    }
    /// <summary>
    /// Applies the stored scroll offsets to the day that just became visible.
    /// </summary>
    private void tabDays_SelectedIndexChanged(object sender, EventArgs e)
    {
      TabPage page = ((TabControl)sender).SelectedTab;
      if( page == null ) return;
      PlanDay plan = (PlanDay)page.Tag;
      if( plan == null ) return;
      plan.ScrollValue = scrollPlanePositions;
    }

    protected override void Dispose( bool disposing )
    {
      if( disposing && (components != null) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Component Designer generated code
    
    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlansByDay));
            this.tabDays = new System.Windows.Forms.TabControl();
            this.cmnuDayTab = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmnuDayTabCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuDayTabLineCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuDayTabPast = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuDayTabRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.mnuDays = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuDayOfTheMonth = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuView = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewZoom = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu24 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu12 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu8 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu6 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu4 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu3 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewStep = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuViewTreeEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewVisualEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSettingsRowHeight = new System.Windows.Forms.ToolStripMenuItem();
            this.panPages = new System.Windows.Forms.Panel();
            this.cmnuDayTab.SuspendLayout();
            this.mnuMain.SuspendLayout();
            this.panPages.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabDays
            // 
            this.tabDays.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabDays.Location = new System.Drawing.Point(0, 0);
            this.tabDays.Name = "tabDays";
            this.tabDays.SelectedIndex = 0;
            this.tabDays.Size = new System.Drawing.Size(598, 384);
            this.tabDays.TabIndex = 0;
            this.tabDays.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabDays_Selected);
            this.tabDays.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tabDays_MouseClick);
            this.tabDays.SelectedIndexChanged += new System.EventHandler(this.tabDays_SelectedIndexChanged);
            // 
            // cmnuDayTab
            // 
            this.cmnuDayTab.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmnuDayTabCopy,
            this.cmnuDayTabLineCopy,
            this.cmnuDayTabPast,
            this.cmnuDayTabRemove});
            this.cmnuDayTab.Name = "cmnuDayTab";
            this.cmnuDayTab.Size = new System.Drawing.Size(120, 92);
            this.cmnuDayTab.Opening += new System.ComponentModel.CancelEventHandler(this.cmnuDayTab_Opening);
            // 
            // cmnuDayTabCopy
            // 
            this.cmnuDayTabCopy.Name = "cmnuDayTabCopy";
            this.cmnuDayTabCopy.Size = new System.Drawing.Size(119, 22);
            this.cmnuDayTabCopy.Text = "Copy";
            this.cmnuDayTabCopy.Click += new System.EventHandler(this.cmnuDayTabCopy_Click);
            // 
            // cmnuDayTabLineCopy
            // 
            this.cmnuDayTabLineCopy.Name = "cmnuDayTabLineCopy";
            this.cmnuDayTabLineCopy.Size = new System.Drawing.Size(119, 22);
            this.cmnuDayTabLineCopy.Text = "Line copy";
            this.cmnuDayTabLineCopy.Click += new System.EventHandler(this.cmnuDayTabLineCopy_Click);
            // 
            // cmnuDayTabPast
            // 
            this.cmnuDayTabPast.Enabled = false;
            this.cmnuDayTabPast.Name = "cmnuDayTabPast";
            this.cmnuDayTabPast.Size = new System.Drawing.Size(119, 22);
            this.cmnuDayTabPast.Text = "Past";
            this.cmnuDayTabPast.Click += new System.EventHandler(this.cmnuDayTabPast_Click);
            // 
            // cmnuDayTabRemove
            // 
            this.cmnuDayTabRemove.Image = ((System.Drawing.Image)(resources.GetObject("cmnuDayTabRemove.Image")));
            this.cmnuDayTabRemove.Name = "cmnuDayTabRemove";
            this.cmnuDayTabRemove.Size = new System.Drawing.Size(119, 22);
            this.cmnuDayTabRemove.Text = "Remove";
            this.cmnuDayTabRemove.Click += new System.EventHandler(this.cmnuDayTabRemove_Click);
            // 
            // mnuMain
            // 
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDays,
            this.mnuView,
            this.mnuSettings});
            this.mnuMain.Location = new System.Drawing.Point(0, 0);
            this.mnuMain.Name = "mnuMain";
            this.mnuMain.Size = new System.Drawing.Size(598, 24);
            this.mnuMain.TabIndex = 2;
            // 
            // mnuDays
            // 
            this.mnuDays.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSeparator1,
            this.mnuDayOfTheMonth});
            this.mnuDays.Name = "mnuDays";
            this.mnuDays.Size = new System.Drawing.Size(43, 20);
            this.mnuDays.Text = "Days";
            // 
            // mnuSeparator1
            // 
            this.mnuSeparator1.Name = "mnuSeparator1";
            this.mnuSeparator1.Size = new System.Drawing.Size(155, 6);
            // 
            // mnuDayOfTheMonth
            // 
            this.mnuDayOfTheMonth.Name = "mnuDayOfTheMonth";
            this.mnuDayOfTheMonth.Size = new System.Drawing.Size(158, 22);
            this.mnuDayOfTheMonth.Text = "Day of the month";
            this.mnuDayOfTheMonth.Click += new System.EventHandler(this.mnuDayOfTheMonth_Click);
            // 
            // mnuView
            // 
            this.mnuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuViewZoom,
            this.mnuViewStep,
            this.toolStripMenuItem1,
            this.mnuViewTreeEditor,
            this.mnuViewVisualEditor});
            this.mnuView.Name = "mnuView";
            this.mnuView.Size = new System.Drawing.Size(41, 20);
            this.mnuView.Text = "View";
            // 
            // mnuViewZoom
            // 
            this.mnuViewZoom.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu24,
            this.mnu12,
            this.mnu8,
            this.mnu6,
            this.mnu4,
            this.mnu3,
            this.mnu2,
            this.mnu1});
            this.mnuViewZoom.Name = "mnuViewZoom";
            this.mnuViewZoom.Size = new System.Drawing.Size(152, 22);
            this.mnuViewZoom.Text = "Zoom";
            // 
            // mnu24
            // 
            this.mnu24.Checked = true;
            this.mnu24.CheckOnClick = true;
            this.mnu24.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnu24.Name = "mnu24";
            this.mnu24.Size = new System.Drawing.Size(152, 22);
            this.mnu24.Text = "24 ";
            this.mnu24.CheckedChanged += new System.EventHandler(this.ZoomCheckedChanged);
            // 
            // mnu12
            // 
            this.mnu12.CheckOnClick = true;
            this.mnu12.Name = "mnu12";
            this.mnu12.Size = new System.Drawing.Size(152, 22);
            this.mnu12.Text = "12";
            this.mnu12.CheckedChanged += new System.EventHandler(this.ZoomCheckedChanged);
            // 
            // mnu8
            // 
            this.mnu8.CheckOnClick = true;
            this.mnu8.Name = "mnu8";
            this.mnu8.Size = new System.Drawing.Size(152, 22);
            this.mnu8.Text = "8";
            this.mnu8.CheckedChanged += new System.EventHandler(this.ZoomCheckedChanged);
            // 
            // mnu6
            // 
            this.mnu6.CheckOnClick = true;
            this.mnu6.Name = "mnu6";
            this.mnu6.Size = new System.Drawing.Size(152, 22);
            this.mnu6.Text = "6";
            this.mnu6.CheckedChanged += new System.EventHandler(this.ZoomCheckedChanged);
            // 
            // mnu4
            // 
            this.mnu4.CheckOnClick = true;
            this.mnu4.Name = "mnu4";
            this.mnu4.Size = new System.Drawing.Size(152, 22);
            this.mnu4.Text = "4";
            this.mnu4.CheckedChanged += new System.EventHandler(this.ZoomCheckedChanged);
            // 
            // mnu3
            // 
            this.mnu3.CheckOnClick = true;
            this.mnu3.Name = "mnu3";
            this.mnu3.Size = new System.Drawing.Size(152, 22);
            this.mnu3.Text = "3";
            this.mnu3.CheckedChanged += new System.EventHandler(this.ZoomCheckedChanged);
            // 
            // mnu2
            // 
            this.mnu2.CheckOnClick = true;
            this.mnu2.Name = "mnu2";
            this.mnu2.Size = new System.Drawing.Size(152, 22);
            this.mnu2.Text = "2";
            this.mnu2.CheckedChanged += new System.EventHandler(this.ZoomCheckedChanged);
            // 
            // mnu1
            // 
            this.mnu1.CheckOnClick = true;
            this.mnu1.Name = "mnu1";
            this.mnu1.Size = new System.Drawing.Size(152, 22);
            this.mnu1.Text = "1";
            this.mnu1.CheckedChanged += new System.EventHandler(this.ZoomCheckedChanged);
            // 
            // mnuViewStep
            // 
            this.mnuViewStep.Name = "mnuViewStep";
            this.mnuViewStep.Size = new System.Drawing.Size(152, 22);
            this.mnuViewStep.Text = "Step";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(149, 6);
            // 
            // mnuViewTreeEditor
            // 
            this.mnuViewTreeEditor.Checked = true;
            this.mnuViewTreeEditor.CheckOnClick = true;
            this.mnuViewTreeEditor.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuViewTreeEditor.Name = "mnuViewTreeEditor";
            this.mnuViewTreeEditor.Size = new System.Drawing.Size(152, 22);
            this.mnuViewTreeEditor.Text = "Tree editor";
            this.mnuViewTreeEditor.Click += new System.EventHandler(this.mnuViewTreeEditor_Click);
            // 
            // mnuViewVisualEditor
            // 
            this.mnuViewVisualEditor.Checked = true;
            this.mnuViewVisualEditor.CheckOnClick = true;
            this.mnuViewVisualEditor.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuViewVisualEditor.Name = "mnuViewVisualEditor";
            this.mnuViewVisualEditor.Size = new System.Drawing.Size(152, 22);
            this.mnuViewVisualEditor.Text = "Visual editor";
            this.mnuViewVisualEditor.Click += new System.EventHandler(this.mnuViewGraphicEditor_Click);
            // 
            // mnuSettings
            // 
            this.mnuSettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSettingsRowHeight});
            this.mnuSettings.Name = "mnuSettings";
            this.mnuSettings.Size = new System.Drawing.Size(58, 20);
            this.mnuSettings.Text = "Settings";
            // 
            // mnuSettingsRowHeight
            // 
            this.mnuSettingsRowHeight.Name = "mnuSettingsRowHeight";
            this.mnuSettingsRowHeight.Size = new System.Drawing.Size(128, 22);
            this.mnuSettingsRowHeight.Text = "Row height";
            this.mnuSettingsRowHeight.Click += new System.EventHandler(this.mnuSettingsRowHeight_Click);
            // 
            // panPages
            // 
            this.panPages.Controls.Add(this.tabDays);
            this.panPages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panPages.Location = new System.Drawing.Point(0, 24);
            this.panPages.Name = "panPages";
            this.panPages.Size = new System.Drawing.Size(598, 384);
            this.panPages.TabIndex = 3;
            // 
            // PlansByDay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panPages);
            this.Controls.Add(this.mnuMain);
            this.Name = "PlansByDay";
            this.Size = new System.Drawing.Size(598, 408);
            this.cmnuDayTab.ResumeLayout(false);
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.panPages.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

    }
    #endregion

  }
}
