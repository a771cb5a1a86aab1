/*
 * A plugin window that shows the active matrix. CreateChildWnd binds the panel to
 * RouterMatrixManager's active matrix control and subscribes to its state changes. ShowMatrixState
 * rebuilds the route grid from the matrix's lists, and Shutdown removes the subscription. State
 * changes are posted to the UI thread. Each toolbar dialog is modal and disposed on return. Route
 * edits are sent to the matrix rather than written into the grid.
 */
using System;
using System.Windows.Forms;
using MatrixTypes;
using RouterManualControl.CommonForms;
using RouterManualControl.CustomForms;
using RouterManualControl.Layout;
using Solrovan.Plugins;

namespace RouterManualControl
{
    /// <summary>
    /// Главная панель ручного управления матрицей: the routes of the active matrix, a row for each
    /// output (a double-click edits the route), the level indicator of each input, and the macro,
    /// view and date dialogs on its toolbar.
    /// </summary>
    [DependsFrom(typeof(RouterMatrixManager))]
    public class RouterManualPanel : UserControl, IBasePlugin, IWindowPlugin
    {
        private readonly ToolStrip Toolbar = new ToolStrip();
        private readonly ToolStripLabel DateLabel = new ToolStripLabel();
        private readonly DataGridView RoutesGridView = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, MultiSelect = false,
            AllowUserToAddRows = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private readonly FlowLayoutPanel IndicatorsPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 210, AutoScroll = true };
        /// <summary>
        /// One settings object shared by all indicator controls.
        /// </summary>
        private readonly IndicatorSettings indicatorGroupSettings = new IndicatorSettings();
        /// <summary>
        /// Passed to the view dialog; after OK, ShowMatrixState reads its ViewDirection again.
        /// </summary>
        private readonly MatrixUISettings uiSettings = new MatrixUISettings();
        private DateTime selectedDate = DateTime.Today;
        private IMatrixControl matrix;

        public RouterManualPanel()
        {
            // Two columns: ShowMatrixState sets their header texts, and each Rows.Add puts two
            // values into them.
            RoutesGridView.ColumnCount = 2;
            RoutesGridView.CellDoubleClick += OnRouteDoubleClick;
            Toolbar.Items.Add("Macros", null, OnMacrosClick);
            Toolbar.Items.Add("View", null, OnViewClick);
            Toolbar.Items.Add("Date", null, OnDateClick);
            Toolbar.Items.Add(DateLabel);
            DateLabel.Text = selectedDate.ToShortDateString();
            // The Fill grid is added first so that it is docked last: the toolbar takes the top,
            // the indicators the bottom 210 pixels, and the grid the rest.
            Controls.AddRange(new Control[] { RoutesGridView, IndicatorsPanel, Toolbar });
        }

        #region Plugin

        public void SetSite(IPluginSite site)
        {
        }

        public void Shutdown()
        {
            if (matrix != null)
                matrix.OnMatrixStateChanged -= OnMatrixStateChanged;
        }

        public bool CreateChildWnd(object parent_window)
        {
            // The matrix is read once, at window creation, and the panel is not bound again later;
            // if none is active yet, the toolbar stays disabled and the panel stays empty. The
            // parent must be a Control, and the host passes a TabPage.
            matrix = RouterMatrixManager.MatrixManager.ActiveMatrixControl;
            Toolbar.Enabled = matrix != null;
            if (matrix != null)
                matrix.OnMatrixStateChanged += OnMatrixStateChanged;
            ((Control)parent_window).Controls.Add(this);
            return true;
        }

        public void SetWindowPosSize(int x, int y, int cx, int cy)
        {
            SetBounds(x, y, cx, cy);
        }

        public bool CanDestroyWindow()
        {
            return true;
        }

        public void DestroyWindow()
        {
            // Dispose does not remove the state-change subscription; Shutdown does that. After
            // disposal IsHandleCreated is false, so a later event is dropped.
            Dispose();
        }

