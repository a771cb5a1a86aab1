using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MediaPlanner.Forms {
    public class ManagersForm : Form {
        private readonly JesseJohnston.ObjectListView<ObjectModel.User> managersListView;
        private IContainer components;
        private DataGridView managersDataGridView;
        private DataGridViewTextBoxColumn FullName;
        private DataGridViewTextBoxColumn Login;
        private DataGridViewTextBoxColumn Description;
        private DataGridViewTextBoxColumn IdColumn;
        private DataGridViewTextBoxColumn isSalesManagerColumn;
        private DataGridViewTextBoxColumn isTrafficManagerColumn;
        private DataGridViewTextBoxColumn isSeniorManagerColumn;
        private FlowLayoutPanel flowLayoutPanel1;
        private RadioButton allRadioButton;
        private RadioButton salesManagersRadioButton;
        private RadioButton trafficManagersRadioButton;
        private RadioButton seniorManagersRadioButton;

        public ManagersForm( MediaPlannerControl component ) {
            InitializeComponent();

            this.managersListView = new JesseJohnston.ObjectListView<ObjectModel.User>( component.DataAccessor.GetUsers() );
            managersDataGridView.DataSource = managersListView;
        }

        private void allRadioButton_CheckedChanged( object sender, EventArgs e ) {
            if( allRadioButton.Checked ) {
                managersListView.Filter = null;
            }
        }

        private void salesManagersRadioButton_CheckedChanged( object sender, EventArgs e ) {
            if( salesManagersRadioButton.Checked ) {
                managersListView.Filter = "IsSalesManager == true";
            }
        }

        private void trafficManagersRadioButton_CheckedChanged( object sender, EventArgs e ) {
            if( trafficManagersRadioButton.Checked ) {
                managersListView.Filter = "IsTrafficManager == true";
            }
        }

        private void seniorManagersRadioButton_CheckedChanged( object sender, EventArgs e ) {
            if( seniorManagersRadioButton.Checked ) {
                managersListView.Filter = "IsChiefManager == true";
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if( disposing && (components != null) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager( typeof( ManagersForm ) );
            managersDataGridView = new DataGridView();
            FullName = new DataGridViewTextBoxColumn();
            Login = new DataGridViewTextBoxColumn();
            Description = new DataGridViewTextBoxColumn();
            IdColumn = new DataGridViewTextBoxColumn();
            isSalesManagerColumn = new DataGridViewTextBoxColumn();
            isTrafficManagerColumn = new DataGridViewTextBoxColumn();
            isSeniorManagerColumn = new DataGridViewTextBoxColumn();
            flowLayoutPanel1 = new FlowLayoutPanel();
            allRadioButton = new RadioButton();
            salesManagersRadioButton = new RadioButton();
            trafficManagersRadioButton = new RadioButton();
            seniorManagersRadioButton = new RadioButton();
            ((ISupportInitialize)managersDataGridView).BeginInit();
            flowLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // managersDataGridView
            // 
            managersDataGridView.AccessibleDescription = null;
            managersDataGridView.AccessibleName = null;
            managersDataGridView.AllowUserToAddRows = false;
            managersDataGridView.AllowUserToDeleteRows = false;
            resources.ApplyResources( managersDataGridView, "managersDataGridView" );
            managersDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            managersDataGridView.BackgroundImage = null;
            managersDataGridView.Columns.AddRange( new DataGridViewColumn[] {
            FullName,
            Login,
            Description,
            IdColumn,
            isSalesManagerColumn,
            isTrafficManagerColumn,
            isSeniorManagerColumn} );
            managersDataGridView.Font = null;
            managersDataGridView.MultiSelect = false;
            managersDataGridView.Name = "managersDataGridView";
            managersDataGridView.ReadOnly = true;
            // 
            // FullName
            // 
            FullName.DataPropertyName = "FullName";
            resources.ApplyResources( FullName, "FullName" );
            FullName.Name = "FullName";
            FullName.ReadOnly = true;
            // 
            // Login
            // 
            Login.DataPropertyName = "Login";
            resources.ApplyResources( Login, "Login" );
            Login.Name = "Login";
            Login.ReadOnly = true;
            // 
            // Description
            // 
            Description.DataPropertyName = "Description";
            resources.ApplyResources( Description, "Description" );
            Description.Name = "Description";
            Description.ReadOnly = true;
            // 
            // IdColumn
            // 
            IdColumn.DataPropertyName = "Id";
            resources.ApplyResources( IdColumn, "IdColumn" );
            IdColumn.Name = "IdColumn";
            IdColumn.ReadOnly = true;
            // 
            // isSalesManagerColumn
            // 
            isSalesManagerColumn.DataPropertyName = "IsSalesManager";
            resources.ApplyResources( isSalesManagerColumn, "isSalesManagerColumn" );
            isSalesManagerColumn.Name = "isSalesManagerColumn";
            isSalesManagerColumn.ReadOnly = true;
            // 
            // isTrafficManagerColumn
            // 
            isTrafficManagerColumn.DataPropertyName = "IsTrafficManager";
            resources.ApplyResources( isTrafficManagerColumn, "isTrafficManagerColumn" );
            isTrafficManagerColumn.Name = "isTrafficManagerColumn";
            isTrafficManagerColumn.ReadOnly = true;
            // 
            // isSeniorManagerColumn
            // 
            isSeniorManagerColumn.DataPropertyName = "IsChiefManager";
            resources.ApplyResources( isSeniorManagerColumn, "isSeniorManagerColumn" );
            isSeniorManagerColumn.Name = "isSeniorManagerColumn";
            isSeniorManagerColumn.ReadOnly = true;
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.AccessibleDescription = null;
            flowLayoutPanel1.AccessibleName = null;
            resources.ApplyResources( flowLayoutPanel1, "flowLayoutPanel1" );
            flowLayoutPanel1.BackgroundImage = null;
            flowLayoutPanel1.Controls.Add( allRadioButton );
            flowLayoutPanel1.Controls.Add( salesManagersRadioButton );
            flowLayoutPanel1.Controls.Add( trafficManagersRadioButton );
            flowLayoutPanel1.Controls.Add( seniorManagersRadioButton );
            flowLayoutPanel1.Font = null;
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // allRadioButton
            // 
            allRadioButton.AccessibleDescription = null;
            allRadioButton.AccessibleName = null;
            resources.ApplyResources( allRadioButton, "allRadioButton" );
            allRadioButton.BackgroundImage = null;
            allRadioButton.Checked = true;
            allRadioButton.Font = null;
            allRadioButton.Name = "allRadioButton";
            allRadioButton.TabStop = true;
            allRadioButton.UseVisualStyleBackColor = true;
            allRadioButton.CheckedChanged += new EventHandler( this.allRadioButton_CheckedChanged );
            // 
            // salesManagersRadioButton
            // 
            salesManagersRadioButton.AccessibleDescription = null;
            salesManagersRadioButton.AccessibleName = null;
            resources.ApplyResources( salesManagersRadioButton, "salesManagersRadioButton" );
            salesManagersRadioButton.BackgroundImage = null;
            salesManagersRadioButton.Font = null;
            salesManagersRadioButton.Name = "salesManagersRadioButton";
            salesManagersRadioButton.UseVisualStyleBackColor = true;
            salesManagersRadioButton.CheckedChanged += new EventHandler( this.salesManagersRadioButton_CheckedChanged );
            // 
            // trafficManagersRadioButton
            // 
            trafficManagersRadioButton.AccessibleDescription = null;
            trafficManagersRadioButton.AccessibleName = null;
            resources.ApplyResources( trafficManagersRadioButton, "trafficManagersRadioButton" );
            trafficManagersRadioButton.BackgroundImage = null;
            trafficManagersRadioButton.Font = null;
            trafficManagersRadioButton.Name = "trafficManagersRadioButton";
            trafficManagersRadioButton.UseVisualStyleBackColor = true;
            trafficManagersRadioButton.CheckedChanged += new EventHandler( this.trafficManagersRadioButton_CheckedChanged );
            // 
            // seniorManagersRadioButton
            // 
            seniorManagersRadioButton.AccessibleDescription = null;
            seniorManagersRadioButton.AccessibleName = null;
            resources.ApplyResources( seniorManagersRadioButton, "seniorManagersRadioButton" );
            seniorManagersRadioButton.BackgroundImage = null;
            seniorManagersRadioButton.Font = null;
            seniorManagersRadioButton.Name = "seniorManagersRadioButton";
            seniorManagersRadioButton.UseVisualStyleBackColor = true;
            seniorManagersRadioButton.CheckedChanged += new EventHandler( this.seniorManagersRadioButton_CheckedChanged );
            // 
            // ManagersForm
            // 
            AccessibleDescription = null;
            AccessibleName = null;
            resources.ApplyResources( this, "$this" );
            AutoScaleMode = AutoScaleMode.Font;
            BackgroundImage = null;
            Controls.Add( managersDataGridView );
            Controls.Add( flowLayoutPanel1 );
            Font = null;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = null;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ManagersForm";
            ShowIcon = false;
            ShowInTaskbar = false;

            ((ISupportInitialize)managersDataGridView).EndInit();
            flowLayoutPanel1.ResumeLayout( false );
            flowLayoutPanel1.PerformLayout();
            ResumeLayout( false );
        }
    }
}
