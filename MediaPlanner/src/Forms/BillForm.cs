/*
 * Creates a new bill (Account) or edits an existing one. The constructor decides the mode, loads
 * the covenantee list filtered by permission and presets the selection. BillForm_Load then copies
 * the account into the controls while isFormLoaded silences the text handlers. Choosing a
 * covenantee rebuilds the organization and media plan lists. UpdatePrice fills spot count and
 * amount either from the checked media plans (auto mode) or from the stored account (manual mode).
 * The text handlers keep total, average and VAT fields in step, using the editing flag to stop
 * feedback between them. createButton_Click logs the changes, copies control values into the
 * account, saves it, and then deletes unchecked media plan relations and removed services.
 */
namespace MediaPlanner.Forms
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;

    using MediaPlanner.ObjectModel;
    using MediaPlanner.Reports;
    using MediaPlanner.Utilities;
    using Solrovan.Sys;

    using storm.controls;

    public partial class BillForm : Form
    {
        /// <summary>
        /// The bill being shown. It is never null after the constructor: a fresh Account is created
        /// in create mode. Its Id of -1 is what createButton_Click and RequestOnAccountBtn_Click
        /// treat as "not saved yet".
        /// </summary>
        private Account account;
        /// <summary>
        /// Optional plan the form was opened from. It supplies the default price and spot count,
        /// decides which plan is checked when the account has no relations yet, and is the fallback
        /// organization.
        /// </summary>
        private MediaPlan mediaPlan;
        /// <summary>
        /// Supplies the data accessor, settings, permission checks, VAT coefficient and logging
        /// used by every handler below.
        /// </summary>
        private MediaPlannerControl component;
        /// <summary>
        /// Guard set while one handler writes into another text box, so the TextChanged handlers it
        /// triggers return at once. Without it, the average and total fields would keep recomputing
        /// each other.
        /// </summary>
        private bool editing;

        public BillForm(MediaPlannerControl component, MediaPlannerControl parentControl)
            : this(component, null, null, null, parentControl) { }

        public BillForm(MediaPlannerControl component, Account account, MediaPlannerControl parentControl)
            : this(component, null, null, account, parentControl) { }

        /// <summary>
        /// Reads mediaPlan.Covenantee before the body runs, so this overload needs a non-null plan;
        /// that covenantee is also passed on as the preset.
        /// </summary>
        public BillForm(MediaPlannerControl component, MediaPlan mediaPlan, MediaPlannerControl parentControl)
            : this(component, mediaPlan.Covenantee, mediaPlan, null, parentControl) { }

        public BillForm(MediaPlannerControl component, Covenantee covenantee, MediaPlannerControl parentControl)
            : this(component, covenantee, null, null, parentControl) { }

        private MediaPlannerControl parentControl;

        /// <summary>
        /// Services removed in the grid. They are deleted through the data accessor only when the
        /// bill is accepted in createButton_Click.
        /// </summary>
        private List<AccountService> deletedItems = new List<AccountService>();
        /// <summary>
        /// Binds account.AdditionServices to the services grid; each add, edit or remove calls
        /// ResetBindings to refresh the rows.
        /// </summary>
        private BindingSource accountServiceSource = new BindingSource();

        /// <summary>
        /// Cache of phonogram counts keyed by media plan Id, filled by GetSpotsCount so repeated
        /// price updates do not recount the same plan while the form is open.
        /// </summary>
        private Dictionary<int, int> spotsCount = new Dictionary<int, int>();

        public BillForm(MediaPlannerControl component, Covenantee covenantee, MediaPlan mediaPlan, Account acc, MediaPlannerControl parentControl)
        {
            // Must run first, because every line below touches controls that InitializeComponent
            // creates.
            InitializeComponent();
            this.component = component;
            this.parentControl = parentControl;
            this.mediaPlan = mediaPlan;
            this.billDatePicker.Value = DateTime.Now.Date;

            if (acc != null)
            {
                // Update mode
                this.account = acc;
                // Update mode loads the stored extra services so the services tab and
                // accountServiceSource show them.
                this.account.AdditionServices = component.DataAccessor.GetAccountServices(this.account);
            }
            else
            {
                // Create mode    
                this.account = new Account();
                if (mediaPlan != null)
                {
                    // A released cost wins over the planned cost when it has a value.
                    this.account.Price = mediaPlan.ReleasedCost ?? mediaPlan.Cost;
                    // Counts phonograms from the plan's first day up to the day after its last
                    // day; the last argument is 1 for plans at Approved status or later, otherwise
                    // 0.
                    this.account.SpotsCount = MediaGridView.GetPhonogramsCount(mediaPlan, component, mediaPlan.BeginDate.Date, mediaPlan.EndDate.Date.AddDays(1), mediaPlan.Status >= MediaPlanStatus.Approved ? 1 : 0);
                }
                // A new account has no payments and no saved Id, so all payment buttons start
                // disabled; BtnsChangeStatus later touches only change and remove, so add stays
                // off.
                this.addPaymentBtn.Enabled = false;
                this.changePaymentBtn.Enabled = false;
                this.removePaymentBtn.Enabled = false;
            }

            accountServiceSource.DataSource = account.AdditionServices;

            // Filling requered FKs.
            List<Covenantee> covenantees = this.component.DataAccessor.GetCovenantees();
            if (!this.component.CheckPermission(Rights.ObjectsToAllEditPermission, true))
            {
                // Without the edit-all right, only covenantees whose responsible manager is the
                // logged-in user remain.
                covenantees = covenantees.Where(c => c.ResponsibleManager.Id == component.LogginUserId).ToList();
            }
            // With the SelectedIndexChanged handler already attached, assigning a non-empty list
            // can select its first item and run FillDataByContractor before the presets below.
            this.covenanteeComboBox.DataSource = covenantees;
            this.covenanteeComboBox.DisplayMember = "Name";
            this.covenanteeComboBox.ValueMember = "Id";
            this.covenanteeComboBox.EndUpdate();

            this.organizationComboBox.DisplayMember = "Name";
            this.organizationComboBox.ValueMember = "Id";

            this.mediaPlanComboBox.DisplayMember = "Name";

            // Preset-ting.
            if (mediaPlan != null && mediaPlan.Covenantee != null)
            {
                // The plan's covenantee takes precedence over the covenantee argument; the
                // selection only changes if an equal item is in the (possibly filtered) list.
                this.covenanteeComboBox.SelectedItem = mediaPlan.Covenantee;
            }
            else if (covenantee != null)
            {
                this.covenanteeComboBox.SelectedItem = covenantee;
            }

            accountServicesDataGridView.DataSource = accountServiceSource;

            // With no unit text the label shows just the currency name; with currency X and unit Y
            // it shows "X/Y".
            currencyLabel.Text = currencyLabel.Text =
                string.IsNullOrEmpty(Properties.Resources.Str_ConditionsUnit) ?
                component.Settings.CurrencyName :
                $"{component.Settings.CurrencyName}/{Properties.Resources.Str_ConditionsUnit}";
        }

        /// <summary>
        /// Checks and unchecks each media plan item by matching plan Id against the stored
        /// relations. When the account has no relations, only the plan the form was opened with is
        /// checked. A matched item takes the stored relation's Id and Account, so the checked
        /// object carries the saved relation's identity. The cast assumes every item holds an
        /// AccountMediaPlan, as FillDataByContractor builds them.
        /// </summary>
        private void SetCheckedMediaplans(List<AccountMediaPlan> accountMediaplans)
        {
            for (int i = 0; i < mediaPlanComboBox.Items.Count; i++)
            {
                CheckedComboBoxItem comboItem = mediaPlanComboBox.Items[i] as CheckedComboBoxItem;
                if (comboItem == null) continue;
                AccountMediaPlan accMp = (AccountMediaPlan)comboItem.Item;
                MediaPlan mp = accMp.MediaPlan;
                if (mp == null) continue;

                AccountMediaPlan existingRel = null;
                if (accountMediaplans.Count > 0)
                    existingRel = accountMediaplans.FirstOrDefault(x => x.MediaPlan != null && x.MediaPlan.Id == mp.Id);
                else
                    existingRel = mediaPlan != null && mp.Id == mediaPlan.Id ? accMp : null;

                if (existingRel != null)
                {
                    accMp.Id = existingRel.Id;
                    accMp.Account = existingRel.Account;
                    mediaPlanComboBox.SetItemChecked(i, true);
                }
                else
                {
                    mediaPlanComboBox.SetItemChecked(i, false);
                }
            }
        }

        /// <summary>
        /// Collects the AccountMediaPlan objects behind the checked items, in CheckedItems order;
        /// entries that are not CheckedComboBoxItem are skipped.
        /// </summary>
        private List<AccountMediaPlan> GetCheckedMediaplans()
        {
            List<AccountMediaPlan> retList = new List<AccountMediaPlan>();
            foreach (object o in this.mediaPlanComboBox.CheckedItems)
            {
                CheckedComboBoxItem cbi = o as CheckedComboBoxItem;
                if (cbi != null)
                {
                    retList.Add((AccountMediaPlan)cbi.Item);
                }
            }
            return retList;
        }

        /// <summary>
        /// True only while BillForm_Load runs. The text handlers return early then, so filling the
        /// controls neither clears error icons nor recomputes other fields.
        /// </summary>
        bool isFormLoaded = false;

        private void BillForm_Load(object sender, EventArgs e)
        {
            isFormLoaded = true;

            // The number box is read-only in effect when numbers are generated automatically.
            billNumberTextBox.Enabled = !component.Settings.BillNameAutoGenerate;

            // Post-Filling
            if (account != null)
            {
                // A new account under auto-generation shows the next generated name;
                // createButton_Click asks for a name again instead of reading this box.
                this.billNumberTextBox.Text = component.Settings.BillNameAutoGenerate && account.IsNew() ? component.DataAccessor.GetNextBillName() : this.account.Number;
                if (account.Date.HasValue)
                {
                    // A checked picker means the bill has a date; createButton_Click saves an
                    // unchecked picker as a null date.
                    this.billDatePicker.Value = account.Date.Value;
                    this.billDatePicker.Checked = true;
                }
                else
                {
                    this.billDatePicker.Checked = false;
                }

                this.rentAmountWithVatTextBox.Enabled = component.Settings.VatEnabled;
                this.midlePriceWithVatTextBox.Enabled = component.Settings.VatEnabled;
                if (this.account.Price.HasValue)
                {
                    this.rentAmountTextBox.Text = this.account.Price.Value.ToString("N2");

                    if (component.Settings.VatEnabled)
                    {
                        // Example: price 1000 with a coefficient of 0.2 gives 1000 × 1.2 =
                        // 1,200.00.
                        decimal rentAmountWithVatTextBoxValue = this.account.Price.Value * (1 + component.VatCoeff);
                        rentAmountWithVatTextBox.Text = rentAmountWithVatTextBoxValue.ToString("N2");
                    }
                }
                else
                {
                    this.rentAmountTextBox.Text = string.Empty;
                    this.rentAmountWithVatTextBox.Text = string.Empty;
                }
                if (account.SpotsCount.HasValue)
                {
                    this.rentCountTextBox.Text = account.SpotsCount.Value.ToString();
                }
                else
                {
                    this.rentCountTextBox.Text = string.Empty;
                }

                // Selecting the account's covenantee raises SelectedIndexChanged and refills the
                // lists. Otherwise no selection changes here, so the lists are filled explicitly
                // for the covenantee already selected.
                if (this.account.Covenantee != null)
                {
                    this.covenanteeComboBox.SelectedItem = this.account.Covenantee;
                }
                else if (covenanteeComboBox.SelectedItem != null)
                {
                    FillDataByContractor((Covenantee)covenanteeComboBox.SelectedItem);
                }

                // Post-post-filling.
                if (this.account.Organization != null)
                {
                    // Must come after FillDataByContractor, which replaces the organization
                    // DataSource. The account's organization wins; the plan's organization is used
                    // only when the account has none.
                    this.organizationComboBox.SelectedItem = this.account.Organization;
                }
                if (this.account.Organization == null && this.mediaPlan != null && this.mediaPlan.Organization != null)
                {
                    this.organizationComboBox.SelectedItem = this.mediaPlan.Organization;
                }

                // Runs after the media plan items exist, since it checks items by index.
                SetCheckedMediaplans(account.AccountMediaplans);

                if (this.account.Covenantee != null)
                {
                    // Payments are listed only for an account that already has a covenantee.
                    DataTable paymentsTable = component.DataAccessor.CreatePaymentsTableView(this.account.Covenantee.Id, account.Id);
                    this.paymentGrid.DataSource = paymentsTable;
                }
                this.barterCheckBox.Checked = this.account.Barter;
                this.createButton.Text = Properties.Resources.Str_AcceptChanges;
            }
            else
            {
                this.billNumberTextBox.Text = component.DataAccessor.GetNextBillName();
            }

            // UpdatePrice writes the rent text boxes while isFormLoaded is still true, so their
            // TextChanged handlers stay quiet; UpdatePrice refreshes the average itself.
            UpdatePrice();
            BtnsChangeStatus();

            // CheckedChanged fires only if this changes the value. In that case
            // OnAmountTypeChanged sets the read-only state and runs UpdatePrice again.
            autoAmountCheckBox.Checked = account.EditType == AccountEditType.Auto;

            isFormLoaded = false;
        }

        /// <summary>
        /// Derives the average price from amount ÷ count, plus the VAT totals when VAT is on.
        /// Example: 1,500.00 over 30 spots gives 50.00; with a coefficient of 0.2 that becomes
        /// 1,800.00 and 60.00. An empty field counts as zero. A zero count clears the average and
        /// both VAT fields. Any parse error is swallowed and leaves the fields as they were.
        /// decimal.Parse accepts group separators, so "N2" text written earlier parses back.
        /// </summary>
        private void UpdateMiddlePriceEdit()
        {
            try
            {
                decimal totalValue = !string.IsNullOrEmpty(rentAmountTextBox.Text) ? decimal.Parse(rentAmountTextBox.Text) : 0M;
                decimal totalCount = !string.IsNullOrEmpty(rentCountTextBox.Text) ? decimal.Parse(rentCountTextBox.Text) : 0M;
                if (totalCount != 0)
                {
                    decimal midleCost = totalValue / totalCount;
                    this.midlePricetextBox.Text = midleCost.ToString("N2");
                    if (this.component.Settings.VatEnabled)
                    {
                        decimal totalValueVat = totalValue * (1 + this.component.VatCoeff);
                        this.rentAmountWithVatTextBox.Text = totalValueVat.ToString("N2");
                        decimal midleCostVat = midleCost * (1 + this.component.VatCoeff);
                        this.midlePriceWithVatTextBox.Text = midleCostVat.ToString("N2");
                    }
                }
                else
                {
                    this.midlePricetextBox.Text = "";
                    this.rentAmountWithVatTextBox.Text = "";
                    this.midlePriceWithVatTextBox.Text = "";
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// A null selection, for example while the list is being replaced, is ignored.
        /// </summary>
        private void covenanteeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            Covenantee contractor = (Covenantee)this.covenanteeComboBox.SelectedItem;
            if (contractor == null)
            {
                return;
            }

            FillDataByContractor(contractor);
        }

        /// <summary>
        /// Reloads what depends on the covenantee. The organization list is replaced, and the media
        /// plan items are rebuilt, each wrapping a new AccountMediaPlan that links the current
        /// account to the plan. Without the own-mediaplans right, only plans owned by the logged-in
        /// user are kept. With no plans left, the cost fields drop to zero. The create button is
        /// enabled only while at least one plan is checked.
        /// </summary>
        private void FillDataByContractor(Covenantee contractor)
        {
            // Organizations
            List<Organization> orgs = component.DataAccessor.GetOrganizations(contractor);
            this.organizationComboBox.DataSource = orgs;

            // MediaPlanCost
            List<MediaPlan> mediaPlans = component.DataAccessor.GetMediaPlans(contractor);
            if (!component.CheckPermission(Rights.AccessOnlyOwnMediaplansPermission, true))
            {
                mediaPlans = mediaPlans.Where(c => c.ContainsOwner(component.LogginUserId)).ToList();
            }
            this.mediaPlanComboBox.Items.Clear();
            mediaPlanComboBox.Text = "";
            for (int i = 0; i < mediaPlans.Count; i++)
            {
                MediaPlan mp = mediaPlans[i];
                AccountMediaPlan accMp = new AccountMediaPlan(account, mp);
                this.mediaPlanComboBox.Items.Add(new CheckedComboBoxItem(mp.Name, accMp, i));
            }
            if (this.mediaPlanComboBox.Items.Count == 0)
            {
                ResetAllCostFields();
            }

            this.createButton.Enabled = this.mediaPlanComboBox.CheckedItems.Count > 0;
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Writing "0" into both fields makes the count zero, so UpdateMiddlePriceEdit clears the
        /// average and VAT fields.
        /// </summary>
        private void ResetAllCostFields()
        {
            this.rentAmountTextBox.Text = "0";
            this.rentCountTextBox.Text = "0";
            UpdateMiddlePriceEdit();
        }

        /// <summary>
        /// Saves the bill. It validates the numbers, works out which stored media plan relations
        /// were unchecked, and writes log entries while the account still holds its old values. It
        /// then copies the control values into the account and adds or updates it. Unchecked
        /// relations and removed services are deleted only after that write.
        /// </summary>
        private void createButton_Click(object sender, EventArgs e)
        {
            if (!this.ValidateData())
            {
                return;
            }

            Covenantee contractor = (Covenantee)this.covenanteeComboBox.SelectedItem;
            Organization org = (Organization)this.organizationComboBox.SelectedItem;
            List<AccountMediaPlan> accMps = GetCheckedMediaplans();
            List<AccountMediaPlan> relationForDelete = new List<AccountMediaPlan>();
            foreach (AccountMediaPlan accMp in account.AccountMediaplans)//Собираем не выбранные медиапланы на случай, если выбрано 0
            {
                if (accMp.MediaPlan == null) continue;
                // Relations are matched by media plan Id, not by object, because the checked items
                // are fresh AccountMediaPlan instances.
                if (!accMps.Exists(x => x.MediaPlan != null && x.MediaPlan.Id == accMp.MediaPlan.Id))
                {
                    relationForDelete.Add(accMp);
                }
            }

            StringBuilder sb = new StringBuilder();
            if (account.Covenantee != null)
            {
                sb.AppendFormat("Contractor={0}({1}), ", account.Covenantee.Id, account.Covenantee.Name);
            }
            sb.AppendFormat("Account={0}({1}), ", account.Id, billNumberTextBox.Text.Trim());
            if (account.Date != null)
            {
                sb.AppendFormat("Date={0}", account.Date);
            }


            // For a new account under auto-generation a name is fetched again here, so the saved
            // name comes from this call, not from the text box.
            string name = component.Settings.BillNameAutoGenerate && account.IsNew() ? component.DataAccessor.GetNextBillName() : billNumberTextBox.Text.Trim();

            // Id -1 marks an account that was never saved.
            if (account.Id == -1)
            {
                	// Create mode
                StringBuilder sb2 = new StringBuilder();

                sb2.Append("@ Create bill ");
                foreach (AccountMediaPlan item in accMps)
                {
                    if (item.MediaPlan == null) continue;
                    sb2.AppendFormat("@ Mediaplan={0}({1}), ", item.MediaPlan.Id, item.MediaPlan.Name);
                }
                sb.Append(sb2);
                component.WriteLog(sb.ToString(), Actions.BillCreated);
            }
            else
            {	
                StringBuilder sb2 = new StringBuilder();
                sb2.AppendFormat("@ Update bill @ Name={0}, ", name);
                sb.Append(sb2); 

                //Log
                component.WriteLog(sb.ToString(), Actions.BillUpdated);
                // Every comparison below reads the old account values, so this block must run
                // before those values are overwritten.
                if (account.Number != billNumberTextBox.Text.Trim())
                {
                    component.WriteLog(string.Format("@ Change bill number @ BillId={0}, BillNumber={1}", account.Id, name), Actions.BillNameChanged);
                }
                // A bill without a stored date always differs from the picker value, so this entry
                // is written.
                if (account.Date != billDatePicker.Value)
                {
                    component.WriteLog(string.Format("@ Change bill date @ Date={0}, BillId={1}", billDatePicker.Value.ToString(), account.Id), Actions.BillDateChanged);
                }
                // Contractor and organization changes are detected by name, not by Id.
                if (account.Covenantee != null && account.Covenantee.Name != contractor.Name)
                {
                    component.WriteLog(string.Format("@ Change bill contractor @ Contractor={0}({1}), BillId={2}", contractor.Id, contractor.Name, account.Id), Actions.BillContractorChanged);
                }
                if (account.Organization != null && account.Organization.Name != org.Name)
                {
                    component.WriteLog(string.Format("@ Change bill payer @ Payer={0}({1}), BillId={2}", org.Id, org.Name, account.Id), Actions.BillOrganizationChanged);
                }
                // A change of media plans is logged only when the number of checked plans differs
                // from the stored count.
                if (account.AccountMediaplans.Count != accMps.Count)
                {
                    StringBuilder sb3 = new StringBuilder();
                    sb3.AppendFormat("@ Change mediaplan bill @ BillId={0}, ", account.Id);
                    foreach (AccountMediaPlan item in accMps)
                    {
                        if (item.MediaPlan == null) continue;
                        sb3.AppendFormat("Mediaplan={0}({1}), ", item.MediaPlan.Id, item.MediaPlan.Name);
                    }
                    component.WriteLog(sb3.ToString(), Actions.BillMediaplanChanged);
                }
                // An amount that does not parse logs nothing; the error is swallowed.
                try
                {
                    decimal? price = account.Price;
                    decimal newPrice = decimal.Parse(rentAmountTextBox.Text);
                    if (price != newPrice)
                    {
                        component.WriteLog(string.Format("@ Change  bill cost @ Cost={0}, BillId={1}", rentAmountTextBox.Text, account.Id), Actions.BillChangeCost);
                    }
                }
                catch { }
            }

            account.Covenantee = contractor;
            account.Organization = org;
            account.Number = name;
            // An unchecked picker stores no date at all, whatever value it shows.
            account.Date = billDatePicker.Checked ? billDatePicker.Value as DateTime? : null;
            account.AccountMediaplans = accMps;
            account.Barter = barterCheckBox.Checked;
            account.EditType = autoAmountCheckBox.Checked ? AccountEditType.Auto : AccountEditType.Manual;

            // Empty or unparsable text stores a null price; ValidateData lets empty text through,
            // so an empty field means "no price". The spot count follows the same rule.
            try
            {
                account.Price = decimal.Parse(rentAmountTextBox.Text);
            }
            catch { account.Price = default(decimal?); }
            try
            {
                account.SpotsCount = int.Parse(this.rentCountTextBox.Text);
            }
            catch { account.SpotsCount = default(int?); }

            // Filling.
            if (account.Id == -1)
            {        
                component.DataAccessor.AddAccount(account);
            }
            else
            {
                component.DataAccessor.UpdateAccount(account);
            }

            foreach (AccountMediaPlan removeRel in relationForDelete)
            {
                component.DataAccessor.DeleteAccountMediaplan(removeRel);
            }

            foreach (AccountService item in deletedItems)
            {
                component.DataAccessor.DeleteAccountService(item);
            }

            // Setting DialogResult closes the modal dialog and reports success to the caller.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Checks only the amount and count fields. Empty text passes. Non-empty text that fails to
        /// parse gets an error icon and blocks saving, and the icon is cleared by that field's
        /// TextChanged handler.
        /// </summary>
        private bool ValidateData()
        {
            bool inputDataError = false;

            try
            {
                decimal.Parse(this.rentAmountTextBox.Text);
            }
            catch
            {
                if (this.rentAmountTextBox.Text.Trim() != string.Empty)
                {
                    eP.SetError(this.rentAmountTextBox, Properties.Resources.Str_InvalidInputValue);
                    inputDataError = true;
                }
            }
            try
            {
                int.Parse(this.rentCountTextBox.Text);
            }
            catch
            {
                if (this.rentCountTextBox.Text.Trim() != string.Empty)
                {
                    eP.SetError(this.rentCountTextBox, Properties.Resources.Str_InvalidInputValue);
                    inputDataError = true;
                }
            }

            return !inputDataError;
        }

        private void formBidButton_Click(object sender, EventArgs e)
        {
        }

        private void billNumberTextBox_TextChanged(object sender, EventArgs e)
        {
            // Any edit clears the error icon for the bill number.
            eP.SetError(this.billNumberTextBox, string.Empty);
        }

        private void rentAmountTextBox_TextChanged(object sender, EventArgs e)
        {
            // Returns during BillForm_Load so that filling the form causes no recalculation.
            if (isFormLoaded)
            {
                return;
            }

            eP.SetError(this.rentAmountTextBox, string.Empty);
            // A write made by UpdateMiddlePriceEdit or the average handler comes back here;
            // returning stops the fields recomputing each other.
            if (editing == true)
            {
                return;
            }

            editing = true;
            UpdateMiddlePriceEdit();
            editing = false;
        }

        private void rentCountTextBox_TextChanged(object sender, EventArgs e)
        {
            // Same guards as rentAmountTextBox_TextChanged, applied to the spot count.
            if (isFormLoaded)
            {
                return;
            }

            eP.SetError(this.rentCountTextBox, string.Empty);
            if (editing == true)
            {
                return;
            }

            editing = true;
            UpdateMiddlePriceEdit();
            editing = false;
        }

        /// <summary>
        /// Reloads the payments from storage rather than patching rows. An account without a
        /// covenantee gets the -1 table view.
        /// </summary>
        private void UpdatePaymentsGrid()
        {
            Covenantee cov = account.Covenantee;
            if (cov != null)
            {
                DataTable newPaymentsTable = component.DataAccessor.CreatePaymentsTableView(cov.Id, account.Id);
                this.paymentGrid.DataSource = newPaymentsTable;
            }
            else
            {
                this.paymentGrid.DataSource = component.DataAccessor.CreatePaymentsTableView(-1);
            }
        }

        private void addPaymentBtn_Click(object sender, EventArgs e)
        {
            // Every payment action requires the payment-edit right.
            if (!component.CheckPermission(Rights.AccountPaymentEditPermission, false))
            {
                return;
            }

            using (PaymentForm pf = new PaymentForm(component, account.Covenantee))
            {
                // Ties the new payment to this bill; the grid is reloaded only if the dialog
                // returns OK.
                pf.FixedAccount(account.Id);

                if (pf.ShowDialog() == DialogResult.OK)
                {
                    UpdatePaymentsGrid();
                }
            }

            // Re-enables change and remove when the grid now has rows.
            BtnsChangeStatus();
        }

        /// <summary>
        /// Reads the id cell of the first selected row and fetches a fresh Payment from storage.
        /// The unboxing cast needs the id column to hold an int.
        /// </summary>
        private Payment GetSelectedPayment()
        {
            if (paymentGrid.SelectedRows.Count < 1)
            {
                return null;
            }
            int id = (int)paymentGrid.SelectedRows[0].Cells[paymentIdColumn.Name].Value;
            return component.DataAccessor.GetPayment(id);
        }

        private void changePaymentBtn_Click(object sender, EventArgs e)
        {
            if (!component.CheckPermission(Rights.AccountPaymentEditPermission, false))
            {
                return;
            }
            if (GetSelectedPayment() == null)
            {
                return;
            }

            // Each call to GetSelectedPayment queries storage again; only the Id is used here.
            int id = GetSelectedPayment().Id;
            using (PaymentForm pf = new PaymentForm(component, account.Covenantee, id))
            {
                pf.FixedAccount(account.Id);

                if (pf.ShowDialog() == DialogResult.OK)
                {
                    UpdatePaymentsGrid();
                }
            }

            BtnsChangeStatus();
        }

        /// <summary>
        /// Change and remove are enabled exactly when the grid has at least one row; the add button
        /// is left alone.
        /// </summary>
        private void BtnsChangeStatus()
        {
            if (paymentGrid.RowCount < 1)
            {
                this.changePaymentBtn.Enabled = false;
                this.removePaymentBtn.Enabled = false;
            }
            else
            {
                this.changePaymentBtn.Enabled = true;
                this.removePaymentBtn.Enabled = true;
            }
        }

        private void removePaymentBtn_Click(object sender, EventArgs e)
        {
            if (!component.CheckPermission(Rights.AccountPaymentEditPermission, false))
            {
                return;
            }
            if (GetSelectedPayment() == null)
            {
                return;
            }

            // Nothing is deleted unless the user answers Yes.
            DialogResult dr = MessageBox.Show(
                Properties.Resources.Str_PaymentRemoveConfirmation,
                Properties.Resources.Str_Confirmation,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question
            );
            if (dr == DialogResult.Yes)
            {
                Payment payment = GetSelectedPayment();
                component.DataAccessor.DeletePayment(payment);
                StringBuilder sb = new StringBuilder();
                sb.Append("@ Delete payment ");
                // The log line is built from the deleted payment's account, so payment.Account and
                // its covenantee must be loaded.
                sb.AppendFormat("Contractor={0}({1}), ", payment.Account.Covenantee.Id, payment.Account.Covenantee.Name);
                sb.AppendFormat("Account={0}({1}), ", payment.Account.Id, payment.Account.Number);
                sb.AppendFormat("Order={0}({1}), ", payment.Id, payment.OrderNumber);
                sb.AppendFormat("Date={0}", payment.PaymentDate);
                foreach (AccountMediaPlan item in payment.Account.AccountMediaplans)
                {
                    if (item.MediaPlan == null) continue;
                    sb.AppendFormat("@ Mediaplan={0}({1}), ", item.MediaPlan.Id, item.MediaPlan.Name);
                }
                component.WriteLog(sb.ToString(), Actions.PaymentDeleted);

                // Delete from localSource
                paymentGrid.Rows.Remove(paymentGrid.SelectedRows[0]);

                // After the selected row is removed locally, the grid is reloaded so it matches
                // storage.
                UpdatePaymentsGrid();
            }

            BtnsChangeStatus();
        }

        private void mediaPlanComboBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
        }

        private void mediaPlanComboBox_DropDownClosed(object sender, EventArgs e)
        {
            // The price is recomputed once when the list closes, not on every check, so ticking
            // several plans costs one update.
            UpdatePrice();
        }

        /// <summary>
        /// Fills spot count and amount. In auto mode it sums cached spot counts and planned Cost
        /// (null counts as 0) over the checked plans. Example: plans with 10 spots/500 and 20
        /// spots/700 give 30 and 1,200.00. Manual mode shows the account's stored values. With no
        /// plan checked, both fields are reset to zero in either mode, and the create button is
        /// disabled.
        /// </summary>
        private void UpdatePrice()
        {
            int spotCount = 0;
            decimal cost = 0;
            if (autoAmountCheckBox.Checked)
            {
                foreach (object item in mediaPlanComboBox.CheckedItems)
                {
                    CheckedComboBoxItem cbi = item as CheckedComboBoxItem;
                    if (cbi == null) continue;
                    AccountMediaPlan accMp = cbi.Item as AccountMediaPlan;
                    if (accMp == null) continue;

                    spotCount += GetSpotsCount(accMp.MediaPlan);
                    cost += accMp.MediaPlan.Cost.GetValueOrDefault();
                }
            }
            else
            {
                spotCount = account.SpotsCount.HasValue ? account.SpotsCount.Value : 0;
                cost = account.Price.HasValue ? account.Price.Value : 0m;
            }

            this.rentCountTextBox.Text = spotCount.ToString();
            this.rentAmountTextBox.Text = cost.ToString("N2");

            createButton.Enabled = mediaPlanComboBox.CheckedItems.Count > 0;
            if (mediaPlanComboBox.CheckedItems.Count == 0)
            {
                ResetAllCostFields();                
            }
            else
            {
                UpdateMiddlePriceEdit();
            }
        }

        /// <summary>
        /// Counts over the same date range and status rule as the constructor, storing each plan's
        /// result under its Id for the form's lifetime.
        /// </summary>
        private int GetSpotsCount(MediaPlan mediaPlan)
        {
            if (spotsCount.ContainsKey(mediaPlan.Id))
            {
                return spotsCount[mediaPlan.Id];
            }

            int cnt = MediaGridView.GetPhonogramsCount(mediaPlan, component, mediaPlan.BeginDate.Date, mediaPlan.EndDate.Date.AddDays(1), mediaPlan.Status >= MediaPlanStatus.Approved ? 1 : 0);
            spotsCount.Add(mediaPlan.Id, cnt);

            return cnt;
        }

        private void RequestOnAccountBtn_Click(object sender, EventArgs e)
        {
            // The report needs a saved account Id, so an unsaved bill only gets a message.
            if (this.account.Id == -1)
            {
                MessageBox.Show(Properties.Resources.Str_InFirstRequestMustSaved);
                return;
            }

            if (!component.CheckPermission(Rights.RequestOnAccountEditPermission, false))
            {
                return;
            }

            ReportSettings settings = new ReportSettings();
            settings.Component = component;
            settings.ReportType = ReportTypes.RequestOnAccount;
            settings.ReportParams = new RequestOnAccountReportForm(component, account.Id);
            settings.ReportName = string.Empty;
            settings.ShowReportView = true;
            // The hourglass cursor is shown only while the report is generated; the using block
            // restores it afterwards.
            using (new HourGlassCursor())
            {
                ReportHelper.GenerateWithProgressReport(settings);
            }
        }

        /// <summary>
        /// Reverse of UpdateMiddlePriceEdit: the total becomes count × average. Example: 30 × 50.00
        /// = 1,500.00. Setting editing first keeps rentAmountTextBox_TextChanged from recomputing
        /// the average from the new total. A parse failure leaves the total unchanged, and editing
        /// is reset either way.
        /// </summary>
        private void midlePricetextBox_TextChanged(object sender, EventArgs e)
        {
            if (isFormLoaded)
            {
                return;
            }

            if (editing == true)
            {
                return;
            }

            editing = true;
            try
            {
                decimal midleCost = decimal.Parse(this.midlePricetextBox.Text);
                decimal totalCount = decimal.Parse(this.rentCountTextBox.Text);
                decimal totalValue = totalCount * midleCost;
                this.rentAmountTextBox.Text = totalValue.ToString("N2");
            }
            catch { }
            editing = false;
        }

        private void paymentGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Reuses the change handler, so the same permission and selection checks apply.
            changePaymentBtn_Click(null, null);
        }

        private void organizationComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void addServiceButton_Click(object sender, EventArgs e)
        {
            // The new service points at this bill. It joins AdditionServices only if the editor is
            // not cancelled.
            AccountService item = new AccountService();
            item.Account = account;

            BillServiceEditor editor = new BillServiceEditor(item);
            if (DialogResult.Cancel == editor.ShowDialog())
            {
                return;
            }

            account.AdditionServices.Add(item);

            accountServiceSource.ResetBindings(false);
        }

        private void editServiceButton_Click(object sender, EventArgs e)
        {
            AccountService item = GetSelectedItem();
            if (item == null)
            {
                return;
            }

            // The editor works on the bound item itself, so the grid is only refreshed after an
            // accepted edit.
            BillServiceEditor editor = new BillServiceEditor(item);
            if (DialogResult.Cancel == editor.ShowDialog())
            {
                return;
            }
            accountServiceSource.ResetBindings(false);
        }

        private void removeServiceButton_Click(object sender, EventArgs e)
        {
            AccountService item = GetSelectedItem();
            if (item == null)
            {
                return;
            }

            // Removing it from the list hides it at once; the stored service is deleted only when
            // the bill is saved.
            account.AdditionServices.Remove(item);
            deletedItems.Add(item);
            accountServiceSource.ResetBindings(false);
        }

        private AccountService GetSelectedItem()
        {
            if (accountServicesDataGridView.SelectedRows.Count == 0)
            {
                return null;
            }

            // Selected rows are bound to AccountService objects through accountServiceSource.
            return (AccountService)accountServicesDataGridView.SelectedRows[0].DataBoundItem;
        }

        private void OnAccountServiceSelectionChanged(object sender, EventArgs e)
        {
            AccountService item = GetSelectedItem();
            // Edit and remove require a selected service.
            editServiceButton.Enabled = item != null;
            removeServiceButton.Enabled = item != null;
        }

        private void OnAmountTypeChanged(object sender, EventArgs e)
        {
            // Read-only state is set first, then the fields are filled for the new mode.
            AutoAmountCheckControlUpdate();
            UpdatePrice();
        }

        private void AutoAmountCheckControlUpdate()
        {
            bool isAutoMode = autoAmountCheckBox.Checked;
            // In auto mode the amount, count and average come from the checked plans, so all three
            // inputs are locked.
            rentAmountTextBox.ReadOnly = isAutoMode;
            rentCountTextBox.ReadOnly = isAutoMode;
            midlePricetextBox.ReadOnly = isAutoMode;
        }
    }
}
