/*
 * Shows a modal dialog where the user edits the display and behaviour settings of one
 * MediaPlannerControl and saves them to the database. On Load, LoadSettings copies the live
 * settings into check boxes, a combo box, a text box, a checked list and radio buttons. It also
 * copies cell colours and status styles into a scratch settings object, and the list items bind to
 * that object by property name. Two list boxes each drive a shared, unbound editor: the selection
 * handlers write the editor back into the outgoing item and load the incoming one, and
 * SaveSettings repeats that write for the selected item. Apply validates the width text, copies
 * every control and the scratch values into the live settings, saves through the component's data
 * accessor and closes with OK, while Reset changes only the controls and the scratch values.
 */
#region Using Section

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using MediaPlanner.ObjectModel;
using MediaPlanner.Properties;
using MediaPlanner.Utilities;

#endregion Using Section

namespace MediaPlanner.Forms
{
	/// <summary>
	/// Edits one MediaPlannerControl's settings. Changes stay in the controls and in tempSettings
	/// until Apply, which writes them to the component and saves them to the database.
	/// </summary>
	public class MediaplanSettings : System.Windows.Forms.Form
	{
		#region Component Designer generated code

		/// <summary>
		/// The owner whose Settings are read and written. Its DataAccessor and SettingsNode are
		/// used for the database save.
		/// </summary>
		private MediaPlannerControl CurrentComponent;

		/// <summary>
		/// Scratch settings created in LoadSettings, where only its three cell colours and five
		/// status styles are filled. The display items in both list boxes bind to it by property
		/// name, and SaveSettings copies those eight values back to the live settings.
		/// </summary>
		private MediaPlannerComponentSettings tempSettings;

		/// <summary>
		/// The colour item whose values the colour editor currently shows. It is null until the
		/// first selection.
		/// </summary>
		private DisplayItem currentElementDisplayItem;

		/// <summary>
		/// The status item whose colour and font flags the status editors currently show. It is
		/// null until the first selection.
		/// </summary>
		private DisplayItem currentStatusDisplayItem;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabControl SettingsTabControl;
		private System.Windows.Forms.TabPage VerticalGridTab;
		private System.Windows.Forms.Button CancelBtn;
		private System.Windows.Forms.Button ApplyBtn;
		private System.Windows.Forms.TabPage HorizontalGridTab;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox FreeTimeColumnVisibleCheck;
		private System.Windows.Forms.CheckBox RuntimeColumnVisibleCheck;
		private System.Windows.Forms.CheckBox TypeColumnVisibleCheck;
		private System.Windows.Forms.CheckBox TimeColumnVisibleCheck;
		/// <summary>
		/// Holds seven entries read from resources. LoadSettings selects the entry at the stored
		/// value minus one, and SaveSettings stores the selected entry's text converted to an
		/// integer. A value therefore survives a round trip only if the entry at index N-1 reads as
		/// N; for example, a stored 3 selects the third entry, whose text must convert to 3.
		/// </summary>
		private System.Windows.Forms.ComboBox defaultPeriodList;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// The width is free text. It reaches AdvertisingVerticalGridCellWidth only through Apply,
		/// which rejects anything int.TryParse cannot read.
		/// </summary>
		private System.Windows.Forms.TextBox VerticalGridWidthTextEdit;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.ListBox elementsListBox;
		private System.Windows.Forms.Label elementsLabel;
		private System.Windows.Forms.Label foreColorLabel;
		private System.Windows.Forms.Button ChangeColorBtn;
		/// <summary>
		/// The colour editor for the selected cell item, not bound to it. A colour chosen here
		/// stays only in the combo box until a selection change or SaveSettings writes it into the
		/// item.
		/// </summary>
		private storm.controls.ColorComboBox selectColorComboBox;
		private System.Windows.Forms.ColorDialog colorDialog;
		private System.Windows.Forms.TabPage MediaplanStatusTab;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Button ChangeStatusColorBtn;
		/// <summary>
		/// Works the same way for status items: this combo box and the bold, italic and underline
		/// check boxes hold the selected status item's values until they are flushed to it.
		/// </summary>
		private storm.controls.ColorComboBox selectStatusColorComboBox;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ListBox statusesListBox;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.CheckBox VerticalOccupationTimeColumnCheck;
		private System.Windows.Forms.CheckBox VerticalFreeTimeColumnCheck;
		private System.Windows.Forms.Button ResetSettingsButton;
		private System.Windows.Forms.GroupBox fontGroupBox;
		private System.Windows.Forms.CheckBox underlineCheckBox;
		private System.Windows.Forms.CheckBox italicCheckBox;
		private System.Windows.Forms.CheckBox boldCheckBox;
		private System.Windows.Forms.TabPage OperationCommitSettingsTab;
		private System.Windows.Forms.Label label6;
		/// <summary>
		/// Item positions double as operation ids, because SaveSettings reads the check at the
		/// index equal to each operation's enum value.
		/// </summary>
		private System.Windows.Forms.CheckedListBox CommitedOperationsCheckedList;
		private System.Windows.Forms.TabPage MouseDoubleClickSettingsTab;
		private System.Windows.Forms.GroupBox groupBox5;
		/// <summary>
		/// The four radio buttons share groupBox5, so checking one clears the others. The designer
		/// starts with the add-new-spot button checked.
		/// </summary>
		private System.Windows.Forms.RadioButton EditMediaplanSpotCheckBox;
		private System.Windows.Forms.RadioButton AddNewSpotSettingsCheckBox;
		private System.Windows.Forms.RadioButton SpotSettingsCheckBox;
		private System.Windows.Forms.RadioButton PlaySpotCheckBox;
		private CheckBox CascadeMediaplanSelectionCheck;
		private CheckBox BackgroundColorFromAttributeCheck;
		private CheckBox BroadcastColumnVisibleCheck;
		private System.Windows.Forms.CheckBox SplitGridByHourCheckBox;
	

