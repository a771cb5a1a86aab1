namespace Solrovan.Conditions
{
    partial class StringCalcExpressionUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cmbOperator = new System.Windows.Forms.ComboBox();
            this.txtLogicalExp = new System.Windows.Forms.TextBox();
            this.btnSizing = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.Controls.Add(this.cmbOperator, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtLogicalExp, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnSizing, 2, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(508, 25);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // cmbOperator
            // 
            this.cmbOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOperator.FormattingEnabled = true;
            this.cmbOperator.Items.AddRange(new object[] {
            "In",
            "Not"});
            this.cmbOperator.Location = new System.Drawing.Point(0, 0);
            this.cmbOperator.Margin = new System.Windows.Forms.Padding(0);
            this.cmbOperator.Name = "cmbOperator";
            this.cmbOperator.Size = new System.Drawing.Size(44, 21);
            this.cmbOperator.TabIndex = 1;
            this.cmbOperator.SelectedIndexChanged += new System.EventHandler(this.cmbOperator_SelectedIndexChanged);
            // 
            // txtLogicalExp
            // 
            this.txtLogicalExp.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtLogicalExp.Location = new System.Drawing.Point(50, 0);
            this.txtLogicalExp.Margin = new System.Windows.Forms.Padding(0);
            this.txtLogicalExp.Name = "txtLogicalExp";
            this.txtLogicalExp.Size = new System.Drawing.Size(431, 20);
            this.txtLogicalExp.TabIndex = 2;
            this.txtLogicalExp.Leave += new System.EventHandler(this.txtLogicalExp_Leave);
            // 
            // btnSizing
            // 
            this.btnSizing.Location = new System.Drawing.Point(481, 0);
            this.btnSizing.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
            this.btnSizing.Name = "btnSizing";
            this.btnSizing.Size = new System.Drawing.Size(24, 20);
            this.btnSizing.TabIndex = 3;
            this.btnSizing.Text = "..";
            this.btnSizing.UseVisualStyleBackColor = true;
            this.btnSizing.Click += new System.EventHandler(this.btnSizing_Click);
            // 
            // StringCalcExpressionUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "StringCalcExpressionUserControl";
            this.Size = new System.Drawing.Size(508, 27);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ComboBox cmbOperator;
        private System.Windows.Forms.TextBox txtLogicalExp;
        private System.Windows.Forms.Button btnSizing;
    }
}
