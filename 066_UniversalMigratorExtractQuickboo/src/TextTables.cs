// The text of this table is not in this repository.
// The queries and columns of the preset rows (the other halves of their partial records), the
// columns of the sales order, employee and entity address rows, the query of the entity address
// rows, the prefixes of the numbered custom address columns, the id of the built-in customer type,
// the names that ids are built from and the label terms that custom addresses are sorted by: each
// constant gives its own name.
namespace UniversalMigrator.Extract.QuickbooksDb.Legacy
{
	partial record Preset_Currency
	{
		/// <summary>
		/// SELECT has no access modifier, so it is private to the partial record: only code in
		/// other parts of Preset_Currency can use it. Each preset record therefore keeps its own
		/// SELECT with no clash between them.
		/// </summary>
		const string SELECT = nameof(SELECT);
	}

	partial record Preset_PaymentMethod
	{
		const string SELECT = nameof(SELECT);
	}

	partial record Preset_ItemTaxCode
	{
		const string SELECT = nameof(SELECT);
	}

	partial record Preset_BillingRate
	{
		/// <summary>
		/// The four preset SELECT constants hold equal text, since each takes the name SELECT, so
		/// code that tells the presets apart must do it by record type and not by this value.
		/// </summary>
		const string SELECT = nameof(SELECT);
	}

	/// <summary>
	/// The columns and query of the entity address rows.
	/// </summary>
	internal static class EntityShipToAddressColumns
	{
		/// <summary>
		/// Unlike the preset queries, this SELECT is public, so code outside the class reads it as
		/// EntityShipToAddressColumns.SELECT.
		/// </summary>
		public const string SELECT = nameof(SELECT);

		/// <summary>
		/// Each fixed column is the text of its name, so Entity_Id is the text Entity_Id. Id,
		/// Created_At and Updated_At share their text with same-named columns in EmployeeColumns or
		/// the _Legacy classes, so a column name alone does not tell the tables apart.
		/// </summary>
		public const string Id = nameof(Id);
		public const string Entity_Id = nameof(Entity_Id);
		public const string Phone = nameof(Phone);
		public const string Altphone = nameof(Altphone);
		public const string Fax = nameof(Fax);
		public const string Email = nameof(Email);
		public const string Cc = nameof(Cc);
		public const string Created_At = nameof(Created_At);
		public const string Updated_At = nameof(Updated_At);

		/// <summary>
		/// The name column of custom address slot <paramref name="Index"/>.
		/// </summary>
		public static string CustomAddressName(int Index) => $"{nameof(CustomAddressName)}{Index}";

		/// <summary>
		/// The value column of custom address slot <paramref name="Index"/>.
		/// </summary>
		public static string CustomAddressValue(int Index) => $"{nameof(CustomAddressValue)}{Index}";

		/// <summary>
		/// Each address is built once, when the class is first initialized, and the same instance
		/// is returned on every read. For example, BillingAddress.City is the text
		/// BillingAddress_City, and ShipToAddress.PostalCode is ShipToAddress_PostalCode.
		/// </summary>
		public static Address BillingAddress { get; } = new(nameof(BillingAddress));
		public static Address BillingAddressBlock { get; } = new(nameof(BillingAddressBlock));
		public static Address ShipAddress { get; } = new(nameof(ShipAddress));
		public static Address ShipAddressBlock { get; } = new(nameof(ShipAddressBlock));
		/// <summary>
		/// ShipAddress and ShipToAddress differ only by prefix, so their columns never collide:
		/// ShipAddress.Street_1 is ShipAddress_Street_1, while ShipToAddress.Street_1 is
		/// ShipToAddress_Street_1.
		/// </summary>
		public static Address ShipToAddress { get; } = new(nameof(ShipToAddress));

		/// <summary>
		/// The columns of one address, each its own name after the address's.
		/// </summary>
		internal sealed class Address(string Prefix)
		{
			/// <summary>
			/// The prefix is joined to each column name by an underscore. Every property is
			/// computed once when the address is constructed, so reading a column again builds no
			/// new string.
			/// </summary>
			public string Description { get; } = $"{Prefix}_{nameof(Description)}";
			public string Street_1 { get; } = $"{Prefix}_{nameof(Street_1)}";
			public string Street_2 { get; } = $"{Prefix}_{nameof(Street_2)}";
			public string Street_3 { get; } = $"{Prefix}_{nameof(Street_3)}";
			public string Street_4 { get; } = $"{Prefix}_{nameof(Street_4)}";
			public string Street_5 { get; } = $"{Prefix}_{nameof(Street_5)}";
			public string City { get; } = $"{Prefix}_{nameof(City)}";
			public string State { get; } = $"{Prefix}_{nameof(State)}";
			public string Province { get; } = $"{Prefix}_{nameof(Province)}";
			public string County { get; } = $"{Prefix}_{nameof(County)}";
			public string PostalCode { get; } = $"{Prefix}_{nameof(PostalCode)}";
			/// <summary>
			/// An address has twelve columns: a description, five street lines, city, state,
			/// province, county, postal code and country.
			/// </summary>
			public string Country { get; } = $"{Prefix}_{nameof(Country)}";
		}
	}

