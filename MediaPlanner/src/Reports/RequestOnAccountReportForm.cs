/*
 * Lets the user pick a covenantee, then an organization, then an account, and supplies that
 * account's data to a report as single named values and as an XML table document. Load fills the
 * covenantee list, and each selection change refills the next list down. The account field is
 * shared state: it is set by the constructor or by the latest account selection. When it is not
 * null, GetValue and GetTable read it and its organization instead of the combo box selections.
 * GetTable builds organization attributes, per-media-plan spot costs with discount and VAT, and
 * account services.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MediaPlanner.ObjectModel;
using System.Xml;
using MediaPlanner.Controller;

namespace MediaPlanner.Reports
{
	public partial class RequestOnAccountReportForm : Form, IReportParams, IDialogReportParams
	{
		/// <summary>
		/// Holds either the account passed to the constructor or the latest account combo
		/// selection; a later selection overwrites a constructor value, and a null selection clears
		/// it.
		/// </summary>
		private Account account;
		private MediaPlanner.MediaPlannerControl component;
		/// <summary>
		/// -1 means no account id was given; otherwise Load preselects that account, and GetTable
		/// fetches it by id when the account field is null.
		/// </summary>
		private int id;

		public RequestOnAccountReportForm(MediaPlanner.MediaPlannerControl component)
		{
			InitializeComponent();
			this.component = component;
			// Display and value members are set here, before any DataSource is assigned, so each
			// list shows names or numbers as soon as it is filled.
			covenanteeComboBox.DisplayMember = "Name";
			covenanteeComboBox.ValueMember = "Id";
			organizationComboBox.DisplayMember = "Name";
			organizationComboBox.ValueMember = "Id";
			accountsComboBox.DisplayMember = "Number";
			accountsComboBox.ValueMember = "Id";
			account = null;
			id = -1;
		}

		public RequestOnAccountReportForm(MediaPlannerControl component, Account ac)
			: this(component)
		{
			account = ac;
			// Shrinks the form to one pixel square; because the account is fixed here, GetValue
			// and GetTable read this account rather than the controls.
			this.Size = new Size(1, 1);
		
		}

		public RequestOnAccountReportForm(MediaPlannerControl component, int id)
			: this(component)
		{
			this.id = id;
		}

		private void acceptButton_Click(object sender, EventArgs e)
		{
			// Setting DialogResult closes the modal dialog with OK, which reaches callers through
			// IDialogReportParams.ShowDialog.
			DialogResult = DialogResult.OK;
		}

		private void covenanteeComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			Covenantee covenantee = (Covenantee) covenanteeComboBox.SelectedItem;
			// The organization list is rebuilt for the new covenantee, and then the accounts are
			// refreshed so they follow both new selections.
			List<Organization> organizations = component.DataAccessor.GetOrganizations(covenantee);
			organizationComboBox.DataSource = organizations;
			RefreshAccounts();
		}

		private void organizationComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			RefreshAccounts();
		}

		public bool IsDevided
		{
			get { return false; }
		}

		public void UpdateWindowParams(Report report)
		{
		}

		/// <summary>
		/// Maps a report field key to a formatted string; any key not handled below returns null.
		/// </summary>
		public string GetValue(string key)
		{
			Organization organization = (Organization) organizationComboBox.SelectedItem;
			Account account = (Account) accountsComboBox.SelectedItem;
			if (this.account != null)
			{
				organization = this.account.Organization;
				account = this.account;
			}
			switch (key)
			{
				case "rollCount":
					return account.SpotsCount.GetValueOrDefault().ToString();
				case "rollPrice":
					if(account == null)
						return "0";
					if (account.Price == null)
						return "0";
					if (account.SpotsCount == null)
						return "0";
					if (((int)account.SpotsCount) == 0)
						return "0";
					// Average price per spot, e.g. Price 1000 and SpotsCount 3 give 333.33; N2
					// uses the current culture's separators.
					return (account.Price.Value / (decimal) account.SpotsCount.Value).ToString("N2");
				case "TotalPrice":
					return account.Price.GetValueOrDefault().ToString("N2");
				case "contractor":
					if (organization == null)
						return string.Empty;
					return organization.Name;
				case "manager":
					return account.Covenantee.ResponsibleManager.FullName;
				case "billDate":
					if (account.Date == null)
						return string.Empty;
					return account.Date.Value.ToShortDateString();
				case "billNumber":
					return account.Number;
                // Joins every attribute as "name value;"; with no organization it breaks out of
                // the switch and returns null.
                case "juridicalDetails":
                    if (organization == null)
                        break;
                    List<OrganizationAttribute> attributes = component.DataAccessor.GetOrganizationAttributes(organization);
                    String value = "";
                    foreach (OrganizationAttribute attr in attributes)
                    {
                        value = value + attr.Name + " " + attr.Value + ";";
                    }
                    return value;
                case "TotalPriceWithVat":
                        // Adds VAT through the coefficient, e.g. price 100 with VatCoeff 0.2 gives
                        // 120.00.
                        return ((account.Price.GetValueOrDefault()) * (decimal.One + component.VatCoeff)).ToString("N2");
			}
			return null;
		}

		public string ReportName
		{
			// Account id and number joined by an underscore, e.g. 12 and A7 give "12_A7".
			get { return string.Format("{0}_{1}", account.Id, account.Number); }
		}
		
		/// <summary>
		/// Returns a single XML document under the empty-string key. The root holds report-data
		/// tables: attrInfo, one spotsInfo per media plan, and additionServiceInfo.
		/// </summary>
		public Dictionary<string, XmlDocument> GetTable()
		{
			Organization organization = (Organization)organizationComboBox.SelectedItem;
			if (this.account != null)
			{
				organization = this.account.Organization;
			}
			XmlDocument doc = null;
			doc = new XmlDocument();
			XmlNode root = doc.CreateNode(XmlNodeType.Element, "tractt:tract-data", "urn:www.tract.ru:solrovan2:report-template");
			doc.AppendChild(root);
			// This first report-data node has no tableName and gets no children; dataNode is then
			// reassigned to the attrInfo table.
			XmlNode dataNode = doc.CreateNode(XmlNodeType.Element, "tractt:report-data", string.Empty);
			root.AppendChild(dataNode);
			dataNode = doc.CreateNode(XmlNodeType.Element, "tractt:report-data", string.Empty);
			XmlAttribute attribute = doc.CreateAttribute("tableName");
			attribute.Value = "attrInfo";
			dataNode.Attributes.Append(attribute);
			root.AppendChild(dataNode);

			#region Organization Attributes

			if (organization != null)
			{

				List<OrganizationAttribute> attributes = component.DataAccessor.GetOrganizationAttributes(organization);

				foreach (OrganizationAttribute attr in attributes)
				{
					XmlNode colNode = doc.CreateNode(XmlNodeType.Element, "item", "urn:www.tract.ru:solrovan2:report-template");
					colNode.AppendChild(ReportHelper.CreateColumn(doc, "attrName", attr.Name));
					colNode.AppendChild(ReportHelper.CreateColumn(doc, "attrValue", attr.Value));
					dataNode.AppendChild(colNode);
				}
			}

			#endregion

			#region Account MediaPlans Info

			// Media plan tables are built only when the account field is set. Plans with no
			// MediaPlan are skipped.
			if (this.account != null)
			{
				List<AccountMediaPlan> accountMPs = this.account.AccountMediaplans;
				foreach (AccountMediaPlan accountMP in accountMPs)
				{
					MediaPlan mediaPlan = accountMP.MediaPlan;
					if (mediaPlan == null)
						continue;
					MediaGrid mediaGrid = component.GetMediaGrid(mediaPlan.Network);
					MediaGridView gridView = MediaGridView.Build(mediaGrid, mediaPlan, null, mediaPlan.BeginDate, mediaPlan.EndDate);
					gridView.MediaGridViewType = MediaGridView.MediaGridType.MediaplanGrid;
					{
						// Plans whose status is past WorkingVariant use version 1, the others
						// version 0. The grid is limited to that single version, so costs count
						// only spots of it.
						int ver = mediaPlan.Status > MediaPlanStatus.WorkingVariant ? 1 : 0;
						gridView.SetVersionRange(ver, ver);
						gridView.CurrentVersion = ver;
					}
					Tariffication tariffication = new Tariffication(component);
					tariffication.MediaPlan = mediaPlan;
					tariffication.Schedule = mediaPlan.Schedule;
					tariffication.MediaGridView = gridView;

					dataNode = doc.CreateNode(XmlNodeType.Element, "tractt:report-data", string.Empty);
					attribute = doc.CreateAttribute("tableName");
					attribute.Value = "spotsInfo";
					dataNode.Attributes.Append(attribute);
					root.AppendChild(dataNode);

					// Bonus counts per phonogram; a phonogram missing from this map is written
					// with a count of 0.
					Dictionary<Phonogram, int> counts = gridView.GetAllBonusCountForPhonograms();

					XmlNode colNode = doc.CreateNode(XmlNodeType.Element, "MediaPlan", "urn:www.tract.ru:solrovan2:report-template");
					colNode.AppendChild(ReportHelper.CreateColumn(doc, "Id", mediaPlan.Id.ToString()));
					colNode.AppendChild(ReportHelper.CreateColumn(doc, "BeginDate", mediaPlan.BeginDate.ToShortDateString()));
					colNode.AppendChild(ReportHelper.CreateColumn(doc, "EndDate", mediaPlan.EndDate.ToShortDateString()));
					colNode.AppendChild(ReportHelper.CreateColumn(doc, "Name", mediaPlan.Name));
					colNode.AppendChild(ReportHelper.CreateColumn(doc, "Network", mediaPlan.Network.Name));
					colNode.AppendChild(ReportHelper.CreateColumn(doc, "Schedule", mediaPlan.Schedule.Name));
					dataNode.AppendChild(colNode);

					// One discount total per media plan, applied to every spot below as a
					// percentage.
					decimal discount = GetDiscount(tariffication);

					foreach (Phonogram phonogram in mediaPlan.Phonograms)
					{
						colNode = doc.CreateNode(XmlNodeType.Element, "Spot", "urn:www.tract.ru:solrovan2:report-template");
						colNode.AppendChild(ReportHelper.CreateColumn(doc, "Id", phonogram.Id.ToString()));
						colNode.AppendChild(ReportHelper.CreateColumn(doc, "DbId", phonogram.DDB_ID.ToString()));
						colNode.AppendChild(ReportHelper.CreateColumn(doc, "PlanNumber", phonogram.PlanNumber.ToString()));
						colNode.AppendChild(ReportHelper.CreateColumn(doc, "Text", System.Security.SecurityElement.Escape(phonogram.Text)));
						colNode.AppendChild(ReportHelper.CreateColumn(doc, "Count", phonogram.SpotsCount.ToString()));

						int bonusCount;
						if (!counts.TryGetValue(phonogram, out bonusCount))
							bonusCount = 0;
						colNode.AppendChild(ReportHelper.CreateColumn(doc, "BonusCount", bonusCount.ToString()));

						decimal cost = GetSpotCost(gridView, tariffication, phonogram.Id);
						// Percentage discount, e.g. cost 200 with discount 15 gives 200 - 30 =
						// 170; VAT is then applied to both the full and the discounted cost.
						decimal discountedCost = cost - ((cost * discount) / 100);
						decimal cost_with_vat = cost * (decimal.One + component.VatCoeff);
						decimal discountedCost_with_vat = discountedCost * (decimal.One + component.VatCoeff);

						colNode.AppendChild(ReportHelper.CreateColumn(doc, "Cost", cost.ToString("N2")));
						colNode.AppendChild(ReportHelper.CreateColumn(doc, "CostWithVat", cost_with_vat.ToString("N2")));
						colNode.AppendChild(ReportHelper.CreateColumn(doc, "DiscountCost", discountedCost.ToString("N2")));
						colNode.AppendChild(ReportHelper.CreateColumn(doc, "DiscountCostWithVat", discountedCost_with_vat.ToString("N2")));
						// The per-spot averages return "0" when the phonogram has no spots, so a
						// zero count is never used as a divisor.
						colNode.AppendChild(ReportHelper.CreateColumn(doc, "MiddleOneSpotCost", phonogram.SpotsCount > 0 ? (cost / phonogram.SpotsCount).ToString("N2") : "0"));
						colNode.AppendChild(ReportHelper.CreateColumn(doc, "MiddleOneSpotDiscountCost", phonogram.SpotsCount > 0 ? (discountedCost / phonogram.SpotsCount).ToString("N2") : "0"));
						dataNode.AppendChild(colNode);
					}
				}
			}
			#endregion
			#region Account AdditionServices

			dataNode = doc.CreateNode(XmlNodeType.Element, "tractt:report-data", string.Empty);
			attribute = doc.CreateAttribute("tableName");
			attribute.Value = "additionServiceInfo";
			dataNode.Attributes.Append(attribute);
			root.AppendChild(dataNode);

			// Services come from the selected or constructor account, or else from the account
			// loaded by id.
			Account acs = this.account ?? component.DataAccessor.GetAccount(id);
			List<AccountService> accountSs = component.DataAccessor.GetAccountServices(acs);
			foreach (AccountService accountS in accountSs)
			{
				XmlNode colNode = doc.CreateNode(XmlNodeType.Element, "AccountService", "urn:www.tract.ru:solrovan2:report-template");
				colNode.AppendChild(ReportHelper.CreateColumn(doc, "ServiceName", accountS.ServiceName));
				// A service with no cost gets an empty column rather than 0.00.
				colNode.AppendChild(ReportHelper.CreateColumn(doc, "ServiceCost", accountS.ServiceCost.HasValue ? accountS.ServiceCost.Value.ToString("N2") : ""));
				dataNode.AppendChild(colNode);
			}
			#endregion
			Dictionary<string, XmlDocument> data = new Dictionary<string, XmlDocument>();
			data.Add(string.Empty, doc);
			return data;
		}

		/// <summary>
		/// Sums the tariffication cost over every grid cell that holds a block referencing
		/// phonogram phId in the grid's current version; cells without a block add nothing.
		/// </summary>
		private decimal GetSpotCost(MediaGridView gridView, Tariffication tariffication, int phId)
		{
			decimal total = 0.0m;
			for (int col = 0; col != gridView.ColumnsCount; col++)
				for (int day = 0; day != gridView.RowsCount; day++)
					if (gridView.HasBlock(col, day))
					{
						GridBlock block = gridView.GetBlock(col, day);
						if (block == null)
							continue;
						ReferenceSet<Phonogram>.ReferenceItem phRef =
							block.Phonograms.FindReference(phRef1 => phRef1.Value.Id == phId && phRef1.Version == gridView.CurrentVersion);
						if (phRef != null)
							total += tariffication.GetSpotCost(block, phRef);
					}
			return total;
		}

		/// <summary>
		/// Adds up the values of discounts whose type is null or is marked ShowInReport, e.g. 10
		/// and 5 give 15; GetTable treats the result as a percentage.
		/// </summary>
		private decimal GetDiscount(Tariffication tariffication)
		{
			decimal discount = new decimal();
			foreach (UsedDiscount usedDiscount in tariffication.Discounts)
				if (usedDiscount.Discount.Type == null || usedDiscount.Discount.Type.ShowInReport)
					discount += ((decimal) usedDiscount.Value);
			return discount;
		}


		/// <summary>
		/// Filling the covenantee list cascades through the selection handlers into organizations
		/// and accounts. With an id, the account's covenantee, organization and account are
		/// selected in that order, and each step rebuilds the next list before its item is chosen.
		/// </summary>
		private void RequestOnAccountReportForm_Load(object sender, EventArgs e)
		{
			List<Covenantee> covenantees = component.DataAccessor.GetCovenantees();
			covenanteeComboBox.DataSource = covenantees;
			if (id != -1)
			{
				Account act = component.DataAccessor.GetAccount(id);
				covenanteeComboBox.SelectedItem = act.Covenantee;
				organizationComboBox.SelectedItem = act.Organization;
				accountsComboBox.SelectedItem = act;
			}
		}

		private void RefreshAccounts()
		{
			Covenantee covenantee = (Covenantee) covenanteeComboBox.SelectedItem;
			Organization organization = (Organization) organizationComboBox.SelectedItem;
			accountsComboBox.DataSource = component.DataAccessor.GetAccounts(covenantee, organization);
			// OK stays disabled while the chosen covenantee and organization have no accounts.
			acceptButton.Enabled = accountsComboBox.Items.Count != 0;
		}

		private void OnAccountSelectionChanged(object sender, EventArgs e)
		{
			// The field is overwritten even with null, so an empty selection also stops GetValue
			// and GetTable from using a previous account.
			account = (Account) accountsComboBox.SelectedItem;
			if (account == null)
				return;
			string text = string.Empty;
			foreach (AccountMediaPlan plan in account.AccountMediaplans)
			{
				if (plan.MediaPlan == null)
					continue;
				text += string.Format("{0}; ",plan.MediaPlan.Name);
			}
			// Shows each linked media plan name followed by "; ".
			mediaplansLabel.Text = text;
		}

		DialogResult IDialogReportParams.ShowDialog()
		{
			// The explicit interface member forwards to Form.ShowDialog, so callers get the modal
			// result set by the OK or Cancel buttons.
			return ShowDialog();
		}
	}
}
