/*
 * Reads and writes bills, their links to media plans, their extra services and their payments,
 * turning rows into Account and Payment objects and objects back into parameter lists.
 * ReadAccounts loads the bill rows first, then fills each bill's contractor, organization and
 * linked plans through further lookups, one set per bill. Adding or updating a bill writes its row
 * before SaveAccountLinks, which needs the bill's Id for the link and service rows. Deletes check
 * their conditions inside one statement and report success by the affected row count; the two
 * table views return display rows rather than objects.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MediaPlanner.ObjectModel;

namespace MediaPlanner.DataAccess
{
	/// <summary>
	/// Bills (accounts), their media plans and services, and their payments.
	/// </summary>
	public partial class MediaPlanDBAccessor
	{
		/// <summary>
		/// The number after the greatest all-digit bill number.
		/// </summary>
		public string GetNextBillName()
		{
			// Only numbers of 1 to 18 digits count, which keeps the cast within bigint. Example:
			// numbers 0041, 12 and A-7 leave 41 and 12, so the result is 42; with no such numbers
			// COALESCE gives 0 and the result is 1.
			return connector.Scalar("SELECT COALESCE(MAX(number::bigint), 0) + 1 FROM mp_accounts WHERE number ~ '^[0-9]{1,18}$'", null).ToString();
		}

		private const string AccountSelect = "SELECT id, number, date, covenantee_id, organization_id, price, spots_count, barter, edit_type FROM mp_accounts";

		/// <summary>
		/// where is placed between the select list and ORDER BY, so it must be a whole WHERE
		/// clause. The bill query finishes before the follow-up lookups run; the first objects
		/// carry only Ids, each then replaced by the full object from its own lookup.
		/// </summary>
		private List<Account> ReadAccounts(string where, List<KeyValuePair<string, object>> parameters)
		{
			List<Account> accounts = connector.Query(AccountSelect + " " + where + " ORDER BY id", r => new Account
			{
				Id = (int)r["id"],
				Number = S(r["number"]),
				Date = N<System.DateTime>(r["date"]),
				Covenantee = r["covenantee_id"] is System.DBNull ? null : new Covenantee { Id = (int)r["covenantee_id"] },
				Organization = r["organization_id"] is System.DBNull ? null : new Organization { Id = (int)r["organization_id"] },
				Price = N<decimal>(r["price"]),
				SpotsCount = N<int>(r["spots_count"]),
				Barter = (bool)r["barter"],
				EditType = (AccountEditType)(int)r["edit_type"]
			}, parameters);
			foreach (Account account in accounts)
			{
				if (account.Covenantee != null)
					account.Covenantee = GetCovenantee(account.Covenantee.Id);
				if (account.Organization != null)
					account.Organization = GetOrganization(account.Organization.Id);
				// Each link first gets a plan holding only its Id; the next loop swaps it for the
				// plan GetMediaPlan reads, which is null when that plan no longer exists.
				account.AccountMediaplans = connector.Query("SELECT id, mediaplan_id FROM mp_account_mediaplans WHERE account_id = @account ORDER BY id",
					r => new AccountMediaPlan(account, new MediaPlan(this) { Id = (int)r["mediaplan_id"] }) { Id = (int)r["id"] }, P("@account", account.Id));
				foreach (AccountMediaPlan link in account.AccountMediaplans)
					link.MediaPlan = GetMediaPlan(link.MediaPlan.Id);
			}
			return accounts;
		}

		public Account GetAccount(int id)
		{
			// Find with an always-true test takes the first row, so an unknown id gives null.
			return ReadAccounts("WHERE id = @id", P("@id", id)).Find(a => true);
		}

		/// <summary>
		/// The contractor's bills; those of one of its organizations when one is given.
		/// </summary>
		public List<Account> GetAccounts(Covenantee covenantee, Organization organization)
		{
			// -1 stands for no organization and makes the organization test true for every row.
			// Example: organization Id 5 keeps only the contractor's bills with organization_id 5;
			// a null organization keeps all of them.
			return ReadAccounts("WHERE covenantee_id = @covenantee AND (@organization = -1 OR organization_id = @organization)",
				P("@covenantee", covenantee.Id, "@organization", organization == null ? -1 : organization.Id));
		}

		/// <summary>
		/// A missing contractor or organization is sent as null, clearing the column; the object
		/// cast gives both arms of each conditional one type.
		/// </summary>
		private static List<KeyValuePair<string, object>> AccountParameters(Account account)
		{
			return P("@id", account.Id, "@number", account.Number, "@date", account.Date,
				"@covenantee", account.Covenantee == null ? (object)null : account.Covenantee.Id,
				"@organization", account.Organization == null ? (object)null : account.Organization.Id,
				"@price", account.Price, "@spots_count", account.SpotsCount, "@barter", account.Barter, "@edit_type", (int)account.EditType);
		}

		/// <summary>
		/// Stores a new bill with its media plan links and services, and gives it its Id.
		/// </summary>
		public int AddAccount(Account account)
		{
			// RETURNING id hands back the new key, which is stored on the bill before
			// SaveAccountLinks needs it for the child rows.
			account.Id = (int)connector.Scalar("INSERT INTO mp_accounts (number, date, covenantee_id, organization_id, price, spots_count, barter, edit_type) " +
				"VALUES (@number, @date, @covenantee, @organization, @price, @spots_count, @barter, @edit_type) RETURNING id", AccountParameters(account));
			SaveAccountLinks(account);
			return account.Id;
		}

		/// <summary>
		/// Stores the bill, and its media plan links and services that are new or changed.
		/// </summary>
		public void UpdateAccount(Account account)
		{
			connector.Execute("UPDATE mp_accounts SET number = @number, date = @date, covenantee_id = @covenantee, organization_id = @organization, " +
				"price = @price, spots_count = @spots_count, barter = @barter, edit_type = @edit_type WHERE id = @id", AccountParameters(account));
			// Links removed from the bill are not deleted here; DeleteAccountMediaplan does that.
			SaveAccountLinks(account);
		}

		private void SaveAccountLinks(Account account)
		{
			// Only new links that have a plan are inserted; stored links are left as they are, and
			// new ones without a plan are skipped and get no Id.
			foreach (AccountMediaPlan link in account.AccountMediaplans.Where(l => l.IsNew() && l.MediaPlan != null))
			{
				link.Account = account;
				link.Id = (int)connector.Scalar("INSERT INTO mp_account_mediaplans (account_id, mediaplan_id) VALUES (@account, @mediaplan) RETURNING id",
					P("@account", account.Id, "@mediaplan", link.MediaPlan.Id));
			}
			// Every service is written: new ones are inserted and take their Id, stored ones are
			// updated in place, and each is pointed back to this bill.
			foreach (AccountService service in account.AdditionServices)
			{
				service.Account = account;
				if (service.IsNew())
					service.Id = (int)connector.Scalar("INSERT INTO mp_account_services (account_id, service_name, service_cost) VALUES (@account, @name, @cost) RETURNING id",
						P("@account", account.Id, "@name", service.ServiceName, "@cost", service.ServiceCost));
				else
					connector.Execute("UPDATE mp_account_services SET service_name = @name, service_cost = @cost WHERE id = @id",
						P("@id", service.Id, "@name", service.ServiceName, "@cost", service.ServiceCost));
			}
		}

		/// <summary>
		/// Deletes the bill; false, and nothing deleted, when it has payments.
		/// </summary>
		public bool DeleteAccount(Account account)
		{
			// The payment check and the delete run as one statement; any count other than 1,
			// including when no bill has this Id, gives false.
			return connector.Execute("DELETE FROM mp_accounts WHERE id = @id AND NOT EXISTS (SELECT 1 FROM mp_payments WHERE account_id = @id)", P("@id", account.Id)) == 1;
		}

		public void DeleteAccountMediaplan(AccountMediaPlan link)
		{
			connector.Execute("DELETE FROM mp_account_mediaplans WHERE id = @id", P("@id", link.Id));
		}

		public List<AccountService> GetAccountServices(Account account)
		{
			return connector.Query("SELECT id, service_name, service_cost FROM mp_account_services WHERE account_id = @account ORDER BY id",
				r => new AccountService { Id = (int)r["id"], ServiceName = S(r["service_name"]), ServiceCost = N<decimal>(r["service_cost"]), Account = account },
				P("@account", account.Id));
		}

		public void DeleteAccountService(AccountService service)
		{
			connector.Execute("DELETE FROM mp_account_services WHERE id = @id", P("@id", service.Id));
		}

		/// <summary>
		/// The contractor's bills (every bill for -1) as rows: id, number, mediaplanName,
		/// organizationName, organization_id, date, Total, PaymentsSum, AmountWithVat, mediaplan_id.
		/// </summary>
		public DataTable CreateAccountsTableView(int covenanteeId)
		{
			// Quoted aliases keep their mixed case in PostgreSQL, which folds unquoted names to
			// lower case. mediaplanName joins the linked plan names in order with '; ' and is NULL
			// without links; mediaplan_id is the lowest linked plan id. Example: price 1000 with
			// VatCoeff 0.2 gives AmountWithVat 1200; without that setting it equals the price.
			return connector.Select(
				"SELECT a.id, a.number, " +
				"(SELECT string_agg(mp.name, '; ' ORDER BY mp.name) FROM mp_account_mediaplans am JOIN mp_mediaplans mp ON mp.id = am.mediaplan_id WHERE am.account_id = a.id) AS \"mediaplanName\", " +
				"o.name AS \"organizationName\", a.organization_id, a.date, a.price AS \"Total\", " +
				"COALESCE((SELECT SUM(p.price) FROM mp_payments p WHERE p.account_id = a.id), 0) AS \"PaymentsSum\", " +
				"a.price * (1 + COALESCE((SELECT value::numeric FROM mp_settings WHERE name = 'VatCoeff'), 0)) AS \"AmountWithVat\", " +
				"(SELECT MIN(am.mediaplan_id) FROM mp_account_mediaplans am WHERE am.account_id = a.id) AS mediaplan_id " +
				"FROM mp_accounts a LEFT JOIN mp_organizations o ON o.id = a.organization_id WHERE (@covenantee = -1 OR a.covenantee_id = @covenantee) ORDER BY a.id",
				P("@covenantee", covenanteeId));
		}

		/// <summary>
		/// The contractor's payments (every payment for -1), those of one bill when its Id is
		/// given, as rows: id, account_number, payment_date, price, order_number.
		/// </summary>
		public DataTable CreatePaymentsTableView(int covenanteeId, int accountId = -1)
		{
			// Each -1 switches its test off. Example: covenanteeId -1 and accountId 7 give every
			// payment of bill 7, oldest first, with id breaking ties.
			return connector.Select(
				"SELECT p.id, a.number AS account_number, p.payment_date, p.price, p.order_number FROM mp_payments p JOIN mp_accounts a ON a.id = p.account_id " +
				"WHERE (@covenantee = -1 OR a.covenantee_id = @covenantee) AND (@account = -1 OR a.id = @account) ORDER BY p.payment_date, p.id",
				P("@covenantee", covenanteeId, "@account", accountId));
		}

		private const string PaymentSelect = "SELECT id, account_id, order_number, payment_date, price, barter FROM mp_payments";

		/// <summary>
		/// The bill carries only its Id; GetPayment and GetPayments replace it. Columns read with
		/// plain casts must not be NULL, since casting DBNull to these types throws.
		/// </summary>
		private static Payment ReadPayment(IDataRecord r)
		{
			return new Payment
			{
				Id = (int)r["id"],
				Account = new Account { Id = (int)r["account_id"] },
				OrderNumber = (string)r["order_number"],
				PaymentDate = (System.DateTime)r["payment_date"],
				Price = (decimal)r["price"],
				Barter = (bool)r["barter"]
			};
		}

		public Payment GetPayment(int id)
		{
			// A found payment gets its full bill through GetAccount, which also loads that bill's
			// contractor, organization and plans.
			Payment payment = connector.Query(PaymentSelect + " WHERE id = @id", ReadPayment, P("@id", id)).Find(p => true);
			if (payment != null)
				payment.Account = GetAccount(payment.Account.Id);
			return payment;
		}

		public IEnumerable<Payment> GetPayments(Account account)
		{
			List<Payment> payments = connector.Query(PaymentSelect + " WHERE account_id = @account ORDER BY payment_date, id", ReadPayment, P("@account", account.Id));
			// All payments share the caller's bill object rather than a reloaded copy.
			payments.ForEach(p => p.Account = account);
			return payments;
		}

		private static List<KeyValuePair<string, object>> PaymentParameters(Payment payment)
		{
			// payment.Account must be set, since its Id is read.
			return P("@id", payment.Id, "@account", payment.Account.Id, "@order_number", payment.OrderNumber,
				"@payment_date", payment.PaymentDate, "@price", payment.Price, "@barter", payment.Barter);
		}

		public int AddPayment(Payment payment)
		{
			payment.Id = (int)connector.Scalar("INSERT INTO mp_payments (account_id, order_number, payment_date, price, barter) " +
				"VALUES (@account, @order_number, @payment_date, @price, @barter) RETURNING id", PaymentParameters(payment));
			return payment.Id;
		}

		public void UpdatePayment(Payment payment)
		{
			connector.Execute("UPDATE mp_payments SET account_id = @account, order_number = @order_number, payment_date = @payment_date, " +
				"price = @price, barter = @barter WHERE id = @id", PaymentParameters(payment));
		}

		public void DeletePayment(Payment payment)
		{
			connector.Execute("DELETE FROM mp_payments WHERE id = @id", P("@id", payment.Id));
		}
	}
}
