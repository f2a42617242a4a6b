/*
 * Builds a temporary SQLite file with tables shaped like the QuickBooks sources and runs the whole
 * extraction engine against it. It then reads the packets left in the test store and checks them:
 * accounts, tags, contact categories, contacts and matters, addresses, users, custom field values
 * and presets, receivables, and ledger rows. The constructor creates and fills the file before
 * each test. The nested Database subclass places parsed SQLite queries and in-memory records ahead
 * of the base sources. Dispose clears the connection pools before deleting the file. Blank and
 * Entity build record rows whose text members are already filled, so each `with` expression sets
 * only what the assertions read.
 */
using System.Collections.Immutable;
using System.Data;
using System.Reflection;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Legacy = UniversalMigrator.Extract.QuickbooksDb.Legacy;
using Module = UniversalMigrator.Extract.QuickbooksDb;

namespace UniversalMigrator.Tests.Extract.QuickbooksDb;

/// <summary>
/// The QuickBooks database extractor over a SQLite database holding the tables whose plain queries
/// the records give (accounts, classes, contact subjects, the preset and tax code tables, vendors,
/// sales orders, and employees named as the employee column table names them). The customer and
/// job, sales rep and transaction queries are T-SQL (schemas, table hints), so their parsers read
/// SQLite tables under the columns those queries give (the vendor entries are handed as records:
/// the print-as text that marks a vendor is not in this repository). The contact type, vendor
/// category and customer address queries are T-SQL too (SET NOCOUNT), and the queries of the
/// currency, payment method, item tax code, billing rate, payment terms, delivery method, price
/// level and sales tax code presets, the ship-to addresses and the invoices are in text tables that
/// are not in this repository, so those rows are handed to the legacy database in place of their
/// queries.
/// </summary>
public sealed class ExtractQuickbooksDbTests : IDisposable
{
	/// <summary>
	/// Packet store the engine writes into and the assertions read back. xUnit builds a new class
	/// instance for each test, so each test gets its own store, disposed in Dispose.
	/// </summary>
	private readonly TestStore Store = new();
	/// <summary>
	/// The GUID in "N" format (32 hex digits, no hyphens) gives each instance its own file, so
	/// tests running side by side never share a source. The same path serves as the engine's target
	/// database connection below.
	/// </summary>
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"quickbooksdb-{Guid.NewGuid():N}.sqlite");

	/// <summary>
	/// Creates the schema and every row in one command batch before the test body runs.
	/// </summary>
	public ExtractQuickbooksDbTests()
	{
		// With the default open mode, opening the connection creates the file at Source if it does
		// not exist. The connection is disposed at the end of the constructor, but its pooled
		// handle stays until Dispose clears the pools.
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		// One command carries every CREATE and INSERT below. Microsoft.Data.Sqlite runs each
		// statement of the text in order.
		using var Command = Connection.CreateCommand();
		// The customer and job query's own column names, the category one given once.
		var JobInfo = string.Join(", ", """
			ListID Name FullName CompanyName Salutation FirstName MiddleName LastName JobTitle Phone AltPhone Fax AdditionalAddressLabel AdditionalAddressValue Email Email_Cc PrintAs
			ContactCategoryId_ContactCategoriesSys_ContactManagement IsActive Sublevel ClassRef_ListID Custom_Contact_CreditCardExpirationMonth Custom_Contact_CreditCardExpirationYear Parent_ListID
			Notes_Job_Job JobStatus_Job_Job JobDesc_Job_Job JobTypeRef_Job_Job DateJobStarted_Job_Job DateJobEndProjection_Job_Job DateJobEnd_Job_Job
			BillAddress_ADDR1 BillAddress_Addr2 BillAddress_Addr3 BillAddress_Addr4 BillAddress_Addr5 BillAddress_City BillAddress_State BillAddress_PostalCode BillAddress_Country BillAddress_Note
			BillAddressBlock_Addr1 BillAddressBlock_Addr2 BillAddressBlock_Addr3 BillAddressBlock_Addr4 BillAddressBlock_Addr5
			ShipAddress_Addr1 ShipAddress_Addr2 ShipAddress_Addr3 ShipAddress_Addr4 ShipAddress_Addr5 ShipAddress_City ShipAddress_State ShipAddress_PostalCode ShipAddress_Country ShipAddress_Note
			ShipAddressBlock_Addr1 ShipAddressBlock_Addr2 ShipAddressBlock_Addr3 ShipAddressBlock_Addr4 ShipAddressBlock_Addr5
			Custom_Contact_PointOfContact Custom_Contact_PointOfContact_Alt Custom_Contact_PaymentTerms Custom_Contact_SalesRep Custom_Contact_SalesTaxCode Custom_Contact_ItemSalesTax
			Custom_Contact_PreferredPaymentMethod Custom_Contact_PriceLevel Custom_Contact_Currency Custom_Contact_ResaleNumber Custom_Contact_AccountNumber Custom_Contact_PreferredDeliveryMethod
			Custom_Contact_ExternalGuid TimeCreated TimeModified Notes
			""".Split((char[])[' ', '\t', '\r', '\n'], StringSplitOptions.RemoveEmptyEntries).Select(x => $"{x} DEFAULT ''"));
		// `$$` makes single braces literal, so only `{{JobInfo}}` is interpolated with the column
		// list built above. Every JobInfo column defaults to '', so columns a row leaves out read
		// as empty text; the other tables leave such columns NULL. C1 has an empty Email but a
		// copy address and an additional number. J1 sits under C1 at Sublevel 1. C2 carries class
		// K1. The third ContactSubject row has an empty listid. H1 has an empty
		// TransactionLine_Id. O2 has no address at all.
		Command.CommandText = $$"""
			CREATE TABLE JobInfo ({{JobInfo}});
			INSERT INTO JobInfo (ListID, Name, FullName, Sublevel, IsActive, Email, Email_Cc, AdditionalAddressLabel, AdditionalAddressValue, Custom_Contact_AccountNumber) VALUES
				('C1', 'Acme', 'Acme', 0, 1, '', 'cc@acme.test', 'Desk', '555-0199', 'AC-7');
			INSERT INTO JobInfo (ListID, Name, FullName, Parent_ListID, Sublevel, IsActive, DateJobStarted_Job_Job) VALUES ('J1', 'Audit 2024', 'C1:Audit 2024', 'C1', 1, 1, '2024-02-01');
			INSERT INTO JobInfo (ListID, Name, FullName, Sublevel, IsActive, ClassRef_ListID) VALUES ('C2', 'Bolt', 'Bolt', 0, 1, 'K1');
			CREATE TABLE SalesRep (Id, EntityId, IsActive, EntityType, Initials, FullName);
			INSERT INTO SalesRep VALUES ('R1', 'C2', 1, 8, 'RS', 'Rae Sun'), ('R2', 'C1', 1, 8, 'AC', 'Al Cho');
			CREATE TABLE Line (Id, TransactionType, Transaction_Id, TransactionLine_Id, Entity_Id, Account_Id, Currency_Id, TransactionDate, ReferenceCode, Notes, Amount);
			INSERT INTO Line VALUES ('H1', 'Deposit', 'X1', '', 'C1', 'A2', '', '2024-03-01', 'D-1', '', 100), ('L1', 'Deposit', 'X1', 'L1', 'J1', 'A1', '', '2024-03-01', 'D-1', '', 250);
			CREATE TABLE Account (listid, level, isactive, istaxaccount, parentlistid, accounttype, specialaccounttype, acctnum, banknumber, name, fullname, description, desc2, timecreated, timemodified);
			INSERT INTO Account VALUES
				('A1', 0, 1, 0, NULL, 'Income', NULL, '4000', NULL, 'Sales', 'Sales', '', '', NULL, NULL),
				('A2', 0, 1, 0, NULL, 'Bank', NULL, '1000', '99', 'Checking', 'Checking', '', '', NULL, NULL);
			CREATE TABLE Class (listid, parentlistid, level, isactive, name, fullname, timecreated, timemodified);
			INSERT INTO Class VALUES ('K1', NULL, 0, 1, 'East', 'East', NULL, NULL), ('K2', 'K1', 1, 1, 'Boston', 'East:Boston', NULL, NULL);
			CREATE TABLE ContactSubject (listid, isactive, name, fullname, timecreated, timemodified);
			INSERT INTO ContactSubject VALUES ('S1', 1, 'Retail', 'Retail', NULL, NULL), ('S2', 1, 'Wholesale', 'Wholesale', NULL, NULL), ('', 1, 'No id', '', NULL, NULL);
			CREATE TABLE presets (et_id, gn_id, ms_id, pft_id, se_id);
			INSERT INTO presets VALUES ('Asian', 'Female', 'Single', 'Full', 'F'), ('Other', 'Male', 'Married', 'Part', 'M');
			CREATE TABLE preset_tax_code (preset_tax_code_id, preset_tax_code_available_num, preset_tax_code_is_taxable, preset_tax_code_code, preset_tax_code_code_name, preset_tax_code_code_desc, predefined_tax_code_xtimestamp, preset_tax_code_last_updated);
			INSERT INTO preset_tax_code VALUES ('T1', 1, 1, 'TAX', 'Taxable', 'Taxed', NULL, NULL), ('T2', 0, 0, 'NON', 'Exempt', 'Not taxed', NULL, NULL);
			CREATE TABLE Employee (City, Class_Id, County, Created_At, Custom_User_AccountNumber, Custom_User_DateHired, Custom_User_DateHired_Original, Custom_User_DateOfBirth, Custom_User_DateReleased, Custom_User_DisabilityDesc, Custom_User_Disabled, Custom_User_EmergencyContactsPrimaryName, Custom_User_EmergencyContactsPrimaryRelation, Custom_User_EmergencyContactsPrimaryValue, Custom_User_EmergencyContactsSecondaryName, Custom_User_EmergencyContactsSecondaryRelation, Custom_User_EmergencyContactsSecondaryValue, Custom_User_Ethnicity, Custom_User_Exempt, Custom_User_Gender, Custom_User_KeyEmployee, Custom_User_Maritalstatus, Custom_User_MilitaryStatus, Custom_User_Ninumber, Custom_User_OnFile, Custom_User_PartOrFullTime, Custom_User_Sex, Custom_User_Sin, Custom_User_Ssn, Custom_User_SupervisorRef_ListId, Custom_User_TargetHours, Custom_User_UsCitizen, Custom_User_UsVeteran, Department_Id, Description, Email, FirstName, FullName, IsActive, JobTitle, LastName, MiddleName, Mobile, Pager, PagerPin, Phone, PhoneAlt, PhoneFax, PostalCode, Province, Salutation, State, Street_1, Street_2, Updated_At, UserCategory_Id, UserName, sEntityId, SqlFieldName1, SqlFieldName2, SqlFieldName3, SqlFieldName4, SqlFieldName5, SqlFieldName6, SqlFieldName7, SqlFieldName8, SqlFieldValue1, SqlFieldValue2, SqlFieldValue3, SqlFieldValue4, SqlFieldValue5, SqlFieldValue6, SqlFieldValue7, SqlFieldValue8);
			INSERT INTO Employee (sEntityId, Description, Email, FirstName, IsActive, JobTitle, LastName, UserName, Custom_User_Gender) VALUES
				('E1', 'LP', 'lee@firm.test', 'Lee', 1, 'Bookkeeper', 'Park', 'lpark', 'Female'), ('E2', 'MO', 'max@firm.test', 'Max', 1, 'Clerk', 'Ode', 'mode', 'Male');
			CREATE TABLE tblVendor (Id, Class_Id, ContactCategoryVendor_Id, Street_1, Street_2, Street_3, Street_4, Street_5, City, State, Province, County, PostalCode, Country, Block_Line_1, Block_Line_2, Block_Line_3, Block_Line_4, Block_Line_5, Note, Custom_Contact_PointOfContact_Alt, Custom_Contact_BusinessNumber, Custom_Contact_SalesTaxCountry, Custom_Contact_NameOnCheck, Custom_Contact_VendorTaxIdent, Custom_Contact_BillingRate, Custom_Contact_ChartOfAccount_1, Custom_Contact_ChartOfAccount_2, Custom_Contact_ChartOfAccount_3, Custom_Contact_SalesTaxReturn, Custom_Contact_IsSalesTaxAgency, Custom_Contact_IsVendorEligibleFor1099, Custom_Contact_IsVendorEligibleForT4a, Custom_Contact_IsTaxAgency, Custom_Contact_OpenBalance, Custom_Contact_OpenBalanceDate, Custom_Contact_AddressField_1, Custom_Contact_AddressField_1_Value, Custom_Contact_AddressField_2, Custom_Contact_AddressField_2_Value, Custom_Contact_AddressField_3, Custom_Contact_AddressField_3_Value, Custom_Contact_AddressField_4, Custom_Contact_AddressField_4_Value, Custom_Contact_AddressField_5, Custom_Contact_AddressField_5_Value, Custom_Contact_AddressField_6, Custom_Contact_AddressField_6_Value, Custom_Contact_AddressField_7, Custom_Contact_AddressField_7_Value, Custom_Contact_AddressField_8, Custom_Contact_AddressField_8_Value, Created_At, Updated_At);
			INSERT INTO tblVendor (Id, ContactCategoryVendor_Id, Street_1, City, State, PostalCode, Block_Line_1, Custom_Contact_NameOnCheck, Custom_Contact_AddressField_1, Custom_Contact_AddressField_1_Value) VALUES
				('V1', 'CV1', '2 Mill Rd', 'Salem', 'MA', '01970', '9 Pier Rd', 'Paper Co', 'Email', 'paper@co.test'), ('V2', 'CV2', '3 Dock St', 'Lynn', 'MA', '01901', NULL, 'Ink Ltd', 'Phone', '555-0300');
			CREATE TABLE sales_orders (sales_order_id, sales_order_terms_id, is_manually_closed, is_fully_invoiced, is_to_be_printed, is_to_be_emailed, is_tax_included, is_vat_included, invoice_num, reference_num, po_num, customer_id, class_id, template_id, sales_rep_id, currency_id, ship_method, subtotal, total_amount, total_amount_home_currency, date_transaction, date_due, date_shipped, sales_tax_percent, sales_tax_total, exchange_rate, notes, bill_addr_1, bill_addr_2, bill_addr_3, bill_addr_4, bill_addr_5, bill_addr_city, bill_addr_state, bill_addr_province, bill_addr_county, bill_addr_postalcode, bill_addr_country, bill_addr_note, ship_addr_1, ship_addr_2, ship_addr_3, ship_addr_4, ship_addr_5, ship_addr_city, ship_addr_state, ship_addr_province, ship_addr_county, ship_addr_postalcode, ship_addr_country, ship_addr_note, created_at, updated_at);
			INSERT INTO sales_orders (sales_order_id, is_fully_invoiced, invoice_num, customer_id, class_id, total_amount, notes, bill_addr_1, bill_addr_city, ship_addr_1, ship_addr_city) VALUES
				('O1', 1, 'SO-1', 'C1', 'K1', 80, 'Paper', '1 Main St', 'Boston', '5 Dock Rd', 'Quincy'), ('O2', 0, 'SO-2', 'J1', 'K2', 40, 'Ink', NULL, NULL, NULL, NULL);
			""";
		// The tables declare no column types, so SQLite stores each value with the type it was
		// given: integers for the flags and amounts, text elsewhere.
		Command.ExecuteNonQuery();
	}

	/// <summary>
	/// Teardown order matters: the store first, then the pools, then the file.
	/// </summary>
	public void Dispose()
	{
		// Releases the packet store built for this test instance.
		Store.Dispose();
		// Pooled SQLite connections keep the file open. On Windows, deleting an open file fails,
		// so every pool is cleared before the delete.
		SqliteConnection.ClearAllPools();
		// File.Delete does nothing if the file is already gone, so a constructor that failed
		// before creating the file does not make teardown throw.
		File.Delete(Source);
	}

	/// <summary>
	/// An entry handed as a record: the vendors, whose print-as text is not in this repository.
	/// </summary>
	private static Legacy.Entity Entity(string Id, string Name, string Parent, Legacy.EntityType Type = Legacy.EntityType.Customer) => new()
	{
		Id = Id,
		Name = Name,
		FullName = Parent.Length == 0 ? Name : $"{Parent}:{Name}",
		ParentEntityId = Parent,
		Class_Id = "",
		ContactCategoryId = "",
		EntityType = Type,
		SubLevel = Parent.Length == 0 ? 0 : 1,
		IsActive = true,
		JobStatus = Legacy.JobStatus.InProgress,
		DateJobStarted = Parent.Length == 0 ? null : new DateOnly(2024, 2, 1),
		DateJobEndDateProjected = null,
		DateJobEndDate = null,
		Custom_Contact_CreditCardExpirationMonth = null,
		Custom_Contact_CreditCardExpirationYear = null,
		CompanyName = "",
		Salutation = "",
		FirstName = "",
		MiddleName = "",
		LastName = "",
		JobTitle = "",
		BillAddress_AttentionTo = "",
		BillAddress_Street_2 = "",
		BillAddress_Street_3 = "",
		BillAddress_Street_4 = "",
		BillAddress_Street_5 = "",
		BillAddress_City = "",
		BillAddress_State = "",
		BillAddress_PostalCode = "",
		BillAddress_Country = "",
		BillAddressNote = "",
		BillAddressBlock_AttentionTo = "",
		BillAddressBlock_Line_2 = "",
		BillAddressBlock_Line_3 = "",
		BillAddressBlock_Line_4 = "",
		BillAddressBlock_Line_5 = "",
		ShipAddress_AttentionTo = "",
		ShipAddress_Street_2 = "",
		ShipAddress_Street_3 = "",
		ShipAddress_Street_4 = "",
		ShipAddress_Street_5 = "",
		ShipAddress_City = "",
		ShipAddress_State = "",
		ShipAddress_PostalCode = "",
		ShipAddress_Country = "",
		ShipAddressNote = "",
		ShipAddressBlock_AttentionTo = "",
		ShipAddressBlock_Line_2 = "",
		ShipAddressBlock_Line_3 = "",
		ShipAddressBlock_Line_4 = "",
		ShipAddressBlock_Line_5 = "",
		Phone = "",
		Alt_Phone = "",
		Fax = "",
		Email = "",
		Email_Cc = "",
		AdditionalAddressLabel = "",
		AdditionalAddressValue = "",
		JobDesc = "",
		JobTypeRefList = "",
		Notes = "",
		Custom_Contact_PointOfContact = "",
		Custom_Contact_PointOfContact_Alt = "",
		Custom_Contact_PaymentTerms = "",
		Custom_Contact_SalesRep = "",
		Custom_Contact_SalesTaxCode = "",
		Custom_Contact_ItemSalesTax = "",
		Custom_Contact_ResaleNumber = "",
		Custom_Contact_AccountNumber = "",
		Custom_Contact_PreferredPaymentMethod = "",
		Custom_Contact_PriceLevel = "",
		Custom_Contact_PreferredDeliveryMethod = "",
		Custom_Contact_ExternalGuid = "",
		Custom_Contact_Currency = "",
	};

	/// <summary>
	/// A row of a hidden query: its text members empty and its lists and address blocks blank, for
	/// the test to fill what the agents read.
	/// </summary>
	private static T Blank<T>() => (T)Blank(typeof(T));

	/// <summary>
	/// Reflective worker behind Blank&lt;T&gt;, also called recursively for nested address-line
	/// objects. It builds the object without a constructor and fills only three kinds of property.
	/// Every other property keeps its zero, false or null default, which is why the `with`
	/// expressions in Database set IsActive, SubTotal and the like explicitly.
	/// </summary>
	private static object Blank(Type Type)
	{
		// GetUninitializedObject skips constructors and field initializers, so required and
		// init-only members get no values of their own. This lets a record with required members
		// be built without naming each one.
		var Value = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(Type);
		// GetProperties() returns only public properties. CanWrite is true for init-only setters
		// as well, so records whose members are all init-only still get filled.
		foreach (var Property in Type.GetProperties().Where(x => x.CanWrite))
		{
			// Matching is on the exact property type. A nullable string is the same runtime type
			// and gets "" too. A default ImmutableArray would throw when enumerated, so list
			// properties get Empty. An EntityShipToAddressLines property gets its own blank object
			// through recursion.
			if (Property.PropertyType == typeof(string))
				Property.SetValue(Value, "");
			else if (Property.PropertyType == typeof(ImmutableArray<Legacy.Extensions.CustomAddressField>))
				Property.SetValue(Value, ImmutableArray<Legacy.Extensions.CustomAddressField>.Empty);
			else if (Property.PropertyType == typeof(Legacy.EntityShipToAddressLines))
				Property.SetValue(Value, Blank(Property.PropertyType));
		}
		// Returns the boxed object; Blank<T> casts it to the record type.
		return Value;
	}

	private static ImmutableArray<Legacy.Extensions.CustomAddressField> Addresses(params (string Name, string Value)[] Items)
		=> [.. Items.Select((x, i) => new Legacy.Extensions.CustomAddressField { Index = i + 1, Name = x.Name, Value = x.Value })];

	/// <summary>
	/// The legacy database with the rows of the T-SQL and hidden queries in place of those queries.
	/// </summary>
	private sealed class Database : Module.Legacy.LegacyDatabase
	{
		/// <summary>
		/// Wraps fixed records as an async sequence. Sources built from it ignore the connection,
		/// type and token the engine passes in.
		/// </summary>
		private static IAsyncEnumerable<T> Rows<T>(params T[] Items) => Items.ToAsyncEnumerable();

		/// <summary>
		/// Finds the record type's non-public static Parser method by reflection and binds it as a
		/// parser factory. It then hands that factory and the SQL text to LegacyParser.ListAsync,
		/// using the connection string and type the engine supplies. Nothing runs until the engine
		/// invokes the returned delegate. A type without a Parser method fails at the
		/// null-forgiving lookup, once the source is built.
		/// </summary>
		private static PolymorphicDatabaseInvokerFunc<T> Parsed<T>(string Query) => (ConnectionString, ConnectionType, Token) => LegacyParser.ListAsync(ConnectionString, ConnectionType,
			typeof(T).GetMethod("Parser", BindingFlags.NonPublic | BindingFlags.Static)!.CreateDelegate<DataReaderParserFactory<T, DataReaderParserContext>>(), Query, Token);

		/// <summary>
		/// Lists the test's sources first and appends the base class's sources after them.
		/// </summary>
		protected override LegacyDatabaseInvokers GetSources()
		{
			// The collection initializer calls Add once for each braced entry; each entry's
			// delegate type fixes the record type it yields. The first entry concatenates the
			// customer and job rows parsed from JobInfo with two vendor records. Those vendor
			// records are built by Entity with EntityType.Vendor, an empty parent and therefore
			// SubLevel 0.
			var Sources = new LegacyDatabaseInvokers
			{
				{ (Connection, Type, Token) => Parsed<Legacy.Entity>("SELECT * FROM JobInfo")(Connection, Type, Token)
					.Concat(Rows(Entity("V1", "Paper Co", "", Legacy.EntityType.Vendor), Entity("V2", "Ink Ltd", "", Legacy.EntityType.Vendor))) },
				{ Parsed<Legacy.SalesRep>("SELECT * FROM SalesRep") },
				// A header row on the bank account for the customer, and a line on the income
				// account for the job.
				{ Parsed<Legacy.Transaction>("SELECT * FROM Line") },
				{ (Connection, Type, Token) => Rows(Blank<Legacy.ContactType>() with { Id = "Customer", Subject = "Customer" }, Blank<Legacy.ContactType>() with { Id = "Supplier", Subject = "Supplier" }) },
				{ (Connection, Type, Token) => Rows(Blank<Legacy.ContactCategoryVendor>() with { Id = "CV1", Subject = "Paper", IsActive = true }, Blank<Legacy.ContactCategoryVendor>() with { Id = "CV2", Subject = "Ink", ParentId = "CV1", SubLevel = 1 }) },
				{ (Connection, Type, Token) => Rows(Blank<Legacy.Customer>() with { Id = "C1", EntityId = "C1", Custom_Contact_SalesTaxCountry = "US", CustomAddresses = Addresses(("Email", "acme@acme.test")) },
					Blank<Legacy.Customer>() with { Id = "C2", EntityId = "C2", Custom_Contact_SalesTaxCountry = "CA", CustomAddresses = Addresses(("Web", "https://bolt.test")) }) },
				{ (Connection, Type, Token) => Rows(Blank<Legacy.Preset_Currency>() with { Id = "USD", Subject = "Dollar", IsActive = true }, Blank<Legacy.Preset_Currency>() with { Id = "CAD", Subject = "Canadian dollar" }) },
				{ (Connection, Type, Token) => Rows(Blank<Legacy.Preset_PaymentMethod>() with { Id = "PM1", Subject = "Cash", IsActive = true }, Blank<Legacy.Preset_PaymentMethod>() with { Id = "PM2", Subject = "Check", IsActive = true }) },
				{ (Connection, Type, Token) => Rows(Blank<Legacy.Preset_ItemTaxCode>() with { Id = "IT1", Subject = "Goods", IsActive = true }, Blank<Legacy.Preset_ItemTaxCode>() with { Id = "IT2", Subject = "Services", IsActive = true }) },
				{ (Connection, Type, Token) => Rows(Blank<Legacy.Preset_BillingRate>() with { Id = "BR1", Subject = "Standard" }, Blank<Legacy.Preset_BillingRate>() with { Id = "BR2", Subject = "Rush" }) },
				{ (Connection, Type, Token) => Rows(Blank<Legacy.Preset_PaymentTerms>() with { Id = "PT1", Subject = "Net 30", IsActive = true }, Blank<Legacy.Preset_PaymentTerms>() with { Id = "PT2", Subject = "Net 60", IsActive = true }) },
				{ (Connection, Type, Token) => Rows(Blank<Legacy.Preset_PreferredDeliveryMethod>() with { Id = "Mail", Subject = "Mail" }, Blank<Legacy.Preset_PreferredDeliveryMethod>() with { Id = "Email", Subject = "Email" }) },
				{ (Connection, Type, Token) => Rows(Blank<Legacy.Preset_Price_Level>() with { Id = "PL1", Subject = "Retail", IsActive = true }, Blank<Legacy.Preset_Price_Level>() with { Id = "PL2", Subject = "Trade", IsActive = true }) },
				{ (Connection, Type, Token) => Rows(Blank<Legacy.Preset_SalesTaxCode>() with { Id = "ST1", Subject = "Tax", IsActive = true }, Blank<Legacy.Preset_SalesTaxCode>() with { Id = "ST2", Subject = "Non", IsActive = true }) },
				{ (Connection, Type, Token) => Rows(Blank<Legacy.EntityShipToAddress>() with { Id = "SA1", Entity_Id = "C1", Phone = "555-0101", Email = "ship@acme.test" },
					Blank<Legacy.EntityShipToAddress>() with { Id = "SA2", Entity_Id = "C2", Phone = "555-0202", Email = "ship@bolt.test" }) },
				{ (Connection, Type, Token) => Rows(Blank<Legacy.Invoice>() with { Id = "I1", InvoiceNumber = "INV-1", CustomerId = "C1", Class_Id = "K1", SubTotal = 100 },
					Blank<Legacy.Invoice>() with { Id = "I2", InvoiceNumber = "INV-2", CustomerId = "J1", Class_Id = "K2", SubTotal = 50, IsPending = true }) },
			};
			// The base sources come after the test's own, so each T-SQL or text-table query that
			// the entries above replace still has its base entry in the list.
			Sources.AddRange(base.GetSources());
			// Returns the combined set to the engine.
			return Sources;
		}
	}

	/// <summary>
	/// Each read of this property builds a new options object passed through
	/// EngineRun.EveryInclude. Two reads therefore give two instances that point at the same SQLite
	/// file through Target_Database.
	/// </summary>
	private Module.MigrationEngineOptions Options => EngineRun.EveryInclude(new Module.MigrationEngineOptions
	{
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
	});

	/// <summary>
	/// One run of the engine feeds every assertion, so a failure early in the method hides the
	/// checks after it.
	/// </summary>
	[Fact]
	public async Task Extract_AccountsCustomersJobsEmployeesAndTransactions()
	{
		// The legacy database reads from the same SQLite file the options name as the target,
		// through a second options instance's Target_Database. The packets land in Store.
		await EngineRun.RunAsync(Options, Store, new RunLog(), new Database { Connection = Options.Target_Database });
		// Opens the store's context; it is disposed at the end of the test.
		using var Context = Store.Connect();

		// The accounts come from the account table, the classes become tags under their parents.
		Assert.Equal([(Frame.PrefixId("chart_of_account", "A1"), "Sales"), (Frame.PrefixId("chart_of_account", "A2"), "Checking")],
			(await Context.DbSet<GlCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).OrderBy(x => x.Id));
		// The tag id is "class," plus the list id, and the reference code is the class name. K2's
		// parentlistid K1 becomes its parent tag. A null parent is mapped to "" so the root
		// compares as a plain string.
		Assert.Equal([("class,K1", "East", ""), ("class,K2", "Boston", "class,K1")],
			(await Context.DbSet<TagPacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.ParentTag.Id ?? "")).OrderBy(x => x.Id));

		// The contact types, the contact subjects (less the one without an id) and the vendor
		// categories are contact categories.
		Assert.Equal([("contact_category,S1", "Retail", ""), ("contact_category,S2", "Wholesale", ""), ("contact_category_vendor,CV1", "Paper", ""),
			("contact_category_vendor,CV2", "Ink", "contact_category_vendor,CV1"), ("contact_type,Customer", "Customer", ""), ("contact_type,Supplier", "Supplier", "")],
			(await Context.DbSet<ContactCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject, x.Final.ParentContactCategory.Id ?? "")).OrderBy(x => x.Id, StringComparer.Ordinal));

		// Customers, the job and the vendors are contacts in the category of their type (a vendor
		// also in its vendor category); only the job, filed under the customer, is a matter, with
		// the customer as its client.
		Assert.Equal(["contact,C1", "contact,C2", "contact,J1", "contact,V1", "contact,V2"], (await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => x.Id).Order());
		// Each customer and the job get one row under contact_type,Customer. Each vendor gets two
		// rows: one for the vendor category named by its tblVendor ContactCategoryVendor_Id (V1 to
		// CV1, V2 to CV2), and one for contact_type,Vendor. That last id is not among the two
		// contact types handed in (Customer and Supplier).
		Assert.Equal([("contact,C1", "contact_type,Customer"), ("contact,C2", "contact_type,Customer"), ("contact,J1", "contact_type,Customer"), ("contact,V1", "contact_category_vendor,CV1"),
			("contact,V1", "contact_type,Vendor"), ("contact,V2", "contact_category_vendor,CV2"), ("contact,V2", "contact_type,Vendor")],
			(await Context.DbSet<ContactCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Participant.Id, x.Final.ContactCategory.Id)).Order());
		// Only J1 has a Parent_ListID, so exactly one matter is expected. Assert.Single fails on
		// zero or several.
		var Matter = Assert.Single(await Context.DbSet<MatterPacket>().ToListAsync());
		// The matter keeps the contact prefix of its source row. Its subject is the job's Name,
		// "Audit 2024", not the FullName "C1:Audit 2024".
		Assert.Equal(("contact,J1", "Audit 2024"), (Matter.Id, Matter.Final.Subject));
		// The matter's only participant is its parent customer C1, taken from J1's Parent_ListID.
		Assert.Equal("contact,C1", Assert.Single(await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).Final.Participant.Id);
		// One parent-child link, C1 to J1. C2 and the vendors have no parent, so they add no link.
		Assert.Equal(("contact,C1", "contact,J1"), Assert.Single((await Context.DbSet<ContactRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Child.Id))));

		// The vendor rows give the vendors' addresses (a vendor's block lines its shipping one); the
		// ship-to rows the customers' phones and e-mail addresses, a customer's own row its copy
		// address and its additional number; the custom address fields (their labels sorted by terms
		// that are not in this repository) social addresses.
		Assert.Equal([("contact,V1", "2 Mill Rd", "Salem"), ("contact,V2", "3 Dock St", "Lynn"), ("salesorder,O1", "1 Main St", "Boston")],
			(await Context.DbSet<PostalAddressPacket>().ToListAsync()).Where(x => x.Final.Location != AddressPacketLocation.Shipping).Select(x => (x.Final.Parent.Id, x.Final.Street1, x.Final.City)).Order());
		// V1's Block_Line_1 "9 Pier Rd" gives its shipping address. V2's NULL block line gives
		// none. O1's ship columns give one, while O2's all-NULL address columns give neither kind.
		// The customers' own address columns are all '' and add nothing to either list.
		Assert.Equal([("contact,V1", "9 Pier Rd"), ("salesorder,O1", "5 Dock Rd")], (await Context.DbSet<PostalAddressPacket>().ToListAsync()).Where(x => x.Final.Location == AddressPacketLocation.Shipping).Select(x => (x.Final.Parent.Id, x.Final.Street1)).Order());
		// C1 gets two numbers: 555-0101 from ship-to row SA1 and 555-0199 from its
		// AdditionalAddressValue. C2 gets only SA2's number, since its additional value is ''.
		Assert.Equal([("contact,C1", "555-0101"), ("contact,C1", "555-0199"), ("contact,C2", "555-0202")], (await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.PhoneNumber)).Order());
		// C1's Email column is '', so only its Email_Cc and its ship-to address appear. An empty
		// text gives no e-mail packet.
		Assert.Equal([("contact,C1", "cc@acme.test"), ("contact,C1", "ship@acme.test"), ("contact,C2", "ship@bolt.test")], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Value)).Order());
		// The custom address fields become aliases whatever their label. V2's field labelled
		// Phone, with value 555-0300, lands here and not among the phone numbers above.
		Assert.Equal([("contact,C1", "acme@acme.test"), ("contact,C2", "https://bolt.test"), ("contact,V1", "paper@co.test"), ("contact,V2", "555-0300")],
			(await Context.DbSet<SocialAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Alias)).Order());

		// The employees are users; their values hang on them.
		Assert.Equal([("employee,E1", "Lee", "Park", "lpark"), ("employee,E2", "Max", "Ode", "mode")],
			(await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Final.FirstName, x.Final.LastName, x.Final.UserName)).OrderBy(x => x.Item1));
		// Each value becomes a tuple of parent id, parent table, definition id and value, listed
		// once so the Contains checks below can search it.
		var Values = (await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Parent.Type, x.Final.CustomFieldDefinition.Id, x.Final.Value)).ToList();
		// The gender value comes from the Employee column Custom_User_Gender and hangs on the user
		// packet.
		Assert.Contains(("employee,E1", MigrationDbContextTables.UserPacket, "mm_usr_User,Gender", "Female"), Values);
		Assert.Contains(("employee,E2", MigrationDbContextTables.UserPacket, "mm_usr_User,Gender", "Male"), Values);
		// C2's sales tax country "CA" comes from the customer record handed to the database, not
		// from JobInfo.
		Assert.Contains(("contact,C2", MigrationDbContextTables.ContactPacket, "mm_cnt_Contact,Sales Tax Country", "CA"), Values);
		// V1's name-on-check "Paper Co" comes from tblVendor's Custom_Contact_NameOnCheck column.
		Assert.Contains(("contact,V1", MigrationDbContextTables.ContactPacket, "mm_cnt_Contact,Name on check", "Paper Co"), Values);
		// C1's account number "AC-7" comes from JobInfo's Custom_Contact_AccountNumber column.
		Assert.Contains(("contact,C1", MigrationDbContextTables.ContactPacket, "mm_cnt_Contact,Account_Number", "AC-7"), Values);
		// An exact count, so mapping one more source column to a custom field changes it even when
		// every Contains above still passes.
		Assert.Equal(17, Values.Count);

		// Each of the fifteen preset lists gives its two choices under its field's definition (the
		// tax codes and sales tax codes share one); the military status list reads the marital
		// status column.
		var Presets = (await Context.DbSet<CustomFieldPresetPacket>().ToListAsync()).ToLookup(x => x.Final.CustomFieldDefinition.Id, x => x.Final.Subject);
		// Fifteen lists with two choices each give 30 presets. Two of the lists share a
		// definition, so the lookup has 14 keys: ToLookup's Count is the number of keys.
		Assert.Equal((14, 30), (Presets.Count, Presets.Sum(x => x.Count())));
		// The choices are sorted before comparing because the store returns rows in no set order.
		Assert.Equal(["Married", "Single"], Presets["mm_usr_User,Military_Service"].Order());
		// The shared definition holds both the preset_tax_code names (Taxable, Exempt) and the
		// handed sales tax code subjects (Tax, Non), giving four entries.
		Assert.Equal(["Exempt", "Non", "Tax", "Taxable"], Presets["mm_cnt_Contact,Sales Tax Code"].Order());
		// Only the definition ids are fetched; the query projects them before ToListAsync.
		var Definitions = await Context.DbSet<CustomFieldDefinitionPacket>().Select(x => x.Id).ToListAsync();
		// Every preset's definition must exist as a definition packet, so no preset points at a
		// missing definition.
		Assert.All(Presets, x => Assert.Contains(x.Key, Definitions));

		// Invoices and sales orders are receivables, each related to its customer (the job's to
		// the matter) and tagged with its class.
		Assert.Equal([("invoice,I1", "INV-1", PacketStatus.Active), ("invoice,I2", "INV-2", PacketStatus.Submitted), ("salesorder,O1", "SO-1", PacketStatus.Completed), ("salesorder,O2", "SO-2", PacketStatus.Active)],
			(await Context.DbSet<ArInvoicePacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Status)).OrderBy(x => x.Id));
		// I2 and O2 name J1 as their customer. J1 became a matter, so they relate to the matter
		// table while keeping the id "contact,J1". I1 and O1 relate to contact C1.
		Assert.Equal([("invoice,I1", "contact,C1", MigrationDbContextTables.ContactPacket), ("invoice,I2", "contact,J1", MigrationDbContextTables.MatterPacket),
			("salesorder,O1", "contact,C1", MigrationDbContextTables.ContactPacket), ("salesorder,O2", "contact,J1", MigrationDbContextTables.MatterPacket)],
			(await Context.DbSet<ArInvoiceRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.ArInvoice.Id, x.Final.RelatedTo.Id, x.Final.RelatedTo.Type)).Order());
		// C2 is tagged K1 through its ClassRef_ListID. C1 and J1 have an empty class, so they get
		// no tag. The invoices and sales orders are tagged through their class ids.
		Assert.Equal([("class,K1", "contact,C2"), ("class,K1", "invoice,I1"), ("class,K1", "salesorder,O1"), ("class,K2", "invoice,I2"), ("class,K2", "salesorder,O2")],
			(await Context.DbSet<TagRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.Tag.Id, x.Final.RelatedTo.Id)).Order());

		// Only the header row makes a ledger transaction; each row makes an activity, under the
		// matter for the job and the contact for the customer, signed by its account's type.
		Assert.Equal(["X1"], (await Context.DbSet<GlTransactionPacket>().ToListAsync()).Select(x => x.Id));
		// The transaction keeps the bare Transaction_Id "X1", while activities use prefixed ids.
		// H1 is on bank account A2 and keeps +100. L1 is on income account A1, and its 250 becomes
		// -250. H1's Entity_Id C1 is a contact; L1's Entity_Id J1 makes a matter the parent.
		Assert.Equal(
			[
				(Frame.PrefixId("transaction", "H1"), 100m, MigrationDbContextTables.ContactPacket, Frame.PrefixId("contact", "C1")),
				(Frame.PrefixId("transaction", "L1"), -250m, MigrationDbContextTables.MatterPacket, Frame.PrefixId("contact", "J1")),
			],
			(await Context.DbSet<GlActivityPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Amount, x.Final.Parent.Type, x.Final.Parent.Id)).OrderBy(x => x.Item1));
	}
}
