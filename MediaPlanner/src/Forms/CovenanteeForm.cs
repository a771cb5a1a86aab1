/*
 * Edits one Covenantee: its name, contacts, agency, responsible manager and discount settings,
 * plus a grid of organizations, each with its own grid of attributes. The constructor fills the
 * discount controls and applies the read-only flag, and Load fetches users and, for a stored
 * covenantee, its organizations and their attributes into bound lists. All edits stay in memory:
 * removed stored rows are queued in two lists, and the attributes grid is rebound to the selected
 * organization's list. Nothing reaches DataAccessor until Close(true) runs TrySaveData, which
 * validates first and then writes the covenantee, the deletions, and the organizations with their
 * attributes, in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Solrovan.Sys;
using MediaPlanner.ObjectModel;
using MediaPlanner.Properties;
using Resources = MediaPlanner.Properties.Resources;

namespace MediaPlanner.Forms
{

	public partial class CovenanteeForm : Form, IEditForm
	{
		private readonly Covenantee _covenantee;
		private readonly MediaPlannerControl _component;
		/// <summary>
		/// Replaced in Load and bound to organizationsGrid; TrySaveData walks it to add or update
		/// organizations.
		/// </summary>
		private System.ComponentModel.BindingList<Organization> _organizations;
		/// <summary>
		/// Holds only organizations that were already stored; unsaved ones just leave the bound
		/// list.
		/// </summary>
		private readonly List<Organization> _deletedOrganizations;
		/// <summary>
		/// Keyed by the Organization instance. Load fills it for stored organizations;
		/// SelectionChanged creates an empty list on first selection of any other.
		/// </summary>
		private Dictionary<Organization, System.ComponentModel.BindingList<OrganizationAttribute>> _allAttributes;
		private readonly List<OrganizationAttribute> _deletedOrganizationAttributes;
		/// <summary>
		/// Set last in Load, so that SelectedIndexChanged raised while the combo box is bound and
		/// preselected is ignored by OnSelectedManagerChanged.
		/// </summary>
		private bool _isLoadFinish;

		public CovenanteeForm(MediaPlannerControl component,
			Covenantee covenantee,
			bool readonly_flag)
		{
			InitializeComponent();
			organizationsGrid.AutoGenerateColumns = false;
			_deletedOrganizations = new List<Organization>();
			_deletedOrganizationAttributes = new List<OrganizationAttribute>();
			_component = component;
			_covenantee = covenantee;
            
               
            #region READONLY
            // OK and the main fields are locked, but the agency box and the discount controls stay
            // editable.
            if (readonly_flag)
            {
                okButton.Enabled = false;
                contactsTextBox.Enabled = false;
                nameTextBox.Enabled = false;
                responsibleManagerComboBox.Enabled = false;
                organizationsGrid.ReadOnly = true;
                attributesGridView.ReadOnly = true;
                organizationsGrid.AllowUserToAddRows = false;
                attributesGridView.AllowUserToAddRows = false;
            }
            #endregion
             
			DiscountTypeComboBox.Items.Add(Resources.Str_Discount);
			DiscountTypeComboBox.Items.Add(Resources.Str_Margin);
			// The item order must match DiscountApplyType, because TrySaveData casts SelectedIndex
			// straight back to the enum.
			DiscountTypeComboBox.SelectedIndex = (int)covenantee.DiscountType;
			DiscountValueTextBox.Text = _covenantee.DiscountValue.ToString("F");
			UseContractorDiscountCheckBox.Checked =_covenantee.UseDiscount;
		}

		public Covenantee Covenantee
		{
			get
			{
				return _covenantee;
			}
		}

		private void CounterpartyForm_Load(object sender, EventArgs e)
		{
			// Prepare data for comboboxes

			List<User> users = _component.DataAccessor.GetUsers();

			// With no users there is no manager to pick, so OK is disabled until the form is
			// reopened.
			if (users.Count == 0)
			{
				errorProvider.SetError(responsibleManagerComboBox,
					Resources.Str_EmptyResponsableManagersList);
				okButton.Enabled = false;
			}

			int current_user_id = _component.GetCurrentUser().Id;
			// Without the edit right, the list is cut down to the current user, so that user is
			// the only choice.
			if (!_component.CheckPermission(RIGHTS.EDIT_CONTRACTOR, true))
			{
				users.RemoveAll(user => user.Id != current_user_id);
			}

			// Init comboboxes
			responsibleManagerComboBox.DataSource = users;
			// Replaces the designer's DisplayMember of Login.
			responsibleManagerComboBox.DisplayMember = "FullName";
			responsibleManagerComboBox.ValueMember = "Id";

			_organizations = new System.ComponentModel.BindingList<Organization>();
			_allAttributes =
				new Dictionary<Organization, System.ComponentModel.BindingList<OrganizationAttribute>>();

			if (!_covenantee.IsNew())
			{
				nameTextBox.Text = _covenantee.Name;
				responsibleManagerComboBox.SelectedValue = _covenantee.ResponsibleManager.Id;
				agencyTextBox.Text = _covenantee.Agency;

				// Prepare data for grids

				_organizations = new System.ComponentModel.BindingList<Organization>(
					_component.DataAccessor.GetOrganizations(_covenantee));

				// The handler is hooked only for a stored covenantee; a new covenantee's empty
				// list has none.
				_organizations.AddingNew += Organizations_AddingNew;
				foreach (var organization in _organizations)
				{
					var attributes =
						new System.ComponentModel.BindingList<OrganizationAttribute>(
							_component.DataAccessor.GetOrganizationAttributes(organization));
					_allAttributes[organization] = attributes;
				}

				contactsTextBox.Text = _covenantee.Contacts;
				insertionTime.Text = _covenantee.InsertionTime.ToString(System.Globalization.CultureInfo.CurrentCulture);
				modificationTime.Text = _covenantee.ModificationTime.ToString(System.Globalization.CultureInfo.CurrentCulture);
				contractorBalance.Text = _component.GetContractorBalance(Covenantee).ToString(System.Globalization.CultureInfo.CurrentCulture);
			}
			else
			{
				responsibleManagerComboBox.SelectedItem = _component.GetCurrentUser();
			}

			// Init grids

			organizationsGrid.DataSource = _organizations;

			_isLoadFinish = true;
		}

		private void Organizations_AddingNew(object sender,
			System.ComponentModel.AddingNewEventArgs e)
		{
			// If the grid shows exactly as many rows as the list holds, the last list item is
			// dropped before the new one is added; for example, 3 items and 3 rows removes the
			// item at index 2.
			if (organizationsGrid.Rows.Count == _organizations.Count)
			{
				_organizations.RemoveAt(_organizations.Count - 1);
			}
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			Close(true);
		}

		private void CancelButton_Click(object sender, EventArgs e)
		{
			Close(false);
		}

		private bool ValidateData()
		{
			// All three validators run, with no short-circuit, so every error marker is shown at
			// once.
			bool isValidName = ValidateName();
			bool isValidOrganizationsNames = ValidateOrganizationsNames();
			bool isValidAttributes = ValidateAttributes();
			return isValidName && isValidOrganizationsNames && isValidAttributes;
		}

		private bool ValidateAttributes()
		{
			// validate attribute name

			bool hasEmptyAttributes = false;

			foreach (var organization in _organizations)
			{
				if (!_allAttributes.ContainsKey(organization))
				{
					continue;
				}

				// Only a null name fails here. An empty-string name passes and is skipped instead
				// when new attributes are saved.
				foreach (var attr in _allAttributes[organization].Where(a =>
                                                                            {
                                                                                return a.Name == null;
                                                                            }))
				{
					errorProvider.SetError(attributesGridView, Resources.Str_CheckRequisiteTitles);
					hasEmptyAttributes = true;
				}
			}

			return hasEmptyAttributes == false;
		}

		private bool ValidateOrganizationsNames()
		{
			int countValidOrganizations = 0;
			bool allRows = true;
			// The count includes rows with blank names, so the result is false when any row is
			// blank or no data rows exist; for example, two rows with one blank gives a count of 2
			// but allRows false. Cell errors set here are cleared by
			// OrganizationsGrid_CellValueChanged.
			foreach (DataGridViewRow row in organizationsGrid.Rows)
			{
				if (row.IsNewRow)
				{
					continue;
				}

				DataGridViewCell cell = row.Cells[organizationNameColumn.Name];
				if (cell.Value == null || cell.Value.ToString() == string.Empty)
				{
					cell.ErrorText = Resources.Str_EmptyOrganizationNameError;
					allRows = false;
				}

				countValidOrganizations++;
			}

			if (countValidOrganizations == 0)
			{
				errorProvider.SetError(organizationsGrid, Resources.Str_EmptyOrganizationNameError);
			}

			return allRows && countValidOrganizations > 0;
		}

		private bool ValidateName()
		{
			string name = nameTextBox.Text.Trim();
			if (string.IsNullOrEmpty(name))
			{
				// The negative padding draws the icon inside the text box's right edge.
				errorProvider.SetIconPadding(nameTextBox, -20);
				errorProvider.SetError(nameTextBox, Resources.Str_EmptyCovenanteeNameError);
				return false;
			}

			List<Covenantee> covenantees = _component.DataAccessor.GetCovenantees();
			// The comparison ignores case, so "Acme" clashes with a stored "ACME". A stored
			// covenantee is excluded from the search by its own Id.
			Covenantee equalCovenantee = covenantees.Find(item =>
				_covenantee.IsNew() == false ?
					_covenantee.Id != item.Id &&
						item.Name.Equals(name, StringComparison.OrdinalIgnoreCase) :
					item.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
			if (null != equalCovenantee)
			{
				errorProvider.SetIconPadding(nameTextBox, -20);
				errorProvider.SetError(nameTextBox, Resources.Str_ExistsCovenanteeNameError);
				return false;				
			}

			return true;
		}

		private void NameTextBox_TextChanged(object sender, EventArgs e)
		{
			Text = Resources.Str_CovenanteeProperties + " - " +
				(string.IsNullOrEmpty(nameTextBox.Text) ? "()" : nameTextBox.Text);
			// Clear removes every error icon on the form, not just the name's, once the name is
			// non-empty.
			if (errorProvider.GetError(nameTextBox) != string.Empty && nameTextBox.Text != string.Empty)
			{
				errorProvider.Clear();
			}
		}

		private void OrganizationsGrid_CellValueChanged(object sender,
			DataGridViewCellEventArgs e)
		{
			// A RowIndex of -1 is the header row.
			if (e.ColumnIndex != organizationNameColumn.Index ||
				e.RowIndex == -1)
			{
				return;
			}

			DataGridViewCell cell = organizationsGrid[e.ColumnIndex, e.RowIndex];
			if (cell.ErrorText != string.Empty &&
				cell.Value != null &&
				cell.Value.ToString() != string.Empty)
			{
				cell.ErrorText = string.Empty;
			}
		}

		private void OrganizationsGrid_UserDeletingRow(object sender,
			DataGridViewRowCancelEventArgs e)
		{
			// The grid's new row has no bound item to record.
			if (e.Row.IsNewRow)
			{
				return;
			}

			var organization = (Organization)e.Row.DataBoundItem;
			if (organization.IsNew())
			{
				return;
			}

			// The organization's entry is removed after its stored attributes are queued, so the
			// save loop never updates them.
			_deletedOrganizations.Add(organization);

			// remove organization's attributes

			if (!_allAttributes.ContainsKey(organization))
			{
				return;
			}

			foreach (var attribute in _allAttributes[organization].Where(a => !a.IsNew()))
			{
				_deletedOrganizationAttributes.Add(attribute);
			}
			_allAttributes.Remove(organization);
		}

		/// <summary>
		/// Returns false and leaves the form open when saving fails. With call_close false, only
		/// DialogResult is set and the caller decides when to close.
		/// </summary>
		public bool Close(bool save_data, bool call_close = true)
		{
			if (save_data)
			{
				if (TrySaveData())
				{
					DialogResult = DialogResult.OK;
				}
				else
				{
					return false;
				}
			}
			else
			{
				DialogResult = DialogResult.Cancel;
			}

			if (call_close)
				Close();

			return true;
		}

		private bool TrySaveData()
		{
			if (!ValidateData())
			{
				return false;
			}

			_covenantee.Name = nameTextBox.Text.Trim();
			_covenantee.Contacts = contactsTextBox.Text;
			_covenantee.Agency = agencyTextBox.Text;
			_covenantee.DiscountType = (DiscountApplyType)DiscountTypeComboBox.SelectedIndex;
			// Name, Contacts, Agency and DiscountType are already written to _covenantee when a
			// parse failure returns false here.
			try { _covenantee.DiscountValue = Convert.ToDouble(DiscountValueTextBox.Text.Trim()); }
			catch (Exception ex)
			{
				MainTabControl.SelectedTab = TarifficationTabPage;
				System.Windows.Forms.MessageBox.Show(ex.Message, Resources.Str_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				this.ActiveControl = DiscountValueTextBox;
				return false;
			}
			_covenantee.UseDiscount = UseContractorDiscountCheckBox.Checked;
			var manager =
				(User)responsibleManagerComboBox.SelectedItem;
			// A manager change is logged only for a covenantee that already had a manager.
			if(_covenantee.ResponsibleManager != null &&
			   _covenantee.ResponsibleManager.Id != manager.Id)
			{
				_component.WriteLog(string.Format("@ Update manager @ Contractor={0}({1}), Manager={2}({3})",
				                                  _covenantee.Id,
				                                  _covenantee.Name,
				                                  manager.Id,
				                                  manager.Login), Utilities.Actions.CHANGE_MANAGER);
			}
			_covenantee.ResponsibleManager = manager;

			// Add or update Covenantee
			if (_covenantee.IsNew())
			{
				int id = _component.DataAccessor.AddCovenantee(_covenantee);
				// The new Id must be set before the organization loop, which links each
				// organization to _covenantee.
				_covenantee.Id = id;
				_component.WriteLog(string.Format("@ Add contractor @ Contractor={0}({1})", _covenantee.Id, _covenantee.Name), Utilities.Actions.ADD);
			}
			else
			{
				_component.DataAccessor.UpdateCovenantee(_covenantee);
				_component.WriteLog(string.Format("@ Update contractor @ Contractor={0}({1})", _covenantee.Id, _covenantee.Name), Utilities.Actions.UPDATE);
			}

			// Delete removed organizations from database
			foreach (var organization in _deletedOrganizations)
			{
				_component.DataAccessor.DeleteOrganization(organization);
				_component.WriteLog(string.Format("@ Remove organization @ Organization={0}({1})", organization.Id, organization.Name), Utilities.Actions.DELETE);
			}

			// Delete removed organization attributes from database
			foreach (var attribute in _deletedOrganizationAttributes)
			{
				_component.DataAccessor.DeleteOrganizationAttribute(attribute);
				_component.WriteLog(string.Format("@ Remove organization attribute @ Attribute={0}({1})", attribute.Id, attribute.Name), Utilities.Actions.DELETE);
			}

			// Add or update organizations
			foreach (var organization in _organizations)
			{
				organization.Covenantee = _covenantee;

				Organization org = organization;
				// A negative Id marks an organization not yet stored.
				if (organization.Id < 0)
				{
					if (organization.Name == null)
					{
						continue;
					}
					// The stored copy is fetched by the returned id, and attributes point at it.
					// The dictionary stays keyed by the original object, which the ContainsKey
					// lookup below still uses.
					org =
						_component.DataAccessor.GetOrganization(
							_component.DataAccessor.AddOrganization(organization));
				}
				else
				{
					_component.DataAccessor.UpdateOrganization(organization);
					_component.WriteLog(string.Format("@ Update organization @ Organization={0}({1})", organization.Id, organization.Name), Utilities.Actions.UPDATE);
				}

				// insert attributes
				if (_allAttributes.ContainsKey(organization))
				{
					foreach (var attribute in _allAttributes[organization])
					{
						attribute.Organization = org;
						// A negative Id marks an attribute not yet stored; its Id is replaced by
						// the value AddOrganizationAttribute returns.
						if (attribute.Id < 0)
						{
							if (attribute.Name == string.Empty)
							{
								continue;
							}
							attribute.Id = _component.DataAccessor.AddOrganizationAttribute(attribute);
							_component.WriteLog(string.Format("@ Add organization attribute @ Attribute={0}({1}), AttributeValue={2}", attribute.Id, attribute.Name, attribute.Value), Utilities.Actions.ADD);
						}
						else
						{
							_component.DataAccessor.UpdateOrganizationAttribute(attribute);
							_component.WriteLog(string.Format("@ Update organization attribute @ Attribute={0}({1}), AttributeValue={2}", attribute.Id, attribute.Name, attribute.Value), Utilities.Actions.UPDATE);
						}
					}
				}
			}

			return true;
		}

		private void OrganizationsGrid_SelectionChanged(object sender, EventArgs e)
		{
			if (organizationsGrid.CurrentRow == null)
			{
				return;
			}

			var organization = organizationsGrid.CurrentRow.DataBoundItem as Organization;
			// The grid's new row has no Organization, so an empty, disabled attributes grid is
			// shown instead.
			if (null == organization)
			{
				attributesGridView.DataSource =
					new System.ComponentModel.BindingList<OrganizationAttribute>();
				attributesGridView.Enabled = false;
				attributesGridView.AllowUserToAddRows = false;
				return;
			}

			attributesGridView.Enabled = true;
			attributesGridView.AllowUserToAddRows = true;
			if (!_allAttributes.ContainsKey(organization))
			{
				_allAttributes[organization] =
					new System.ComponentModel.BindingList<OrganizationAttribute>();
			}
			// Binding the organization's own list makes attribute edits land directly in
			// _allAttributes.
			attributesGridView.DataSource = _allAttributes[organization];
		}

		private void AttributesGridView_UserDeletingRow(object sender,
			DataGridViewRowCancelEventArgs e)
		{
			if (e.Row.IsNewRow)
			{
				return;
			}

			var organizationAttribute = (OrganizationAttribute)e.Row.DataBoundItem;
			// Unsaved attributes need nothing queued; they just leave the bound list.
			if (!organizationAttribute.IsNew())
			{
				_deletedOrganizationAttributes.Add(organizationAttribute);
			}
		}

		private void OnSelectedManagerChanged(object sender, EventArgs e)
		{
			if (!_isLoadFinish)
			{
				return;
			}

			var selected = (int) responsibleManagerComboBox.SelectedValue;
			// For a new covenantee with no manager yet, the current user counts as the present
			// choice.
			int current = _covenantee.ResponsibleManager != null ?
				_covenantee.ResponsibleManager.Id : _component.GetCurrentUser().Id;
			if (selected == current)
			{
				return;
			}

			if (!_component.CheckPermission(RIGHTS.EDIT_CONTRACTOR_RESPONSIBLE_MANAGER, false))
			{
				// Setting SelectedValue raises this handler again, but selected then equals
				// current, so it returns at once.
				responsibleManagerComboBox.SelectedValue = current;
			}
		}
	}
}