		/// <summary>
		/// The component is stored as given and first read on Load. LoadSettings dereferences it at
		/// once, so it must be non-null by the time the form is shown.
		/// </summary>
		public MediaplanSettings(MediaPlannerControl component)
		{
			InitializeComponent();
			this.CurrentComponent = component;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// When disposing is false the call comes from the finalizer, and managed objects such
			// as the container must not be touched then.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MediaplanSettings));
            this.SettingsTabControl = new System.Windows.Forms.TabControl();
            this.MediaplanStatusTab = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.fontGroupBox = new System.Windows.Forms.GroupBox();
            this.underlineCheckBox = new System.Windows.Forms.CheckBox();
            this.italicCheckBox = new System.Windows.Forms.CheckBox();
            this.boldCheckBox = new System.Windows.Forms.CheckBox();
            this.ChangeStatusColorBtn = new System.Windows.Forms.Button();
            this.selectStatusColorComboBox = new storm.controls.ColorComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.statusesListBox = new System.Windows.Forms.ListBox();
            this.label5 = new System.Windows.Forms.Label();
            this.HorizontalGridTab = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ChangeColorBtn = new System.Windows.Forms.Button();
            this.selectColorComboBox = new storm.controls.ColorComboBox();
            this.foreColorLabel = new System.Windows.Forms.Label();
            this.elementsListBox = new System.Windows.Forms.ListBox();
            this.elementsLabel = new System.Windows.Forms.Label();
            this.defaultPeriodList = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.BroadcastColumnVisibleCheck = new System.Windows.Forms.CheckBox();
            this.FreeTimeColumnVisibleCheck = new System.Windows.Forms.CheckBox();
            this.RuntimeColumnVisibleCheck = new System.Windows.Forms.CheckBox();
            this.TypeColumnVisibleCheck = new System.Windows.Forms.CheckBox();
            this.TimeColumnVisibleCheck = new System.Windows.Forms.CheckBox();
            this.VerticalGridTab = new System.Windows.Forms.TabPage();
            this.SplitGridByHourCheckBox = new System.Windows.Forms.CheckBox();
            this.BackgroundColorFromAttributeCheck = new System.Windows.Forms.CheckBox();
            this.CascadeMediaplanSelectionCheck = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.VerticalOccupationTimeColumnCheck = new System.Windows.Forms.CheckBox();
            this.VerticalFreeTimeColumnCheck = new System.Windows.Forms.CheckBox();
            this.VerticalGridWidthTextEdit = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.OperationCommitSettingsTab = new System.Windows.Forms.TabPage();
            this.label6 = new System.Windows.Forms.Label();
            this.CommitedOperationsCheckedList = new System.Windows.Forms.CheckedListBox();
            this.MouseDoubleClickSettingsTab = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.EditMediaplanSpotCheckBox = new System.Windows.Forms.RadioButton();
            this.AddNewSpotSettingsCheckBox = new System.Windows.Forms.RadioButton();
            this.SpotSettingsCheckBox = new System.Windows.Forms.RadioButton();
            this.PlaySpotCheckBox = new System.Windows.Forms.RadioButton();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.ApplyBtn = new System.Windows.Forms.Button();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.ResetSettingsButton = new System.Windows.Forms.Button();
            this.SettingsTabControl.SuspendLayout();
            this.MediaplanStatusTab.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.fontGroupBox.SuspendLayout();
            this.HorizontalGridTab.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.VerticalGridTab.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.OperationCommitSettingsTab.SuspendLayout();
            this.MouseDoubleClickSettingsTab.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // SettingsTabControl
            // 
            resources.ApplyResources(this.SettingsTabControl, "SettingsTabControl");
            this.SettingsTabControl.Controls.Add(this.MediaplanStatusTab);
            this.SettingsTabControl.Controls.Add(this.HorizontalGridTab);
            this.SettingsTabControl.Controls.Add(this.VerticalGridTab);
            this.SettingsTabControl.Controls.Add(this.OperationCommitSettingsTab);
            this.SettingsTabControl.Controls.Add(this.MouseDoubleClickSettingsTab);
            this.SettingsTabControl.Name = "SettingsTabControl";
            this.SettingsTabControl.SelectedIndex = 0;
            // 
            // MediaplanStatusTab
            // 
            resources.ApplyResources(this.MediaplanStatusTab, "MediaplanStatusTab");
            this.MediaplanStatusTab.Controls.Add(this.groupBox3);
            this.MediaplanStatusTab.Name = "MediaplanStatusTab";
            this.MediaplanStatusTab.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.fontGroupBox);
            this.groupBox3.Controls.Add(this.ChangeStatusColorBtn);
            this.groupBox3.Controls.Add(this.selectStatusColorComboBox);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.statusesListBox);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // fontGroupBox
            // 
            resources.ApplyResources(this.fontGroupBox, "fontGroupBox");
            this.fontGroupBox.Controls.Add(this.underlineCheckBox);
            this.fontGroupBox.Controls.Add(this.italicCheckBox);
            this.fontGroupBox.Controls.Add(this.boldCheckBox);
            this.fontGroupBox.Name = "fontGroupBox";
            this.fontGroupBox.TabStop = false;
            // 
            // underlineCheckBox
            // 
            resources.ApplyResources(this.underlineCheckBox, "underlineCheckBox");
            this.underlineCheckBox.Name = "underlineCheckBox";
            this.underlineCheckBox.UseVisualStyleBackColor = true;
            // 
            // italicCheckBox
            // 
            resources.ApplyResources(this.italicCheckBox, "italicCheckBox");
            this.italicCheckBox.Name = "italicCheckBox";
            this.italicCheckBox.UseVisualStyleBackColor = true;
            // 
            // boldCheckBox
            // 
            resources.ApplyResources(this.boldCheckBox, "boldCheckBox");
            this.boldCheckBox.Name = "boldCheckBox";
            this.boldCheckBox.UseVisualStyleBackColor = true;
            // 
            // ChangeStatusColorBtn
            // 
            resources.ApplyResources(this.ChangeStatusColorBtn, "ChangeStatusColorBtn");
            this.ChangeStatusColorBtn.Name = "ChangeStatusColorBtn";
            this.ChangeStatusColorBtn.UseVisualStyleBackColor = true;
            this.ChangeStatusColorBtn.Click += new System.EventHandler(this.ChangeStatusColorBtn_Click);
            // 
            // selectStatusColorComboBox
            // 
            resources.ApplyResources(this.selectStatusColorComboBox, "selectStatusColorComboBox");
            this.selectStatusColorComboBox.Color = System.Drawing.Color.Empty;
            this.selectStatusColorComboBox.DefaultColor = System.Drawing.Color.Empty;
            this.selectStatusColorComboBox.DefaultColorRepr = System.Drawing.Color.Empty;
            this.selectStatusColorComboBox.Name = "selectStatusColorComboBox";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // statusesListBox
            // 
            resources.ApplyResources(this.statusesListBox, "statusesListBox");
            this.statusesListBox.FormattingEnabled = true;
            this.statusesListBox.Name = "statusesListBox";
            this.statusesListBox.SelectedIndexChanged += new System.EventHandler(this.statusesElementsListBox_SelectedIndexChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // HorizontalGridTab
            // 
            resources.ApplyResources(this.HorizontalGridTab, "HorizontalGridTab");
            this.HorizontalGridTab.Controls.Add(this.groupBox2);
            this.HorizontalGridTab.Controls.Add(this.defaultPeriodList);
            this.HorizontalGridTab.Controls.Add(this.label3);
            this.HorizontalGridTab.Controls.Add(this.label2);
            this.HorizontalGridTab.Controls.Add(this.groupBox1);
            this.HorizontalGridTab.Name = "HorizontalGridTab";
            this.HorizontalGridTab.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.ChangeColorBtn);
            this.groupBox2.Controls.Add(this.selectColorComboBox);
            this.groupBox2.Controls.Add(this.foreColorLabel);
            this.groupBox2.Controls.Add(this.elementsListBox);
            this.groupBox2.Controls.Add(this.elementsLabel);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // ChangeColorBtn
            // 
            resources.ApplyResources(this.ChangeColorBtn, "ChangeColorBtn");
            this.ChangeColorBtn.Name = "ChangeColorBtn";
            this.ChangeColorBtn.UseVisualStyleBackColor = true;
            this.ChangeColorBtn.Click += new System.EventHandler(this.ChangeColorBtn_Click);
            // 
            // selectColorComboBox
            // 
            resources.ApplyResources(this.selectColorComboBox, "selectColorComboBox");
            this.selectColorComboBox.Color = System.Drawing.Color.Empty;
            this.selectColorComboBox.DefaultColor = System.Drawing.Color.Empty;
            this.selectColorComboBox.DefaultColorRepr = System.Drawing.Color.Empty;
            this.selectColorComboBox.Name = "selectColorComboBox";
            // 
            // foreColorLabel
            // 
            resources.ApplyResources(this.foreColorLabel, "foreColorLabel");
            this.foreColorLabel.Name = "foreColorLabel";
            // 
            // elementsListBox
            // 
            resources.ApplyResources(this.elementsListBox, "elementsListBox");
            this.elementsListBox.FormattingEnabled = true;
            this.elementsListBox.Name = "elementsListBox";
            this.elementsListBox.SelectedIndexChanged += new System.EventHandler(this.elementsListBox_SelectedIndexChanged);
            // 
            // elementsLabel
            // 
            resources.ApplyResources(this.elementsLabel, "elementsLabel");
            this.elementsLabel.Name = "elementsLabel";
            // 
            // defaultPeriodList
            // 
            resources.ApplyResources(this.defaultPeriodList, "defaultPeriodList");
            this.defaultPeriodList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.defaultPeriodList.FormattingEnabled = true;
            this.defaultPeriodList.Items.AddRange(new object[] {
            resources.GetString("defaultPeriodList.Items"),
            resources.GetString("defaultPeriodList.Items1"),
            resources.GetString("defaultPeriodList.Items2"),
            resources.GetString("defaultPeriodList.Items3"),
            resources.GetString("defaultPeriodList.Items4"),
            resources.GetString("defaultPeriodList.Items5"),
            resources.GetString("defaultPeriodList.Items6")});
            this.defaultPeriodList.Name = "defaultPeriodList";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.BroadcastColumnVisibleCheck);
            this.groupBox1.Controls.Add(this.FreeTimeColumnVisibleCheck);
            this.groupBox1.Controls.Add(this.RuntimeColumnVisibleCheck);
            this.groupBox1.Controls.Add(this.TypeColumnVisibleCheck);
            this.groupBox1.Controls.Add(this.TimeColumnVisibleCheck);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // BroadcastColumnVisibleCheck
            // 
            resources.ApplyResources(this.BroadcastColumnVisibleCheck, "BroadcastColumnVisibleCheck");
            this.BroadcastColumnVisibleCheck.Name = "BroadcastColumnVisibleCheck";
            this.BroadcastColumnVisibleCheck.UseVisualStyleBackColor = true;
            // 
            // FreeTimeColumnVisibleCheck
            // 
            resources.ApplyResources(this.FreeTimeColumnVisibleCheck, "FreeTimeColumnVisibleCheck");
            this.FreeTimeColumnVisibleCheck.Name = "FreeTimeColumnVisibleCheck";
            this.FreeTimeColumnVisibleCheck.UseVisualStyleBackColor = true;
            // 
            // RuntimeColumnVisibleCheck
            // 
            resources.ApplyResources(this.RuntimeColumnVisibleCheck, "RuntimeColumnVisibleCheck");
            this.RuntimeColumnVisibleCheck.Name = "RuntimeColumnVisibleCheck";
            this.RuntimeColumnVisibleCheck.UseVisualStyleBackColor = true;
            // 
            // TypeColumnVisibleCheck
            // 
            resources.ApplyResources(this.TypeColumnVisibleCheck, "TypeColumnVisibleCheck");
            this.TypeColumnVisibleCheck.Name = "TypeColumnVisibleCheck";
            this.TypeColumnVisibleCheck.UseVisualStyleBackColor = true;
            // 
            // TimeColumnVisibleCheck
            // 
            resources.ApplyResources(this.TimeColumnVisibleCheck, "TimeColumnVisibleCheck");
            this.TimeColumnVisibleCheck.Name = "TimeColumnVisibleCheck";
            this.TimeColumnVisibleCheck.UseVisualStyleBackColor = true;
            // 
            // VerticalGridTab
            // 
            resources.ApplyResources(this.VerticalGridTab, "VerticalGridTab");
            this.VerticalGridTab.Controls.Add(this.SplitGridByHourCheckBox);
            this.VerticalGridTab.Controls.Add(this.BackgroundColorFromAttributeCheck);
            this.VerticalGridTab.Controls.Add(this.CascadeMediaplanSelectionCheck);
            this.VerticalGridTab.Controls.Add(this.groupBox4);
            this.VerticalGridTab.Controls.Add(this.VerticalGridWidthTextEdit);
            this.VerticalGridTab.Controls.Add(this.label1);
            this.VerticalGridTab.Name = "VerticalGridTab";
            this.VerticalGridTab.UseVisualStyleBackColor = true;
            // 
            // SplitGridByHourCheckBox
            // 
            resources.ApplyResources(this.SplitGridByHourCheckBox, "SplitGridByHourCheckBox");
            this.SplitGridByHourCheckBox.Name = "SplitGridByHourCheckBox";
            this.SplitGridByHourCheckBox.UseVisualStyleBackColor = true;
            // 
            // BackgroundColorFromAttributeCheck
            // 
            resources.ApplyResources(this.BackgroundColorFromAttributeCheck, "BackgroundColorFromAttributeCheck");
            this.BackgroundColorFromAttributeCheck.Name = "BackgroundColorFromAttributeCheck";
            this.BackgroundColorFromAttributeCheck.UseVisualStyleBackColor = true;
            // 
            // CascadeMediaplanSelectionCheck
            // 
            resources.ApplyResources(this.CascadeMediaplanSelectionCheck, "CascadeMediaplanSelectionCheck");
            this.CascadeMediaplanSelectionCheck.Name = "CascadeMediaplanSelectionCheck";
            this.CascadeMediaplanSelectionCheck.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.VerticalOccupationTimeColumnCheck);
            this.groupBox4.Controls.Add(this.VerticalFreeTimeColumnCheck);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // VerticalOccupationTimeColumnCheck
            // 
            resources.ApplyResources(this.VerticalOccupationTimeColumnCheck, "VerticalOccupationTimeColumnCheck");
            this.VerticalOccupationTimeColumnCheck.Name = "VerticalOccupationTimeColumnCheck";
            this.VerticalOccupationTimeColumnCheck.UseVisualStyleBackColor = true;
            // 
            // VerticalFreeTimeColumnCheck
            // 
            resources.ApplyResources(this.VerticalFreeTimeColumnCheck, "VerticalFreeTimeColumnCheck");
            this.VerticalFreeTimeColumnCheck.Name = "VerticalFreeTimeColumnCheck";
            this.VerticalFreeTimeColumnCheck.UseVisualStyleBackColor = true;
            // 
            // VerticalGridWidthTextEdit
            // 
            resources.ApplyResources(this.VerticalGridWidthTextEdit, "VerticalGridWidthTextEdit");
            this.VerticalGridWidthTextEdit.Name = "VerticalGridWidthTextEdit";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // OperationCommitSettingsTab
            // 
            resources.ApplyResources(this.OperationCommitSettingsTab, "OperationCommitSettingsTab");
            this.OperationCommitSettingsTab.Controls.Add(this.label6);
            this.OperationCommitSettingsTab.Controls.Add(this.CommitedOperationsCheckedList);
            this.OperationCommitSettingsTab.Name = "OperationCommitSettingsTab";
            this.OperationCommitSettingsTab.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // CommitedOperationsCheckedList
            // 
            resources.ApplyResources(this.CommitedOperationsCheckedList, "CommitedOperationsCheckedList");
            this.CommitedOperationsCheckedList.CheckOnClick = true;
            this.CommitedOperationsCheckedList.FormattingEnabled = true;
            this.CommitedOperationsCheckedList.Name = "CommitedOperationsCheckedList";
            // 
            // MouseDoubleClickSettingsTab
            // 
            resources.ApplyResources(this.MouseDoubleClickSettingsTab, "MouseDoubleClickSettingsTab");
            this.MouseDoubleClickSettingsTab.Controls.Add(this.groupBox5);
            this.MouseDoubleClickSettingsTab.Name = "MouseDoubleClickSettingsTab";
            this.MouseDoubleClickSettingsTab.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Controls.Add(this.EditMediaplanSpotCheckBox);
            this.groupBox5.Controls.Add(this.AddNewSpotSettingsCheckBox);
            this.groupBox5.Controls.Add(this.SpotSettingsCheckBox);
            this.groupBox5.Controls.Add(this.PlaySpotCheckBox);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // EditMediaplanSpotCheckBox
            // 
            resources.ApplyResources(this.EditMediaplanSpotCheckBox, "EditMediaplanSpotCheckBox");
            this.EditMediaplanSpotCheckBox.Name = "EditMediaplanSpotCheckBox";
            this.EditMediaplanSpotCheckBox.TabStop = true;
            this.EditMediaplanSpotCheckBox.UseVisualStyleBackColor = true;
            // 
            // AddNewSpotSettingsCheckBox
            // 
            resources.ApplyResources(this.AddNewSpotSettingsCheckBox, "AddNewSpotSettingsCheckBox");
            this.AddNewSpotSettingsCheckBox.Checked = true;
            this.AddNewSpotSettingsCheckBox.Name = "AddNewSpotSettingsCheckBox";
            this.AddNewSpotSettingsCheckBox.TabStop = true;
            this.AddNewSpotSettingsCheckBox.UseVisualStyleBackColor = true;
            // 
            // SpotSettingsCheckBox
            // 
            resources.ApplyResources(this.SpotSettingsCheckBox, "SpotSettingsCheckBox");
            this.SpotSettingsCheckBox.Name = "SpotSettingsCheckBox";
            this.SpotSettingsCheckBox.TabStop = true;
            this.SpotSettingsCheckBox.UseVisualStyleBackColor = true;
            // 
            // PlaySpotCheckBox
            // 
            resources.ApplyResources(this.PlaySpotCheckBox, "PlaySpotCheckBox");
            this.PlaySpotCheckBox.Name = "PlaySpotCheckBox";
            this.PlaySpotCheckBox.TabStop = true;
            this.PlaySpotCheckBox.UseVisualStyleBackColor = true;
            // 
            // CancelBtn
            // 
            resources.ApplyResources(this.CancelBtn, "CancelBtn");
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // ApplyBtn
            // 
            resources.ApplyResources(this.ApplyBtn, "ApplyBtn");
            this.ApplyBtn.Name = "ApplyBtn";
            this.ApplyBtn.UseVisualStyleBackColor = true;
            this.ApplyBtn.Click += new System.EventHandler(this.ApplyBtn_Click);
            // 
            // colorDialog
            // 
            this.colorDialog.AnyColor = true;
            this.colorDialog.FullOpen = true;
            this.colorDialog.ShowHelp = true;
            this.colorDialog.SolidColorOnly = true;
            // 
            // ResetSettingsButton
            // 
            resources.ApplyResources(this.ResetSettingsButton, "ResetSettingsButton");
            this.ResetSettingsButton.Name = "ResetSettingsButton";
            this.ResetSettingsButton.UseVisualStyleBackColor = true;
            this.ResetSettingsButton.Click += new System.EventHandler(this.ResetSettingsButton_Click);
            // 
            // MediaplanSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ResetSettingsButton);
            this.Controls.Add(this.ApplyBtn);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.SettingsTabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MediaplanSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.SettingsTabControl.ResumeLayout(false);
            this.MediaplanStatusTab.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.fontGroupBox.ResumeLayout(false);
            this.fontGroupBox.PerformLayout();
            this.HorizontalGridTab.ResumeLayout(false);
            this.HorizontalGridTab.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.VerticalGridTab.ResumeLayout(false);
            this.VerticalGridTab.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.OperationCommitSettingsTab.ResumeLayout(false);
            this.OperationCommitSettingsTab.PerformLayout();
            this.MouseDoubleClickSettingsTab.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion

		#endregion

		private void OnFormLoad(object sender, EventArgs e)
		{
			// Settings are loaded on Load rather than in the constructor, so CurrentComponent is
			// already assigned when they are read.
			LoadSettings();
		}

		/// <summary>
		/// The width text is checked before saving. If saving throws, no log entry is written and
		/// the dialog stays open, because DialogResult is never set.
		/// </summary>
		private void ApplyBtn_Click(object sender, EventArgs e)
		{
			int width;
			// The accepted range is whatever int.TryParse accepts, including zero and negative
			// values. Blank or non-numeric text brings the vertical grid tab forward, selects the
			// text and returns before any setting is written.
			if (!int.TryParse(this.VerticalGridWidthTextEdit.Text, out width))
			{
				// The tab is switched first because Focus has no effect on a control whose tab
				// page is not showing.
				this.SettingsTabControl.SelectedTab = this.VerticalGridTab;
				this.VerticalGridWidthTextEdit.Focus();
				this.VerticalGridWidthTextEdit.SelectAll();
				return;
			}

			// sacuvavanje svih Settings
			this.SaveSettings();
			this.CurrentComponent.WriteLog("@ Commercial schedule common settings was changed", Actions.Edit);
			// A non-None DialogResult closes the modal dialog and returns OK to the caller.
			this.DialogResult = DialogResult.OK;
		}

		//
		// Loading all Settings -> MediaPlannerSettings
		//
		private void LoadSettings()
		{
			// ucitavanje vrednosti za Settings
			this.defaultPeriodList.SelectedIndex =
				this.CurrentComponent.Settings.MediaPlanDefaultPeriodView - 1;
			// Each check box reads Visible from the column that the type lookup returns, and
			// SaveSettings assigns Visible through the same lookups.
			this.TimeColumnVisibleCheck.Checked =
				this.CurrentComponent.Settings.GetHorizontalGridColumnByType(HorizontalGridColumn.TimeColumn).Visible;
			this.TypeColumnVisibleCheck.Checked =
				this.CurrentComponent.Settings.GetHorizontalGridColumnByType(HorizontalGridColumn.TypeColumn).Visible;
			this.RuntimeColumnVisibleCheck.Checked =
				this.CurrentComponent.Settings.GetHorizontalGridColumnByType(HorizontalGridColumn.DurationColumn).Visible;
			this.BroadcastColumnVisibleCheck.Checked =
				this.CurrentComponent.Settings.GetHorizontalGridColumnByType(HorizontalGridColumn.BroadcastColumn).Visible;
			this.FreeTimeColumnVisibleCheck.Checked =
				this.CurrentComponent.Settings.GetHorizontalGridColumnByType(HorizontalGridColumn.FreeTimeColumn).Visible;
			this.VerticalFreeTimeColumnCheck.Checked =
				this.CurrentComponent.Settings.GetVerticalGridColumnByType(VerticalGridColumn.FreeTimeColumn).Visible;
			this.VerticalOccupationTimeColumnCheck.Checked =
				this.CurrentComponent.Settings.GetVerticalGridColumnByType(VerticalGridColumn.OccupationTimeColumn).Visible;
			// These three flags and the width come straight from the live settings into plain
			// controls, which hold them until SaveSettings, so they do not pass through
			// tempSettings.
			this.CascadeMediaplanSelectionCheck.Checked = this.CurrentComponent.Settings.CascadeMediaplanSelection;
			this.BackgroundColorFromAttributeCheck.Checked = this.CurrentComponent.Settings.BackgroundColorFromAttribute;
			this.SplitGridByHourCheckBox.Checked = this.CurrentComponent.Settings.SplitGridByHour;
			this.VerticalGridWidthTextEdit.Text =
				this.CurrentComponent.Settings.AdvertisingVerticalGridCellWidth.ToString();


			// Colours and styles are edited on this scratch object through the display-item
			// bindings. The live settings receive them only in SaveSettings, so Cancel leaves them
			// unchanged.
			this.tempSettings = new MediaPlannerComponentSettings();
			// Only these three colours and five styles pass through tempSettings, because only
			// they are edited through display items. The rest of the scratch object keeps whatever
			// its constructor sets.
			this.tempSettings.HGPartialCellColor = this.CurrentComponent.Settings.HGPartialCellColor;
			this.tempSettings.HGFullCellColor = this.CurrentComponent.Settings.HGFullCellColor;
			this.tempSettings.HGOverflowCellColor = this.CurrentComponent.Settings.HGOverflowCellColor;
			
			this.tempSettings.ApprovedMpStyle = this.CurrentComponent.Settings.ApprovedMpStyle;
			this.tempSettings.ReservedMpStyle = this.CurrentComponent.Settings.ReservedMpStyle;
			this.tempSettings.BlockedMpStyle = this.CurrentComponent.Settings.BlockedMpStyle;
			this.tempSettings.OnAirMpStyle = this.CurrentComponent.Settings.OnAirMpStyle;
			this.tempSettings.MpReadOnlyStyle = this.CurrentComponent.Settings.MpReadOnlyStyle;
			
			StdDisplayItem elementItem;

			// Each cell item pairs a display name, a binding to one tempSettings colour and a
			// default read from the live settings. The order of adding decides which item index 0
			// selects below.
			elementItem = new StdDisplayItem();
			elementItem.Name = MediaPlanner.Properties.Resources.Str_DisplayItem_HGPartialCellColor;
			// The property is named by string, so renaming HGPartialCellColor without changing
			// this text breaks the binding only at run time.
			elementItem.BindBackColor(this.tempSettings, "HGPartialCellColor");
			elementItem.DefaultBackColor = this.CurrentComponent.Settings.DefaultHGPartialCellColor;
			this.elementsListBox.Items.Add(elementItem);

			elementItem = new StdDisplayItem();
			elementItem.Name = MediaPlanner.Properties.Resources.Str_DisplayItem_HGFullCellColor;
			elementItem.BindBackColor(this.tempSettings, "HGFullCellColor");
			elementItem.DefaultBackColor = this.CurrentComponent.Settings.DefaultHGFullCellColor;
			this.elementsListBox.Items.Add(elementItem);

			elementItem = new StdDisplayItem();
			elementItem.Name = MediaPlanner.Properties.Resources.Str_DisplayItem_HGOverflowCellColor;
			elementItem.BindBackColor(this.tempSettings, "HGOverflowCellColor");
			elementItem.DefaultBackColor = this.CurrentComponent.Settings.DefaultHGOverflowCellColor;
			this.elementsListBox.Items.Add(elementItem);

			// DisplayMember is set before selecting, so the list shows Name rather than the
			// object's ToString.
			this.elementsListBox.DisplayMember = "Name";
			// Setting the index raises SelectedIndexChanged, which loads the first item into the
			// colour editor and makes it the current item.
			this.elementsListBox.SelectedIndex = 0;

			TrailerDisplayItem statusItem;

			// Status items bind by property name, so their list order only decides which one
			// starts selected; here that is the on-air item.
			statusItem = new TrailerDisplayItem();
			statusItem.Name = MediaPlanner.Properties.Resources.Str_DisplayItem_OnAirMpForeColor;
			// The style property is named by string and must match a property of
			// MediaPlannerComponentSettings exactly.
			statusItem.BindToProperty(this.tempSettings, "OnAirMpStyle");
			statusItem.DefaultTrailerStyle = this.CurrentComponent.Settings.DefaultOnAirMpStyle;
			this.statusesListBox.Items.Add(statusItem);

			statusItem = new TrailerDisplayItem();
			statusItem.Name = MediaPlanner.Properties.Resources.Str_DisplayItem_ApprovedMpForeColor;
			statusItem.BindToProperty(this.tempSettings, "ApprovedMpStyle");
			statusItem.DefaultTrailerStyle = this.CurrentComponent.Settings.DefaultApprovedMpStyle;
			this.statusesListBox.Items.Add(statusItem);

			statusItem = new TrailerDisplayItem();
			statusItem.Name = MediaPlanner.Properties.Resources.Str_DisplayItem_ReservedMpForeColor;
			statusItem.BindToProperty(this.tempSettings, "ReservedMpStyle");
			statusItem.DefaultTrailerStyle = this.CurrentComponent.Settings.DefaultReservedMpStyle;
			this.statusesListBox.Items.Add(statusItem);

			statusItem = new TrailerDisplayItem();
			statusItem.Name = MediaPlanner.Properties.Resources.Str_DisplayItem_BlockedMpForeColor;
			statusItem.BindToProperty(this.tempSettings, "BlockedMpStyle");
			statusItem.DefaultTrailerStyle = this.CurrentComponent.Settings.DefaultBlockedMpStyle;
			this.statusesListBox.Items.Add(statusItem);

			statusItem = new TrailerDisplayItem();
			statusItem.Name = MediaPlanner.Properties.Resources.Str_DisplayItem_OnMpReadOnlyBackColor;
			statusItem.BindToProperty(this.tempSettings, "MpReadOnlyStyle");
			statusItem.DefaultTrailerStyle = this.CurrentComponent.Settings.DefaultMpReadOnlyStyle;
			this.statusesListBox.Items.Add(statusItem);

			this.statusesListBox.DisplayMember = "Name";
			// Raises the status selection handler, which fills the colour and font editors from
			// the first status item.
			this.statusesListBox.SelectedIndex = 0;

            // Items are added in group order, and that order is what the save step's index lookup
            // relies on.
            foreach (CommitedOperation item in this.CurrentComponent.Settings.CommitedOperationGroup)
            {
                // The second argument sets the initial check, so each entry starts at its
                // operation's OperationUsed flag.
                this.CommitedOperationsCheckedList.Items.Add(item.GetOperationName(), item.OperationUsed);
            }

            // This runs after the designer default is in place. An action that maps to a button
            // checks that button, and the group clears add-new-spot.
            SetActiveAction(this.CurrentComponent.Settings.GetActiveDoubleClickAction());
		}

		/// <summary>
		/// Every value is written to the live settings before the database call, so if Save throws,
		/// the in-memory settings already hold the edits and the database does not. For the period,
		/// a stored value of 0 leaves no entry selected, SelectedItem is null and Convert.ToInt32
		/// yields 0. A value outside 0 to 7 throws from the SelectedIndex setter during load.
		/// </summary>
		private void SaveSettings()
		{
			// save
			this.CurrentComponent.Settings.MediaPlanDefaultPeriodView =
				Convert.ToInt32(this.defaultPeriodList.SelectedItem);
			// Each check box maps to exactly one column, so the order of these assignments does
			// not matter; broadcast and free time are read in one order and written in the other.
			this.CurrentComponent.Settings.GetHorizontalGridColumnByType(HorizontalGridColumn.TimeColumn).Visible =
				this.TimeColumnVisibleCheck.Checked;
			this.CurrentComponent.Settings.GetHorizontalGridColumnByType(HorizontalGridColumn.TypeColumn).Visible =
				this.TypeColumnVisibleCheck.Checked;
			this.CurrentComponent.Settings.GetHorizontalGridColumnByType(HorizontalGridColumn.DurationColumn).Visible =
				this.RuntimeColumnVisibleCheck.Checked;
			this.CurrentComponent.Settings.GetHorizontalGridColumnByType(HorizontalGridColumn.FreeTimeColumn).Visible =
				this.FreeTimeColumnVisibleCheck.Checked;
			this.CurrentComponent.Settings.GetHorizontalGridColumnByType(HorizontalGridColumn.BroadcastColumn).Visible =
				this.BroadcastColumnVisibleCheck.Checked;
			this.CurrentComponent.Settings.GetVerticalGridColumnByType(VerticalGridColumn.FreeTimeColumn).Visible =
				this.VerticalFreeTimeColumnCheck.Checked;
			this.CurrentComponent.Settings.GetVerticalGridColumnByType(VerticalGridColumn.OccupationTimeColumn).Visible =
				this.VerticalOccupationTimeColumnCheck.Checked;
			this.CurrentComponent.Settings.CascadeMediaplanSelection = this.CascadeMediaplanSelectionCheck.Checked;
			this.CurrentComponent.Settings.BackgroundColorFromAttribute = this.BackgroundColorFromAttributeCheck.Checked;
			this.CurrentComponent.Settings.SplitGridByHour = this.SplitGridByHourCheckBox.Checked;
			// ApplyBtn_Click checks that the text is an integer before any setting is assigned,
			// so Convert.ToInt32 does not throw here.
			this.CurrentComponent.Settings.AdvertisingVerticalGridCellWidth = Convert.ToInt32(this.VerticalGridWidthTextEdit.Text);

			// Push the editor values of the selected colour item into its display item before the
			// copy below; edits that were never followed by a selection change exist only in the
			// combo box and would otherwise be lost.
			if (this.currentElementDisplayItem != null)
			{
				this.currentElementDisplayItem.BackColor = this.selectColorComboBox.Color;
			}
			
			// Same flush for the selected status item. It has to happen before tempSettings is
			// copied into the live settings.
			if (this.currentStatusDisplayItem != null)
			{
				this.currentStatusDisplayItem.ForeColor = this.selectStatusColorComboBox.Color;
				this.currentStatusDisplayItem.Bold = this.CheckedStateToBool(this.boldCheckBox.CheckState);
				this.currentStatusDisplayItem.Italic = this.CheckedStateToBool(this.italicCheckBox.CheckState);
				this.currentStatusDisplayItem.Underline = this.CheckedStateToBool(this.underlineCheckBox.CheckState);
			}

			this.CurrentComponent.Settings.HGPartialCellColor = this.tempSettings.HGPartialCellColor;
			this.CurrentComponent.Settings.HGFullCellColor = this.tempSettings.HGFullCellColor;
			this.CurrentComponent.Settings.HGOverflowCellColor = this.tempSettings.HGOverflowCellColor;
			
			this.CurrentComponent.Settings.OnAirMpStyle = this.tempSettings.OnAirMpStyle;
			this.CurrentComponent.Settings.ApprovedMpStyle = this.tempSettings.ApprovedMpStyle;
			this.CurrentComponent.Settings.ReservedMpStyle = this.tempSettings.ReservedMpStyle;
			this.CurrentComponent.Settings.BlockedMpStyle = this.tempSettings.BlockedMpStyle;
			this.CurrentComponent.Settings.MpReadOnlyStyle = this.tempSettings.MpReadOnlyStyle;

            foreach (CommitedOperation item in this.CurrentComponent.Settings.CommitedOperationGroup)
            {
                // The checked list index is taken from the operation's enum value, so the group
                // must list its operations in enum order starting at 0. For example, the operation
                // with value 2 must be the third item added in LoadSettings.
                item.OperationUsed = this.CommitedOperationsCheckedList.GetItemChecked(Convert.ToInt32(item.CommitedOperations));
            }

            this.CurrentComponent.Settings.SetActiveDoubleClickAction(GetCurrentAction());

			// save to database
			this.CurrentComponent.Settings.Save(this.CurrentComponent.DataAccessor, this.CurrentComponent.SettingsNode);
		}

		/// <summary>
		/// The colour dialog opens preset to the editor's colour, and Cancel leaves both the item
		/// and the editor untouched. The cast needs a selected item, which LoadSettings provides by
		/// selecting the first one.
		/// </summary>
		private void ChangeColorBtn_Click(object sender, EventArgs e)
		{
			this.colorDialog.Color = this.selectColorComboBox.Color;
			if (this.colorDialog.ShowDialog() == DialogResult.OK)
			{
				DisplayItem item = (DisplayItem)this.elementsListBox.SelectedItem;
				// The chained assignment gives the item and the combo box the same colour, so the
				// later flush from the combo box writes back an equal value.
				item.BackColor = this.selectColorComboBox.Color = this.colorDialog.Color;
			}
		}

		/// <summary>
		/// Example: the user picks red in the combo box while the partial-cell item is selected,
		/// then clicks the full-cell item. Red is written to the partial item, which is bound to
		/// tempSettings.HGPartialCellColor, and the combo box then shows the full-cell item's
		/// colour.
		/// </summary>
		private void elementsListBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The selection can become null when the list is cleared. Returning keeps the current
			// item, so the editors are not written into nothing.
			if (this.elementsListBox.SelectedItem == null)
			{
				return;
			}

			// The editors are not bound to the item, so the outgoing item takes their values here
			// before the editors are reloaded for the new one.
			if (this.currentElementDisplayItem != null)
			{
				this.currentElementDisplayItem.BackColor = this.selectColorComboBox.Color;
			}

			this.currentElementDisplayItem = (DisplayItem)this.elementsListBox.SelectedItem;

			this.selectColorComboBox.Color = this.currentElementDisplayItem.BackColor;
		}

		/// <summary>
		/// Works like the cell colour button but sets the status fore colour. The bold, italic and
		/// underline boxes are not affected by the dialog.
		/// </summary>
		private void ChangeStatusColorBtn_Click(object sender, EventArgs e)
		{
			this.colorDialog.Color = this.selectStatusColorComboBox.Color;
			if (this.colorDialog.ShowDialog() == DialogResult.OK)
			{
				DisplayItem item = (DisplayItem)this.statusesListBox.SelectedItem;
				item.ForeColor = this.selectStatusColorComboBox.Color = this.colorDialog.Color;
			}
		}

		/// <summary>
		/// The status counterpart of the cell handler. It also carries the three font flags, each
		/// in three states, so an unset flag stays unset.
		/// </summary>
		private void statusesElementsListBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.statusesListBox.SelectedItem == null)
			{
				return;
			}

			// The outgoing status item takes colour and font flags from the editors before they
			// are overwritten below.
			if (this.currentStatusDisplayItem != null)
			{
				this.currentStatusDisplayItem.ForeColor = this.selectStatusColorComboBox.Color;
				this.currentStatusDisplayItem.Bold = this.CheckedStateToBool(this.boldCheckBox.CheckState);
				this.currentStatusDisplayItem.Italic = this.CheckedStateToBool(this.italicCheckBox.CheckState);
				this.currentStatusDisplayItem.Underline = this.CheckedStateToBool(this.underlineCheckBox.CheckState);
			}

			this.currentStatusDisplayItem = (DisplayItem)this.statusesListBox.SelectedItem;

			// A null flag on the item shows as Indeterminate through BoolToCheckState.
			this.selectStatusColorComboBox.Color = this.currentStatusDisplayItem.ForeColor;
			this.boldCheckBox.CheckState = this.BoolToCheckState(this.currentStatusDisplayItem.Bold);
			this.italicCheckBox.CheckState = this.BoolToCheckState(this.currentStatusDisplayItem.Italic);
			this.underlineCheckBox.CheckState = this.BoolToCheckState(this.currentStatusDisplayItem.Underline);
		}

		/// <summary>
		/// Reset touches only the display items, which are bound to tempSettings, and the dialog's
		/// own controls. The live settings and the database change only if Apply follows.
		/// </summary>
		private void ResetSettingsButton_Click(object sender, EventArgs e)
		{
			// The selected items are remembered so their editors can be refreshed after the reset.
			// Otherwise the next selection change or save would write the old editor values back
			// over the defaults.
			object currentSelectedStatusItem = this.statusesListBox.SelectedItem;
			
			foreach (DisplayItem statusItem in this.statusesListBox.Items)
			{
				// Every item is reset, not just the selected one. Only the selected item has an
				// editor showing, so only its editor is refreshed.
				statusItem.ResetSettings();
				
				// This is a reference comparison: the remembered selection is the same object as
				// one list entry.
				if (statusItem == currentSelectedStatusItem)
				{
					this.selectStatusColorComboBox.Color = statusItem.ForeColor;
					this.boldCheckBox.CheckState = this.BoolToCheckState(statusItem.Bold);
					this.italicCheckBox.CheckState = this.BoolToCheckState(statusItem.Italic);
					this.underlineCheckBox.CheckState = this.BoolToCheckState(statusItem.Underline);
				}
			}

			object currentSelectedElementItem = this.elementsListBox.SelectedItem;
			
			foreach (DisplayItem elementItem in this.elementsListBox.Items)
			{
				elementItem.ResetSettings();

				if (elementItem == currentSelectedElementItem)
				{
					this.selectColorComboBox.Color = elementItem.BackColor;
				}
			}

			this.TimeColumnVisibleCheck.Checked = true;
			this.TypeColumnVisibleCheck.Checked = true;
			this.RuntimeColumnVisibleCheck.Checked = true;
			this.FreeTimeColumnVisibleCheck.Checked = false;
			this.BroadcastColumnVisibleCheck.Checked = false;
			// The last period entry is the default. Nothing here is saved; Apply is still needed.
			this.defaultPeriodList.SelectedIndex = defaultPeriodList.Items.Count - 1; 
			// The default width goes in as text, so it passes through Apply's integer check like a
			// typed value.
			this.VerticalGridWidthTextEdit.Text = "200";
			this.VerticalFreeTimeColumnCheck.Checked = true;
			this.VerticalOccupationTimeColumnCheck.Checked = false;
			this.CascadeMediaplanSelectionCheck.Checked = false;
            // Every commit operation ends up checked, whatever each operation's stored flag was.
            for (int i = 0; i < CommitedOperationsCheckedList.Items.Count; i++)
            {
                CommitedOperationsCheckedList.SetItemChecked(i, true);
            }
            // Setting AddNewSpot alone would clear the others through the radio group. The
            // explicit false values make the reset state independent of that.
            this.PlaySpotCheckBox.Checked = false;
            this.SpotSettingsCheckBox.Checked = false;
            this.EditMediaplanSpotCheckBox.Checked = false;
            this.AddNewSpotSettingsCheckBox.Checked = true;
		}

		/// <summary>
		/// Indeterminate maps to null, so a status style can leave bold, italic or underline unset
		/// rather than forcing it on or off.
		/// </summary>
		private bool? CheckedStateToBool(CheckState state)
		{
			switch (state)
			{
				case CheckState.Unchecked:
					return false;

				case CheckState.Checked:
					return true;

				case CheckState.Indeterminate:
					return null;

				// This covers values outside the three named states, such as an out-of-range cast,
				// and treats them as unset.
				default:
					return null;
			}
		}

		/// <summary>
		/// This is the inverse of CheckedStateToBool, so all three states survive a round trip
		/// through the check boxes.
		/// </summary>
		private CheckState BoolToCheckState(bool? value)
		{
			if (value == null)
			{
				return CheckState.Indeterminate;
			}
			else
			{
				// With value already known to be non-null, the lifted comparison with false
				// selects Unchecked, and true falls through to Checked.
				if (value == false)
				{
					return CheckState.Unchecked;
				}
				else
				{
					return CheckState.Checked;
				}
			}
		}

        /// <summary>
        /// NoneAction and unknown values check nothing, so the button checked in the designer (add
        /// new spot) stays selected.
        /// </summary>
        private void SetActiveAction(MediaPlanner.ObjectModel.DoubleClickActions action)
        {
            // Checking a button makes the group clear whichever button was checked before, so
            // nothing here unchecks explicitly.
            switch (action)
            {
                case MediaPlanner.ObjectModel.DoubleClickActions.NoneAction:
                    break;
                case MediaPlanner.ObjectModel.DoubleClickActions.SpotPlayAction:
                    this.PlaySpotCheckBox.Checked = true;
                    break;
                case MediaPlanner.ObjectModel.DoubleClickActions.SpotPropertyAction:
                    this.SpotSettingsCheckBox.Checked = true;
                    break;
                case MediaPlanner.ObjectModel.DoubleClickActions.OpenMediaplanAction:
                    this.EditMediaplanSpotCheckBox.Checked = true;
                    break;
                case MediaPlanner.ObjectModel.DoubleClickActions.AddSpotAction:
                    this.AddNewSpotSettingsCheckBox.Checked = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The radio buttons share one group, so at most one is checked. NoneAction is returned
        /// only when none is.
        /// </summary>
        private MediaPlanner.ObjectModel.DoubleClickActions GetCurrentAction()
        {
            // The checks run in a fixed order, so if several buttons were ever checked at once,
            // the earliest in this chain wins. For example, play and add-new both checked returns
            // SpotPlayAction.
            if (this.PlaySpotCheckBox.Checked)
            {
                return MediaPlanner.ObjectModel.DoubleClickActions.SpotPlayAction;
            }
            else if (this.SpotSettingsCheckBox.Checked)
            {
                return MediaPlanner.ObjectModel.DoubleClickActions.SpotPropertyAction;
            }
            else if (this.EditMediaplanSpotCheckBox.Checked)
            {
                return MediaPlanner.ObjectModel.DoubleClickActions.OpenMediaplanAction;
            }
            else if (this.AddNewSpotSettingsCheckBox.Checked)
            {
                return MediaPlanner.ObjectModel.DoubleClickActions.AddSpotAction;
            }
            else
            {
                return MediaPlanner.ObjectModel.DoubleClickActions.NoneAction;
            }

        }
	}
}