	partial record Preset_PaymentTerms
	{
		/// <summary>
		/// _QueryItems is private to Preset_PaymentTerms and holds the text _QueryItems. The
		/// columns it returns are named in the nested _Legacy class.
		/// </summary>
		const string _QueryItems = nameof(_QueryItems);

		/// <summary>
		/// _Legacy is a private nested class, so its columns can be reached only from within
		/// Preset_PaymentTerms. The _Legacy classes in Preset_Price_Level, Preset_SalesTaxCode and
		/// Preset_PreferredDeliveryMethod are separate classes and share nothing with this one.
		/// </summary>
		static class _Legacy
		{
			/// <summary>
			/// Each column equals its name, so DaysDue is the text DaysDue. The list is in ordinal
			/// order, which puts TYPE before TimeCreated because an upper-case Y sorts before a
			/// lower-case i.
			/// </summary>
			public const string DaysDue = nameof(DaysDue);
			public const string DiscountDayOfMonth = nameof(DiscountDayOfMonth);
			public const string DiscountPct = nameof(DiscountPct);
			public const string DueNextMonthDays = nameof(DueNextMonthDays);
			public const string Id = nameof(Id);
			public const string IsActive = nameof(IsActive);
			public const string Name = nameof(Name);
			public const string StdDiscountDays = nameof(StdDiscountDays);
			public const string StdDiscountPct = nameof(StdDiscountPct);
			public const string StdDueDays = nameof(StdDueDays);
			public const string TYPE = nameof(TYPE);
			public const string TimeCreated = nameof(TimeCreated);
			public const string TimeModified = nameof(TimeModified);
		}
	}

	partial record Preset_Price_Level
	{
		/// <summary>
		/// This private _QueryItems belongs to Preset_Price_Level alone, yet it has the same text
		/// as the one in Preset_PaymentTerms, since both take the name _QueryItems.
		/// </summary>
		const string _QueryItems = nameof(_QueryItems);

		static class _Legacy
		{
			public const string Id = nameof(Id);
			public const string IsActive = nameof(IsActive);
			public const string Name = nameof(Name);
			public const string PriceLevelPct = nameof(PriceLevelPct);
			public const string PriceLevelType = nameof(PriceLevelType);
			public const string TimeCreated = nameof(TimeCreated);
			public const string TimeModified = nameof(TimeModified);
		}
	}

	partial record Preset_SalesTaxCode
	{
		/// <summary>
		/// The sales tax code query is named _QuerySalesTaxCode. Its private columns include
		/// FullName, IsTaxable and ItemSalesTaxRef, which the payment terms and price level column
		/// sets lack.
		/// </summary>
		const string _QuerySalesTaxCode = nameof(_QuerySalesTaxCode);

		static class _Legacy
		{
			public const string FullName = nameof(FullName);
			public const string Id = nameof(Id);
			public const string IsActive = nameof(IsActive);
			public const string IsTaxable = nameof(IsTaxable);
			public const string ItemSalesTaxRef = nameof(ItemSalesTaxRef);
			public const string Name = nameof(Name);
			public const string TimeCreated = nameof(TimeCreated);
			public const string TimeModified = nameof(TimeModified);
		}
	}

	partial record Preset_PreferredDeliveryMethod
	{
		/// <summary>
		/// The preferred delivery method preset names one column, _Legacy.PreferredDeliveryMethod,
		/// for its private query _QueryPref.
		/// </summary>
		const string _QueryPref = nameof(_QueryPref);

		static class _Legacy
		{
			public const string PreferredDeliveryMethod = nameof(PreferredDeliveryMethod);
		}
	}