        #endregion

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Changes reported before the handle existed were dropped, so the current state is
            // drawn once the handle is created.
            ShowMatrixState();
        }

        private void OnMatrixStateChanged()
        {
            // BeginInvoke posts the refresh to the UI thread without blocking the thread that
            // raised the event.
            if (IsHandleCreated)
                BeginInvoke((Action)ShowMatrixState);
        }

        /// <summary>
        /// Fills the routes, inputs before outputs in the direct view and after them in the back
        /// view, and the indicators once the inputs are known.
        /// </summary>
        private void ShowMatrixState()
        {
            if (matrix == null)
                return;
            bool direct = uiSettings.ViewDirection == MainPanelViewDirection.Direct;
            RoutesGridView.Columns[0].HeaderText = direct ? "Input" : "Output";
            RoutesGridView.Columns[1].HeaderText = direct ? "Output" : "Input";
            // The grid is rebuilt from scratch each time, with one row per output in the matrix's
            // order.
            RoutesGridView.Rows.Clear();
            foreach (MatrixPin output in matrix.OutputPins)
            {
                // An output without a route shows an empty input and keeps a null InputPin in its
                // Tag.
                Commutation route = matrix.Commutations.Find(item => item.OutputPin.Id == output.Id);
                string input = route == null ? "" : route.InputPin.UserName;
                int row = direct ? RoutesGridView.Rows.Add(input, output.UserName) : RoutesGridView.Rows.Add(output.UserName, input);
                // The Tag is a new Commutation, not the matrix's own, so the editor changes only
                // this copy. For example, input Mic 1 routed to output Out 2 gives the row (Mic 1,
                // Out 2) in the direct view and (Out 2, Mic 1) in the back view.
                RoutesGridView.Rows[row].Tag = new Commutation { InputPin = route == null ? null : route.InputPin, OutputPin = output };
            }
            // Indicator controls are made only while the panel is empty. With no inputs yet, none
            // are made and the next call tries again. Once made, they stay even if
            // matrix.Indicators is replaced.
            if (IndicatorsPanel.Controls.Count == 0)
                foreach (IIndicatorData indicator in matrix.Indicators)
                    IndicatorsPanel.Controls.Add(new IndicatorlViewCtrl(28, indicator, indicatorGroupSettings));
        }

        private void OnRouteDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the header row gives a row index of -1.
            if (e.RowIndex < 0)
                return;
            Commutation commutation = (Commutation)RoutesGridView.Rows[e.RowIndex].Tag;
            // On OK the edited copy is sent to the matrix; the grid changes only when the matrix
            // reports its new state.
            using (EditCommutation editor = new EditCommutation(commutation, matrix.OutputPins, matrix.InputPins))
                if (editor.ShowDialog(this) == DialogResult.OK)
                    matrix.SetCommutation(commutation);
        }

        /// <summary>
        /// The macros are loaded again from the matrix, under the wait dialog, before they are shown.
        /// </summary>
        private void OnMacrosClick(object sender, EventArgs e)
        {
            // Any result but OK keeps the macros dialog from opening.
            using (AsyncRequestForm loading = new AsyncRequestForm(matrix.MacrosManager))
                if (loading.ShowDialog(this) != DialogResult.OK)
                    return;
            using (MacrosSettings macros = new MacrosSettings(this, matrix))
                macros.ShowDialog(this);
        }

        private void OnViewClick(object sender, EventArgs e)
        {
            using (RouterManualUISettings view = new RouterManualUISettings(uiSettings))
                if (view.ShowDialog(this) == DialogResult.OK)
                    ShowMatrixState();
        }

        private void OnDateClick(object sender, EventArgs e)
        {
            using (DateSelector dateSelector = new DateSelector())
            {
                // The selector starts from the current date, and Cancel keeps it.
                dateSelector.SelectedDateTime = selectedDate;
                if (dateSelector.ShowDialog(this) != DialogResult.OK)
                    return;
                selectedDate = dateSelector.SelectedDateTime;
                DateLabel.Text = selectedDate.ToShortDateString();
            }
        }
    }
}
