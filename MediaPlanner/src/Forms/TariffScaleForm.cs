/*
 * Edits one price list: its dates, exchange rate, maximum discount rate, bonus-spot limit and
 * default payment type, the discount values in a grid, and one tariffication tab per spot show
 * type. The constructor builds the discount list, either one value per stored discount type for a
 * new price list or the stored values for an existing one. The Load handler then fills the
 * controls, binds the grid and builds the spot-type tabs. Grid edits, removed discounts and
 * removed tabs stay in memory in three lists until Save. Save either writes a named copy, when the
 * price list is already in use, or adds or updates it in place, writing discounts before tab
 * contents.
 */
namespace MediaPlanner.Forms
{
    using Globals;
    using MediaPlanner.ObjectModel;
    using MediaPlanner.Properties;
    using MediaPlanner.Utilities;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Passed as this to each TarificationControl, which reaches the price list and component
    /// through ITariffScale.
    /// </summary>
    public class TariffScaleForm : Form, ITariffScale
    {
        // Fields
        private readonly MediaPlannerControl _component;
        /// <summary>
        /// Stored discounts removed in the grid, deleted only on save; cancelling the dialog
        /// discards the queue.
        /// </summary>
        private readonly List<DiscountValue> _deletedDiscountValues = new List<DiscountValue>();
        /// <summary>
        /// Backs the grid and is what Save writes. Grid rows wrap these same objects, so changes
        /// made in DiscountEditForm land here directly. For an existing price list it holds
        /// whatever GetDiscountValues returned.
        /// </summary>
        private readonly List<DiscountValue> _discountValues;
        /// <summary>
        /// Set only in InitDefaultPaymentType during Load. It is null until then, so
        /// GetSelectedPaymentType must not run before the form has loaded.
        /// </summary>
        private List<PaymentType> _paymentTypes;
        /// <summary>
        /// Pseudo-tab that opens the spot-type picker; always kept as the last tab.
        /// </summary>
        private readonly TabPage addSpotTypePage = new TabPage("   +");
        /// <summary>
        /// Tariffications of removed tabs, removed on save.
        /// </summary>
        private List<ITariffication> _removedTariffications = new List<ITariffication>();
        /// <summary>
        /// The price list being edited. When it is already in use, Save only reads it and writes a
        /// copy; otherwise Save changes and stores this object.
        /// </summary>
        private readonly TariffScale _tariffScale;
        /// <summary>
        /// Backing field for the lazily loaded TariffScaleBaseCosts property below.
        /// </summary>
        private List<BaseCost> _tariffScaleBaseCosts;
        /// <summary>
        /// Designer container that owns the error provider and the context menus; Dispose releases
        /// it.
        /// </summary>
        private IContainer components;
        private Button cancelButton;
        private Button saveButton;
        private ComboBox defaultPaymentTypeComboBox;
        private Label defaultPaymentTypeLabel;
        private DataGridViewTextBoxColumn discountApplyMethodColumn;
        private DataGridViewTextBoxColumn discountDefaultValueColumn;
        private DataGridView discountsGrid;
        private DataGridViewTextBoxColumn discountMaxValueColumn;
        private DataGridViewTextBoxColumn discountMinValueColumn;
        private DataGridViewTextBoxColumn discountNameColumn;
        private TabPage discountsTabPage;
        private DataGridViewTextBoxColumn DiscountType;
        private DataGridViewTextBoxColumn DiscountVolumeType;
        private Label endDateLabel;
        private DateTimePicker endDatePicker;
        /// <summary>
        /// Shows validation messages beside the exchange rate, bonus-spot and maximum-rate boxes.
        /// An empty string passed to SetError clears a message.
        /// </summary>
        private ErrorProvider eP;
        private ContextMenuStrip gridSelectionMenuStrip;
        private Label label1;
        private Label label4;
        private DataGridViewTextBoxColumn combinationNameColumn;
        private Label maxBonusSpotsLabel;
        private TextBox maxBonusSpotsTextBox;
        private Label maxDiscountRateLabel;
        private TextBox maxDiscountRateTextBox;
        private TabControl mainTabControl;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private TextBox exchangeRateTextBox;
        private Label exchangeRateLabel;
        private ToolStrip toolStrip1;
        private ToolStripButton addDiscountButton;
        private ToolStripButton editDiscountBtn;
        private ToolStripButton deleteDiscountBtn;
        private CheckBox unlimitedTariffScaleCheckBox;
        private TabPage spotTypesTabpage;
        private ContextMenuStrip contextMenuStrip1;
        /// <summary>
        /// Its Tag carries the tab page that was right-clicked, from ShowSpotTypePageContextMenu to
        /// RemoveToolStripMenuItem_Click.
        /// </summary>
        private ContextMenuStrip SpotTypesTabContextMenuStrip;
        private ToolStripMenuItem removeToolStripMenuItem;
        private TabControl SpotTypesTabControl;
        private Label frequencyLabel;
        private Label networkNameLabel;
        private Button deleteButton;
        private Label beginDateLabel;
        private DateTimePicker beginDatePicker;
        private Label scaleNameLabel;

        // Methods
        public TariffScaleForm(MediaPlannerControl component) : this(new TariffScale(component.DataAccessor), component)
        {
        }

