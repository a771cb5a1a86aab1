/*
 * A modal dialog that creates a new payment or edits a stored one, and picks the paying account
 * from a grid and a combo box that show the same accounts. The constructor binds both selectors,
 * then loads the payment or builds a blank one whose Id of -1 marks it as new. The Load handler
 * then fills the inputs and selects the account. The grid and the combo box mirror each other's
 * selection through two handlers, and only the combo box is read when saving. Accepting validates
 * the inputs, writes audit log entries through the owning control, saves through its data accessor
 * and closes with OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

using MediaPlanner.ObjectModel;
using MediaPlanner.Utilities;

namespace MediaPlanner.Forms
{
    /// <summary>
    /// ‘орма отображени€ деталей платежа и редактировани€ платежа
    /// </summary>
    public class PaymentForm : Form
    {
        /// <summary>
        /// The payment being shown; acceptBtn_Click writes the form values back into this object
        /// before it is saved.
        /// </summary>
        private Payment payment;
        /// <summary>
        /// Owning control; it supplies the data accessor, the settings (currency name, VAT flag)
        /// and the audit log writer used throughout the form.
        /// </summary>
        private MediaPlannerControl component;
        /// <summary>
        /// Set together with fixedAccountId by FixedAccount; while the flag is false, the -1 in
        /// fixedAccountId is never read.
        /// </summary>
        private bool fixedAccountFlag = false;
        private int fixedAccountId = -1;

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button acceptBtn;
        private System.Windows.Forms.DateTimePicker paymentDate;
        private System.Windows.Forms.Label billDateLabel;
        private System.Windows.Forms.Label currencyLabel;
        private System.Windows.Forms.TextBox priceTextBox;
        private System.Windows.Forms.Label rentAmountLabel;
        private System.Windows.Forms.TextBox orderNumberTextBox;
        private System.Windows.Forms.Label rentCountLabel;
        private System.Windows.Forms.DataGridView accountsGrid;
        private System.Windows.Forms.ErrorProvider eP;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.CheckBox barterCheckBox;
        private System.Windows.Forms.ComboBox accountsComboBox;
    /// <summary>
    /// Bound to the "id" column. Its Name is the key used to read account ids from grid cells in
    /// GetSelectedAccountIdFromDataGrid and GetRowIndexByAccountId.
    /// </summary>
    private System.Windows.Forms.DataGridViewTextBoxColumn accountIdColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn billNumberColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn mediaplanNameColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn billArtificialPersonColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn organizationIDColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn billDateColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn billAmountColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn paymentsAmountColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn AmountWithVat;
    private System.Windows.Forms.DataGridViewTextBoxColumn mediaplan_id;







        #endregion
        /// <summary>
        /// Passing -1 opens the dialog for a new payment.
        /// </summary>
        public PaymentForm(MediaPlannerControl component, Covenantee selectedCovenantee)
            : this(component, selectedCovenantee, -1) { }

        /// <summary>
        /// Binds the account selectors, then loads the payment with this id through the data
        /// accessor. InitializeComponent runs first, so the controls exist before their data
        /// sources are set.
        /// </summary>
        public PaymentForm(MediaPlannerControl component, Covenantee selectedCovenantee, int paymentId)
        {
            this.InitializeComponent();
            this.component = component;

            // With no contractor, both views are created with -1 in place of a contractor id, and
            // CreateAccountsTableView decides which rows that gives.
            if (selectedCovenantee != null)
            {
                // Each control gets its own view. If both were bound to one object, they would
                // share one CurrencyManager in the form's BindingContext, and their positions
                // would move together.
                this.accountsGrid.DataSource = component.DataAccessor.CreateAccountsTableView(selectedCovenantee.Id);
                this.accountsComboBox.DataSource = component.DataAccessor.CreateAccountsTableView(selectedCovenantee.Id);
                this.accountsComboBox.DisplayMember = "number";
            }
            else
            {
                this.accountsGrid.DataSource = component.DataAccessor.CreateAccountsTableView(-1);
                this.accountsComboBox.DataSource = component.DataAccessor.CreateAccountsTableView(-1);
            }

            // An Id of -1 marks a payment that is not stored yet. The save, the audit log and the
            // Load handler all branch on it.
            this.payment = paymentId == -1 ? new Payment() : component.DataAccessor.GetPayment(paymentId);

            // Example: a currency name "USD" and a unit "month" give "USD/month". With an empty
            // unit, only the currency name is shown.
            this.currencyLabel.Text = string.IsNullOrEmpty(Properties.Resources.Str_ConditionsUnit) ?
                     component.Settings.CurrencyName :
                     string.Format("{0}/{1}", component.Settings.CurrencyName, Properties.Resources.Str_ConditionsUnit);
        }

        /// <summary>
        /// Setting DialogResult closes the modal dialog with Cancel. The button's own DialogResult
        /// and the form's CancelButton, both set in InitializeComponent, give the same result for a
        /// click or the Esc key.
        /// </summary>
        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void currencyLabel_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// ¬озвращает выбранный аккаунт из ComboBox
        /// </summary>
        /// <returns></returns>
        private int GetSelectedAccountIdFromComboBox()
        {
            // Nothing is selected when the list is empty or no item has been chosen yet. The -1
            // then stands for no account, and callers check for a negative value.
            if (this.accountsComboBox.SelectedItem == null)
                return -1;

            // The "id" column must hold an int, because unboxing any other numeric type throws.
            return (int)((DataRowView)(this.accountsComboBox.SelectedItem))["id"];
        }

        /// <summary>
        /// ¬озвращает выбранный аккаунт из таблицы аккаунтов
        /// </summary>
        /// <returns></returns>
        private int GetSelectedAccountIdFromDataGrid()
        {
            // MultiSelect is off and FullRowSelect is on, so at most one row is selected and index
            // 0 is that row.
            if (this.accountsGrid.SelectedRows.Count < 1)
                return -1;

            // The cell is found by column name; this column is bound to "id", the same key the
            // combo box uses.
            return (int)accountsGrid.SelectedRows[0].Cells[this.accountIdColumn.Name].Value;
        }

        /// <summary>
        /// ¬ыбор объекта Account из выбранных в форме аккаунтов 
        /// </summary>
        /// <returns></returns>
        private Account GetSelectedAccount()
        {
            // Only the combo box is read. The grid reaches the saved account only through
            // accountsGrid_SelectionChanged, which copies its row into the combo box.
            int selectedAccountId = GetSelectedAccountIdFromComboBox();
            if (selectedAccountId < 0)
                return null;

            // Each call reads the account again through the data accessor. A save reaches here
            // twice: once inside ValidateData and once directly in acceptBtn_Click.
            return component.DataAccessor.GetAccount(selectedAccountId);
        }

        /// <summary>
        /// Saves the form into payment: it validates, logs field-level changes when editing, copies
        /// the values in, then adds or updates and writes a summary log entry. On failed validation
        /// DialogResult stays unset, so the dialog stays open.
        /// </summary>
        private void acceptBtn_Click(object sender, System.EventArgs e)
        {
            // Validation must pass first. Later lines rely on it: decimal.Parse cannot throw, and
            // selectedAccount is not null.
            if (!ValidateData())
                return;

            Account selectedAccount = GetSelectedAccount();

            // Audit entries compare the stored values with the form. They must run before those
            // values are overwritten below.
            if (this.payment.Id != -1)
            {
                //проверка полей на соответствие внесенным в объект до выполнени€ редактировани€
                if (this.payment.OrderNumber != this.orderNumberTextBox.Text.Trim())
                    component.WriteLog(
                            "@ Change payment order number @ Number=" + this.orderNumberTextBox.Text + " ", Actions.ChangePaymentOrderNumber);

                // DateTime equality includes the time of day, not only the date.
                if (this.payment.PaymentDate != this.paymentDate.Value)
                    component.WriteLog(
                            "@ Change payment date @ Date=" + this.paymentDate.Value + " ", Actions.ChangePaymentDate);

                // Decimal equality ignores trailing zeros, so a stored 10 and a typed 10.00 count
                // as equal and write no entry.
                if (this.payment.Price != decimal.Parse(this.priceTextBox.Text))
                    component.WriteLog(
                            "@ Change payment price @ Price=" + this.priceTextBox.Text + " ", Actions.ChangePaymentPrice);

                // The accounts are compared by Id, not by reference, because the two sides come
                // from separate loads (GetAccount and GetPayment).
                if (selectedAccount.Id != this.payment.Account.Id)
                    component.WriteLog(
                            "@ Change payment account number @ Number=" + selectedAccount.Number + " ", Actions.ChangePaymentAccount);
            }

            // From here the in-memory payment holds the form values, and both the save and the log
            // text below read them from it.
            this.payment.Account = selectedAccount;
            this.payment.OrderNumber = this.orderNumberTextBox.Text.Trim();
            this.payment.PaymentDate = this.paymentDate.Value;
            this.payment.Price = decimal.Parse(this.priceTextBox.Text);
            this.payment.Barter = this.barterCheckBox.Checked;

            // The shared part of the log text is built before the save, so payment.Id is read
            // while a new payment still holds -1. Example: a new payment with order number 17
            // gives "Order=-1(17), " in this text.
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("Contractor" + "={0}({1}), ", selectedAccount.Covenantee.Id, selectedAccount.Covenantee.Name);
            sb.AppendFormat("Account" + "={0}({1}), ", selectedAccount.Id, selectedAccount.Number);
            //платеж
            sb.AppendFormat("Order" + "={0}({1}), ", this.payment.Id, this.payment.OrderNumber);
            sb.AppendFormat("Date" + "={0}, ", this.payment.PaymentDate);
            // An Id of -1, set in the constructor for a new payment, selects AddPayment; any other
            // Id selects UpdatePayment.
            if (this.payment.Id == -1)
            {
                //если ID не задан создаетс€ новый платеж
                int id = component.DataAccessor.AddPayment(this.payment);
                StringBuilder sb2 = new StringBuilder();
                sb2.Append("@ Create payment ");
                // Only plans with a MediaPlan set are listed in the log.
                foreach (AccountMediaPlan mediaPlan in selectedAccount.AccountMediaplans)
                {
                    // If none of the account's entries has a MediaPlan, the text has no Mediaplan
                    // parts, only the header and the shared details.
                    if (mediaPlan.MediaPlan != null)
                        sb2.AppendFormat("@ Mediaplan=" + "{0}({1}), ", mediaPlan.MediaPlan.Id, mediaPlan.MediaPlan.Name);
                }

                // The log text is the action header, then the media plans, then the shared
                // contractor, account, order and date details.
                sb2.Append(sb.ToString());
                component.WriteLog(sb2.ToString(), Actions.CreatePayment);
            }
            else
            {
                component.DataAccessor.UpdatePayment(this.payment);

                StringBuilder sb2 = new StringBuilder();
                sb2.Append("@ Update payment ");
                // Lists the media plans the same way as the create branch; only the header and the
                // log action differ.
                foreach (AccountMediaPlan mediaPlan in selectedAccount.AccountMediaplans)
                {
                    if (mediaPlan.MediaPlan != null)
                        sb2.AppendFormat("@ Mediaplan=" + "{0}({1}), ", mediaPlan.MediaPlan.Id, mediaPlan.MediaPlan.Name);
                }

                sb2.Append(sb.ToString());
                component.WriteLog(sb2.ToString(), Actions.UpdatePayment);
            }

            // Setting DialogResult closes the modal dialog and returns OK to the caller.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// ѕроверка корректности входных данных 
        /// </summary>
        /// <returns></returns>
        private bool ValidateData()
        {
            // Every check runs, not only up to the first failure, so all bad fields are marked at
            // once.
            bool error = false;

            // Whitespace-only input counts as empty; the value is also trimmed when saved.
            if (orderNumberTextBox.Text.Trim() == string.Empty)
            {
                // The error icon stays until the user edits this box, when
                // orderNumberTextBox_TextChanged clears it.
                eP.SetError(orderNumberTextBox, Properties.Resources.Str_InvalidInputValue);
                error = true;
            }

            try
            {
                // The amount is parsed with the current culture. For example, "1,5" is read
                // differently depending on the decimal separator.
                decimal.Parse(priceTextBox.Text);
            }
            catch
            {
                eP.SetError(priceTextBox, Properties.Resources.Str_InvalidInputValue);
                error = true;
            }

            // This also loads the account from the data accessor; it does more than read the id
            // from the combo box.
            if (GetSelectedAccount() == null)
            {
                // The account error is shown beside the strip above the account selectors, not
                // beside the combo box or the grid.
                eP.SetError(toolStrip1, Properties.Resources.Str_EmptyAccountError);
                error = true;
            }

            // True only when no check set error. On false, acceptBtn_Click returns early and the
            // dialog stays open.
            return !error;
        }

        private void orderNumberTextBox_TextChanged(object sender, System.EventArgs e)
        {
            // Clears the mark on any edit, before the value is checked again at the next accept.
            eP.SetError(orderNumberTextBox, string.Empty);
        }

        private void priceTextBox_TextChanged(object sender, System.EventArgs e)
        {
            eP.SetError(priceTextBox, string.Empty);
        }

        private void accountsGrid_SelectionChanged(object sender, EventArgs e)
        {
            eP.SetError(accountsGrid, string.Empty);
            // The handler is detached while the grid drives the combo box, so the combo box change
            // does not move the grid row back and start a loop between the two selectors.
            accountsComboBox.SelectedValueChanged -= OnAccountValueChanged;

            // With no selected row this is -1, and SetSelectedAccountToComboBox then changes
            // nothing unless an item has the id -1.
            int selectedAccountId = this.GetSelectedAccountIdFromDataGrid();
            SetSelectedAccountToComboBox(selectedAccountId);

            accountsComboBox.SelectedValueChanged += OnAccountValueChanged;
        }

        private void PaymentForm_Load(object sender, EventArgs e)
        {
            // FixedAccount must be called before the form loads; otherwise the flag is ignored.
            // Both selectors are locked so the account cannot change.
            if (this.fixedAccountFlag)
            {
                accountsComboBox.Enabled = false;
                accountsGrid.Enabled = false;

                SetSelectedAccountToComboBox(this.fixedAccountId);
            }

            // Only a stored payment fills the inputs; a new payment keeps the values set in the
            // designer.
            if (payment.Id != -1)
            {
                paymentDate.Value = payment.PaymentDate;
                orderNumberTextBox.Text = payment.OrderNumber;
                // Formatted with the current culture, the same culture ValidateData and
                // acceptBtn_Click parse with, so the text reads back to the same value. For
                // example, 1234.5 shows as "1234,5" where the decimal separator is a comma.
                priceTextBox.Text = payment.Price.ToString();
                barterCheckBox.Checked = payment.Barter;

                // When editing, this runs after the fixed-account step, so the payment's own
                // account is the one left selected.
                SetSelectedAccountToComboBox(payment.Account.Id);

                acceptBtn.Text = Properties.Resources.Str_AcceptChanges;
            }

            // The VAT amount column is visible only when VAT is enabled in settings.
            AmountWithVat.Visible = component.Settings.VatEnabled;
        }

        /// <summary>
        /// Locks the dialog to one account. Call it before the form is shown.
        /// </summary>
        internal void FixedAccount(int accountId)
        {
            // The values are only stored here; PaymentForm_Load disables both selectors and
            // applies the id.
            this.fixedAccountFlag = true;
            this.fixedAccountId = accountId;
        }

        private void accountsGrid_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Home and End move to the first and last grid row; other keys are left to the grid's
        /// default handling.
        /// </summary>
        private void accountsGrid_KeyDown(object sender, KeyEventArgs e)
        {
            int keyValue = e.KeyValue;
            switch (keyValue)
            { 
                case (int)Keys.End:
                    // On an empty grid, Rows.Count - 1 is -1, and that value is passed to
                    // SetCurrentGridRow unchanged.
                    MediaPlannerControl.SetCurrentGridRow(accountsGrid, accountsGrid.Rows.Count - 1);
                    break;

                case (int)Keys.Home:
                    MediaPlannerControl.SetCurrentGridRow(accountsGrid, 0);
                    break;
            }
        }

        /// <summary>
        /// Does the reverse of accountsGrid_SelectionChanged: it follows the combo box into the
        /// grid. It also runs when code sets SelectedIndex, as PaymentForm_Load does through
        /// SetSelectedAccountToComboBox, unless the grid handler has detached it.
        /// </summary>
        private void OnAccountValueChanged(object sender, EventArgs e)
        {
            int selectedAccountId = GetSelectedAccountIdFromComboBox();
            if (selectedAccountId < 0)
                return;

            // The grid row is moved only when the chosen account appears in the grid.
            int rowIndex = GetRowIndexByAccountId(selectedAccountId);
            if (rowIndex < 0)
                return;

            // If moving the row raises SelectionChanged, that handler writes the same id back
            // while this handler is detached, so the round trip ends there.
            MediaPlannerControl.SetCurrentGridRow(accountsGrid, rowIndex);
        }


        /// <summary>
        /// ѕоиск строки в датагриде по AccountId
        /// </summary>
        /// <param name="accountId"></param>
        /// <returns></returns>
        private int GetRowIndexByAccountId(int accountId)
        {
            // Scans row by row, and the first row whose id matches wins. A cell value that is not
            // a boxed int throws InvalidCastException here, and this method does not catch it.
            for (int rowIndex = 0; rowIndex < this.accountsGrid.Rows.Count; rowIndex++)
            {
                int id = (int)accountsGrid.Rows[rowIndex].Cells[this.accountIdColumn.Name].Value;
                if (id == accountId)
                    return rowIndex;
            }

            return -1;
        }

        /// <summary>
        /// Ќаходит в Combobox аккаунт c указанным id и выбирает его
        /// </summary>
        /// <param name="accountId"></param>
        private void SetSelectedAccountToComboBox(int accountId)
        {
            try
            {
                // If no item has this id, the current selection stays unchanged.
                for (int i = 0; i < accountsComboBox.Items.Count; i++)
                {
                    // If an item cannot be read as a row with an int "id", the search stops and
                    // the selection stays as it is.
                    if ((int)((DataRowView)(accountsComboBox.Items[i]))["id"] == accountId)
                    {
                        // Item positions match SelectedIndex positions, so i selects the matching
                        // account. The change raises SelectedValueChanged when
                        // OnAccountValueChanged is attached.
                        accountsComboBox.SelectedIndex = i;
                        break;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // eP was created with components as its container, so disposing components also
            // disposes the ErrorProvider.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and wires the controls. Texts, sizes and positions come from the form's resource
        /// file through ApplyResources, and BeginInit/EndInit with SuspendLayout/ResumeLayout hold
        /// back layout until setup ends. The event handlers are attached here, including the Load
        /// handler and both account selection handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PaymentForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.cancelButton = new System.Windows.Forms.Button();
            this.acceptBtn = new System.Windows.Forms.Button();
            this.paymentDate = new System.Windows.Forms.DateTimePicker();
            this.billDateLabel = new System.Windows.Forms.Label();
            this.currencyLabel = new System.Windows.Forms.Label();
            this.priceTextBox = new System.Windows.Forms.TextBox();
            this.rentAmountLabel = new System.Windows.Forms.Label();
            this.orderNumberTextBox = new System.Windows.Forms.TextBox();
            this.rentCountLabel = new System.Windows.Forms.Label();
            this.accountsGrid = new System.Windows.Forms.DataGridView();
            this.eP = new System.Windows.Forms.ErrorProvider(this.components);
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.barterCheckBox = new System.Windows.Forms.CheckBox();
            this.accountsComboBox = new System.Windows.Forms.ComboBox();
            this.accountIdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.billNumberColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mediaplanNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.billArtificialPersonColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.organizationIDColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.billDateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.billAmountColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.paymentsAmountColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AmountWithVat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mediaplan_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.accountsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eP)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // acceptBtn
            // 
            resources.ApplyResources(this.acceptBtn, "acceptBtn");
            this.acceptBtn.Name = "acceptBtn";
            this.acceptBtn.UseVisualStyleBackColor = true;
            this.acceptBtn.Click += new System.EventHandler(this.acceptBtn_Click);
            // 
            // paymentDate
            // 
            resources.ApplyResources(this.paymentDate, "paymentDate");
            this.paymentDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.paymentDate.Name = "paymentDate";
            // 
            // billDateLabel
            // 
            resources.ApplyResources(this.billDateLabel, "billDateLabel");
            this.billDateLabel.Name = "billDateLabel";
            // 
            // currencyLabel
            // 
            resources.ApplyResources(this.currencyLabel, "currencyLabel");
            this.currencyLabel.Name = "currencyLabel";
            this.currencyLabel.Click += new System.EventHandler(this.currencyLabel_Click);
            // 
            // priceTextBox
            // 
            resources.ApplyResources(this.priceTextBox, "priceTextBox");
            this.priceTextBox.Name = "priceTextBox";
            this.priceTextBox.TextChanged += new System.EventHandler(this.priceTextBox_TextChanged);
            // 
            // rentAmountLabel
            // 
            resources.ApplyResources(this.rentAmountLabel, "rentAmountLabel");
            this.rentAmountLabel.Name = "rentAmountLabel";
            // 
            // orderNumberTextBox
            // 
            resources.ApplyResources(this.orderNumberTextBox, "orderNumberTextBox");
            this.orderNumberTextBox.Name = "orderNumberTextBox";
            this.orderNumberTextBox.TextChanged += new System.EventHandler(this.orderNumberTextBox_TextChanged);
            // 
            // rentCountLabel
            // 
            resources.ApplyResources(this.rentCountLabel, "rentCountLabel");
            this.rentCountLabel.Name = "rentCountLabel";
            // 
            // accountsGrid
            // 
            this.accountsGrid.AllowUserToAddRows = false;
            this.accountsGrid.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.accountsGrid, "accountsGrid");
            this.accountsGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.accountsGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.accountsGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.accountsGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.accountIdColumn,
            this.billNumberColumn,
            this.mediaplanNameColumn,
            this.billArtificialPersonColumn,
            this.organizationIDColumn,
            this.billDateColumn,
            this.billAmountColumn,
            this.paymentsAmountColumn,
            this.AmountWithVat,
            this.mediaplan_id});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.accountsGrid.DefaultCellStyle = dataGridViewCellStyle2;
            this.accountsGrid.MultiSelect = false;
            this.accountsGrid.Name = "accountsGrid";
            this.accountsGrid.ReadOnly = true;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.accountsGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.accountsGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.accountsGrid.SelectionChanged += new System.EventHandler(this.accountsGrid_SelectionChanged);
            this.accountsGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.accountsGrid_KeyDown);
            this.accountsGrid.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.accountsGrid_KeyPress);
            // 
            // eP
            // 
            this.eP.ContainerControl = this;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "id";
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "mediaplanName";
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "number";
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "organizationName";
            resources.ApplyResources(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.DataPropertyName = "organization_id";
            resources.ApplyResources(this.dataGridViewTextBoxColumn5, "dataGridViewTextBoxColumn5");
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.DataPropertyName = "date";
            resources.ApplyResources(this.dataGridViewTextBoxColumn6, "dataGridViewTextBoxColumn6");
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.DataPropertyName = "Total";
            resources.ApplyResources(this.dataGridViewTextBoxColumn7, "dataGridViewTextBoxColumn7");
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.DataPropertyName = "MediaSum";
            resources.ApplyResources(this.dataGridViewTextBoxColumn8, "dataGridViewTextBoxColumn8");
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.DataPropertyName = "mediaplan_id";
            resources.ApplyResources(this.dataGridViewTextBoxColumn9, "dataGridViewTextBoxColumn9");
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1});
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // toolStripLabel1
            // 
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            this.toolStripLabel1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.toolStripLabel1.Name = "toolStripLabel1";
            // 
            // barterCheckBox
            // 
            resources.ApplyResources(this.barterCheckBox, "barterCheckBox");
            this.barterCheckBox.Name = "barterCheckBox";
            this.barterCheckBox.UseVisualStyleBackColor = true;
            // 
            // accountsComboBox
            // 
            resources.ApplyResources(this.accountsComboBox, "accountsComboBox");
            this.accountsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.accountsComboBox.FormattingEnabled = true;
            this.accountsComboBox.Name = "accountsComboBox";
            this.accountsComboBox.Sorted = true;
            this.accountsComboBox.SelectedValueChanged += new System.EventHandler(this.OnAccountValueChanged);
            // 
            // accountIdColumn
            // 
            this.accountIdColumn.DataPropertyName = "id";
            resources.ApplyResources(this.accountIdColumn, "accountIdColumn");
            this.accountIdColumn.Name = "accountIdColumn";
            this.accountIdColumn.ReadOnly = true;
            // 
            // billNumberColumn
            // 
            this.billNumberColumn.DataPropertyName = "number";
            resources.ApplyResources(this.billNumberColumn, "billNumberColumn");
            this.billNumberColumn.Name = "billNumberColumn";
            this.billNumberColumn.ReadOnly = true;
            // 
            // mediaplanNameColumn
            // 
            this.mediaplanNameColumn.DataPropertyName = "mediaplanName";
            resources.ApplyResources(this.mediaplanNameColumn, "mediaplanNameColumn");
            this.mediaplanNameColumn.Name = "mediaplanNameColumn";
            this.mediaplanNameColumn.ReadOnly = true;
            // 
            // billArtificialPersonColumn
            // 
            this.billArtificialPersonColumn.DataPropertyName = "organizationName";
            resources.ApplyResources(this.billArtificialPersonColumn, "billArtificialPersonColumn");
            this.billArtificialPersonColumn.Name = "billArtificialPersonColumn";
            this.billArtificialPersonColumn.ReadOnly = true;
            // 
            // organizationIDColumn
            // 
            this.organizationIDColumn.DataPropertyName = "organization_id";
            resources.ApplyResources(this.organizationIDColumn, "organizationIDColumn");
            this.organizationIDColumn.Name = "organizationIDColumn";
            this.organizationIDColumn.ReadOnly = true;
            // 
            // billDateColumn
            // 
            this.billDateColumn.DataPropertyName = "date";
            resources.ApplyResources(this.billDateColumn, "billDateColumn");
            this.billDateColumn.Name = "billDateColumn";
            this.billDateColumn.ReadOnly = true;
            // 
            // billAmountColumn
            // 
            this.billAmountColumn.DataPropertyName = "Total";
            resources.ApplyResources(this.billAmountColumn, "billAmountColumn");
            this.billAmountColumn.Name = "billAmountColumn";
            this.billAmountColumn.ReadOnly = true;
            // 
            // paymentsAmountColumn
            // 
            this.paymentsAmountColumn.DataPropertyName = "PaymentsSum";
            resources.ApplyResources(this.paymentsAmountColumn, "paymentsAmountColumn");
            this.paymentsAmountColumn.Name = "paymentsAmountColumn";
            this.paymentsAmountColumn.ReadOnly = true;
            // 
            // AmountWithVat
            // 
            this.AmountWithVat.DataPropertyName = "AmountWithVat";
            resources.ApplyResources(this.AmountWithVat, "AmountWithVat");
            this.AmountWithVat.Name = "AmountWithVat";
            this.AmountWithVat.ReadOnly = true;
            // 
            // mediaplan_id
            // 
            this.mediaplan_id.DataPropertyName = "mediaplan_id";
            resources.ApplyResources(this.mediaplan_id, "mediaplan_id");
            this.mediaplan_id.Name = "mediaplan_id";
            this.mediaplan_id.ReadOnly = true;
            // 
            // PaymentForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.barterCheckBox);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.accountsGrid);
            this.Controls.Add(this.accountsComboBox);
            this.Controls.Add(this.currencyLabel);
            this.Controls.Add(this.priceTextBox);
            this.Controls.Add(this.rentAmountLabel);
            this.Controls.Add(this.orderNumberTextBox);
            this.Controls.Add(this.rentCountLabel);
            this.Controls.Add(this.paymentDate);
            this.Controls.Add(this.billDateLabel);
            this.Controls.Add(this.acceptBtn);
            this.Controls.Add(this.cancelButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PaymentForm";
            this.Load += new System.EventHandler(this.PaymentForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.accountsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eP)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
