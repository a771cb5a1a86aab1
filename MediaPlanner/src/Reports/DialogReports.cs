/*
 * Supplies parameters for reports. CovenanteeGridReport only carries a fixed report name, while
 * CovenanteeBalansReportForm is a modal dialog where the user picks a covenantee. The caller opens
 * the form through IDialogReportParams.ShowDialog, and its Load handler fills the combo box. After
 * OK, the caller reads ReportName, GetValue and GetTable, each of which works from the current
 * combo selection.
 */
namespace MediaPlanner.Reports
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Xml;
	using System.Collections.Generic;
	using System.Security;

	using  MediaPlanner.ObjectModel;

	/// <summary>
	/// Table grid by covenantes
	/// </summary>
	public class CovenanteeGridReport : IReportParams
	{
		public CovenanteeGridReport(string report_name) { ReportName = report_name; }

		/// <summary>
		/// Only ReportName and IsDevided return values here; GetValue, GetTable and
		/// UpdateWindowParams throw NotSupportedException, so callers must not ask this object for
		/// parameters or table data.
		/// </summary>
		public string GetValue(string key){	throw new NotSupportedException(); }

		public Dictionary<string, XmlDocument> GetTable(){ throw new NotSupportedException(); }

		public void UpdateWindowParams(Report report){ throw new NotSupportedException(); }

		public bool IsDevided { get { return false; } }

		public string ReportName { get; }
	}

	public class CovenanteeBalansReportForm : System.Windows.Forms.Form, IReportParams, IDialogReportParams
	{
		private MediaPlannerControl component = null;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button acceptButton;
		private System.Windows.Forms.Label covenanteeNameLabel;
		private System.Windows.Forms.ComboBox covenanteeComboBox;
		private System.Windows.Forms.GroupBox covenanteeGroupBox;
		private System.Windows.Forms.Button CancelBtn;

		public CovenanteeBalansReportForm(MediaPlannerControl component)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.component = component;
			// The combo shows each item's Name and uses its Id as value; DataSource is assigned
			// later in the Load handler, so the list stays empty until the form loads.
			this.covenanteeComboBox.DisplayMember = "Name";
			this.covenanteeComboBox.ValueMember = "Id";
		}
		
		#region IReportParams Members

		public bool IsDevided
		{
			get
			{
				return false;
			}
		}

		public void UpdateWindowParams(Report report)
		{
		}

		#endregion

		#region IReportParams Members

		/// <summary>
		/// Only the "covenantee" key is answered, with the selected covenantee's name, or null when
		/// nothing is selected; every other key yields null.
		/// </summary>
		public string GetValue(string key)
		{
			Covenantee covenantee = (Covenantee)this.covenanteeComboBox.SelectedItem;

			if (key == "covenantee")
			{
				return covenantee != null ? covenantee.Name : null;
			}

			return null;
		}

		/// <summary>
		/// Joins the dialog caption and the selected name, e.g. caption "Balance" and covenantee
		/// "North" give "Balance_North"; with no selection the caption alone is returned.
		/// </summary>
		public string ReportName
		{
			get
			{
				Covenantee covenantee = (Covenantee)this.covenanteeComboBox.SelectedItem;

				return covenantee != null ?
					string.Format("{0}_{1}", this.Text, covenantee.Name) :
					(this.Text);
			}
		}

		#endregion

		private void acceptButton_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult closes the modal dialog and makes ShowDialog return OK; Cancel
			// needs no handler because CancelBtn carries DialogResult.Cancel from the designer.
			this.DialogResult = DialogResult.OK;
		}

		#region IReportParams Members

		public Dictionary<string, XmlDocument> GetTable()
		{
			// doc stays null when no covenantee is selected, and that null is still returned as
			// the dictionary's only value.
			XmlDocument doc = null;

			Covenantee covenantee = (Covenantee)this.covenanteeComboBox.SelectedItem;
			if (covenantee != null)
			{
				doc = new XmlDocument();
				XmlNode root = doc.CreateNode(XmlNodeType.Element, "tractt:tract-data", "urn:www.tract.ru:solrovan2:report-template");
				doc.AppendChild(root);
				List<Account> accounts = this.component.DataAccessor.GetAccounts(covenantee, null);
				// Accounts with an organization come before those without (-1 when only a1 has
				// one, 1 when only a2 has one); those with organizations are ordered by name, and
				// two without compare equal.
				accounts.Sort(
					delegate(Account a1, Account a2)
					{
						return a1.Organization != null ?
							(a2.Organization != null ?
								a1.Organization.Name.CompareTo(a2.Organization.Name)
								: -1)
							: (a2.Organization != null ? 1 : 0);
					});

				XmlNode reportData = doc.CreateNode(XmlNodeType.Element, "tractt:report-data", string.Empty);
				root.AppendChild(reportData);

				foreach (Account account in accounts)
				{
					XmlNode item = doc.CreateNode(XmlNodeType.Element, "item", "urn:www.tract.ru:solrovan2:report-template");
					XmlNode medias = doc.CreateNode(XmlNodeType.Element, "mediaplans", string.Empty);
					foreach (AccountMediaPlan mp in account.AccountMediaplans)
					{
						if (mp.MediaPlan != null)
						{
							XmlNode col = doc.CreateNode(XmlNodeType.Element, "mp_item", "urn:www.tract.ru:solrovan2:report-template");
							col.AppendChild(ReportHelper.CreateColumn(doc, "mediaPlan", SecurityElement.Escape(mp.MediaPlan.Name)));
							medias.AppendChild(col);
						}
					}
					item.AppendChild(medias);
					item.AppendChild(ReportHelper.CreateColumn(doc, "juridicalPerson", account.Organization != null ? account.Organization.Name : ""));
					item.AppendChild(ReportHelper.CreateColumn(doc, "accountDate", account.Date.HasValue ? account.Date.Value.ToShortDateString() : Properties.Resources.Str_Unspecified));
					item.AppendChild(ReportHelper.CreateColumn(doc, "accountNumber", account.Number));
					item.AppendChild(ReportHelper.CreateColumn(doc, "accountSum", account.Price.GetValueOrDefault().ToString("N2")));
					item.AppendChild(ReportHelper.CreateColumn(doc, "paymentsSum", account.PaymentsSum(this.component.DataAccessor).ToString("N2")));
					// Balance is payments minus price, with a missing price counted as zero, e.g.
					// payments 1500 and price 2000 give -500.00; N2 formats with two decimals in
					// the current culture.
					item.AppendChild(ReportHelper.CreateColumn(doc, "balanceSum", (account.PaymentsSum(this.component.DataAccessor) - account.Price.GetValueOrDefault()).ToString("N2")));
					reportData.AppendChild(item);
				}
			}

			Dictionary<string, XmlDocument> tables = new Dictionary<string, XmlDocument>();
			tables.Add(string.Empty, doc);

			return tables;
		}

		#endregion

		private void CovenanteeBalansReportForm_Load(object sender, System.EventArgs e)
		{
			List<Covenantee> covenantees = this.component.DataAccessor.GetCovenantees();
			this.covenanteeComboBox.DataSource = covenantees;
		}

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CovenanteeBalansReportForm));
			this.acceptButton = new System.Windows.Forms.Button();
			this.covenanteeNameLabel = new System.Windows.Forms.Label();
			this.covenanteeComboBox = new System.Windows.Forms.ComboBox();
			this.covenanteeGroupBox = new System.Windows.Forms.GroupBox();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.covenanteeGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// acceptButton
			// 
			resources.ApplyResources(this.acceptButton, "acceptButton");
			this.acceptButton.Name = "acceptButton";
			this.acceptButton.UseVisualStyleBackColor = true;
			this.acceptButton.Click += new System.EventHandler(this.acceptButton_Click);
			// 
			// covenanteeNameLabel
			// 
			resources.ApplyResources(this.covenanteeNameLabel, "covenanteeNameLabel");
			this.covenanteeNameLabel.Name = "covenanteeNameLabel";
			// 
			// covenanteeComboBox
			// 
			resources.ApplyResources(this.covenanteeComboBox, "covenanteeComboBox");
			this.covenanteeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.covenanteeComboBox.FormattingEnabled = true;
			this.covenanteeComboBox.Name = "covenanteeComboBox";
			// 
			// covenanteeGroupBox
			// 
			resources.ApplyResources(this.covenanteeGroupBox, "covenanteeGroupBox");
			this.covenanteeGroupBox.Controls.Add(this.covenanteeComboBox);
			this.covenanteeGroupBox.Controls.Add(this.covenanteeNameLabel);
			this.covenanteeGroupBox.Name = "covenanteeGroupBox";
			this.covenanteeGroupBox.TabStop = false;
			// 
			// CancelBtn
			// 
			resources.ApplyResources(this.CancelBtn, "CancelBtn");
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.UseVisualStyleBackColor = true;
			// 
			// CovenanteeBalansReportForm
			// 
			this.AcceptButton = this.acceptButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CancelBtn;
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.acceptButton);
			this.Controls.Add(this.covenanteeGroupBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CovenanteeBalansReportForm";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.CovenanteeBalansReportForm_Load);
			this.covenanteeGroupBox.ResumeLayout(false);
			this.covenanteeGroupBox.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		#region IDialogReportParams Members

		/// <summary>
		/// Explicit implementation lets a caller holding only the interface open the form modally
		/// through Form.ShowDialog.
		/// </summary>
		DialogResult IDialogReportParams.ShowDialog()
		{
			return this.ShowDialog();
		}

		#endregion
	}
}
