/*
 * Stores and reads contractors, their organizations and the organizations' name and value
 * attributes. A contractor comes with its responsible manager from one joined query, while an
 * organization read here holds only its contractor's Id. Add methods return the new Id from
 * RETURNING id without setting it on the object, so callers assign it. DeleteCovenantee refuses
 * within the same statement when plans or bills refer to the contractor, and GetCovenanteeBalance
 * sums payments and bills on the server.
 */
using System.Collections.Generic;
using System.Data;
using MediaPlanner.ObjectModel;

namespace MediaPlanner.DataAccess
{
	/// <summary>
	/// Contractors, their organizations and the organizations' attributes.
	/// </summary>
	public partial class MediaPlanDBAccessor
	{
		/// <summary>
		/// The LEFT JOIN keeps contractors without a manager, and the m_ aliases keep the manager's
		/// columns apart from the contractor's own id and name.
		/// </summary>
		private const string CovenanteeSelect =
			"SELECT c.id, c.name, c.agency, c.contacts, c.insertion_time, c.modification_time, c.discount_type, c.discount_value, c.use_discount, " +
			"u.id AS m_id, u.login AS m_login, u.full_name AS m_full_name FROM mp_covenantees c LEFT JOIN mp_users u ON u.id = c.responsible_manager_id";

		private static Covenantee ReadCovenantee(IDataRecord r)
		{
			// Columns read with plain casts must be non-NULL and arrive in exactly the cast type,
			// since unboxing fails otherwise; discount_value must come back as double.
			return new Covenantee
			{
				Id = (int)r["id"],
				Name = (string)r["name"],
				Agency = S(r["agency"]),
				Contacts = S(r["contacts"]),
				InsertionTime = (System.DateTime)r["insertion_time"],
				ModificationTime = (System.DateTime)r["modification_time"],
				DiscountType = (DiscountApplyType)(int)r["discount_type"],
				DiscountValue = (double)r["discount_value"],
				UseDiscount = (bool)r["use_discount"],
				ResponsibleManager = r["m_id"] is System.DBNull ? null :
					new User { Id = (int)r["m_id"], Login = (string)r["m_login"], FullName = (string)r["m_full_name"] }
			};
		}

		public List<Covenantee> GetCovenantees()
		{
			return connector.Query(CovenanteeSelect + " ORDER BY c.name", ReadCovenantee, null);
		}

		public Covenantee GetCovenantee(int id)
		{
			// The first row, or null when no contractor has this id.
			return connector.Query(CovenanteeSelect + " WHERE c.id = @id", ReadCovenantee, P("@id", id)).Find(c => true);
		}

		private static List<KeyValuePair<string, object>> CovenanteeParameters(Covenantee covenantee)
		{
			// InsertionTime and ModificationTime are not sent; UpdateCovenantee stamps
			// modification_time itself.
			return P("@id", covenantee.Id, "@name", covenantee.Name, "@agency", covenantee.Agency, "@contacts", covenantee.Contacts,
				"@manager", covenantee.ResponsibleManager == null ? (object)null : covenantee.ResponsibleManager.Id,
				"@discount_type", (int)covenantee.DiscountType, "@discount_value", covenantee.DiscountValue, "@use_discount", covenantee.UseDiscount);
		}

		public int AddCovenantee(Covenantee covenantee)
		{
			// The contractor object's Id is left unchanged; the caller takes the returned value.
			return (int)connector.Scalar("INSERT INTO mp_covenantees (name, agency, contacts, responsible_manager_id, discount_type, discount_value, use_discount) " +
				"VALUES (@name, @agency, @contacts, @manager, @discount_type, @discount_value, @use_discount) RETURNING id", CovenanteeParameters(covenantee));
		}

		public void UpdateCovenantee(Covenantee covenantee)
		{
			// modification_time is set to the server's now() on every update, whether or not any
			// value changed.
			connector.Execute("UPDATE mp_covenantees SET name = @name, agency = @agency, contacts = @contacts, responsible_manager_id = @manager, " +
				"discount_type = @discount_type, discount_value = @discount_value, use_discount = @use_discount, modification_time = now() WHERE id = @id",
				CovenanteeParameters(covenantee));
		}

