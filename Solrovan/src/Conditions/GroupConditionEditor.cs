using System;
using System.Windows.Forms;
using Solrovan.Base;
using Solrovan.Serialization;

namespace Solrovan.Conditions
{
    /// <summary>
    /// Edits one ConditionGroup: a header with the move and remove buttons, "Add condition",
    /// "Add group" and the group's next operator, then one row a node in tblNodes. A row is a
    /// CalcExpressionSet for an expression and a nested GroupConditionEditor for a group. As
    /// ViewElement expects, each row stands in column 0 at the row of its index in Group.Nodes,
    /// in the same order in tblNodes.Controls.
    /// </summary>
    public class GroupConditionEditor : ViewElement
    {
        /// <summary>
        /// Width of the header and of the expression rows.
        /// </summary>
        public static int FixedWidth = 510;

        private bool varTableEnabled = true;

        public GroupConditionEditor()
        {
            InitializeComponent();
        }

        #region Properties
        public ConditionGroup Group
        {
            get { return (ConditionGroup)condition_item; }
            set
            {
                condition_item = value;
                ResetRows();
            }
        }

        /// <summary>
        /// The rows are built again, so each one gets the new table.
        /// </summary>
        public override SerDictionary<string, VariableDescription> VarTypesTable
        {
            get { return base.VarTypesTable; }
            set
            {
                if (varTypesTable == value) return;
                base.VarTypesTable = value;
                ResetRows();
            }
        }