        /// <summary>
        /// The discount list is built from the component argument, not from _component, because the
        /// fields are assigned only after that step.
        /// </summary>
        public TariffScaleForm(TariffScale tariff_scale, MediaPlannerControl component)
        {
            // Must run first, so that discountsGrid exists before the double-click handler is
            // attached.
            InitializeComponent();

            // Wired here rather than in InitializeComponent; the handler ignores header
            // double-clicks.
            discountsGrid.CellDoubleClick += DiscountsGrid_CellDoubleClick;

            // A new price list starts with one value per discount type, all counted in the
            // maximum-discount check unless SetDefaultValues changes that.
            if (tariff_scale.IsNew())
            {
                _discountValues = new List<DiscountValue>();
                // Each returned discount type yields exactly one value, and that value keeps a
                // reference to the type object itself.
                List<DiscountType> types = component.DataAccessor.GetDiscountTypes();

                foreach (DiscountType type in types)
                {
                    // Name comes from the type's localized name, and ApplyMethod is copied from
                    // the type; SetDefaultValues may replace the method for the two preset base
                    // ids.
                    var discount_value = new DiscountValue
                    {
                        ApplyMethod = type.ApplyMethod,
                        Name = type.LocalizeName,
                        Type = type,
                        UseInMaxDiscountCalculation = true
                    };

                    // Types with a base discount id are built in; CanDeleteDiscountValue later
                    // refuses to delete their values.
                    if (type.BaseDiscountID.HasValue)
                    {
                        // Special discounts
                        SetDefaultValues(discount_value, type.BaseDiscountID.Value);
                    }

                    _discountValues.Add(discount_value);
                }
            }
            else
            {
                // An existing price list loads its stored discount values instead.
                _discountValues = component.DataAccessor.GetDiscountValues(tariff_scale);
            }

            // Both fields are read-only from here on and are exposed to the tariffication controls
            // through the ITariffScale properties.
            _component = component;
            _tariffScale = tariff_scale;
            // A used price list is never overwritten: saving asks for a name and stores a copy.
            if (component.DataAccessor.IsTariffScaleUsed(tariff_scale))
            {
                // Shown from the constructor, so the warning appears before the form itself. Save
                // checks the in-use state again rather than relying on this check.
                MessageBox.Show(Resources.Str_CopyTariffScaleWarning, Resources.Str_Warning, MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Only base ids 9 and 10 get presets; any other id keeps the values set in the
        /// constructor.
        /// </summary>
        private void SetDefaultValues(DiscountValue discount_value, int base_discount_id)
        {
            // Бонус
            if (base_discount_id == 9)
            {
                // Excluded from the maximum-discount check, so its fixed 100 does not force the
                // maximum rate up to 100.
                discount_value.UseInMaxDiscountCalculation = false;
                // Min, default and max are all 100. This passes OnCheckDiscountValue, because min
                // ≤ default ≤ max still holds.
                discount_value.MinValue = 100;
                discount_value.DefaultValue = 100;
                discount_value.MaxValue = 100;
                discount_value.ApplyMethod = DiscountApplyMethod.Auto;
            }
            // Средства для рекламы
            else if (base_discount_id == 10)
            {
                // This one is counted in the maximum-discount check. Because its default starts at
                // 0, it does not raise FindMaxDiscount until the user gives it a higher default.
                discount_value.UseInMaxDiscountCalculation = true;
                discount_value.MinValue = 0;
                discount_value.DefaultValue = 0;
                discount_value.MaxValue = 100;
                discount_value.ApplyMethod = DiscountApplyMethod.Manual;
            }
        }

        /// <summary>
        /// Builds one tab per distinct show type found among the base costs, in first-seen order.
        /// Example: costs with show types A, B, A give tabs A and B. Every tab's control receives
        /// the same shared base-cost list.
        /// </summary>
        private void FillElementTypes()
        {
            List<SpotShowType> used_show_types = TariffScaleBaseCosts
                .Select(x => x.ShowType)
                .Distinct()
                .ToList();

            foreach (SpotShowType used_show_type in used_show_types)
            {
                // Tab text is compared with SpotShowType.Name when offering and hiding spot types,
                // so ToString() must give the same string or a type can get a second tab.
                TabPage spot_type_page = new TabPage(used_show_type.ToString());

                // Passes the form itself as ITariffScale, so the control reads TariffScale and
                // Component through this form.
                TarificationControl tariffication_control = new TarificationControl(_component, this, used_show_type, TariffScaleBaseCosts)
                {
                    Dock = DockStyle.Fill
                };
                spot_type_page.Controls.Add(tariffication_control);

                SpotTypesTabControl.TabPages.Add(spot_type_page);
            }

            // Runs after the real tabs are added so the "+" page lands last; the Selecting and
            // MouseDown handlers and AddNewSpotTypePage all treat the last tab as "+".
            UpdateAddSpotTypePageVisibility();

            // Index 0 is the discounts page, because the designer adds discountsTabPage to
            // mainTabControl before the spot-types page.
            mainTabControl.SelectTab(0); // По умолчанию отображается значения скидки

            deleteButton.Visible = false;
        }

        /// <summary>
        /// Runs once, when the form is first shown. It fills the header labels, dates and limits,
        /// then the discount grid, the spot-type tabs and finally the payment types. The price
        /// list's Network must already be set, because its Name is trimmed here.
        /// </summary>
        private void RateSheduleForm_Load(object sender, EventArgs e)
        {
            scaleNameLabel.Text = _tariffScale.Name;
            networkNameLabel.Text = _tariffScale.Network.Name.Trim();

            // When EndDate is null, the picker keeps its designer value and is only disabled.
            beginDatePicker.Value = _tariffScale.BeginDate;
            if (_tariffScale.EndDate != null)
            {
                endDatePicker.Value = _tariffScale.EndDate.Value;
            }
            // The checkbox handler is wired to Click, not CheckedChanged, so setting Checked below
            // does not update the picker; Enabled has to be set here as well.
            endDatePicker.Enabled = _tariffScale.EndDate != null;
            unlimitedTariffScaleCheckBox.Checked = _tariffScale.EndDate == null;
            // Written with the current culture, which is also the culture Decimal.Parse uses when
            // this text is read back on save.
            exchangeRateTextBox.Text = _tariffScale.ExchangeRate.ToString();
            maxDiscountRateTextBox.Text = _tariffScale.MaxDiscountPercent.ToString();
            // MaxBonusSpots is stored as text, for example "15" or "15%", in the format
            // CheckBonusValue accepts.
            maxBonusSpotsTextBox.Text = _tariffScale.MaxBonusSpots;
            
            discountsGrid.RowCount = _discountValues.Count;
            UpdateDiscountItemsGrid();

            // Runs after the grid is filled. This is the first use of TariffScaleBaseCosts, which
            // triggers its load from storage.
            FillElementTypes();

            // Payment types are loaded last. Nothing earlier in Load depends on _paymentTypes.
            InitDefaultPaymentType();
        }

        /// <summary>
        /// Called once from Load. Calling it again would append every payment type name to the
        /// combo box a second time.
        /// </summary>
        private void InitDefaultPaymentType()
        {
            // Sorted by name; combo box positions match _paymentTypes positions, which
            // GetSelectedPaymentType relies on.
            _paymentTypes = _component.DataAccessor.GetPaymentTypes().OrderBy(x => x.Name).ToList();

            // Prefers the scale's own default payment type and falls back to the one with Id 1.
            // When neither is in the list, the index stays null and the combo box is left without
            // a selection.
            int? selected_index = _paymentTypes.FirstOrDefault(x => x.Id == TariffScale.DefaultPaymentTypeId)?.
                                                     Pipe(_paymentTypes.IndexOf) ??
                                  _paymentTypes.FirstOrDefault(x => x.Id == 1)?.
                                                     Pipe(_paymentTypes.IndexOf);
            // Names are added in _paymentTypes order, so combo index i always refers to
            // _paymentTypes[i].
            _paymentTypes.ForEach(x => { defaultPaymentTypeComboBox.Items.Add(x.Name); });

            // Example: sorted types Cash (Id 3) and Invoice (Id 1) with a default Id of 3 give
            // index 0. A default Id of 7 is not found, so it falls back to Id 1 at index 1.
            defaultPaymentTypeComboBox.SelectedIndex = selected_index ?? -1;
        }

        /// <summary>
        /// Maps the combo box index back to a payment type using the shared ordering from
        /// InitDefaultPaymentType.
        /// </summary>
        private PaymentType GetSelectedPaymentType()
        {
            int sel_index = defaultPaymentTypeComboBox.SelectedIndex;

            // SelectedIndex is -1 with nothing selected, which gives null.
            if ((sel_index < _paymentTypes.Count) && (sel_index >= 0))
            {
                return _paymentTypes[sel_index];
            }

            return null;
        }

        /// <summary>
        /// Проверить формат максимального бонуса
        /// </summary>
        private bool CheckBonusValue(string value)
        {
            // Accepts only digits plus one '%' in last place: "15" and "15%" pass, "1%5" and
            // "15%%" fail. An empty string and a lone "%" also pass. Char.IsDigit accepts any
            // Unicode decimal digit, not only 0-9.
            for(int i = 0; i < value.Length; ++i)
            {
                char ch = value[i];
                if(!Char.IsDigit(ch))
                {
                    //  "%" only at end
                    if(ch != '%' || i != (value.Length - 1))
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Validates the focused control and checks the maximum rate against the discounts, then
        /// takes one of two write paths. DialogResult OK is set only when a path runs to its end,
        /// which closes the modal dialog. Every early return leaves the dialog open with all edits
        /// still in memory.
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            // Runs the Validating handlers of the control that has focus; a cancelled check stops
            // the save before anything is written.
            if (!this.Validate())
            {
                return;
            }

            // Blocks the save when the maximum rate is below the largest counted default discount.
            if (!ValidatedPercentRate())
            {
                return;
            }

            // This trimmed value is used only in the in-place branch below; the copy branch trims
            // the box again itself.
            string max_bonus_spots = maxBonusSpotsTextBox.Text.Trim();

            // The in-use state is queried again at save time, so the outcome follows storage as it
            // is now, not as it was when the constructor warned.
            if (_component.DataAccessor.IsTariffScaleUsed(_tariffScale))
            {
                // Копия
                TariffScale new_tariff_scale = new TariffScale(_component.DataAccessor);

                // The name dialog starts empty. The copy is made only when this dialog returns OK.
                EditStringItemForm form = new EditStringItemForm("");
                // The copy's name must be non-empty and not yet used by another price list.
                form.OnCheckString += (parent, str) => ((!String.IsNullOrEmpty(str)) &&
                                              (Component.DataAccessor.CheckTariffScaleCountByName(str) == 0));
                form.Text = Resources.Str_TariffScaleNameEmpty;
                form.FieldName = Resources.Str_Name;
                if (form.ShowDialog() != DialogResult.OK)
                {
                    // Cancelling the name prompt returns before anything is written, so no copy
                    // exists and the dialog stays open.
                    return;
                }
                new_tariff_scale.Name = form.StringName;
                new_tariff_scale.BeginDate = beginDatePicker.Value.Date;
                // Date drops the picker's time part; a checked "unlimited" box stores no end date.
                new_tariff_scale.EndDate = unlimitedTariffScaleCheckBox.Checked ? (DateTime?)null : endDatePicker.Value.Date;
                // Parsed with the current culture. The exchange rate's Validating handler accepts
                // text that TryParse accepts under that same culture.
                new_tariff_scale.ExchangeRate = Decimal.Parse(exchangeRateTextBox.Text);
                new_tariff_scale.MaxDiscountPercent = Decimal.Parse(maxDiscountRateTextBox.Text);
                new_tariff_scale.MaxBonusSpots = maxBonusSpotsTextBox.Text.Trim();
                // The copy stays on the same network as the source price list.
                new_tariff_scale.Network = _tariffScale.Network;
                var paymentType = GetSelectedPaymentType();
                // Same fallback as InitDefaultPaymentType: Id 1 when nothing is selected.
                new_tariff_scale.DefaultPaymentTypeId = paymentType?.Id ?? 1;
                // AddTariffScale returns the id of the stored copy.
                int id = _component.DataAccessor.AddTariffScale(new_tariff_scale);
                // Reloaded by id so the discount values and tariffications below attach to the
                // stored copy.
                new_tariff_scale = new TariffScale(id, _component.DataAccessor);

                foreach (DiscountValue discount_value in _discountValues)
                {
                    // Only the clone is attached to the copy; the entries in _discountValues keep
                    // pointing at the used price list.
                    DiscountValue copyDiscountValue = (DiscountValue)discount_value.Clone();

                    // Only the clone is redirected; the original entries in _discountValues still
                    // refer to the used price list.
                    copyDiscountValue.TariffScale = new_tariff_scale;
                    // A missing type or a negative id means the type is not stored yet; it is
                    // created before the value that refers to it.
                    if (copyDiscountValue.Type == null || ((copyDiscountValue.Type != null) && (copyDiscountValue.Type.Id < 0)))
                    {
                        // The id comes from GetNewDiscountTypeIdentity, where -1 means that no id
                        // was obtained.
                        var newDiscountType = new DiscountType
                        {
                            Id = _component.DataAccessor.GetNewDiscountTypeIdentity()
                        };

                        // When no new type id can be obtained, this discount is left out of the
                        // copy and the save goes on.
                        if (newDiscountType.Id == -1)
                        {
                            continue;
                        }

                        newDiscountType.Name = copyDiscountValue.Name;
                        newDiscountType.ApplyMethod = copyDiscountValue.ApplyMethod;

                        _component.DataAccessor.AddDiscountType(newDiscountType);

                        // The clone gets the newly stored type, while the original value keeps its
                        // old type object.
                        copyDiscountValue.Type = newDiscountType;
                    }
                    // Every cloned value is added as a new row for the copy, whether its source
                    // was new or stored.
                    _component.DataAccessor.AddDiscountValue(copyDiscountValue);
                }

                // Save tariffications
                foreach (TabPage spotTypeTabPage in SpotTypesTabControl.TabPages)
                {
                    // The "+" page has no controls and is skipped; only a tab's first control is
                    // saved. Removed tabs are no longer in TabPages, so the copy leaves them out.
                    if (spotTypeTabPage.Controls.Count == 0)
                    {
                        continue;
                    }

                    // Each spot-type tab holds a single TarificationControl added with Dock Fill;
                    // it is reached here through ITariffication.
                    Control control = spotTypeTabPage.Controls[0];
                    if (control is ITariffication tariffication_control)
                    {
                        // The copy path calls Save with the new price list, whereas the in-place
                        // path below calls Update.
                        tariffication_control.Save(new_tariff_scale);
                    }
                }
            }
            else
            {
                // Discounts removed in the grid are only queued until now; they are deleted here.
                foreach (DiscountValue discountValue in _deletedDiscountValues)
                {
                    // Queued deletions run first, before the price list itself is added or
                    // updated.
                    _component.DataAccessor.DeleteDiscountValue(discountValue);
                }

                // Редактирунем прайс из прайсов
                _tariffScale.BeginDate = beginDatePicker.Value.Date;
                _tariffScale.ExchangeRate = Decimal.Parse(exchangeRateTextBox.Text);
                _tariffScale.MaxDiscountPercent = Decimal.Parse(maxDiscountRateTextBox.Text);
                _tariffScale.MaxBonusSpots = max_bonus_spots;
                _tariffScale.EndDate = unlimitedTariffScaleCheckBox.Checked ? (DateTime?)null : endDatePicker.Value.Date;
                var paymentType = GetSelectedPaymentType();
                // Falls back to payment type Id 1 when nothing is selected, the same as the copy
                // path.
                _tariffScale.DefaultPaymentTypeId = paymentType?.Id ?? 1;

                // A new price list has no stored id yet, so it is added here and logged as
                // created; an existing one is updated and logged as changed.
                if (_tariffScale.IsNew())
                {
                    // The new id is set before logging and before the discount values below take
                    // _tariffScale, so both see the stored id.
                    int addedId = _component.DataAccessor.AddTariffScale(_tariffScale);
                    _tariffScale.Id = addedId;

                    StringBuilder buffer = new StringBuilder();
                    buffer.Append("@ Create tariff scale ");
                    buffer.AppendFormat("@ Network={0}({1}), ", _tariffScale.Network.Id, _tariffScale.Network.Name);
                    buffer.AppendFormat("TariffScale={0}({1}), ", _tariffScale.Id, _tariffScale.Name);
                    // BeginDate is logged with the current culture's default date and time format.
                    buffer.AppendFormat("From={0}, ", _tariffScale.BeginDate.ToString());
                    // A null EndDate gives an empty string here, so an unlimited price list logs
                    // "To=".
                    buffer.AppendFormat("To={0}", _tariffScale.EndDate.ToString());
                    _component.WriteLog(buffer.ToString(), Actions.CreatePrice);
                }
                else
                {
                    // Writes the edited dates, rate, limits and payment type back to the stored
                    // price list.
                    _component.DataAccessor.UpdateTariffScale(_tariffScale);

                    StringBuilder buffer = new StringBuilder();
                    buffer.Append("@ Edit tariff scale ");
                    buffer.AppendFormat("@ Network={0}({1}), ", _tariffScale.Network.Id, _tariffScale.Network.Name);
                    buffer.AppendFormat("TariffScale={0}({1}), ", _tariffScale.Id, _tariffScale.Name);
                    buffer.AppendFormat("From={0}, ", _tariffScale.BeginDate.ToString());
                    buffer.AppendFormat("To={0}", _tariffScale.EndDate.ToString());
                    _component.WriteLog(buffer.ToString(), Actions.ChangeTariffScale);
                }

                // Each value is pointed at _tariffScale, so for a new price list the values pick
                // up the id assigned just above.
                foreach (DiscountValue discountValue in _discountValues)
                {
                    discountValue.TariffScale = _tariffScale;
                    // New values are inserted and stored ones are updated. Example: one value
                    // added in this session plus two loaded ones gives one AddDiscountValue call
                    // and two UpdateDiscountValue calls.
                    if (discountValue.IsNew())
                    {
                        // A Type.Id of -1 marks a discount type not stored yet; it gets an id and
                        // is stored before the value that refers to it.
                        if (discountValue.Type.Id == -1)
                        {
                            discountValue.Type.Id = _component.DataAccessor.GetNewDiscountTypeIdentity();
                            if (discountValue.Type.Id == -1)
                            {
                                // Without an id this discount stays unsaved while the rest of the
                                // save continues.
                                continue;
                            }

                            discountValue.Type.Name = discountValue.Name;
                            discountValue.Type.ApplyMethod = discountValue.ApplyMethod;
                            _component.DataAccessor.AddDiscountType(discountValue.Type);
                        }
                        // The id returned by AddDiscountValue is stored back on the value object.
                        discountValue.Id = _component.DataAccessor.AddDiscountValue(discountValue);
                    }
                    else
                    {
                        _component.DataAccessor.UpdateDiscountValue(discountValue);
                    }
                }

                // Removed tabs are dropped before the remaining tabs are written, so a spot type
                // removed and added again in one session is removed before its new tab saves.
                // Clearing the list keeps the removals from repeating.
                _removedTariffications.ForEach(x => x.Remove());
                _removedTariffications.Clear();
                
                // Save or update tariffications
                foreach (TabPage spotTypeTabPage in SpotTypesTabControl.TabPages)
                {
                    if (spotTypeTabPage.Controls.Count == 0)
                    {
                        continue;
                    }

                    Control control = spotTypeTabPage.Controls[0];
                    if (control is ITariffication tariffication_control)
                    {
                        // Update receives the price list object, which already carries its stored
                        // id at this point.
                        tariffication_control.Update(_tariffScale);
                    }
                }
            }
            // Setting DialogResult on a modal form closes it and returns OK to the caller.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// After a Yes confirmation, deletes the price list, logs it and closes the dialog with OK.
        /// A No answer leaves everything as it was.
        /// </summary>
        private void deleteButton_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show
                (Resources.Str_TariffScaleRemoveConfirmation, Resources.Str_Confirmation, MessageBoxButtons.YesNo,
                 MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Only this call is made for the deletion; queued discount deletions and removed
                // tabs are not processed here.
                _component.DataAccessor.DeleteTariffScale(_tariffScale);

                StringBuilder buffer = new StringBuilder();
                buffer.Append("@ Delete tariff scale ");
                buffer.AppendFormat("@ Network={0}({1}), ", _tariffScale.Network.Id, _tariffScale.Network.Name);
                buffer.AppendFormat("TariffScale={0}({1}), ", _tariffScale.Id, _tariffScale.Name);
                buffer.AppendFormat("From={0}, ", _tariffScale.BeginDate.ToString());
                buffer.AppendFormat("To={0}", _tariffScale.EndDate.ToString());
                // The deletion is logged under the same action as an edit.
                _component.WriteLog(buffer.ToString(), Actions.ChangeTariffScale);

                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// The designer also sets this button's DialogResult to Cancel and makes it the form's
        /// CancelButton, so Esc closes the dialog in the same way.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Cancelling keeps focus in the box until its text parses as a decimal under the current
        /// culture. Empty text fails TryParse, so an empty box cannot be left.
        /// </summary>
        private void exchangeRateTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (IsValidExchangeRate(exchangeRateTextBox.Text))
            {
                return;
            }
            e.Cancel = true;
            string str = Resources.Str_InvalidInputValue;
            // The icon sits on the left, and the negative padding draws it over the box's edge
            // rather than beside it.
            eP.SetIconAlignment(exchangeRateTextBox, ErrorIconAlignment.MiddleLeft);
            eP.SetIconPadding(exchangeRateTextBox, -20);
            eP.SetError(exchangeRateTextBox, str);
        }

        /// <summary>
        /// Clears the message once validation has passed.
        /// </summary>
        private void exchangeRateTextBox_Validated(object sender, EventArgs e)
        {
            eP.SetError(exchangeRateTextBox, string.Empty);
        }

        private void maxBonusSpotsTextBox_Validating(object sender, CancelEventArgs e)
        {
            // Trimmed before the check, so "  15% " is accepted, and Save stores the trimmed
            // "15%".
            string bonuaValue = maxBonusSpotsTextBox.Text.Trim();
            if (CheckBonusValue(bonuaValue))
                return;
            e.Cancel = true;
            string str = Resources.Str_MaxBonusSpotsWarning;
            eP.SetIconAlignment(maxBonusSpotsTextBox, ErrorIconAlignment.MiddleLeft);
            eP.SetIconPadding(maxBonusSpotsTextBox, -20);
            eP.SetError(maxBonusSpotsTextBox, str);
        }

        private void maxBonusSpotsTextBox_Validated(object sender, EventArgs e)
        {
            eP.SetError(maxBonusSpotsTextBox, string.Empty);
        }

        /// <summary>
        /// Returns false only when the entered rate parses as a decimal and is below
        /// FindMaxDiscount; text that does not parse returns true.
        /// </summary>
        private bool ValidatedPercentRate()
        {
            try
            {
                // Called from TextChanged, Validating and Validated and after every discount add,
                // edit or delete, so each of these can raise the message box below.
                decimal maxDiscountRate = Decimal.Parse(maxDiscountRateTextBox.Text);
                decimal maxDiscount = FindMaxDiscount(_discountValues);
                if (maxDiscountRate < maxDiscount)
                {
                    // Example: counted defaults of 5 and 12 with a rate of 10 give a message
                    // formatted with 12.
                    string message = String.Format(Resources.Str_TotalDiscountOverflow, maxDiscount);
                    eP.SetError(maxDiscountRateTextBox, message);

                    MessageBox.Show(message, Resources.Str_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return false;
                }
                // Clears any message on the box, including one set by the 0..100 range checks.
                eP.SetError(maxDiscountRateTextBox, string.Empty);
            }
            catch
            {
            }

            return true;
        }

        /// <summary>
        /// Takes the largest default among the counted discounts, not their sum. Margins and
        /// discounts with UseInMaxDiscountCalculation off are skipped. Example: defaults 5 and 12
        /// plus an excluded 100 give 12, so a maximum rate of 10 fails. An empty list gives 0.
        /// </summary>
        private decimal FindMaxDiscount(List<DiscountValue> discounts)
        {
            // Starts at 0, so an empty list or a list with no counted discounts never blocks any
            // rate of 0 or more.
            decimal result = 0;
            foreach (DiscountValue discount in discounts)
            {
                // Every value needs a non-null Type here. Values built in this form always get
                // one.
                if (discount.Type.ApplyType == DiscountApplyType.Discount && discount.UseInMaxDiscountCalculation)
                {
                    result = Math.Max((decimal)discount.DefaultValue, result);
                }
            }

            return result;
        }

        /// <summary>
        /// Out-of-range text cancels and keeps focus here; a rate below the discounts only shows
        /// the error and does not cancel.
        /// </summary>
        private void maxDiscountRateTextBox_Validating(object sender, CancelEventArgs e)
        {
            // Example: "abc" reads as -1 and "150" is out of range, so both cancel. "50" passes on
            // to the comparison with the discounts.
            if (!IsValidPercentValue(GetMaxDiscountRate()))
            {
                e.Cancel = true;
                string str = Resources.Str_InvalidInputValue;
                eP.SetIconAlignment(maxDiscountRateTextBox, ErrorIconAlignment.MiddleRight);
                eP.SetIconPadding(maxDiscountRateTextBox, -20);
                eP.SetError(maxDiscountRateTextBox, str);
                return;
            }
            ValidatedPercentRate();
        }

        /// <summary>
        /// Repeats the range check after focus has left. When the range is valid, it compares the
        /// rate with the discounts again.
        /// </summary>
        private void maxDiscountRateTextBox_Validated(object sender, EventArgs e)
        {
            if (!IsValidPercentValue(GetMaxDiscountRate()))
            {
                string str = Resources.Str_InvalidInputValue;
                eP.SetIconAlignment(maxDiscountRateTextBox, ErrorIconAlignment.MiddleRight);
                eP.SetIconPadding(maxDiscountRateTextBox, -20);
                eP.SetError(maxDiscountRateTextBox, str);
                return;
            }
            ValidatedPercentRate();
        }

        #region Implementation of ITariffScale

        /// <summary>
        /// Read by each TarificationControl through ITariffScale; for a used price list this is
        /// still the source, not the copy.
        /// </summary>
        public TariffScale TariffScale => _tariffScale;

        public MediaPlannerControl Component => _component;

        #endregion

        /// <summary>
        /// Any parsable decimal passes, including 0 and negative numbers such as "-5".
        /// </summary>
        private static bool IsValidExchangeRate(string rate_string)
        {
            decimal val = 0;
            return Decimal.TryParse(rate_string, out val);
        }

        /// <summary>
        /// Проверка значения процента (типа double) на корректность ввода.
        /// </summary>        
        private static bool IsValidPercentValue(double value)
        {
            // Inclusive range: 0 and 100 both pass.
            return (value >= 0) && (value <= 100);
        }

        /// <summary>
        /// Row view for the discounts grid. The columns' DataPropertyName values bind to these
        /// property names, so renaming a property empties its column.
        /// </summary>
        private class DiscountItemView
        {
            // Fields
            private readonly DiscountValue _discountValue;

            // Methods
            public DiscountItemView(DiscountValue value)
            {
                // The view holds a reference to the value, not a copy, so rebinding after an edit
                // shows the new numbers.
                _discountValue = value;
            }

            /// <summary>
            /// Lets GetSelectedItem turn a selected row back into its DiscountValue.
            /// </summary>
            public DiscountValue GetValue()
            {
                return _discountValue;
            }

            // Properties
            public string Name => _discountValue.Name;

            /// <summary>
            /// Shows the apply method's Title, so ApplyMethod must be set on every listed value.
            /// </summary>
            public string ApplyMethod => _discountValue.ApplyMethod.Title;

            public string DiscountVolumeType
            {
                get
                {
                    // Everything that is not a volume discount is shown as a spot discount.
                    if (_discountValue.Type.BaseDiscountType == DiscountBaseType.VolumeDiscount)
                    {
                        return Resources.Str_VolumeDiscount;
                    }
                    return Resources.Str_SpotDiscount;
                }
            }

            /// <summary>
            /// Number columns are formatted with the current culture's default ToString.
            /// </summary>
            public string DefaultValue => _discountValue.DefaultValue.ToString();

            public string MinValue => _discountValue.MinValue.ToString();

            public string MaxValue => _discountValue.MaxValue.ToString();

            public string ApplyType
            {
                get
                {
                    switch (_discountValue.Type.ApplyType)
                    {
                        case DiscountApplyType.Discount:
                            return Resources.Str_Discount;

                        case DiscountApplyType.Margin:
                            return Resources.Str_Margin;
                    }

                    // Apply types other than Discount and Margin show as an empty cell.
                    return "";
                }
            }

            public string CombinationType
            {
                get
                {
                    // Combination types other than Addition and Multiplication show as an empty
                    // cell.
                    switch (_discountValue.DiscountCombinationType)
                    {
                        case DiscountCombinationType.Addition:
                            return Resources.Str_Addition;

                        case DiscountCombinationType.Multiplication:
                            return Resources.Str_Multiplication;
                    }
                    return "";
                }
            }
        }

        #region Validation

        /// <summary>
        /// Wraps each value in list order, so row i shows _discountValues[i].
        /// </summary>
        private void UpdateDiscountItemsGrid()
        {
            var discount_items = new List<DiscountItemView>();
            foreach (DiscountValue value in _discountValues)
            {
                discount_items.Add(new DiscountItemView(value));
            }
            // A new list is bound each time, so the grid picks up adds, edits and removals in
            // _discountValues.
            discountsGrid.DataSource = discount_items;
        }

        private DiscountValue GetSelectedItem()
        {
            if (discountsGrid.SelectedRows.Count == 0)
            {
                return null;
            }

            // MultiSelect is off, so at most one row is selected.
            DiscountItemView item = (DiscountItemView)discountsGrid.SelectedRows[0].DataBoundItem;

            // A row with no bound item gives null, which callers treat as no selection.
            return item?.GetValue();
        }

        /// <summary>
        /// The new discount gets a fresh DiscountType without BaseDiscountID, so
        /// CanDeleteDiscountValue allows deleting it later.
        /// </summary>
        private void CreateDiscountButton_Click(object sender, EventArgs e)
        {
            var discount_value = new DiscountValue
            {
                Type = new DiscountType(),
                ApplyMethod = DiscountApplyMethod.Manual,
                UseInMaxDiscountCalculation = true
            };

            DiscountEditForm form = new DiscountEditForm(discount_value);
            // The edit form receives OnCheckDiscountValue as its range check for the entered
            // numbers.
            form.OnCheckDiscountValue += OnCheckDiscountValue;
            // The edit form fills discount_value directly; it joins the list only when the dialog
            // is not cancelled.
            if (form.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            _discountValues.Add(discount_value);
            UpdateDiscountItemsGrid();
            // The new default may exceed the maximum rate, so the rate is checked again right
            // away.
            ValidatedPercentRate();
        }


        private void EditDiscountBtn_Click(object sender, EventArgs e)
        {
            ShowDiscountEditForm();
        }

        /// <summary>
        /// Shared by the edit button and by grid double-click. It works on the selected value
        /// object itself, not on a copy.
        /// </summary>
        private void ShowDiscountEditForm()
        {
            DiscountValue selectedDiscountValue = GetSelectedItem();
            if (selectedDiscountValue == null)
            {
                return;
            }

            DiscountEditForm form = new DiscountEditForm(selectedDiscountValue);
            form.OnCheckDiscountValue += OnCheckDiscountValue;
            if (form.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            UpdateDiscountItemsGrid();
            ValidatedPercentRate();
        }

        /// <summary>
        /// Min and max must lie in 0..100, with min ≤ max and min ≤ default ≤ max. The default
        /// needs no separate 0..100 check, because both of its bounds are already in range.
        /// </summary>
        private static bool OnCheckDiscountValue(DiscountValue discount_value)
        {
            // Checks run in order and stop at the first failure. Example: min 30 and max 20 show
            // the max-too-small message; min 10, default 5 and max 20 pass the first three checks
            // and fail the default-range check.
            if (!IsValidPercentValue(discount_value.MinValue))
            {
                MessageBox.Show(
                    Resources.Str_InvalidInputValue,
                    Resources.Str_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (!IsValidPercentValue(discount_value.MaxValue))
            {
                MessageBox.Show(
                    Resources.Str_InvalidInputValue,
                    Resources.Str_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (discount_value.MaxValue < discount_value.MinValue)
            {
                MessageBox.Show(
                    Resources.Str_TariffScaleForm_MaxDiscountValueTooLess,
                    Resources.Str_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if ((discount_value.DefaultValue < discount_value.MinValue) || (discount_value.DefaultValue > discount_value.MaxValue))
            {
                MessageBox.Show(
                    Resources.Str_TariffScaleForm_DefaultDiscountValueInvalidRange,
                    Resources.Str_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Order of checks: a row must be selected, the discount must not be built in, and a stored
        /// discount must not be used in any schedule.
        /// </summary>
        private void deleteDiscountBtn_Click(object sender, EventArgs e)
        {
            DiscountValue selectedDiscountValue = GetSelectedItem();
            if (selectedDiscountValue == null)
            {
                MessageBox.Show(Resources.Str_ChooseLine);
                return;
            }
            if (!CanDeleteDiscountValue(selectedDiscountValue))
            {
                return;
            }
            // Unsaved discounts are simply dropped. A stored one is queued for deletion on save,
            // unless a schedule already uses it.
            if (selectedDiscountValue.IsNew())
            {
                _discountValues.Remove(selectedDiscountValue);
            }
            else
            {
                // Usage is checked when Delete is clicked; nothing checks again at save time.
                if (_component.DataAccessor.GetUsedDiscounts(selectedDiscountValue).Count > 0)
                {
                    MessageBox.Show(Resources.Str_DiscountInUseInSchedule);
                    return;
                }
                _deletedDiscountValues.Add(selectedDiscountValue);
                _discountValues.Remove(selectedDiscountValue);
            }

            UpdateDiscountItemsGrid();
            ValidatedPercentRate();
        }

        /// <summary>
        /// Discounts whose type has a BaseDiscountID are fixed; only user-made discounts, or ones
        /// without a type, can be deleted.
        /// </summary>
        private bool CanDeleteDiscountValue(DiscountValue discount)
        {
            // A value without a type has no base id to protect, so it can be deleted.
            if (discount.Type == null)
            {
                return true;
            }
            else
            {
                return discount.Type.BaseDiscountID == null;
            }
        }

        /// <summary>
        /// Keeps the toolbar in step with the grid: with no row selected, both Edit and Delete are
        /// disabled.
        /// </summary>
        private void discountsGrid_SelectionChanged(object sender, EventArgs e)
        {
            var selectedDiscount = GetSelectedItem();
            editDiscountBtn.Enabled = selectedDiscount != null;
            // Edit needs a selection; delete also needs a deletable discount.
            deleteDiscountBtn.Enabled = (selectedDiscount != null) && CanDeleteDiscountValue(selectedDiscount);
        }

        /// <summary>
        /// Returns -1 when the text doesn't parse, so IsValidPercentValue rejects it.
        /// </summary>
        private double GetMaxDiscountRate()
        {
            double max_discount = -1;
            try
            {
                max_discount = Convert.ToDouble(maxDiscountRateTextBox.Text);
            }
            catch
            {
            }
            return max_discount;
        }

        /// <summary>
        /// Gives live feedback while typing but never blocks. Setting the text in Load also raises
        /// this event, so the rate is checked against the discounts built in the constructor before
        /// the form appears.
        /// </summary>
        private void maxDiscountRateTextBox_TextChanged(object sender, EventArgs e)
        {
            if (!IsValidPercentValue(GetMaxDiscountRate()))
            {
                string message = Resources.Str_InvalidInputValue;
                eP.SetIconAlignment(maxDiscountRateTextBox, ErrorIconAlignment.MiddleRight);
                eP.SetIconPadding(maxDiscountRateTextBox, -20);
                eP.SetError(maxDiscountRateTextBox, message);
            }
            else
            {
                ValidatedPercentRate();
            }
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// Header clicks report index -1 and are ignored, so only a double-click on a cell opens
        /// the editor.
        /// </summary>
        private void DiscountsGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            ShowDiscountEditForm();
        }

        /// <summary>
        /// Wired to Click, so it runs only when the user toggles the box, not when code sets
        /// Checked.
        /// </summary>
        private void OnCheckUnlimitedTariffScale(object sender, EventArgs e)
        {
            endDatePicker.Enabled = !unlimitedTariffScaleCheckBox.Checked;
        }

        #endregion

        #region Spot type controls

        /// <summary>
        /// Checks that "+" is present first, because without it the last index is a real spot-type
        /// tab that must stay selectable.
        /// </summary>
        private void SpotTypesTabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // "+" acts as a button, not a page: selecting it is cancelled, so the current
            // spot-type tab stays shown.
            if (SpotTypesTabControl.Contains(addSpotTypePage) && e.TabPageIndex == (SpotTypesTabControl.TabCount - 1))
            {
                e.Cancel = true;
            }
        }

        private void SpotTypesTabControl_MouseDown(object sender, MouseEventArgs e)
        {
            int last_index = (SpotTypesTabControl.TabCount - 1);
            // Contains is tested first, so GetTabRect is never called with index -1 when the
            // control has no tabs.
            bool clicked_on_add = SpotTypesTabControl.Contains(addSpotTypePage) && SpotTypesTabControl.GetTabRect(last_index).Contains(e.Location);

            if (clicked_on_add)
            {
                // A left click on "+" adds spot types and other buttons there are ignored, so the
                // context menu opens only for real spot-type tabs.
                if (e.Button != MouseButtons.Left)
                {
                    return;
                }

                AddNewSpotTypePage();
            }
            else
            {
                if (e.Button != MouseButtons.Right)
                {
                    return;
                }

                // A right click on any real tab opens the menu for that tab.
                ShowSpotTypePageContextMenu(e.Location);
            }
        }

        private void AddNewSpotTypePage()
        {
            // Tab texts, including the "+" page's, are compared with type names so only types
            // without a tab are offered.
            var added_type_names = SpotTypesTabControl.TabPages.Cast<TabPage>().Select(x => x.Text).ToList();
            // Compares by Name, so two spot types that share a name count as one, and neither is
            // offered once a tab with that name exists.
            var available_type_names = AllSpotShowTypes
                .Where(x => !added_type_names.Contains(x.Name))
                .Select(x => x.Name)
                .ToList();

            //  Если нет доступных элементов - новую страницу не добавлять
            if (available_type_names.Count == 0)
            {
                return;
            }

            // The user may pick several names, and each one gets its own tab below.
            SelectStringItemsForm select_form = new SelectStringItemsForm(available_type_names, Resources.Str_SpotTypeName);
            DialogResult dialog_result = select_form.ShowDialog();

            //  Операция отменена
            if (dialog_result != DialogResult.OK)
            {
                return;
            }

            // Добавляем вкладки для выбранных элементов
            var selected_type_names = select_form.SelectedItems;
            foreach (var selected_type_name in selected_type_names)
            {
                // "+" is present and last whenever this runs, because types are still available,
                // so inserting at TabCount - 1 keeps it last.
                int new_tab_index = (SpotTypesTabControl.TabCount - 1);

                // The name came from AllSpotShowTypes, so First always finds a match; for
                // duplicate names it takes the first.
                SpotShowType selectedType = AllSpotShowTypes.First(x => x.Name == selected_type_name);
                TabPage new_page = new TabPage(selected_type_name);

                TarificationControl tariffication_control = new TarificationControl(_component, this, selectedType, TariffScaleBaseCosts)
                {
                    Dock = DockStyle.Fill
                };
                new_page.Controls.Add(tariffication_control);

                // Example: tabs A, B and "+" give TabCount 3, so C is inserted at index 2 and "+"
                // moves to index 3. Selecting index 2 is therefore not cancelled by the Selecting
                // handler.
                SpotTypesTabControl.TabPages.Insert(new_tab_index, new_page);
                SpotTypesTabControl.SelectedIndex = new_tab_index;
                // Закрассить вкладку
                SpotTypesTabControl.TabPages[new_tab_index].UseVisualStyleBackColor = true;
            }

            // Once every type has a tab, this removes "+".
            UpdateAddSpotTypePageVisibility();
        }

        /// <summary>
        /// Finds the tab under the click by hit-testing each tab's rectangle; a click outside every
        /// tab does nothing.
        /// </summary>
        private void ShowSpotTypePageContextMenu(Point click_location)
        {
            TabPage selected_page = null;

            for (int i = 0; i < SpotTypesTabControl.TabPages.Count; ++i)
            {
                if (SpotTypesTabControl.GetTabRect(i).Contains(click_location))
                {
                    selected_page = SpotTypesTabControl.TabPages[i];
                    break;
                }
            }

            if (selected_page == null)
            {
                return;
            }

            // The clicked tab is selected first, so the removed page is the one the user sees.
            SpotTypesTabControl.SelectedTab = selected_page;
            // The clicked page is passed through Tag to RemoveToolStripMenuItem_Click.
            SpotTypesTabContextMenuStrip.Tag = selected_page;
            SpotTypesTabContextMenuStrip.Show(SpotTypesTabControl, click_location);
        }

        private void RemoveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Returns when Tag holds no tab page.
            if (!(SpotTypesTabContextMenuStrip.Tag is TabPage removed_page))
            {
                return;
            }

            // Only the tab goes now. Its tariffication is queued and removed on save, and only
            // when an existing price list is edited in place.
            SpotTypesTabControl.TabPages.Remove(removed_page);

            // The removed type is available again, so "+" may need to come back.
            UpdateAddSpotTypePageVisibility();

            // Remove tariffication
            if (removed_page.Controls.Count == 0)
            {
                return;
            }

            Control removed_control = removed_page.Controls[0];
            if (!(removed_control is ITariffication tariffication))
            {
                return;
            }

            // The in-place save removes the queued tariffications; the copy path ignores the
            // queue, so a removed tab is simply left out of the copy.
            _removedTariffications.Add(tariffication);
        }

        /// <summary>
        /// Shows "+" only while some spot type has no tab; Add appends it, which keeps it last.
        /// </summary>
        private void UpdateAddSpotTypePageVisibility()
        {
            // Includes the "+" page's own text, which is compared with type names just like the
            // other tabs.
            var added_type_names = SpotTypesTabControl.TabPages.Cast<TabPage>().Select(x => x.Text).ToList();
            bool can_add_spot_types = AllSpotShowTypes.Any(x => !added_type_names.Contains(x.Name));

            if (can_add_spot_types && !SpotTypesTabControl.TabPages.Contains(addSpotTypePage))
            {
                // Example: three types, with tabs for two of them, add "+" after those two;
                // removing one of the tabs still leaves "+" in place, because it is already
                // present.
                SpotTypesTabControl.TabPages.Add(addSpotTypePage);
            }

            if (!can_add_spot_types && SpotTypesTabControl.TabPages.Contains(addSpotTypePage))
            {
                SpotTypesTabControl.TabPages.Remove(addSpotTypePage);
            }
        }

        #endregion

        /// <summary>
        /// Loaded once per form and shared by every tariffication control.
        /// </summary>
        private List<BaseCost> TariffScaleBaseCosts => _tariffScaleBaseCosts ?? (_tariffScaleBaseCosts = _component.DataAccessor.GetBaseCosts(_tariffScale));

        /// <summary>
        /// Backing field for AllSpotShowTypes.
        /// </summary>
        private List<SpotShowType> _allSpotShowTypes;
        /// <summary>
        /// Loaded on first use and reused by AddNewSpotTypePage and UpdateAddSpotTypePageVisibility
        /// for the whole life of the form.
        /// </summary>
        private List<SpotShowType> AllSpotShowTypes => _allSpotShowTypes ?? (_allSpotShowTypes = _component.DataAccessor.GetSpotShowTypes());

        /// <summary>
        /// Releases the designer container and the components it owns before the base form cleans
        /// up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and takes texts and positions from the form's resources. The discount
        /// grid is read-only, selects full rows and allows one row at a time. Its columns bind by
        /// DataPropertyName to DiscountItemView properties. The handlers for the buttons, text
        /// boxes, grid, spot-type tabs, checkbox Click and form Load are all wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TariffScaleForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.cancelButton = new System.Windows.Forms.Button();
            this.saveButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.beginDateLabel = new System.Windows.Forms.Label();
            this.beginDatePicker = new System.Windows.Forms.DateTimePicker();
            this.frequencyLabel = new System.Windows.Forms.Label();
            this.networkNameLabel = new System.Windows.Forms.Label();
            this.deleteButton = new System.Windows.Forms.Button();
            this.eP = new System.Windows.Forms.ErrorProvider(this.components);
            this.maxDiscountRateTextBox = new System.Windows.Forms.TextBox();
            this.maxDiscountRateLabel = new System.Windows.Forms.Label();
            this.gridSelectionMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.discountsTabPage = new System.Windows.Forms.TabPage();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.addDiscountButton = new System.Windows.Forms.ToolStripButton();
            this.editDiscountBtn = new System.Windows.Forms.ToolStripButton();
            this.deleteDiscountBtn = new System.Windows.Forms.ToolStripButton();
            this.discountsGrid = new System.Windows.Forms.DataGridView();
            this.discountNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DiscountType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DiscountVolumeType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.discountApplyMethodColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.discountDefaultValueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.discountMinValueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.discountMaxValueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.combinationNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.exchangeRateTextBox = new System.Windows.Forms.TextBox();
            this.exchangeRateLabel = new System.Windows.Forms.Label();
            this.mainTabControl = new System.Windows.Forms.TabControl();
            this.spotTypesTabpage = new System.Windows.Forms.TabPage();
            this.SpotTypesTabControl = new System.Windows.Forms.TabControl();
            this.endDateLabel = new System.Windows.Forms.Label();
            this.endDatePicker = new System.Windows.Forms.DateTimePicker();
            this.scaleNameLabel = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.maxBonusSpotsTextBox = new System.Windows.Forms.TextBox();
            this.maxBonusSpotsLabel = new System.Windows.Forms.Label();
            this.unlimitedTariffScaleCheckBox = new System.Windows.Forms.CheckBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SpotTypesTabContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.defaultPaymentTypeLabel = new System.Windows.Forms.Label();
            this.defaultPaymentTypeComboBox = new System.Windows.Forms.ComboBox();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewComboBoxColumn1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.eP)).BeginInit();
            this.discountsTabPage.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.discountsGrid)).BeginInit();
            this.mainTabControl.SuspendLayout();
            this.spotTypesTabpage.SuspendLayout();
            this.SpotTypesTabContextMenuStrip.SuspendLayout();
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
            // saveButton
            // 
            resources.ApplyResources(this.saveButton, "saveButton");
            this.saveButton.Name = "saveButton";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // beginDateLabel
            // 
            resources.ApplyResources(this.beginDateLabel, "beginDateLabel");
            this.beginDateLabel.Name = "beginDateLabel";
            // 
            // beginDatePicker
            // 
            resources.ApplyResources(this.beginDatePicker, "beginDatePicker");
            this.beginDatePicker.Name = "beginDatePicker";
            // 
            // frequencyLabel
            // 
            resources.ApplyResources(this.frequencyLabel, "frequencyLabel");
            this.frequencyLabel.Name = "frequencyLabel";
            // 
            // networkNameLabel
            // 
            resources.ApplyResources(this.networkNameLabel, "networkNameLabel");
            this.networkNameLabel.Name = "networkNameLabel";
            // 
            // deleteButton
            // 
            resources.ApplyResources(this.deleteButton, "deleteButton");
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // eP
            // 
            this.eP.ContainerControl = this;
            // 
            // maxDiscountRateTextBox
            // 
            resources.ApplyResources(this.maxDiscountRateTextBox, "maxDiscountRateTextBox");
            this.maxDiscountRateTextBox.Name = "maxDiscountRateTextBox";
            this.maxDiscountRateTextBox.TextChanged += new System.EventHandler(this.maxDiscountRateTextBox_TextChanged);
            this.maxDiscountRateTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.maxDiscountRateTextBox_Validating);
            this.maxDiscountRateTextBox.Validated += new System.EventHandler(this.maxDiscountRateTextBox_Validated);
            // 
            // maxDiscountRateLabel
            // 
            resources.ApplyResources(this.maxDiscountRateLabel, "maxDiscountRateLabel");
            this.maxDiscountRateLabel.Name = "maxDiscountRateLabel";
            // 
            // gridSelectionMenuStrip
            // 
            this.gridSelectionMenuStrip.Name = "gridMenuStrip";
            resources.ApplyResources(this.gridSelectionMenuStrip, "gridSelectionMenuStrip");
            // 
            // discountsTabPage
            // 
            this.discountsTabPage.Controls.Add(this.toolStrip1);
            this.discountsTabPage.Controls.Add(this.discountsGrid);
            this.discountsTabPage.Controls.Add(this.maxDiscountRateTextBox);
            this.discountsTabPage.Controls.Add(this.maxDiscountRateLabel);
            resources.ApplyResources(this.discountsTabPage, "discountsTabPage");
            this.discountsTabPage.Name = "discountsTabPage";
            this.discountsTabPage.UseVisualStyleBackColor = true;
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addDiscountButton,
            this.editDiscountBtn,
            this.deleteDiscountBtn});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // addDiscountButton
            // 
            this.addDiscountButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addDiscountButton.Image = global::MediaPlanner.Properties.Resources.add_mp;
            resources.ApplyResources(this.addDiscountButton, "addDiscountButton");
            this.addDiscountButton.Name = "addDiscountButton";
            this.addDiscountButton.Click += new System.EventHandler(this.CreateDiscountButton_Click);
            // 
            // editDiscountBtn
            // 
            this.editDiscountBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.editDiscountBtn.Image = global::MediaPlanner.Properties.Resources.edit_mp;
            resources.ApplyResources(this.editDiscountBtn, "editDiscountBtn");
            this.editDiscountBtn.Name = "editDiscountBtn";
            this.editDiscountBtn.Click += new System.EventHandler(this.EditDiscountBtn_Click);
            // 
            // deleteDiscountBtn
            // 
            this.deleteDiscountBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.deleteDiscountBtn.Image = global::MediaPlanner.Properties.Resources.delete_mp;
            resources.ApplyResources(this.deleteDiscountBtn, "deleteDiscountBtn");
            this.deleteDiscountBtn.Name = "deleteDiscountBtn";
            this.deleteDiscountBtn.Click += new System.EventHandler(this.deleteDiscountBtn_Click);
            // 
            // discountsGrid
            // 
            this.discountsGrid.AllowUserToAddRows = false;
            this.discountsGrid.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.discountsGrid, "discountsGrid");
            this.discountsGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.discountsGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.discountsGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.discountNameColumn,
            this.DiscountType,
            this.DiscountVolumeType,
            this.discountApplyMethodColumn,
            this.discountDefaultValueColumn,
            this.discountMinValueColumn,
            this.discountMaxValueColumn,
            this.combinationNameColumn});
            this.discountsGrid.MultiSelect = false;
            this.discountsGrid.Name = "discountsGrid";
            this.discountsGrid.ReadOnly = true;
            this.discountsGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.discountsGrid.VirtualMode = true;
            this.discountsGrid.SelectionChanged += new System.EventHandler(this.discountsGrid_SelectionChanged);
            // 
            // discountNameColumn
            // 
            this.discountNameColumn.DataPropertyName = "Name";
            resources.ApplyResources(this.discountNameColumn, "discountNameColumn");
            this.discountNameColumn.Name = "discountNameColumn";
            this.discountNameColumn.ReadOnly = true;
            // 
            // DiscountType
            // 
            this.DiscountType.DataPropertyName = "ApplyType";
            resources.ApplyResources(this.DiscountType, "DiscountType");
            this.DiscountType.Name = "DiscountType";
            this.DiscountType.ReadOnly = true;
            // 
            // DiscountVolumeType
            // 
            this.DiscountVolumeType.DataPropertyName = "DiscountVolumeType";
            resources.ApplyResources(this.DiscountVolumeType, "DiscountVolumeType");
            this.DiscountVolumeType.Name = "DiscountVolumeType";
            this.DiscountVolumeType.ReadOnly = true;
            // 
            // discountApplyMethodColumn
            // 
            this.discountApplyMethodColumn.DataPropertyName = "ApplyMethod";
            resources.ApplyResources(this.discountApplyMethodColumn, "discountApplyMethodColumn");
            this.discountApplyMethodColumn.Name = "discountApplyMethodColumn";
            this.discountApplyMethodColumn.ReadOnly = true;
            this.discountApplyMethodColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // discountDefaultValueColumn
            // 
            this.discountDefaultValueColumn.DataPropertyName = "DefaultValue";
            this.discountDefaultValueColumn.FillWeight = 143.6015F;
            resources.ApplyResources(this.discountDefaultValueColumn, "discountDefaultValueColumn");
            this.discountDefaultValueColumn.Name = "discountDefaultValueColumn";
            this.discountDefaultValueColumn.ReadOnly = true;
            // 
            // discountMinValueColumn
            // 
            this.discountMinValueColumn.DataPropertyName = "MinValue";
            this.discountMinValueColumn.FillWeight = 76.14214F;
            resources.ApplyResources(this.discountMinValueColumn, "discountMinValueColumn");
            this.discountMinValueColumn.Name = "discountMinValueColumn";
            this.discountMinValueColumn.ReadOnly = true;
            // 
            // discountMaxValueColumn
            // 
            this.discountMaxValueColumn.DataPropertyName = "MaxValue";
            this.discountMaxValueColumn.FillWeight = 89.31358F;
            resources.ApplyResources(this.discountMaxValueColumn, "discountMaxValueColumn");
            this.discountMaxValueColumn.Name = "discountMaxValueColumn";
            this.discountMaxValueColumn.ReadOnly = true;
            // 
            // combinationNameColumn
            // 
            this.combinationNameColumn.DataPropertyName = "CombinationType";
            resources.ApplyResources(this.combinationNameColumn, "combinationNameColumn");
            this.combinationNameColumn.Name = "combinationNameColumn";
            this.combinationNameColumn.ReadOnly = true;
            // 
            // exchangeRateTextBox
            // 
            resources.ApplyResources(this.exchangeRateTextBox, "exchangeRateTextBox");
            this.exchangeRateTextBox.Name = "exchangeRateTextBox";
            this.exchangeRateTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.exchangeRateTextBox_Validating);
            this.exchangeRateTextBox.Validated += new System.EventHandler(this.exchangeRateTextBox_Validated);
            // 
            // exchangeRateLabel
            // 
            resources.ApplyResources(this.exchangeRateLabel, "exchangeRateLabel");
            this.exchangeRateLabel.Name = "exchangeRateLabel";
            // 
            // mainTabControl
            // 
            resources.ApplyResources(this.mainTabControl, "mainTabControl");
            this.mainTabControl.Controls.Add(this.discountsTabPage);
            this.mainTabControl.Controls.Add(this.spotTypesTabpage);
            this.mainTabControl.Multiline = true;
            this.mainTabControl.Name = "mainTabControl";
            this.mainTabControl.SelectedIndex = 0;
            // 
            // spotTypesTabpage
            // 
            this.spotTypesTabpage.Controls.Add(this.SpotTypesTabControl);
            resources.ApplyResources(this.spotTypesTabpage, "spotTypesTabpage");
            this.spotTypesTabpage.Name = "spotTypesTabpage";
            this.spotTypesTabpage.UseVisualStyleBackColor = true;
            // 
            // SpotTypesTabControl
            // 
            resources.ApplyResources(this.SpotTypesTabControl, "SpotTypesTabControl");
            this.SpotTypesTabControl.Name = "SpotTypesTabControl";
            this.SpotTypesTabControl.SelectedIndex = 0;
            this.SpotTypesTabControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.SpotTypesTabControl_Selecting);
            this.SpotTypesTabControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SpotTypesTabControl_MouseDown);
            // 
            // endDateLabel
            // 
            resources.ApplyResources(this.endDateLabel, "endDateLabel");
            this.endDateLabel.Name = "endDateLabel";
            // 
            // endDatePicker
            // 
            resources.ApplyResources(this.endDatePicker, "endDatePicker");
            this.endDatePicker.Name = "endDatePicker";
            // 
            // scaleNameLabel
            // 
            resources.ApplyResources(this.scaleNameLabel, "scaleNameLabel");
            this.scaleNameLabel.Name = "scaleNameLabel";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // maxBonusSpotsTextBox
            // 
            resources.ApplyResources(this.maxBonusSpotsTextBox, "maxBonusSpotsTextBox");
            this.maxBonusSpotsTextBox.Name = "maxBonusSpotsTextBox";
            this.maxBonusSpotsTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.maxBonusSpotsTextBox_Validating);
            this.maxBonusSpotsTextBox.Validated += new System.EventHandler(this.maxBonusSpotsTextBox_Validated);
            // 
            // maxBonusSpotsLabel
            // 
            resources.ApplyResources(this.maxBonusSpotsLabel, "maxBonusSpotsLabel");
            this.maxBonusSpotsLabel.Name = "maxBonusSpotsLabel";
            // 
            // unlimitedTariffScaleCheckBox
            // 
            resources.ApplyResources(this.unlimitedTariffScaleCheckBox, "unlimitedTariffScaleCheckBox");
            this.unlimitedTariffScaleCheckBox.Name = "unlimitedTariffScaleCheckBox";
            this.unlimitedTariffScaleCheckBox.UseVisualStyleBackColor = true;
            this.unlimitedTariffScaleCheckBox.Click += new System.EventHandler(this.OnCheckUnlimitedTariffScale);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // SpotTypesTabContextMenuStrip
            // 
            this.SpotTypesTabContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeToolStripMenuItem});
            this.SpotTypesTabContextMenuStrip.Name = "SpotTypesTabContextMenuStrip";
            resources.ApplyResources(this.SpotTypesTabContextMenuStrip, "SpotTypesTabContextMenuStrip");
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            resources.ApplyResources(this.removeToolStripMenuItem, "removeToolStripMenuItem");
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.RemoveToolStripMenuItem_Click);
            // 
            // defaultPaymentTypeLabel
            // 
            resources.ApplyResources(this.defaultPaymentTypeLabel, "defaultPaymentTypeLabel");
            this.defaultPaymentTypeLabel.Name = "defaultPaymentTypeLabel";
            // 
            // defaultPaymentTypeComboBox
            // 
            this.defaultPaymentTypeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.defaultPaymentTypeComboBox, "defaultPaymentTypeComboBox");
            this.defaultPaymentTypeComboBox.Name = "defaultPaymentTypeComboBox";
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            // 
            // dataGridViewTextBoxColumn3
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // dataGridViewComboBoxColumn1
            // 
            this.dataGridViewComboBoxColumn1.DataPropertyName = "ApplyMethod";
            this.dataGridViewComboBoxColumn1.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            resources.ApplyResources(this.dataGridViewComboBoxColumn1, "dataGridViewComboBoxColumn1");
            this.dataGridViewComboBoxColumn1.Name = "dataGridViewComboBoxColumn1";
            this.dataGridViewComboBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewComboBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.FillWeight = 143.6015F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.FillWeight = 76.14214F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn5, "dataGridViewTextBoxColumn5");
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.FillWeight = 89.31358F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn6, "dataGridViewTextBoxColumn6");
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.defaultPaymentTypeComboBox);
            this.Controls.Add(this.defaultPaymentTypeLabel);
            this.Controls.Add(this.unlimitedTariffScaleCheckBox);
            this.Controls.Add(this.maxBonusSpotsTextBox);
            this.Controls.Add(this.maxBonusSpotsLabel);
            this.Controls.Add(this.scaleNameLabel);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.endDateLabel);
            this.Controls.Add(this.endDatePicker);
            this.Controls.Add(this.deleteButton);
            this.Controls.Add(this.networkNameLabel);
            this.Controls.Add(this.mainTabControl);
            this.Controls.Add(this.frequencyLabel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.exchangeRateTextBox);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.exchangeRateLabel);
            this.Controls.Add(this.beginDateLabel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.beginDatePicker);
            this.Name = "TariffScaleForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.RateSheduleForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.eP)).EndInit();
            this.discountsTabPage.ResumeLayout(false);
            this.discountsTabPage.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.discountsGrid)).EndInit();
            this.mainTabControl.ResumeLayout(false);
            this.spotTypesTabpage.ResumeLayout(false);
            this.SpotTypesTabContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