	/// <summary>
	/// The columns of the sales order rows, as the sales order query names them.
	/// </summary>
	partial record SalesOrder
	{
		/// <summary>
		/// These constants are private to the partial record SalesOrder and are written in snake
		/// case, unlike the other column sets here. Each value is its own name, so sales_order_id
		/// is the text sales_order_id.
		/// </summary>
		const string sales_order_id = nameof(sales_order_id);
		const string sales_order_terms_id = nameof(sales_order_terms_id);
		const string is_manually_closed = nameof(is_manually_closed);
		const string is_fully_invoiced = nameof(is_fully_invoiced);
		const string is_to_be_printed = nameof(is_to_be_printed);
		const string is_to_be_emailed = nameof(is_to_be_emailed);
		const string is_tax_included = nameof(is_tax_included);
		const string is_vat_included = nameof(is_vat_included);
		const string invoice_num = nameof(invoice_num);
		const string reference_num = nameof(reference_num);
		const string po_num = nameof(po_num);
		const string customer_id = nameof(customer_id);
		const string class_id = nameof(class_id);
		const string template_id = nameof(template_id);
		const string sales_rep_id = nameof(sales_rep_id);
		const string currency_id = nameof(currency_id);
		const string ship_method = nameof(ship_method);
		const string subtotal = nameof(subtotal);
		const string total_amount = nameof(total_amount);
		const string total_amount_home_currency = nameof(total_amount_home_currency);
		const string date_transaction = nameof(date_transaction);
		const string date_due = nameof(date_due);
		const string date_shipped = nameof(date_shipped);
		const string sales_tax_percent = nameof(sales_tax_percent);
		const string sales_tax_total = nameof(sales_tax_total);
		const string exchange_rate = nameof(exchange_rate);
		const string notes = nameof(notes);
		/// <summary>
		/// The bill and ship address columns run in parallel, five numbered lines followed by city,
		/// state, province, county, postal code, country and a note, so bill_addr_3 pairs with
		/// ship_addr_3. Unlike the Address class, they carry a note and no description.
		/// </summary>
		const string bill_addr_1 = nameof(bill_addr_1);
		const string bill_addr_2 = nameof(bill_addr_2);
		const string bill_addr_3 = nameof(bill_addr_3);
		const string bill_addr_4 = nameof(bill_addr_4);
		const string bill_addr_5 = nameof(bill_addr_5);
		const string bill_addr_city = nameof(bill_addr_city);
		const string bill_addr_state = nameof(bill_addr_state);
		const string bill_addr_province = nameof(bill_addr_province);
		const string bill_addr_county = nameof(bill_addr_county);
		const string bill_addr_postalcode = nameof(bill_addr_postalcode);
		const string bill_addr_country = nameof(bill_addr_country);
		const string bill_addr_note = nameof(bill_addr_note);
		const string ship_addr_1 = nameof(ship_addr_1);
		const string ship_addr_2 = nameof(ship_addr_2);
		const string ship_addr_3 = nameof(ship_addr_3);
		const string ship_addr_4 = nameof(ship_addr_4);
		const string ship_addr_5 = nameof(ship_addr_5);
		const string ship_addr_city = nameof(ship_addr_city);
		const string ship_addr_state = nameof(ship_addr_state);
		const string ship_addr_province = nameof(ship_addr_province);
		const string ship_addr_county = nameof(ship_addr_county);
		const string ship_addr_postalcode = nameof(ship_addr_postalcode);
		const string ship_addr_country = nameof(ship_addr_country);
		const string ship_addr_note = nameof(ship_addr_note);
		const string created_at = nameof(created_at);
		const string updated_at = nameof(updated_at);
	}