        /// <summary>
        /// False leaves the group read-only: its rows and its add buttons are disabled.
        /// </summary>
        public bool VarTableEnabled
        {
            get { return varTableEnabled; }
            set
            {
                varTableEnabled = value;
                tblNodes.Enabled = value;
                btnAddExpression.Enabled = btnAddGroup.Enabled = value && (Group != null);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// True when every expression row, nested groups included, is complete.
        /// </summary>
        public bool GetIsCorrect()
        {
            foreach (Control row in tblNodes.Controls)
            {
                if (row is GroupConditionEditor && !((GroupConditionEditor)row).GetIsCorrect())
                    return false;
                if (row is IIsCorrect && !((IIsCorrect)row).IsCorrect)
                    return false;
            }
            return true;
        }

        private void ResetRows()
        {
            tblNodes.SuspendLayout();
            // The rows are not disposed: each expression keeps its editor control, which a row
            // built again takes over.
            tblNodes.Controls.Clear();
            if (Group != null)
            {
                // The root group joins nothing, so it keeps None.
                if (Group.Parent != null && cmbLogicNext.Items.Contains(Group.NextOperation))
                    cmbLogicNext.SelectedItem = Group.NextOperation;
                foreach (ConditionItem item in Group.Nodes)
                    AddRow(item);
            }
            VarTableEnabled = varTableEnabled;
            tblNodes.ResumeLayout();
            UpdateRows();
            UpdateEnabled();
        }

        private void AddRow(ConditionItem item)
        {
            ViewElement row;
            if (item is ConditionGroup)
            {
                GroupConditionEditor group_editor = new GroupConditionEditor();
                group_editor.BorderStyle = BorderStyle.FixedSingle;
                group_editor.VarTypesTable = varTypesTable;
                group_editor.Group = (ConditionGroup)item;
                row = group_editor;
            }
            else
                row = new CalcExpressionSet(varTypesTable, (ConditionExpression)item);
            tblNodes.Controls.Add(row, 0, tblNodes.Controls.Count);
        }

        /// <summary>
        /// Puts each row at the row of its index, after a removal too, and refreshes its first,
        /// last and operator state.
        /// </summary>
        private void UpdateRows()
        {
            for (int i = 0; i < tblNodes.Controls.Count; i++)
            {
                tblNodes.SetCellPosition(tblNodes.Controls[i], new TableLayoutPanelCellPosition(0, i));
                ((ViewElement)tblNodes.Controls[i]).UpdateEnabled();
            }
        }

        /// <summary>
        /// A new node is last, so it joins nothing; the node before it gets And.
        /// </summary>
        private void AddNode(ConditionItem item)
        {
            if (Group == null) return;
            item.NextOperation = ELogicOperarions.None;
            Group.Add(item);
            AddRow(item);
            UpdateRows();
        }
        #endregion

        #region Events
        private void btnAddExpression_Click(object sender, EventArgs e)
        {
            AddNode(new ConditionExpression());
        }

        private void btnAddGroup_Click(object sender, EventArgs e)
        {
            AddNode(new ConditionGroup());
        }

        private void tblNodes_ControlRemoved(object sender, ControlEventArgs e)
        {
            UpdateRows();
        }
        #endregion

        private Panel panHeader;
        private Button btnAddExpression;
        private Button btnAddGroup;
        private TableLayoutPanel tblNodes;

        private void InitializeComponent()
        {
            this.panHeader = new System.Windows.Forms.Panel();
            this.btnAddExpression = new System.Windows.Forms.Button();
            this.btnAddGroup = new System.Windows.Forms.Button();
            this.tblNodes = new System.Windows.Forms.TableLayoutPanel();
            this.panHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnUp
            // 
            this.btnUp.Location = new System.Drawing.Point(2, 2);
            // 
            // btnDown
            // 
            this.btnDown.Location = new System.Drawing.Point(2, 14);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(28, 2);
            // 
            // cmbLogicNext
            // 
            this.cmbLogicNext.Location = new System.Drawing.Point(378, 3);
            // 
            // btnAddExpression
            // 
            this.btnAddExpression.Location = new System.Drawing.Point(60, 2);
            this.btnAddExpression.Name = "btnAddExpression";
            this.btnAddExpression.Size = new System.Drawing.Size(100, 23);
            this.btnAddExpression.TabIndex = 4;
            this.btnAddExpression.Text = "Add condition";
            this.btnAddExpression.UseVisualStyleBackColor = true;
            this.btnAddExpression.Click += new System.EventHandler(this.btnAddExpression_Click);
            // 
            // btnAddGroup
            // 
            this.btnAddGroup.Location = new System.Drawing.Point(164, 2);
            this.btnAddGroup.Name = "btnAddGroup";
            this.btnAddGroup.Size = new System.Drawing.Size(90, 23);
            this.btnAddGroup.TabIndex = 5;
            this.btnAddGroup.Text = "Add group";
            this.btnAddGroup.UseVisualStyleBackColor = true;
            this.btnAddGroup.Click += new System.EventHandler(this.btnAddGroup_Click);
            // 
            // panHeader
            // 
            this.panHeader.Controls.Add(this.btnUp);
            this.panHeader.Controls.Add(this.btnDown);
            this.panHeader.Controls.Add(this.btnRemove);
            this.panHeader.Controls.Add(this.btnAddExpression);
            this.panHeader.Controls.Add(this.btnAddGroup);
            this.panHeader.Controls.Add(this.cmbLogicNext);
            this.panHeader.Location = new System.Drawing.Point(0, 0);
            this.panHeader.Name = "panHeader";
            this.panHeader.Size = new System.Drawing.Size(FixedWidth, 28);
            this.panHeader.TabIndex = 0;
            // 
            // tblNodes
            // 
            this.tblNodes.AutoSize = true;
            this.tblNodes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tblNodes.ColumnCount = 1;
            this.tblNodes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblNodes.Location = new System.Drawing.Point(16, 28);
            this.tblNodes.Name = "tblNodes";
            this.tblNodes.RowCount = 0;
            this.tblNodes.Size = new System.Drawing.Size(FixedWidth, 0);
            this.tblNodes.TabIndex = 1;
            this.tblNodes.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.tblNodes_ControlRemoved);
            // 
            // GroupConditionEditor
            // 
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.panHeader);
            this.Controls.Add(this.tblNodes);
            this.MinimumSize = new System.Drawing.Size(FixedWidth, 53);
            this.Name = "GroupConditionEditor";
            this.panHeader.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