		/// <summary>
		/// Deletes the contractor with its organizations; false, and nothing deleted, when it has
		/// media plans or bills.
		/// </summary>
		public bool DeleteCovenantee(Covenantee covenantee)
		{
			// Both checks and the delete run as one statement; false also when no contractor has
			// this Id.
			return connector.Execute("DELETE FROM mp_covenantees WHERE id = @id AND NOT EXISTS (SELECT 1 FROM mp_mediaplans WHERE covenantee_id = @id) " +
				"AND NOT EXISTS (SELECT 1 FROM mp_accounts WHERE covenantee_id = @id)", P("@id", covenantee.Id)) == 1;
		}

		/// <summary>
		/// What the contractor has paid less what it was billed.
		/// </summary>
		public decimal GetCovenanteeBalance(Covenantee covenantee)
		{
			// Positive means paid more than billed. Example: payments of 300 and 200 against bills
			// totalling 1000 give -500; with no payments and no bills both COALESCE values are 0
			// and the result is 0.
			return (decimal)connector.Scalar("SELECT COALESCE((SELECT SUM(p.price) FROM mp_payments p JOIN mp_accounts a ON a.id = p.account_id WHERE a.covenantee_id = @id), 0) " +
				"- COALESCE((SELECT SUM(price) FROM mp_accounts WHERE covenantee_id = @id), 0)", P("@id", covenantee.Id));
		}

		private static Organization ReadOrganization(IDataRecord r)
		{
			// The contractor is a stub holding only its Id.
			return new Organization { Id = (int)r["id"], Name = (string)r["name"], Covenantee = new Covenantee { Id = (int)r["covenantee_id"] } };
		}

		public List<Organization> GetOrganizations(Covenantee covenantee)
		{
			return connector.Query("SELECT id, name, covenantee_id FROM mp_organizations WHERE covenantee_id = @covenantee ORDER BY name",
				ReadOrganization, P("@covenantee", covenantee.Id));
		}

		public Organization GetOrganization(int id)
		{
			return connector.Query("SELECT id, name, covenantee_id FROM mp_organizations WHERE id = @id", ReadOrganization, P("@id", id)).Find(o => true);
		}

		public int AddOrganization(Organization organization)
		{
			// organization.Covenantee must be set, since its Id is read.
			return (int)connector.Scalar("INSERT INTO mp_organizations (covenantee_id, name) VALUES (@covenantee, @name) RETURNING id",
				P("@covenantee", organization.Covenantee.Id, "@name", organization.Name));
		}

		public void UpdateOrganization(Organization organization)
		{
			// Only the name changes; an organization keeps its contractor.
			connector.Execute("UPDATE mp_organizations SET name = @name WHERE id = @id", P("@id", organization.Id, "@name", organization.Name));
		}

		public void DeleteOrganization(Organization organization)
		{
			connector.Execute("DELETE FROM mp_organizations WHERE id = @id", P("@id", organization.Id));
		}

		public List<OrganizationAttribute> GetOrganizationAttributes(Organization organization)
		{
			// Each attribute points back to the given organization object; rows come in id order.
			return connector.Query("SELECT id, name, value FROM mp_organization_attributes WHERE organization_id = @organization ORDER BY id",
				r => new OrganizationAttribute { Id = (int)r["id"], Name = S(r["name"]), Value = S(r["value"]), Organization = organization },
				P("@organization", organization.Id));
		}

		public int AddOrganizationAttribute(OrganizationAttribute attribute)
		{
			return (int)connector.Scalar("INSERT INTO mp_organization_attributes (organization_id, name, value) VALUES (@organization, @name, @value) RETURNING id",
				P("@organization", attribute.Organization.Id, "@name", attribute.Name, "@value", attribute.Value));
		}

		public void UpdateOrganizationAttribute(OrganizationAttribute attribute)
		{
			connector.Execute("UPDATE mp_organization_attributes SET name = @name, value = @value WHERE id = @id",
				P("@id", attribute.Id, "@name", attribute.Name, "@value", attribute.Value));
		}

		public void DeleteOrganizationAttribute(OrganizationAttribute attribute)
		{
			connector.Execute("DELETE FROM mp_organization_attributes WHERE id = @id", P("@id", attribute.Id));
		}
	}
}