	/// <summary>
	/// The columns of the employee rows.
	/// </summary>
	internal static class EmployeeColumns
	{
		/// <summary>
		/// The employee columns are public and kept in ordinal order, which is why sEntityId,
		/// starting with a lower-case letter, comes last.
		/// </summary>
		public const string City = nameof(City);
		public const string Class_Id = nameof(Class_Id);
		public const string County = nameof(County);
		public const string Created_At = nameof(Created_At);
		/// <summary>
		/// The Custom_User_ columns share one prefix, and each value repeats the full constant
		/// name: Custom_User_Ssn is the text Custom_User_Ssn.
		/// </summary>
		public const string Custom_User_AccountNumber = nameof(Custom_User_AccountNumber);
		public const string Custom_User_DateHired = nameof(Custom_User_DateHired);
		public const string Custom_User_DateHired_Original = nameof(Custom_User_DateHired_Original);
		public const string Custom_User_DateOfBirth = nameof(Custom_User_DateOfBirth);
		public const string Custom_User_DateReleased = nameof(Custom_User_DateReleased);
		public const string Custom_User_DisabilityDesc = nameof(Custom_User_DisabilityDesc);
		public const string Custom_User_Disabled = nameof(Custom_User_Disabled);
		public const string Custom_User_EmergencyContactsPrimaryName = nameof(Custom_User_EmergencyContactsPrimaryName);
		public const string Custom_User_EmergencyContactsPrimaryRelation = nameof(Custom_User_EmergencyContactsPrimaryRelation);
		public const string Custom_User_EmergencyContactsPrimaryValue = nameof(Custom_User_EmergencyContactsPrimaryValue);
		public const string Custom_User_EmergencyContactsSecondaryName = nameof(Custom_User_EmergencyContactsSecondaryName);
		public const string Custom_User_EmergencyContactsSecondaryRelation = nameof(Custom_User_EmergencyContactsSecondaryRelation);
		public const string Custom_User_EmergencyContactsSecondaryValue = nameof(Custom_User_EmergencyContactsSecondaryValue);
		public const string Custom_User_Ethnicity = nameof(Custom_User_Ethnicity);
		public const string Custom_User_Exempt = nameof(Custom_User_Exempt);
		public const string Custom_User_Gender = nameof(Custom_User_Gender);
		public const string Custom_User_KeyEmployee = nameof(Custom_User_KeyEmployee);
		public const string Custom_User_Maritalstatus = nameof(Custom_User_Maritalstatus);
		public const string Custom_User_MilitaryStatus = nameof(Custom_User_MilitaryStatus);
		public const string Custom_User_Ninumber = nameof(Custom_User_Ninumber);
		public const string Custom_User_OnFile = nameof(Custom_User_OnFile);
		public const string Custom_User_PartOrFullTime = nameof(Custom_User_PartOrFullTime);
		public const string Custom_User_Sex = nameof(Custom_User_Sex);
		public const string Custom_User_Sin = nameof(Custom_User_Sin);
		public const string Custom_User_Ssn = nameof(Custom_User_Ssn);
		public const string Custom_User_SupervisorRef_ListId = nameof(Custom_User_SupervisorRef_ListId);
		public const string Custom_User_TargetHours = nameof(Custom_User_TargetHours);
		public const string Custom_User_UsCitizen = nameof(Custom_User_UsCitizen);
		public const string Custom_User_UsVeteran = nameof(Custom_User_UsVeteran);
		public const string Department_Id = nameof(Department_Id);
		public const string Description = nameof(Description);
		public const string Email = nameof(Email);
		public const string FirstName = nameof(FirstName);
		public const string FullName = nameof(FullName);
		public const string IsActive = nameof(IsActive);
		public const string JobTitle = nameof(JobTitle);
		public const string LastName = nameof(LastName);
		public const string MiddleName = nameof(MiddleName);
		public const string Mobile = nameof(Mobile);
		public const string Pager = nameof(Pager);
		public const string PagerPin = nameof(PagerPin);
		public const string Phone = nameof(Phone);
		public const string PhoneAlt = nameof(PhoneAlt);
		public const string PhoneFax = nameof(PhoneFax);
		public const string PostalCode = nameof(PostalCode);
		public const string Province = nameof(Province);
		public const string Salutation = nameof(Salutation);
		public const string State = nameof(State);
		/// <summary>
		/// Employees have only two street lines, against five in the address column sets.
		/// </summary>
		public const string Street_1 = nameof(Street_1);
		public const string Street_2 = nameof(Street_2);
		public const string Updated_At = nameof(Updated_At);
		public const string UserCategory_Id = nameof(UserCategory_Id);
		public const string UserName = nameof(UserName);
		public const string sEntityId = nameof(sEntityId);
	}
}

namespace UniversalMigrator.Extract.QuickbooksDb.Legacy.Extensions
{
	partial record CustomAddressField
	{
		/// <summary>The prefix of the numbered custom address name columns.</summary>
		public const string SqlFieldName = nameof(SqlFieldName);

		/// <summary>The prefix of the numbered custom address value columns.</summary>
		public const string SqlFieldValue = nameof(SqlFieldValue);
	}
}

namespace UniversalMigrator.Extract.QuickbooksDb.Agents
{
	/// <summary>
	/// The ids of the built-in contact types.
	/// </summary>
	internal static class QbIds
	{
		/// <summary>
		/// Its value is the text Customer.
		/// </summary>
		public const string Customer = nameof(Customer);
	}

	/// <summary>
	/// The names that the agents build ids from.
	/// </summary>
	internal static class Names
	{
		/// <summary>
		/// Its value is the text Index.
		/// </summary>
		public const string Index = nameof(Index);
	}

	static partial class AdditionalAddressHelper
	{
		// The terms that a custom address label is matched against, each set giving its own name.
		static readonly string[] PhoneWorkTerms = [nameof(PhoneWorkTerms)];
		/// <summary>
		/// Each term set is a one-element array built once at type initialization. Because the
		/// field is static readonly it cannot be pointed at a new array, but the array's own
		/// elements can still be changed. PhoneMobileTerms holds only the text PhoneMobileTerms.
		/// </summary>
		static readonly string[] PhoneMobileTerms = [nameof(PhoneMobileTerms)];
		static readonly string[] SocialTerms = [nameof(SocialTerms)];
		static readonly string[] EmailTerms = [nameof(EmailTerms)];
		static readonly string[] WebTerms = [nameof(WebTerms)];
	}
}
