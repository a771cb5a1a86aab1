/*
 * A WinForms control that the host loads as a window plugin. It shows media plans, contractors and
 * bills in three read-only grids, with a tool strip of commands. The host calls SetSite, then
 * ProcessConfig once per config line, then ConfigFinished. ConfigFinished opens the data accessor,
 * loads the settings and resolves the user and their rights. Only after that may CreateChildWnd
 * run, because RefreshAll reads through DataAccessor and LogginUserId needs currentUser. The
 * commands open modal forms, passing this control as the IMediaPlannerComponent they call back
 * into. Each command refills the grids afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MediaPlanner.DataAccess;
using MediaPlanner.Forms;
using MediaPlanner.ObjectModel;
using MediaPlanner.Properties;
using MediaPlanner.Utilities;
using Solrovan;
using Solrovan.Plugins;
using Solrovan.Sys;

namespace MediaPlanner
{
	/// <summary>
	/// The media planner's window plugin: the media plans, the contractors and the bills, and
	/// the forms that edit them. Config lines: connection "&lt;connection string&gt;" of the
	/// planner's database, and user &lt;login&gt; (by default the system user's name).
	/// </summary>
	public partial class MediaPlannerControl : UserControl, IMediaPlannerComponent, IBasePlugin, IConfigMember, IConfigPart, IWindowPlugin
	{
		private IPluginSite site;
		private string connectionString;
		/// <summary>
		/// Used when no "user" config line overrides it. It is also part of Workplace.
		/// </summary>
		private string login = Environment.UserName;
		private User currentUser;
		/// <summary>
		/// Right names as returned by GetUserRights. CheckPermission compares them with the enum's
		/// ToString. Until ConfigFinished runs the list is empty, so every check fails.
		/// </summary>
		private List<string> rights = new List<string>();

		private readonly ToolStrip toolStrip = new ToolStrip();
		private readonly TabControl tabControl = new TabControl();
		private readonly DataGridView mediaPlansGrid = CreateGrid();
		private readonly DataGridView covenanteesGrid = CreateGrid();
		private readonly DataGridView accountsGrid = CreateGrid();

		public MediaPlannerControl()
		{
			Settings = new MediaPlannerComponentSettings();
			AddColumn(mediaPlansGrid, "Name", Resources.Str_MediaPlan);
			AddColumn(mediaPlansGrid, "Covenantee", Resources.Str_Contractor);
			AddColumn(mediaPlansGrid, "Network", "Network");
			AddColumn(mediaPlansGrid, "Schedule", "Schedule");
			AddColumn(mediaPlansGrid, "BeginDate", "Begin");
			AddColumn(mediaPlansGrid, "EndDate", "End");
			AddColumn(mediaPlansGrid, "Status", "Status");
			AddColumn(mediaPlansGrid, "Cost", "Cost");
			AddColumn(covenanteesGrid, "Name", Resources.Str_Contractor);
			AddColumn(covenanteesGrid, "ResponsibleManager", "Manager");
			AddColumn(covenanteesGrid, "Agency", "Agency");
			AddColumn(covenanteesGrid, "Contacts", "Contacts");
			AddColumn(accountsGrid, "number", "Number");
			AddColumn(accountsGrid, "date", "Date");
			AddColumn(accountsGrid, "organizationName", "Payer");
			AddColumn(accountsGrid, "mediaplanName", Resources.Str_MediaPlan);
			AddColumn(accountsGrid, "Total", "Total");
			AddColumn(accountsGrid, "PaymentsSum", "Paid");
			// The media plans grid gets no double-click handler here. Only contractors and bills
			// open on double-click.
			covenanteesGrid.CellDoubleClick += (s, e) => EditCovenantee();
			accountsGrid.CellDoubleClick += (s, e) => EditAccount();

			AddPage(Resources.Str_MediaPlan, mediaPlansGrid);
			AddPage(Resources.Str_Contractor, covenanteesGrid);
			AddPage("Bills", accountsGrid);
			tabControl.Dock = DockStyle.Fill;
			toolStrip.Items.Add(new ToolStripButton("New contractor", Resources.add_c, (s, e) => AddCovenantee()));
			toolStrip.Items.Add(new ToolStripButton("Edit contractor", Resources.edit_c, (s, e) => EditCovenantee()));
			toolStrip.Items.Add(new ToolStripButton("Delete contractor", Resources.remove_c, (s, e) => DeleteCovenantee()));
			toolStrip.Items.Add(new ToolStripSeparator());
			toolStrip.Items.Add(new ToolStripButton("New bill", Resources.bill_add, (s, e) => AddAccount()));
			toolStrip.Items.Add(new ToolStripButton("Edit bill", Resources.bill_edit, (s, e) => EditAccount()));
			toolStrip.Items.Add(new ToolStripButton("Delete bill", Resources.bill_delete, (s, e) => DeleteAccount()));
			toolStrip.Items.Add(new ToolStripSeparator());
			toolStrip.Items.Add(new ToolStripButton("Opened media plans", Resources.mp, (s, e) => ShowOpenedMediaPlans()));
			AddReportCommands();
			AddScheduleCommands();
			AddPriceListCommands();
			// The tab control is added before the tool strip on purpose. WinForms docks controls
			// in reverse order of addition, so the tool strip takes the top edge first and the
			// Fill tab control then takes what remains. Reversing the two lets the grids run
			// underneath the strip.
			Controls.Add(tabControl);
			Controls.Add(toolStrip);
		}

		#region IMediaPlannerComponent and what the forms ask of the planner

		public MediaPlanDBAccessor DataAccessor { get; private set; }
		public MediaPlannerComponentSettings Settings { get; private set; }
		public ExternalSettings SettingsNode { get; private set; }
		public decimal VatCoeff { get; private set; }

		public int LogginUserId
		{
			// Throws NullReferenceException before ConfigFinished has found the user.
			get { return currentUser.Id; }
		}

		/// <summary>
		/// Who holds what this planner opens: the user at this machine.
		/// </summary>
		public string Workplace
		{
			// For example, the login "planner" on machine "WS01" gives "planner@WS01".
			// ShowOpenedMediaPlans uses this value to list the plans locked from here.
			get { return login + "@" + Environment.MachineName; }
		}

		public User GetCurrentUser()
		{
			return currentUser;
		}

		public bool CheckPermission(RIGHTS right, bool showWarning)
		{
			if (rights.Contains(right.ToString()))
				return true;
			if (showWarning)
				MessageBox.Show(this, right.ToString(), Resources.Str_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return false;
		}

		public void WriteLog(string text, Actions action)
		{
			DataAccessor.WriteLog(LogginUserId, action.ToString(), text);
		}

		public decimal GetContractorBalance(Covenantee covenantee)
		{
			return DataAccessor.GetCovenanteeBalance(covenantee);
		}

		public MediaGrid GetMediaGrid(Network network)
		{
			return new MediaGrid(DataAccessor, network);
		}

		#endregion

		#region The plugin

		public void SetSite(IPluginSite site)
		{
			this.site = site;
		}

		public bool ProcessConfig(string[] strings)
		{
			// Only lines of exactly two parts are taken. Returning false for any other line, or
			// for an unknown first word, tells the host this line is not the plugin's.
			if (strings.Length != 2)
				return false;
			switch (strings[0])
			{
				case "connection":
					connectionString = strings[1];
					return true;
				case "user":
					login = strings[1];
					return true;
			}
			return false;
		}

		/// <summary>
		/// Connects to the database and logs the user in.
		/// </summary>
		public void ConfigFinished()
		{
			// Order matters here: each following call reads through this accessor. The user must
			// be resolved before the rights can be fetched.
			DataAccessor = new MediaPlanDBAccessor(connectionString);
			Settings.Load(DataAccessor);
			VatCoeff = DataAccessor.GetVatCoeff();
			currentUser = DataAccessor.GetUser(login);
			if (currentUser == null)
				throw new DigiException("Unknown media planner user: " + login);
			rights = DataAccessor.GetUserRights(currentUser);
			IPluginSitePersist persist = site as IPluginSitePersist;
			// A host that does not offer IPluginSitePersist gets an ExternalSettings built with a
			// null node.
			SettingsNode = new ExternalSettings(persist == null ? null : persist.GetSettingsNode(SettingsScope.ByUser));
		}

		public bool CreateChildWnd(object parent_window)
		{
			// The cast throws InvalidCastException if the host passes something that is not a
			// WinForms Control.
			Parent = (Control)parent_window;
			RefreshAll();
			return true;
		}

		public void SetWindowPosSize(int x, int y, int cx, int cy)
		{
			Bounds = new Rectangle(x, y, cx, cy);
		}

		public bool CanDestroyWindow()
		{
			return true;
		}

		public void DestroyWindow()
		{
			Parent = null;
			Dispose();
		}

		public void Shutdown()
		{
		}

		#endregion

		#region The lists and their commands

		internal static DataGridView CreateGrid()
		{
			// Columns come only from AddColumn because AutoGenerateColumns is off. ReadOnly plus
			// single full-row selection means the current row is always the item that edit and
			// delete act on.
			return new DataGridView
			{
				Dock = DockStyle.Fill,
				AutoGenerateColumns = false,
				ReadOnly = true,
				AllowUserToAddRows = false,
				AllowUserToDeleteRows = false,
				MultiSelect = false,
				SelectionMode = DataGridViewSelectionMode.FullRowSelect,
				AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
			};
		}

		private static void AddColumn(DataGridView grid, string property, string header)
		{
			// DataPropertyName must match a property of the bound objects, or a column of the
			// DataView in the bills grid. For that reason the bills columns use the table's
			// lowercase names.
			grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = property, HeaderText = header });
		}

		private void AddPage(string text, Control content)
		{
			TabPage page = new TabPage(text);
			page.Controls.Add(content);
			tabControl.TabPages.Add(page);
		}

		/// <summary>
		/// Reads the media plans, contractors and bills again.
		/// </summary>
		public void RefreshAll()
		{
			List<MediaPlan> mediaPlans = DataAccessor.GetMediaPlans();
			// When CheckPermission denies Rights.AccessOnlyOwnMediaplansPermission, without
			// showing a warning, only plans whose ContainsOwner accepts the user's id stay in the
			// list.
			if (!CheckPermission(Rights.AccessOnlyOwnMediaplansPermission, false))
				mediaPlans = mediaPlans.FindAll(mp => mp.ContainsOwner(LogginUserId));
			// Replacing each DataSource rebinds its grid, so after any refresh the current row
			// returns to the grid's first row.
			mediaPlansGrid.DataSource = mediaPlans;
			covenanteesGrid.DataSource = DataAccessor.GetCovenantees();
			accountsGrid.DataSource = DataAccessor.CreateAccountsTableView(-1);
		}

		/// <summary>
		/// Makes the row the grid's current (and so selected) row, when the grid has it.
		/// </summary>
		public static void SetCurrentGridRow(DataGridView grid, int rowIndex)
		{
			// A negative or too-large index does nothing instead of throwing.
			if (rowIndex < 0 || rowIndex >= grid.Rows.Count)
				return;
			// The first visible cell is chosen because setting CurrentCell to a hidden cell throws
			// InvalidOperationException.
			foreach (DataGridViewCell cell in grid.Rows[rowIndex].Cells)
				if (cell.Visible)
				{
					grid.CurrentCell = cell;
					return;
				}
		}

		private static T Selected<T>(DataGridView grid) where T : class
		{
			// Gives null both when no row is current and when the row's bound item is not a T.
			return grid.CurrentRow == null ? null : grid.CurrentRow.DataBoundItem as T;
		}

		private Account SelectedAccount()
		{
			DataRowView row = Selected<DataRowView>(accountsGrid);
			// The bills grid is bound to a DataView, so the row gives only the "id" column. The
			// full Account is read from the database by that id.
			return row == null ? null : DataAccessor.GetAccount((int)row["id"]);
		}

		private void ShowCovenanteeForm(Covenantee covenantee, bool readOnly)
		{
			using (CovenanteeForm form = new CovenanteeForm(this, covenantee, readOnly))
				if (form.ShowDialog(this) == DialogResult.OK)
					RefreshAll();
		}

		private void AddCovenantee()
		{
			ShowCovenanteeForm(new Covenantee(), false);
		}

		/// <summary>
		/// Another manager's contractor opens read-only for a user who may edit only his own.
		/// </summary>
		private void EditCovenantee()
		{
			Covenantee covenantee = Selected<Covenantee>(covenanteesGrid);
			if (covenantee == null)
				return;
			// For example, a user without ObjectsToAllEditPermission who opens a contractor whose
			// ResponsibleManager has a different Id, or none at all, gets a read-only form. The
			// manager himself gets an editable one.
			bool readOnly = !CheckPermission(Rights.ObjectsToAllEditPermission, false) &&
				(covenantee.ResponsibleManager == null || covenantee.ResponsibleManager.Id != LogginUserId);
			// The form receives a fresh copy read by Id, not the grid's bound object.
			ShowCovenanteeForm(DataAccessor.GetCovenantee(covenantee.Id), readOnly);
		}

		/// <summary>
		/// Asks for confirmation, deletes, and tells the refusal when the database keeps the object.
		/// </summary>
		private void ConfirmAndDelete(string confirmation, string refusal, Func<bool> delete, string log)
		{
			if (MessageBox.Show(this, confirmation, Resources.Str_Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return;
			// A false result from the delegate means the database kept the object. In that case
			// the refusal text is shown, and nothing is logged or refreshed.
			if (!delete())
			{
				MessageBox.Show(this, refusal, Resources.Str_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// The log entry is written only after a successful delete.
			WriteLog(log, Actions.DELETE);
			RefreshAll();
		}

		private void DeleteCovenantee()
		{
			Covenantee covenantee = Selected<Covenantee>(covenanteesGrid);
			if (covenantee != null)
				ConfirmAndDelete(Resources.Str_CovenanteeRemoveConfirmation, Resources.Str_CannotDeleteCovenanteeWithMediaPlans, () => DataAccessor.DeleteCovenantee(covenantee),
					string.Format("@ Remove contractor @ Contractor={0}({1})", covenantee.Id, covenantee.Name));
		}

		/// <summary>
		/// A new bill for the media plan, or the contractor, that is selected on the page shown.
		/// </summary>
		private void AddAccount()
		{
			BillForm form;
			// Index 0 is the media plans page and index 1 the contractors page, following the
			// AddPage order in the constructor. A page with no current row falls through to a bill
			// with no preset media plan or contractor.
			if (tabControl.SelectedIndex == 0 && Selected<MediaPlan>(mediaPlansGrid) != null)
				form = new BillForm(this, Selected<MediaPlan>(mediaPlansGrid), this);
			else if (tabControl.SelectedIndex == 1 && Selected<Covenantee>(covenanteesGrid) != null)
				form = new BillForm(this, Selected<Covenantee>(covenanteesGrid), this);
			else
				form = new BillForm(this, this);
			using (form)
				if (form.ShowDialog(this) == DialogResult.OK)
					RefreshAll();
		}

		private void EditAccount()
		{
			Account account = SelectedAccount();
			if (account == null)
				return;
			// Unlike the contractor form, the grids are refreshed whatever result the dialog
			// returns.
			using (BillForm form = new BillForm(this, account, this))
				form.ShowDialog(this);
			RefreshAll();
		}

		private void DeleteAccount()
		{
			Account account = SelectedAccount();
			if (account != null)
				ConfirmAndDelete(Resources.Str_AccountRemoveConfirmation, Resources.Str_AccountDontRemoveUsedPayments, () => DataAccessor.DeleteAccount(account),
					string.Format("@ Delete bill @ BillId={0}, BillNumber={1}", account.Id, account.Number));
		}

		private void ShowOpenedMediaPlans()
		{
			// Lists only the media plans that GetLockedMediaPlans returns for this Workplace.
			using (OpenedMediaplansForm form = new OpenedMediaplansForm(DataAccessor.GetLockedMediaPlans(Workplace)))
				form.ShowDialog(this);
		}

		#endregion
	}
}
