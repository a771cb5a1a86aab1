/*
 * A WinForms row that edits one ConditionExpression. cmbVariables lists the keys of VarTypesTable.
 * Choosing a key lets the selection handler attach a CalcExpression subclass that fits that
 * variable's type. ResetControl then puts that calc's editor control into tblMain and syncs both
 * combos from the expression. Setting VarTypesTable only refills the list, while setting
 * ConditionExpression rebuilds the row, so the table has to be set first. IsCorrect is only
 * recomputed by the variable-selection handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Solrovan.Base;
using Solrovan.Serialization;

namespace Solrovan.Conditions
{
    /// <summary>
    /// One row of the editor for a single ConditionExpression: variable picker, a type-specific
    /// editor control and the next-operation combo. The background stays coral while IsCorrect is
    /// false.
    /// </summary>
    public class CalcExpressionSet : ViewElement, IIsCorrect
	{
		/// <summary>
		/// The editor currently hosted in tblMain, kept so the next rebuild can remove it before
		/// adding another.
		/// </summary>
		private Control type_varset_control;
		/// <summary>
		/// Re-entry guard for ResetControl, set for the length of one rebuild.
		/// </summary>
		private bool isResetControl = false;
		/// <summary>
		/// Starts false, so a new row is coral until a variable of a supported type is chosen.
		/// </summary>
		private bool isCorrect = false;

		private System.ComponentModel.IContainer components;

		public CalcExpressionSet()
		{
			InitializeComponent();
		}

		public CalcExpressionSet(SerDictionary<string, VariableDescription> var_table, ConditionExpression condition_expression) : this()
		{
			// The table is set before the expression because ResetControl needs the combo filled
			// and looks up the variable's type in the table.
			VarTypesTable = var_table;
			ConditionExpression = condition_expression;
		}

		private void ResetComboBox()
		{
			// The old names are cleared so a new table replaces the list instead of adding to it.
			cmbVariables.Items.Clear();
			if (varTypesTable == null)
				return;
			foreach (string s in varTypesTable.Keys)
			{
				cmbVariables.Items.Add(s);
			}
		}

		/// <summary>
		/// Rebuilds the editor slot from ConditionExpression. Setting cmbVariables.SelectedItem
		/// below raises SelectedIndexChanged, which calls back into this method, so isResetControl
		/// blocks that nested rebuild.
		/// </summary>
		private void ResetControl()
		{
			// Colour is updated before the re-entry guard, so nested calls still repaint it.
			this.BackColor = this.IsCorrect ? System.Drawing.SystemColors.Control : System.Drawing.Color.Coral;
			if (isResetControl)
				return;
			isResetControl = true;

			// The old editor is removed before a new one is looked up, so at most one editor sits
			// in the row.
			if (type_varset_control != null)
				this.tblMain.Controls.Remove(type_varset_control);
			if (ConditionExpression != null)
				if (ConditionExpression != null)
				{
					if (ConditionExpression.Calc != null)
					{
						type_varset_control = ConditionExpression.Calc.ExpEditorUserControl;
						// With no editor control, the guard is released and the row stays empty,
						// because the old editor was already removed above.
						if (type_varset_control == null)
						{
							isResetControl = false;
							return;
						}
						// This raises cmbVariables_SelectedIndexChanged, which may swap Calc for a
						// new instance.
						this.cmbVariables.SelectedItem = ConditionExpression.VarName;

						// Setting this raises cmbLogicNext_SelectedIndexChanged, which writes the
						// same value back to the expression.
						cmbLogicNext.SelectedItem = ConditionExpression.NextOperation;
						// If VarName is not among the combo items, the selection stays null, so
						// the calc is dropped and the row is left without an editor.
						if(this.cmbVariables.SelectedItem == null)
                        {
							type_varset_control = null;
							ConditionExpression.Calc = null;
							isResetControl = false;
							// This call runs with Calc null and no stored editor, so it only
							// repaints and releases the guard.
							ResetControl();
							return;
                        }
						// VarName is now a selected combo item, so it is a key of the table the
						// combo was filled from.
						Type t = VarTypesTable[ConditionExpression.VarName].Type;
						// Enum editors need the concrete enum type before the expression is shown.
						if (ConditionExpression.Calc.ExpEditorUserControl is EnumCalcExpressionUserControl && t.IsEnum)
						{
							((EnumCalcExpressionUserControl)(ConditionExpression.Calc.ExpEditorUserControl)).SetEnumType(t);
						}
						// Passes the owning expression into the editor so it shows the saved
						// settings; the back-link comes from the ConditionExpression.Calc setter.
						ConditionExpression.Calc.ExpEditorUserControl.Expression = ConditionExpression.Calc.ConditionExpression;
						tblMain.Controls.Add(type_varset_control);
					}
				}
			isResetControl = false;
		}

		public ConditionExpression ConditionExpression
		{
			// condition_item comes from the base class, and this cast assumes it holds a
			// ConditionExpression.
			get { return (ConditionExpression) condition_item; }
			set
			{
				condition_item = value;
				ResetControl();
			}
		}

		public override SerDictionary<string, VariableDescription> VarTypesTable
		{
			get
			{
				return base.VarTypesTable;
			}
			set
			{
				base.VarTypesTable = value;
				// Only the list is refilled; the current editor is not rebuilt.
				ResetComboBox();
			}
		}

		public bool IsCorrect { get => isCorrect; }

		/// <summary>
		/// Picks the CalcExpression subclass for the chosen variable's type. An existing Calc of
		/// the right subclass is kept, so reselecting a variable of the same type keeps its
		/// comparison settings.
		/// </summary>
		private void cmbVariables_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Cleared first, so early returns and unsupported types leave the row marked
			// incorrect.
			isCorrect = false;
			if (varTypesTable == null || ConditionExpression == null)
				return;
			string varname = (string)cmbVariables.SelectedItem;
			// Example: with an int variable and an existing StringCalcExpression, the checks below
			// replace it with a new IntegerCalcExpression, and the string settings are lost.
			Type t = varTypesTable[varname].Type;
			ConditionExpression exp = ConditionExpression;
			if (exp != null)
			{
				bool set = false;
				if (t == typeof(string))
				{
					set = true;
					if (exp.Calc == null || exp.Calc.GetType() != typeof(VariablesTypesComponents.StringCalcExpression))
					{
						exp.Calc = new VariablesTypesComponents.StringCalcExpression();
					}
				}
				if (t == typeof(bool))
				{
					set = true;
					if (exp.Calc == null || exp.Calc.GetType() != typeof(VariablesTypesComponents.BooleanCalcExpression))
					{
						exp.Calc = new VariablesTypesComponents.BooleanCalcExpression();
					}
				}
				if (t == typeof(int))
				{
					set = true;
					if (exp.Calc == null || exp.Calc.GetType() != typeof(VariablesTypesComponents.IntegerCalcExpression))
					{
						exp.Calc = new VariablesTypesComponents.IntegerCalcExpression();
					}
				}
				if (t == typeof(uint))
				{
					set = true;
					if (exp.Calc == null || exp.Calc.GetType() != typeof(VariablesTypesComponents.UIntegerCalcExpression))
					{
						exp.Calc = new VariablesTypesComponents.UIntegerCalcExpression();
					}
				}
				if (t == typeof(long))
				{
					set = true;
					if (exp.Calc == null || exp.Calc.GetType() != typeof(VariablesTypesComponents.LongCalcExpression))
					{
						exp.Calc = new VariablesTypesComponents.LongCalcExpression();
					}
				}
				if (t == typeof(float))
				{
					set = true;
					if (exp.Calc == null || exp.Calc.GetType() != typeof(VariablesTypesComponents.FloatCalcExpression))
					{
						exp.Calc = new VariablesTypesComponents.FloatCalcExpression();
					}
				}
				if (t == typeof(double))
				{
					set = true;
					if (exp.Calc == null || exp.Calc.GetType() != typeof(VariablesTypesComponents.DoubleCalcExpression))
					{
						exp.Calc = new VariablesTypesComponents.DoubleCalcExpression();
					}
				}
				if (t == typeof(DateTime))
				{
					set = true;
					if (exp.Calc == null || exp.Calc.GetType() != typeof(VariablesTypesComponents.DateTimeCalcExpression))
					{
						exp.Calc = new VariablesTypesComponents.DateTimeCalcExpression();
					}
				}
				// Any enum passes IsEnum, so a new editor must be told the concrete enum type.
				if (t.IsEnum)
				{
					set = true;
					if (exp.Calc == null || exp.Calc.GetType() != typeof(VariablesTypesComponents.EnumCalcExpression))
					{
						exp.Calc = new VariablesTypesComponents.EnumCalcExpression();
						((EnumCalcExpressionUserControl)(exp.Calc.ExpEditorUserControl)).SetEnumType(t);
					}
				}
				// VarName changes only when the type matched one of the supported kinds.
				if (set)
				{
					exp.VarName = varname;
					isCorrect = true;
				}
			}
			// When this handler was raised from inside ResetControl, the guard makes this call
			// only repaint.
			ResetControl();
		}

		private void cmbLogicNext_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (ConditionExpression == null || cmbLogicNext.SelectedItem == null)
				return;
			// The cast assumes the combo items are ELogicOperarions values.
			ConditionExpression.NextOperation = (ELogicOperarions)cmbLogicNext.SelectedItem;
		}

		private void udMove_SelectedItemChanged(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// components holds designer-created components and is only disposed when Dispose
				// is called with disposing true.
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		Panel panButtons;
		private TableLayoutPanel tblMain;
		private ComboBox cmbVariables;

		private void InitializeComponent()
		{
			this.tblMain = new System.Windows.Forms.TableLayoutPanel();
			this.cmbVariables = new System.Windows.Forms.ComboBox();
			this.panButtons = new System.Windows.Forms.Panel();
			this.tblMain.SuspendLayout();
			this.panButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnRemove
			// 
			this.btnRemove.Location = new System.Drawing.Point(35, 0);
			this.btnRemove.Margin = new System.Windows.Forms.Padding(4);
			this.btnRemove.Size = new System.Drawing.Size(33, 28);
			// 
			// btnDown
			// 
			this.btnDown.Location = new System.Drawing.Point(0, 15);
			this.btnDown.Margin = new System.Windows.Forms.Padding(4);
			this.btnDown.Size = new System.Drawing.Size(33, 14);
			// 
			// btnUp
			// 
			this.btnUp.Margin = new System.Windows.Forms.Padding(4);
			this.btnUp.Size = new System.Drawing.Size(33, 14);
			// 
			// cmbLogicNext
			// 
			this.cmbLogicNext.Location = new System.Drawing.Point(343, 4);
			this.cmbLogicNext.Margin = new System.Windows.Forms.Padding(4);
			this.cmbLogicNext.Size = new System.Drawing.Size(71, 25);
			this.cmbLogicNext.SelectedIndexChanged += new System.EventHandler(this.cmbLogicNext_SelectedIndexChanged);
			// 
			// tblMain
			// 
			this.tblMain.ColumnCount = 4;
			this.tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 38F));
			this.tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 62F));
			this.tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
			this.tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
			this.tblMain.Controls.Add(this.cmbVariables, 0, 0);
			this.tblMain.Controls.Add(this.cmbLogicNext, 2, 0);
			this.tblMain.Controls.Add(this.panButtons, 3, 0);
			this.tblMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tblMain.Location = new System.Drawing.Point(0, 0);
			this.tblMain.Margin = new System.Windows.Forms.Padding(4);
			this.tblMain.Name = "tblMain";
			this.tblMain.RowCount = 1;
			this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tblMain.Size = new System.Drawing.Size(510, 37);
			this.tblMain.TabIndex = 0;
			this.tblMain.Controls.SetChildIndex(this.panButtons, 0);
			this.tblMain.Controls.SetChildIndex(this.cmbLogicNext, 0);
			this.tblMain.Controls.SetChildIndex(this.cmbVariables, 0);
			// 
			// cmbVariables
			// 
			this.cmbVariables.Dock = System.Windows.Forms.DockStyle.Top;
			this.cmbVariables.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbVariables.FormattingEnabled = true;
			this.cmbVariables.Location = new System.Drawing.Point(4, 4);
			this.cmbVariables.Margin = new System.Windows.Forms.Padding(4);
			this.cmbVariables.Name = "cmbVariables";
			this.cmbVariables.Size = new System.Drawing.Size(121, 24);
			this.cmbVariables.TabIndex = 0;
			this.cmbVariables.SelectedIndexChanged += new System.EventHandler(this.cmbVariables_SelectedIndexChanged);
			// 
			// panButtons
			// 
			this.panButtons.Controls.Add(this.btnDown);
			this.panButtons.Controls.Add(this.btnUp);
			this.panButtons.Controls.Add(this.btnRemove);
			this.panButtons.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panButtons.Location = new System.Drawing.Point(423, 4);
			this.panButtons.Margin = new System.Windows.Forms.Padding(4);
			this.panButtons.Name = "panButtons";
			this.panButtons.Size = new System.Drawing.Size(83, 29);
			this.panButtons.TabIndex = 2;
			// 
			// CalcExpressionSet
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Coral;
			this.Controls.Add(this.tblMain);
			this.Margin = new System.Windows.Forms.Padding(5);
			this.MinimumSize = new System.Drawing.Size(510, 37);
			this.Name = "CalcExpressionSet";
			this.Size = new System.Drawing.Size(510, 37);
			this.tblMain.ResumeLayout(false);
			this.panButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
