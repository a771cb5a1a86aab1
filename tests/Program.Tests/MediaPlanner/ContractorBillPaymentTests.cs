/*
 * Runs MediaPlannerControl and its forms against the seeded test database, starting the planner as
 * a chosen login through PlannerFixture.Start. Private handlers are invoked by name with Call. Run
 * invokes an action that opens a form, hands the form to a callback, and returns a list of strings
 * that these tests compare with message keys. Every change is checked through Restarted, which
 * reads it back in a freshly started planner rather than from the one that made it. The host is
 * shut down in finally blocks so that a failed assertion does not leave a planner running.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MediaPlanner;
using MediaPlanner.Forms;
using MediaPlanner.ObjectModel;
using MediaPlanner.Utilities;
using Xunit;
using static Program.Tests.MediaPlanner.PlannerFixture;

namespace Program.Tests.MediaPlanner
{
    /// <summary>
    /// The planner's contractors, bills and payments, worked through MediaPlannerControl's
    /// commands on the seeded test database; each change is read again by a restarted planner.
    /// </summary>
    public class ContractorBillPaymentTests
    {
        /// <summary>
        /// Starts a planner as admin, runs read on it and shuts its host down even if read throws.
        /// </summary>
        private static T Restarted<T>(Func<MediaPlannerControl, T> read)
        {
            PluginHost host;
            MediaPlannerControl planner = Start("admin", out host);
            try
            {
                return read(planner);
            }
            finally
            {
                host.Shutdown();
            }
        }

        /// <summary>
        /// Types the text into a cell as a user does: the cell made current (on the new row, that
        /// adds the row's item), edited and committed.
        /// </summary>
        private static void Type(DataGridView grid, int row, string column, string text)
        {
            // Making the cell current comes first, so on the new row the row's item already
            // exists. BeginEdit then creates the EditingControl whose Text is set, and EndEdit
            // commits the value to the bound item.
            grid.CurrentCell = grid.Rows[row].Cells[column];
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            grid.EndEdit();
        }

        [Fact]
        public void ContractorWithOrganizationsIsCreatedEditedAndDeleted()
        {
            // The random suffix keeps the name unique in the database from run to run, since
            // contractor names must be unique.
            string name = "Fabrikam " + Guid.NewGuid().ToString("N").Substring(0, 6);
            PluginHost host;
            MediaPlannerControl planner = Start("admin", out host);
            try
            {
                Run(() => Call(planner, "AddCovenantee"), form =>
                {
                    Get<TextBox>(form, "nameTextBox").Text = name;
                    DataGridView organizations = Get<DataGridView>(form, "organizationsGrid");
                    DataGridView attributes = Get<DataGridView>(form, "attributesGridView");
                    // Each entry is an organization name, then the name and value of one attribute
                    // of that organization.
                    string[][] typed = { new[] { "Fabrikam LLC", "INN", "7700000001" }, new[] { "Fabrikam Media", "KPP", "770001001" } };
                    foreach (string[] organization in typed)
                    {
                        // Typing on the new row makes that organization current, so the attributes
                        // grid shows its attributes.
                        Type(organizations, organizations.NewRowIndex, "organizationNameColumn", organization[0]);
                        Type(attributes, attributes.NewRowIndex, "AttributeNameColumn", organization[1]);
                        // The new organization has no attributes yet, so the attribute just typed
                        // is row 0.
                        Type(attributes, 0, "AttributeValueColumn", organization[2]);
                    }
                    Call(form, "OkButton_Click", null, EventArgs.Empty);
                });
            }
            finally
            {
                host.Shutdown();
            }

            // The contractor's responsible manager is the login that created it.
            Covenantee saved = Restarted(p => p.DataAccessor.GetCovenantees().Single(c => c.Name == name));
            Assert.Equal("admin", saved.ResponsibleManager.Login);
            List<Organization> savedOrganizations = Restarted(p => p.DataAccessor.GetOrganizations(saved));
            Assert.Equal(new[] { "Fabrikam LLC", "Fabrikam Media" }, savedOrganizations.Select(o => o.Name));
            Organization savedOrganization = savedOrganizations[0];
            Assert.Equal("7700000001", Restarted(p => p.DataAccessor.GetOrganizationAttributes(savedOrganization).Single(a => a.Name == "INN").Value));
            Assert.Equal("770001001", Restarted(p => p.DataAccessor.GetOrganizationAttributes(savedOrganizations[1]).Single(a => a.Name == "KPP").Value));

            // A bill names the organization that the edit drops.
            Account bill = new Account { Number = name, Covenantee = saved, Organization = savedOrganization };
            Restarted(p => p.DataAccessor.AddAccount(bill));

            // Edit: rename, drop the organization (and so its attribute), add another.
            planner = Start("admin", out host);
            try
            {
                DataGridView contractors = Get<DataGridView>(planner, "covenanteesGrid");
                // Makes the saved contractor's row current, so EditCovenantee opens that
                // contractor.
                MediaPlannerControl.SetCurrentGridRow(contractors, contractors.Rows.Cast<DataGridViewRow>().First(r => ((Covenantee)r.DataBoundItem).Id == saved.Id).Index);
                Run(() => Call(planner, "EditCovenantee"), form =>
                {
                    Get<TextBox>(form, "nameTextBox").Text = name + " Ltd";
                    DataGridView grid = Get<DataGridView>(form, "organizationsGrid");
                    // The first row's header clicked and Delete pressed; the attributes follow the next organization.
                    grid.CurrentCell = grid.Rows[0].Cells[0];
                    grid.Rows[0].Selected = true;
                    // The Delete key goes through the grid's own key handling, as a keypress
                    // would.
                    Call(grid, "ProcessDataGridViewKey", new KeyEventArgs(Keys.Delete));
                    // After the delete, the next organization is current and the attributes grid
                    // shows its KPP row.
                    Assert.Equal("Fabrikam Media", ((Organization)grid.CurrentRow.DataBoundItem).Name);
                    Assert.Equal("KPP", Get<DataGridView>(form, "attributesGridView").Rows[0].Cells["AttributeNameColumn"].Value);
                    Type(grid, grid.NewRowIndex, "organizationNameColumn", "Fabrikam Retail");
                    Call(form, "OkButton_Click", null, EventArgs.Empty);
                });
            }
            finally
            {
                host.Shutdown();
            }
            Assert.Equal(name + " Ltd", Restarted(p => p.DataAccessor.GetCovenantee(saved.Id).Name));
            Assert.Equal(new[] { "Fabrikam Media", "Fabrikam Retail" }, Restarted(p => p.DataAccessor.GetOrganizations(saved).Select(o => o.Name).ToArray()));
            // The removed organization's attribute rows are gone from the table as well.
            Assert.Empty(Restarted(p => p.DataAccessor.Select("SELECT id FROM mp_organization_attributes WHERE organization_id = @id",
                new Dictionary<string, object> { { "id", savedOrganization.Id } }).Rows));
            // The bill has no payer now; it opens, and is saved with the organization that it offers.
            Assert.Null(Restarted(p => p.DataAccessor.GetAccount(bill.Id)).Organization);
            Restarted(p =>
            {
                // Call's result is returned only so that Restarted has a value to return. The form
                // is opened on the reloaded bill, whose organization is now empty.
                using (BillForm form = new BillForm(p, p.DataAccessor.GetAccount(bill.Id), p))
                {
                    form.Show();
                    return Call(form, "createButton_Click", null, EventArgs.Empty);
                }
            });
            // Saving took the organization that the form offered, which is the contractor's
            // remaining first organization.
            Assert.Equal("Fabrikam Media", Restarted(p => p.DataAccessor.GetAccount(bill.Id)).Organization.Name);
            // Removed here, so the bill is gone before the contractor is deleted.
            Restarted(p => p.DataAccessor.DeleteAccount(bill));

            // Delete, confirmed in the message box.
            planner = Start("admin", out host);
            try
            {
                DataGridView contractors = Get<DataGridView>(planner, "covenanteesGrid");
                MediaPlannerControl.SetCurrentGridRow(contractors, contractors.Rows.Cast<DataGridViewRow>().First(r => ((Covenantee)r.DataBoundItem).Id == saved.Id).Index);
                // Exactly one message: the confirmation, which is answered by closing it.
                Assert.Single(Run(() => Call(planner, "DeleteCovenantee"), form => form.Close()));
            }
            finally
            {
                host.Shutdown();
            }
            Assert.Null(Restarted(p => p.DataAccessor.GetCovenantee(saved.Id)));
        }

        [Fact]
        public void ContractorIsRefusedDeletionWhileItHasPlans()
        {
            // Contoso Foods has a plan and no bill: confirmed, then refused.
            Assert.Equal(new[] { "Str_CovenanteeRemoveConfirmation", "Str_CannotDeleteCovenanteeWithMediaPlans" }, Restarted(p =>
            {
                DataGridView contractors = Get<DataGridView>(p, "covenanteesGrid");
                MediaPlannerControl.SetCurrentGridRow(contractors, contractors.Rows.Cast<DataGridViewRow>().First(r => ((Covenantee)r.DataBoundItem).Id == 2).Index);
                return Run(() => Call(p, "DeleteCovenantee"), form => form.Close());
            }));
            // The refused contractor is still in the database.
            Assert.NotNull(Restarted(p => p.DataAccessor.GetCovenantee(2)));
        }

        [Fact]
        public void ContractorNameMustBeUniqueIgnoringCase()
        {
            // The count before, compared at the end to show that nothing was added.
            int count = Restarted(p => p.DataAccessor.GetCovenantees().Count);
            PluginHost host;
            MediaPlannerControl planner = Start("admin", out host);
            try
            {
                // The typed name differs only in letter case from a seeded contractor, so the form
                // refuses to close and sets an error on the name box.
                using (CovenanteeForm form = new CovenanteeForm(planner, new Covenantee(), false))
                {
                    form.Show();
                    Get<TextBox>(form, "nameTextBox").Text = "NORTHWIND trading";
                    DataGridView organizations = Get<DataGridView>(form, "organizationsGrid");
                    Type(organizations, organizations.NewRowIndex, "organizationNameColumn", "Copy LLC");
                    Assert.False(form.Close(true, false));
                    Assert.NotEqual(string.Empty, Get<ErrorProvider>(form, "errorProvider").GetError(Get<TextBox>(form, "nameTextBox")));
                }
                // An existing contractor keeps its own name.
                using (CovenanteeForm form = new CovenanteeForm(planner, planner.DataAccessor.GetCovenantee(2), false))
                {
                    form.Show();
                    Assert.True(form.Close(true, false));
                }
            }
            finally
            {
                host.Shutdown();
            }
            Assert.Equal(count, Restarted(p => p.DataAccessor.GetCovenantees().Count));
        }

        [Fact]
        public void BillForAPlanSumsItsSpotsAndServicesAndIsSaved()
        {
            string number = "T-" + Guid.NewGuid().ToString("N").Substring(0, 6);
            PluginHost host;
            MediaPlannerControl planner = Start("admin", out host);
            try
            {
                // The winter sale plan (Id 2) is a working variant: its two version-0 positions count.
                DataGridView plans = Get<DataGridView>(planner, "mediaPlansGrid");
                MediaPlannerControl.SetCurrentGridRow(plans, plans.Rows.Cast<DataGridViewRow>().First(r => ((MediaPlan)r.DataBoundItem).Id == 2).Index);
                Run(() => Call(planner, "AddAccount"), form =>
                {
                    // Two spots totalling 45000 give an average of 45000 / 2 = 22500. With 20% VAT
                    // the total is 45000 × 1.2 = 54000.
                    Assert.Equal("2", Get<TextBox>(form, "rentCountTextBox").Text);
                    Assert.Equal(45000m, decimal.Parse(Get<TextBox>(form, "rentAmountTextBox").Text));
                    Assert.Equal(22500m, decimal.Parse(Get<TextBox>(form, "midlePricetextBox").Text));
                    Assert.Equal(54000m, decimal.Parse(Get<TextBox>(form, "rentAmountWithVatTextBox").Text));
                    Assert.Equal("Northwind Retail JSC", ((Organization)Get<ComboBox>(form, "organizationComboBox").SelectedItem).Name);
                    Get<TextBox>(form, "billNumberTextBox").Text = number;
                    // The service is added straight to the form's Account object; it is stored
                    // apart from the bill's price.
                    Get<Account>(form, "account").AdditionServices.Add(new AccountService { ServiceName = "Jingle", ServiceCost = 1500m });
                    Call(form, "createButton_Click", null, EventArgs.Empty);
                });
            }
            finally
            {
                host.Shutdown();
            }

            // The bill is found by its unique number among the table view's rows and then loaded
            // by its id.
            Account bill = Restarted(p => p.DataAccessor.GetAccount((int)p.DataAccessor.CreateAccountsTableView(1).Rows.Cast<DataRow>().Single(r => (string)r["number"] == number)["id"]));
            // The price stays 45000 without the 1500 service, which is read back on its own.
            Assert.Equal(45000m, bill.Price);
            Assert.Equal(2, bill.SpotsCount);
            Assert.Equal("Northwind Retail JSC", bill.Organization.Name);
            Assert.Equal(2, bill.AccountMediaplans.Single().MediaPlan.Id);
            Assert.Equal(1500m, Restarted(p => p.DataAccessor.GetAccountServices(bill).Single().ServiceCost));
        }

        [Fact]
        public void BillAveragePriceAndVatFollowTheTypedAmount()
        {
            PluginHost host;
            MediaPlannerControl planner = Start("admin", out host);
            try
            {
                using (BillForm form = new BillForm(planner, planner.DataAccessor.GetAccount(1), planner))
                {
                    form.Show();
                    // With automatic amounts off, the typed count and amount are used instead of
                    // the plan's.
                    Get<CheckBox>(form, "autoAmountCheckBox").Checked = false;
                    Get<TextBox>(form, "rentCountTextBox").Text = "3";
                    Get<TextBox>(form, "rentAmountTextBox").Text = "1000";
                    // 1000 / 3 = 333.33 at two decimals. With VAT the total is 1000 × 1.2 = 1200,
                    // and 1200 / 3 = 400 per spot.
                    Assert.Equal(333.33m, decimal.Parse(Get<TextBox>(form, "midlePricetextBox").Text));
                    Assert.Equal(1200m, decimal.Parse(Get<TextBox>(form, "rentAmountWithVatTextBox").Text));
                    Assert.Equal(400m, decimal.Parse(Get<TextBox>(form, "midlePriceWithVatTextBox").Text));
                    // A zero count clears the derived amounts instead of dividing.
                    Get<TextBox>(form, "rentCountTextBox").Text = "0";
                    Assert.Equal(string.Empty, Get<TextBox>(form, "midlePricetextBox").Text);
                    Assert.Equal(string.Empty, Get<TextBox>(form, "rentAmountWithVatTextBox").Text);
                }
            }
            finally
            {
                host.Shutdown();
            }
        }

        [Fact]
        public void PaymentIsAddedToItsBillWhichItCannotLeave()
        {
            string order = "PO-" + Guid.NewGuid().ToString("N").Substring(0, 6);
            // The sum paid before the test, so the check below holds whatever earlier runs left.
            decimal paid = Restarted(p => p.DataAccessor.GetAccount(1).PaymentsSum(p.DataAccessor));
            PluginHost host;
            MediaPlannerControl planner = Start("admin", out host);
            try
            {
                using (BillForm bill = new BillForm(planner, planner.DataAccessor.GetAccount(1), planner))
                {
                    bill.Show();
                    Run(() => Call(bill, "addPaymentBtn_Click", null, EventArgs.Empty), form =>
                    {
                        ComboBox accounts = Get<ComboBox>(form, "accountsComboBox");
                        // A payment opened from a bill is tied to that bill: both the combo box
                        // and the grid of accounts are disabled.
                        Assert.False(accounts.Enabled);
                        Assert.False(Get<DataGridView>(form, "accountsGrid").Enabled);
                        Assert.Equal(1, (int)((DataRowView)accounts.SelectedItem)["id"]);
                        Get<TextBox>(form, "orderNumberTextBox").Text = order;
                        Get<TextBox>(form, "priceTextBox").Text = "1000";
                        Call(form, "acceptBtn_Click", null, EventArgs.Empty);
                    });
                    Assert.Contains(Get<DataGridView>(bill, "paymentGrid").Rows.Cast<DataGridViewRow>(), r => (string)r.Cells["order_number"].Value == order);
                }
            }
            finally
            {
                host.Shutdown();
            }
            // Exactly the new payment's 1000 has been added to the bill's sum.
            Assert.Equal(paid + 1000m, Restarted(p => p.DataAccessor.GetAccount(1).PaymentsSum(p.DataAccessor)));
            Assert.Contains(Restarted(p => p.DataAccessor.GetPayments(p.DataAccessor.GetAccount(1)).ToList()), pay => pay.OrderNumber == order);
        }

        [Fact]
        public void OpenedMediaplansListsOnlyThePlansLockedByOthers()
        {
            PluginHost host;
            MediaPlannerControl planner = Start("admin", out host);
            try
            {
                // Locks plan 1 for this planner's own workplace. ON CONFLICT DO NOTHING keeps a
                // lock row already left by an earlier run from failing the insert.
                planner.DataAccessor.Select("INSERT INTO mp_locks (mediaplan_id, owner) VALUES (1, @owner) ON CONFLICT DO NOTHING RETURNING mediaplan_id",
                    new Dictionary<string, object> { { "owner", planner.Workplace } });
                List<string> rows = new List<string>();
                Run(() => Call(planner, "ShowOpenedMediaPlans"), form =>
                {
                    foreach (DataGridViewRow row in Get<DataGridView>(form, "openedMediaplansGridView").Rows)
                        rows.Add(row.Cells[0].Value + " / " + row.Cells[1].Value);
                    form.Close();
                });
                // The lock just made is not listed, because it belongs to this workplace. Only the
                // seeded lock held by another workplace is shown.
                Assert.Equal(new[] { "Contoso breakfast / petrov@studio-2" }, rows);
            }
            finally
            {
                host.Shutdown();
            }
        }

        [Fact]
        public void RightsLimitWhatAManagerSeesAndEdits()
        {
            PluginHost host;
            // This login lacks the rights to see all plans and to edit all objects, but has the
            // right to edit payments.
            MediaPlannerControl planner = Start("ivanov", out host);
            try
            {
                Assert.True(planner.CheckPermission(Rights.AccountPaymentEditPermission, false));
                // Without the right to see every plan, only his own plan is listed.
                Assert.Equal(new[] { 3 }, ((List<MediaPlan>)Get<DataGridView>(planner, "mediaPlansGrid").DataSource).Select(mp => mp.Id).ToArray());
                // Without the right to edit all objects, a new bill offers only his contractors, after a warning.
                List<string> contractors = new List<string>();
                List<string> warnings = Run(() => Call(planner, "AddAccount"), form =>
                {
                    foreach (object item in Get<ComboBox>(form, "covenanteeComboBox").Items)
                        contractors.Add(((Covenantee)item).Name);
                    form.Close();
                });
                Assert.Equal(new[] { "Contoso Foods" }, contractors);
                // The warning names the missing right by its key.
                Assert.Contains(warnings, w => w.Contains("rdMediaScheduler_ObjectsToAllEdit"));
                // Another manager's contractor opens read-only.
                DataGridView grid = Get<DataGridView>(planner, "covenanteesGrid");
                MediaPlannerControl.SetCurrentGridRow(grid, grid.Rows.Cast<DataGridViewRow>().First(r => ((Covenantee)r.DataBoundItem).Id == 1).Index);
                bool okEnabled = true;
                Run(() => Call(planner, "EditCovenantee"), form =>
                {
                    // The OK button is read before closing; a disabled button means the contractor
                    // opened read-only.
                    okEnabled = Get<Button>(form, "okButton").Enabled;
                    form.Close();
                });
                Assert.False(okEnabled);
            }
            finally
            {
                host.Shutdown();
            }
        }
    }
}
