namespace MediaPlanner.Forms
{
	partial class CovenanteeForm
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CovenanteeForm));
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.nameLabel = new System.Windows.Forms.Label();
			this.nameTextBox = new System.Windows.Forms.TextBox();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.organizationsGrid = new Solrovan.Helpers.NewRowDataGridView();
			this.CovenanteeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.organizationNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.covenanteesIdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.responsibleManagerComboBox = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.insertionTime = new System.Windows.Forms.TextBox();
			this.modificationTime = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.contractorBalance = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.TarifficationTabPage = new System.Windows.Forms.TabPage();
			this.UseContractorDiscountCheckBox = new System.Windows.Forms.CheckBox();
			this.DiscountValueTextBox = new System.Windows.Forms.TextBox();
			this.DiscountTypeLabel = new System.Windows.Forms.Label();
			this.DiscountTypeComboBox = new System.Windows.Forms.ComboBox();
			this.DiscountValueLabel = new System.Windows.Forms.Label();
			this.CommonTabPage = new System.Windows.Forms.TabPage();
			this.agencyLabel = new System.Windows.Forms.Label();
			this.agencyTextBox = new System.Windows.Forms.TextBox();
			this.attributesGridView = new Solrovan.Helpers.NewRowDataGridView();
			this.OrganizationColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.IdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.AttributeNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.AttributeValueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.contactsTextBox = new System.Windows.Forms.TextBox();
			this.contactsLabel = new System.Windows.Forms.Label();
			this.organizationsLabel = new System.Windows.Forms.Label();
			this.responsibleManagerLabel = new System.Windows.Forms.Label();
			this.MainTabControl = new System.Windows.Forms.TabControl();
			this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.organizationsGrid)).BeginInit();
			this.TarifficationTabPage.SuspendLayout();
			this.CommonTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.attributesGridView)).BeginInit();
			this.MainTabControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, "okButton");
			this.errorProvider.SetError(this.okButton, resources.GetString("okButton.Error"));
			this.errorProvider.SetIconAlignment(this.okButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("okButton.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.okButton, ((int)(resources.GetObject("okButton.IconPadding"))));
			this.okButton.Name = "okButton";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.OkButton_Click);
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.errorProvider.SetError(this.cancelButton, resources.GetString("cancelButton.Error"));
			this.errorProvider.SetIconAlignment(this.cancelButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cancelButton.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.cancelButton, ((int)(resources.GetObject("cancelButton.IconPadding"))));
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.CancelButton_Click);
			// 
			// nameLabel
			// 
			resources.ApplyResources(this.nameLabel, "nameLabel");
			this.errorProvider.SetError(this.nameLabel, resources.GetString("nameLabel.Error"));
			this.errorProvider.SetIconAlignment(this.nameLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("nameLabel.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.nameLabel, ((int)(resources.GetObject("nameLabel.IconPadding"))));
			this.nameLabel.Name = "nameLabel";
			// 
			// nameTextBox
			// 
			resources.ApplyResources(this.nameTextBox, "nameTextBox");
			this.errorProvider.SetError(this.nameTextBox, resources.GetString("nameTextBox.Error"));
			this.errorProvider.SetIconAlignment(this.nameTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("nameTextBox.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.nameTextBox, ((int)(resources.GetObject("nameTextBox.IconPadding"))));
			this.nameTextBox.Name = "nameTextBox";
			this.nameTextBox.TextChanged += new System.EventHandler(this.NameTextBox_TextChanged);
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			resources.ApplyResources(this.errorProvider, "errorProvider");
			// 
			// organizationsGrid
			// 
			resources.ApplyResources(this.organizationsGrid, "organizationsGrid");
			this.organizationsGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.organizationsGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.organizationsGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.CovenanteeColumn,
			this.organizationNameColumn,
			this.covenanteesIdColumn});
			this.errorProvider.SetError(this.organizationsGrid, resources.GetString("organizationsGrid.Error"));
			this.errorProvider.SetIconAlignment(this.organizationsGrid, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("organizationsGrid.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.organizationsGrid, ((int)(resources.GetObject("organizationsGrid.IconPadding"))));
			this.organizationsGrid.Name = "organizationsGrid";
			this.organizationsGrid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.OrganizationsGrid_CellValueChanged);
			this.organizationsGrid.SelectionChanged += new System.EventHandler(this.OrganizationsGrid_SelectionChanged);
			this.organizationsGrid.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.OrganizationsGrid_UserDeletingRow);
			// 
			// CovenanteeColumn
			// 
			this.CovenanteeColumn.DataPropertyName = "Covenantee";
			resources.ApplyResources(this.CovenanteeColumn, "CovenanteeColumn");
			this.CovenanteeColumn.Name = "CovenanteeColumn";
			// 
			// organizationNameColumn
			// 
			this.organizationNameColumn.DataPropertyName = "Name";
			resources.ApplyResources(this.organizationNameColumn, "organizationNameColumn");
			this.organizationNameColumn.Name = "organizationNameColumn";
			// 
			// covenanteesIdColumn
			// 
			this.covenanteesIdColumn.DataPropertyName = "Covenantee";
			resources.ApplyResources(this.covenanteesIdColumn, "covenanteesIdColumn");
			this.covenanteesIdColumn.Name = "covenanteesIdColumn";
			// 
			// responsibleManagerComboBox
			// 
			resources.ApplyResources(this.responsibleManagerComboBox, "responsibleManagerComboBox");
			this.responsibleManagerComboBox.DisplayMember = "Login";
			this.responsibleManagerComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.errorProvider.SetError(this.responsibleManagerComboBox, resources.GetString("responsibleManagerComboBox.Error"));
			this.responsibleManagerComboBox.FormattingEnabled = true;
			this.errorProvider.SetIconAlignment(this.responsibleManagerComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("responsibleManagerComboBox.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.responsibleManagerComboBox, ((int)(resources.GetObject("responsibleManagerComboBox.IconPadding"))));
			this.responsibleManagerComboBox.Name = "responsibleManagerComboBox";
			this.responsibleManagerComboBox.ValueMember = "Id";
			this.responsibleManagerComboBox.SelectedIndexChanged += new System.EventHandler(this.OnSelectedManagerChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.errorProvider.SetError(this.label1, resources.GetString("label1.Error"));
			this.errorProvider.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
			this.label1.Name = "label1";
			// 
			// insertionTime
			// 
			resources.ApplyResources(this.insertionTime, "insertionTime");
			this.errorProvider.SetError(this.insertionTime, resources.GetString("insertionTime.Error"));
			this.errorProvider.SetIconAlignment(this.insertionTime, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("insertionTime.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.insertionTime, ((int)(resources.GetObject("insertionTime.IconPadding"))));
			this.insertionTime.Name = "insertionTime";
			this.insertionTime.ReadOnly = true;
			this.insertionTime.TabStop = false;
			// 
			// modificationTime
			// 
			this.modificationTime.AcceptsReturn = true;
			resources.ApplyResources(this.modificationTime, "modificationTime");
			this.errorProvider.SetError(this.modificationTime, resources.GetString("modificationTime.Error"));
			this.errorProvider.SetIconAlignment(this.modificationTime, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("modificationTime.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.modificationTime, ((int)(resources.GetObject("modificationTime.IconPadding"))));
			this.modificationTime.Name = "modificationTime";
			this.modificationTime.ReadOnly = true;
			this.modificationTime.TabStop = false;
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.errorProvider.SetError(this.label2, resources.GetString("label2.Error"));
			this.errorProvider.SetIconAlignment(this.label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.label2, ((int)(resources.GetObject("label2.IconPadding"))));
			this.label2.Name = "label2";
			// 
			// contractorBalance
			// 
			this.contractorBalance.AcceptsReturn = true;
			resources.ApplyResources(this.contractorBalance, "contractorBalance");
			this.errorProvider.SetError(this.contractorBalance, resources.GetString("contractorBalance.Error"));
			this.errorProvider.SetIconAlignment(this.contractorBalance, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("contractorBalance.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.contractorBalance, ((int)(resources.GetObject("contractorBalance.IconPadding"))));
			this.contractorBalance.Name = "contractorBalance";
			this.contractorBalance.ReadOnly = true;
			this.contractorBalance.TabStop = false;
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.errorProvider.SetError(this.label3, resources.GetString("label3.Error"));
			this.errorProvider.SetIconAlignment(this.label3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label3.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.label3, ((int)(resources.GetObject("label3.IconPadding"))));
			this.label3.Name = "label3";
			// 
			// TarifficationTabPage
			// 
			resources.ApplyResources(this.TarifficationTabPage, "TarifficationTabPage");
			this.TarifficationTabPage.BackColor = System.Drawing.SystemColors.Control;
			this.TarifficationTabPage.Controls.Add(this.UseContractorDiscountCheckBox);
			this.TarifficationTabPage.Controls.Add(this.DiscountValueTextBox);
			this.TarifficationTabPage.Controls.Add(this.DiscountTypeLabel);
			this.TarifficationTabPage.Controls.Add(this.DiscountTypeComboBox);
			this.TarifficationTabPage.Controls.Add(this.DiscountValueLabel);
			// No error icon for a tab page: under Mono its window cannot join the TabControl.
			this.TarifficationTabPage.Name = "TarifficationTabPage";
			// 
			// UseContractorDiscountCheckBox
			// 
			resources.ApplyResources(this.UseContractorDiscountCheckBox, "UseContractorDiscountCheckBox");
			this.errorProvider.SetError(this.UseContractorDiscountCheckBox, resources.GetString("UseContractorDiscountCheckBox.Error"));
			this.errorProvider.SetIconAlignment(this.UseContractorDiscountCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("UseContractorDiscountCheckBox.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.UseContractorDiscountCheckBox, ((int)(resources.GetObject("UseContractorDiscountCheckBox.IconPadding"))));
			this.UseContractorDiscountCheckBox.Name = "UseContractorDiscountCheckBox";
			this.UseContractorDiscountCheckBox.UseVisualStyleBackColor = true;
			// 
			// DiscountValueTextBox
			// 
			resources.ApplyResources(this.DiscountValueTextBox, "DiscountValueTextBox");
			this.errorProvider.SetError(this.DiscountValueTextBox, resources.GetString("DiscountValueTextBox.Error"));
			this.errorProvider.SetIconAlignment(this.DiscountValueTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("DiscountValueTextBox.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.DiscountValueTextBox, ((int)(resources.GetObject("DiscountValueTextBox.IconPadding"))));
			this.DiscountValueTextBox.Name = "DiscountValueTextBox";
			// 
			// DiscountTypeLabel
			// 
			resources.ApplyResources(this.DiscountTypeLabel, "DiscountTypeLabel");
			this.errorProvider.SetError(this.DiscountTypeLabel, resources.GetString("DiscountTypeLabel.Error"));
			this.errorProvider.SetIconAlignment(this.DiscountTypeLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("DiscountTypeLabel.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.DiscountTypeLabel, ((int)(resources.GetObject("DiscountTypeLabel.IconPadding"))));
			this.DiscountTypeLabel.Name = "DiscountTypeLabel";
			// 
			// DiscountTypeComboBox
			// 
			resources.ApplyResources(this.DiscountTypeComboBox, "DiscountTypeComboBox");
			this.DiscountTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.errorProvider.SetError(this.DiscountTypeComboBox, resources.GetString("DiscountTypeComboBox.Error"));
			this.DiscountTypeComboBox.FormattingEnabled = true;
			this.errorProvider.SetIconAlignment(this.DiscountTypeComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("DiscountTypeComboBox.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.DiscountTypeComboBox, ((int)(resources.GetObject("DiscountTypeComboBox.IconPadding"))));
			this.DiscountTypeComboBox.Name = "DiscountTypeComboBox";
			// 
			// DiscountValueLabel
			// 
			resources.ApplyResources(this.DiscountValueLabel, "DiscountValueLabel");
			this.errorProvider.SetError(this.DiscountValueLabel, resources.GetString("DiscountValueLabel.Error"));
			this.errorProvider.SetIconAlignment(this.DiscountValueLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("DiscountValueLabel.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.DiscountValueLabel, ((int)(resources.GetObject("DiscountValueLabel.IconPadding"))));
			this.DiscountValueLabel.Name = "DiscountValueLabel";
			// 
			// CommonTabPage
			// 
			resources.ApplyResources(this.CommonTabPage, "CommonTabPage");
			this.CommonTabPage.BackColor = System.Drawing.SystemColors.Control;
			this.CommonTabPage.Controls.Add(this.agencyLabel);
			this.CommonTabPage.Controls.Add(this.agencyTextBox);
			this.CommonTabPage.Controls.Add(this.attributesGridView);
			this.CommonTabPage.Controls.Add(this.organizationsGrid);
			this.CommonTabPage.Controls.Add(this.contactsTextBox);
			this.CommonTabPage.Controls.Add(this.contactsLabel);
			this.CommonTabPage.Controls.Add(this.organizationsLabel);
			this.CommonTabPage.Controls.Add(this.responsibleManagerComboBox);
			this.CommonTabPage.Controls.Add(this.responsibleManagerLabel);
			// No error icon for a tab page: under Mono its window cannot join the TabControl.
			this.CommonTabPage.Name = "CommonTabPage";
			// 
			// agencyLabel
			// 
			resources.ApplyResources(this.agencyLabel, "agencyLabel");
			this.errorProvider.SetError(this.agencyLabel, resources.GetString("agencyLabel.Error"));
			this.errorProvider.SetIconAlignment(this.agencyLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("agencyLabel.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.agencyLabel, ((int)(resources.GetObject("agencyLabel.IconPadding"))));
			this.agencyLabel.Name = "agencyLabel";
			// 
			// agencyTextBox
			// 
			resources.ApplyResources(this.agencyTextBox, "agencyTextBox");
			this.errorProvider.SetError(this.agencyTextBox, resources.GetString("agencyTextBox.Error"));
			this.errorProvider.SetIconAlignment(this.agencyTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("agencyTextBox.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.agencyTextBox, ((int)(resources.GetObject("agencyTextBox.IconPadding"))));
			this.agencyTextBox.Name = "agencyTextBox";
			// 
			// attributesGridView
			// 
			resources.ApplyResources(this.attributesGridView, "attributesGridView");
			this.attributesGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.attributesGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.attributesGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.OrganizationColumn,
			this.IdColumn,
			this.AttributeNameColumn,
			this.AttributeValueColumn});
			this.errorProvider.SetError(this.attributesGridView, resources.GetString("attributesGridView.Error"));
			this.errorProvider.SetIconAlignment(this.attributesGridView, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("attributesGridView.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.attributesGridView, ((int)(resources.GetObject("attributesGridView.IconPadding"))));
			this.attributesGridView.Name = "attributesGridView";
			this.attributesGridView.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.AttributesGridView_UserDeletingRow);
			// 
			// OrganizationColumn
			// 
			this.OrganizationColumn.DataPropertyName = "Organization";
			resources.ApplyResources(this.OrganizationColumn, "OrganizationColumn");
			this.OrganizationColumn.Name = "OrganizationColumn";
			// 
			// IdColumn
			// 
			this.IdColumn.DataPropertyName = "Id";
			resources.ApplyResources(this.IdColumn, "IdColumn");
			this.IdColumn.Name = "IdColumn";
			// 
			// AttributeNameColumn
			// 
			this.AttributeNameColumn.DataPropertyName = "Name";
			resources.ApplyResources(this.AttributeNameColumn, "AttributeNameColumn");
			this.AttributeNameColumn.Name = "AttributeNameColumn";
			// 
			// AttributeValueColumn
			// 
			this.AttributeValueColumn.DataPropertyName = "value";
			resources.ApplyResources(this.AttributeValueColumn, "AttributeValueColumn");
			this.AttributeValueColumn.Name = "AttributeValueColumn";
			// 
			// contactsTextBox
			// 
			this.contactsTextBox.AcceptsReturn = true;
			resources.ApplyResources(this.contactsTextBox, "contactsTextBox");
			this.errorProvider.SetError(this.contactsTextBox, resources.GetString("contactsTextBox.Error"));
			this.errorProvider.SetIconAlignment(this.contactsTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("contactsTextBox.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.contactsTextBox, ((int)(resources.GetObject("contactsTextBox.IconPadding"))));
			this.contactsTextBox.Name = "contactsTextBox";
			// 
			// contactsLabel
			// 
			resources.ApplyResources(this.contactsLabel, "contactsLabel");
			this.errorProvider.SetError(this.contactsLabel, resources.GetString("contactsLabel.Error"));
			this.errorProvider.SetIconAlignment(this.contactsLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("contactsLabel.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.contactsLabel, ((int)(resources.GetObject("contactsLabel.IconPadding"))));
			this.contactsLabel.Name = "contactsLabel";
			// 
			// organizationsLabel
			// 
			resources.ApplyResources(this.organizationsLabel, "organizationsLabel");
			this.errorProvider.SetError(this.organizationsLabel, resources.GetString("organizationsLabel.Error"));
			this.errorProvider.SetIconAlignment(this.organizationsLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("organizationsLabel.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.organizationsLabel, ((int)(resources.GetObject("organizationsLabel.IconPadding"))));
			this.organizationsLabel.Name = "organizationsLabel";
			// 
			// responsibleManagerLabel
			// 
			resources.ApplyResources(this.responsibleManagerLabel, "responsibleManagerLabel");
			this.errorProvider.SetError(this.responsibleManagerLabel, resources.GetString("responsibleManagerLabel.Error"));
			this.errorProvider.SetIconAlignment(this.responsibleManagerLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("responsibleManagerLabel.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.responsibleManagerLabel, ((int)(resources.GetObject("responsibleManagerLabel.IconPadding"))));
			this.responsibleManagerLabel.Name = "responsibleManagerLabel";
			// 
			// MainTabControl
			// 
			resources.ApplyResources(this.MainTabControl, "MainTabControl");
			this.MainTabControl.Controls.Add(this.CommonTabPage);
			this.MainTabControl.Controls.Add(this.TarifficationTabPage);
			this.errorProvider.SetError(this.MainTabControl, resources.GetString("MainTabControl.Error"));
			this.errorProvider.SetIconAlignment(this.MainTabControl, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("MainTabControl.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.MainTabControl, ((int)(resources.GetObject("MainTabControl.IconPadding"))));
			this.MainTabControl.Name = "MainTabControl";
			this.MainTabControl.SelectedIndex = 0;
			// 
			// dataGridViewTextBoxColumn1
			// 
			this.dataGridViewTextBoxColumn1.DataPropertyName = "Covenantee";
			resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
			this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			// 
			// dataGridViewTextBoxColumn2
			// 
			this.dataGridViewTextBoxColumn2.DataPropertyName = "Name";
			resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
			this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
			// 
			// dataGridViewTextBoxColumn3
			// 
			this.dataGridViewTextBoxColumn3.DataPropertyName = "EssentialElements";
			resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
			this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
			// 
			// dataGridViewTextBoxColumn4
			// 
			this.dataGridViewTextBoxColumn4.DataPropertyName = "Covenantee";
			resources.ApplyResources(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
			this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
			// 
			// CovenanteeForm
			// 
			this.AcceptButton = this.okButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.Controls.Add(this.contractorBalance);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.modificationTime);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.insertionTime);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.nameLabel);
			this.Controls.Add(this.nameTextBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.MainTabControl);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CovenanteeForm";
			this.ShowIcon = false;
			this.Load += new System.EventHandler(this.CounterpartyForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.organizationsGrid)).EndInit();
			this.TarifficationTabPage.ResumeLayout(false);
			this.TarifficationTabPage.PerformLayout();
			this.CommonTabPage.ResumeLayout(false);
			this.CommonTabPage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.attributesGridView)).EndInit();
			this.MainTabControl.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Label nameLabel;
		private System.Windows.Forms.TextBox nameTextBox;
		private System.Windows.Forms.ErrorProvider errorProvider;
		private System.Windows.Forms.TextBox modificationTime;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox insertionTime;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
		private System.Windows.Forms.TextBox contractorBalance;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TabControl MainTabControl;
		private System.Windows.Forms.TabPage CommonTabPage;
		private System.Windows.Forms.Label agencyLabel;
		private System.Windows.Forms.TextBox agencyTextBox;
		private System.Windows.Forms.DataGridView attributesGridView;
		private System.Windows.Forms.DataGridViewTextBoxColumn OrganizationColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn IdColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn AttributeNameColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn AttributeValueColumn;
		private System.Windows.Forms.DataGridView organizationsGrid;
		private System.Windows.Forms.DataGridViewTextBoxColumn CovenanteeColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn organizationNameColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn covenanteesIdColumn;
		private System.Windows.Forms.TextBox contactsTextBox;
		private System.Windows.Forms.Label contactsLabel;
		private System.Windows.Forms.Label organizationsLabel;
		private System.Windows.Forms.ComboBox responsibleManagerComboBox;
		private System.Windows.Forms.Label responsibleManagerLabel;
		private System.Windows.Forms.TabPage TarifficationTabPage;
		private System.Windows.Forms.TextBox DiscountValueTextBox;
		private System.Windows.Forms.Label DiscountTypeLabel;
		private System.Windows.Forms.ComboBox DiscountTypeComboBox;
		private System.Windows.Forms.Label DiscountValueLabel;
		private System.Windows.Forms.CheckBox UseContractorDiscountCheckBox;
	}
}
