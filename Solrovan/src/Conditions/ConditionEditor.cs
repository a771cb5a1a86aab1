/*
 * Hosts a single GroupConditionEditor in the second panel of a docked SplitContainer whose first
 * panel is collapsed. Assigning a Condition hands that condition's variable types table and root
 * group to the inner editor. Correctness and the variable-table switch are read from and written
 * to that inner editor, so this control holds no validation logic of its own.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Solrovan.Conditions
{
	public class ConditionEditor : UserControl
	{
		private Condition condition = null;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public ConditionEditor()
		{
			InitializeComponent();

			// After the designer layout, the inner editor's width is reset to its FixedWidth
			// constant, replacing the 510 pixel width set in InitializeComponent.
			GroupConditionEditor.Width = Solrovan.Conditions.GroupConditionEditor.FixedWidth;
			SetStyle(ControlStyles.ResizeRedraw, false);
			SetStyle(ControlStyles.Opaque, true);
			SetStyle(ControlStyles.UserPaint
				   | ControlStyles.AllPaintingInWmPaint
				   | ControlStyles.DoubleBuffer, false);
		}

		private void RefreshData()
		{
			// A null condition returns early, so the inner editor keeps whatever table and group
			// it was last given.
			if (this.Condition == null)
				return;
			GroupConditionEditor.VarTypesTable = Condition.VarTypesTable;
			GroupConditionEditor.Group = Condition.Group;
		}

		private bool GetIsCorrect()
		{
			return this.GroupConditionEditor.GetIsCorrect();
		}

		[Browsable(false)]
		public bool IsCorrect
        {
            get
            {
				return GetIsCorrect();
            }
        }

		[Browsable(true)]
		public bool VarTableEnabled
        {
            get
            {
				return GroupConditionEditor.VarTableEnabled;
            }
            set
            {
				GroupConditionEditor.VarTableEnabled = value;
			}
        }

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

        #region Active properties.

        /// <summary>
        /// Get/Set редактируемое условие.
        /// </summary>
        [Browsable(false)]
		public Condition Condition
		{
			get { return condition; }
			set
			{
				// Reassigning the same instance skips RefreshData, so changes made inside that
				// Condition are not pushed to the inner editor this way.
				if (condition == value)
					return;
				condition = value;

				RefreshData();
			}
		}
		#endregion

		private SplitContainer splitContainer1;
		private GroupConditionEditor GroupConditionEditor;

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.GroupConditionEditor = new Solrovan.Conditions.GroupConditionEditor();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Panel1Collapsed = true;
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.AutoScroll = true;
			this.splitContainer1.Panel2.Controls.Add(this.GroupConditionEditor);
			this.splitContainer1.Size = new System.Drawing.Size(638, 422);
			this.splitContainer1.SplitterDistance = 186;
			this.splitContainer1.TabIndex = 0;
			// 
			// GroupConditionEditor
			// 
			this.GroupConditionEditor.AutoSize = true;
			this.GroupConditionEditor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.GroupConditionEditor.Group = null;
			this.GroupConditionEditor.IsBegin = false;
			this.GroupConditionEditor.IsEnd = true;
			this.GroupConditionEditor.Location = new System.Drawing.Point(0, 0);
			this.GroupConditionEditor.MinimumSize = new System.Drawing.Size(510, 53);
			this.GroupConditionEditor.Name = "GroupConditionEditor";
			this.GroupConditionEditor.Size = new System.Drawing.Size(510, 53);
			this.GroupConditionEditor.TabIndex = 0;
			this.GroupConditionEditor.VarTableEnabled = true;
			this.GroupConditionEditor.VarTypesTable = null;
			// 
			// ConditionEditor
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.splitContainer1);
			this.Name = "ConditionEditor";
			this.Size = new System.Drawing.Size(638, 422);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.Panel2.PerformLayout();
			this.splitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
