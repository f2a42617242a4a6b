/*
 * Runs the whole extraction engine once against a temporary SQLite file and checks the packets it
 * leaves in the test store. The constructor seeds the tables that the extractor can query on
 * SQLite. The nested Database supplies fixed rows for every other reader, then adds the base
 * invokers. The single test reads each packet table back through a context on the store. Most
 * fixtures come as a pair, the second row derived from the first with a `with` expression, so that
 * one row takes the common path and the other an edge case such as deleted, blank, inactive or
 * unbilled.
 */
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using Framework;
using JalravelAgents = UniversalMigrator.Extract.Jalravel;
using Legacy = UniversalMigrator.Extract.PracticeEvolve.Legacy;
using Module = UniversalMigrator.Extract.PracticeEvolve;

namespace UniversalMigrator.Tests.Extract.PracticeEvolveLegacy;

/// <summary>
/// The PracticeEvolve extractor over a SQLite database holding the tables whose queries and columns
/// are in this repository and run on SQLite: the Jalravel links, the document packets, the property
/// definitions and values and the rate sets. The other readers' queries or columns are in text
/// tables that are not in this repository (clients, matters, suppliers, roles, work items, ...) or
/// are written for SQL Server (`[dbo]`, `dbo.`, `Storage.` schemas, `with (nolock)`: accounts,
/// addresses, entities, invoices and their items and allocations, labels, users, task entry types),
/// so their rows are handed to the legacy database in place of those queries.
/// </summary>
public sealed class ExtractPracticeEvolveTests : IDisposable
{
	/// <summary>
	/// xUnit builds a new instance of the class for each test, so this store and the database file
	/// below are never shared between tests.
	/// </summary>
	private readonly TestStore Store = new();
	/// <summary>
	/// Gives a unique file name under the temp folder; the `N` format writes the GUID as 32 hex
	/// digits without hyphens.
	/// </summary>
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"practiceevolve-{Guid.NewGuid():N}.sqlite");

	public ExtractPracticeEvolveTests()
	{
		// Opening a connection to a path that does not exist creates the file, which is how the
		// source database comes into being.
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		// The tables are declared without column types, which SQLite allows, so each value keeps
		// the type it was inserted with; the dotted names are plain identifiers inside the quotes.
		// The Jalravel rows use the types 'client' and 'EMPLOYEE' plus one unknown type. The test
		// expects the first two to give values on client 3's contact and on employee 7's user,
		// despite their differing case, and the third to give none.
		Command.CommandText = """
			CREATE TABLE JalravelMap (Id, InternalId, InternalType, JalravelId, UniqueId, CreatedOn, CreatedBy, LastUpdatedOn, LastUpdatedBy);
			INSERT INTO JalravelMap VALUES
				(1, 3, 'client', 30, 'u1', '2024-01-02', 'abell', '2024-01-03', 'abell'),
				(2, 7, 'EMPLOYEE', 70, 'u2', '2024-01-02', 'abell', '2024-01-03', 'abell'),
				(3, 9, 'Widget', 90, 'u3', '2024-01-02', 'abell', '2024-01-03', 'abell');
			CREATE TABLE DocumentPacket (Id, IsDeleted, Client_Id, Matter_Id, ReferenceCode, Subject, Description, Location, UniqueId, CreatedOn, CreatedBy, LastUpdatedOn, LastUpdatedBy);
			INSERT INTO DocumentPacket VALUES
				(140, 0, 3, 5, 'B-1', 'Deeds', 'Title deeds', 'Safe', NULL, '2024-01-02', 'abell', NULL, NULL),
				(141, 0, 3, 0, 'B-2', 'Wills', 'Original will', 'Vault', NULL, '2024-01-02', 'abell', NULL, NULL);
			CREATE TABLE PropertyDefinition ("PropertyDefinition.id_pydef", "PropertyDefinition.id_parent_pydef", "PropertyDefinition.propnum_pydef", "PropertyDefinition.label_pydef",
				"PropertyDefinition.description_pydef", "PropertyDefinition.proptype_id_pydef", "PropertyDefinition.data_type_pydef", "PropertyDefinition.picklist_pydef", "PropertyDefinition.UniqueId",
				"PropertyDefinition.created_date_pydef", "PropertyDefinition.last_updated_date_pydef", "PropertyDefinition.created_by_pydef", "PropertyDefinition.last_updated_by_pydef");
			INSERT INTO PropertyDefinition VALUES
				(9, 0, 'P9', 'Practice area', 'Area of law', 1, 0, 1, NULL, '2024-01-02', NULL, 'abell', NULL),
				(10, 0, 'P10', 'Shoe size', 'Size', 3, 1, 0, NULL, '2024-01-02', NULL, 'abell', NULL);
			CREATE TABLE PropertyValue ("PropertyValue.id_pyval", "PropertyValue.id_pydef", "PropertyValue.id_parent_pyval", "PropertyValue.value_pyval", "PropertyValue.label_pyval",
				"PropertyValue.description_pyval", "PropertyValue.string_value_pyval", "PropertyValue.date_value_pyval", "PropertyValue.boolean_value_pyval", "PropertyValue.decimal_value_pyval",
				"PropertyValue.number_value_pyval", "PropertyValue.UniqueId", "PropertyValue.created_date_pyval", "PropertyValue.last_updated_date_pyval", "PropertyValue.created_by_pyval", "PropertyValue.last_updated_by_pyval");
			INSERT INTO PropertyValue VALUES
				(20, 9, 0, 'Family law', 'Family law', 'Families', NULL, NULL, 0, 0, 0, NULL, '2024-01-02', NULL, 'abell', NULL),
				(21, 9, 0, 'Crime', 'Crime', 'Criminal law', NULL, NULL, 0, 0, 0, NULL, '2024-01-02', NULL, 'abell', NULL);
			CREATE TABLE RateSet ("RateSet.id_ratst", "RateSet.description_ratst", "RateSet.IsDeleted", "RateSet.active_ratst", "RateSet.UniqueId",
				"RateSet.created_date_ratst", "RateSet.last_updated_date_ratst", "RateSet.created_by_ratst", "RateSet.last_updated_by_ratst");
			INSERT INTO RateSet VALUES (230, 'Standard', 0, 1, NULL, '2024-01-02', NULL, 'abell', NULL), (231, 'Old', 0, 0, NULL, '2024-01-02', NULL, 'abell', NULL);
			""";
		// One command runs every statement of the script. The second document packet has Matter_Id
		// 0, and the test expects its folder on client 3's contact, so 0 counts as no matter.
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		// Pooled connections keep the file open after their using blocks close them; clearing the
		// pools first lets File.Delete remove it.
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	/// <summary>
	/// Serves as the creation date of every fixture row, and as the issue date of the first
	/// invoice, which is due thirty days later.
	/// </summary>
	private static readonly DateTime Day = new(2024, 1, 2);

	/// <summary>
	/// The legacy database with the rows whose queries cannot run here in place of those queries.
	/// </summary>
	private sealed class Database : Module.LegacyDatabase
	{
		/// <summary>A row and a second one made from it.</summary>
		private static IAsyncEnumerable<T> Rows<T>(T First, Func<T, T> Second) => new[] { First, Second(First) }.ToAsyncEnumerable();

		/// <summary>
		/// Each invoker ignores its connection, type and token arguments and yields two fixed rows,
		/// so none of these reads touch the SQLite file.
		/// </summary>
		protected override LegacyDatabaseInvokers GetSources()
		{
			// Entity 40 is a person linked to user 11; its copy, entity 41, is a company with no
			// user and blank personal names. Contact names are expected from the nick name for the
			// person and the company name for the company. User first names come from the linked
			// entity: user 11 and employee 7 (entity 40) get entity 40's first name, while user
			// 12, with no entity, and employee 8 (entity 41) get an empty string.
			var Entity = new Legacy.Entity
			{
				Id = 40, Kind = Legacy.EntityKind.Person, Prefix = "Ms", FirstName = "Ann", MiddleName = "", LastName = "Bell", CompanyName = "", CompanyNumber = "", CompanyType = "",
				NickName = "Ann Bell", IsDeleted = false, UserId = 11, Initials = "AB", ReferenceCode = "E-40", ExternalId = "",
				UniqueId = null, Created_At = Day, Created_By_UserName = "abell", Updated_At = null, Updated_By_UserName = null,
			};
			// Client 3 is on entity 40 and its copy, client 4, on entity 41. Every client row
			// therefore lands on an entity's contact: client numbers, property values and notes
			// become values of Entity(40) and Entity(41).
			var Client = new Legacy.Client
			{
				Id = 3, EntityId = 40, Notes = "Prefers email", IsDeleted = false, ClientNumber = "C-3",
				UniqueId = null, Created_At = Day, Created_By_UserName = "abell", Updated_At = null, Updated_By_UserName = null,
			};
			// Employee 7 is active on entity 40. The copy, employee 8, is inactive on entity 41,
			// which the test expects as an Inactive user with a blank first name.
			var Employee = new Legacy.Employee
			{
				Id = 7, EntityId = 40, IsDeleted = false, IsActive = true, Title = "Partner", EmployeeNumber = "7", ExternalId = "", DepartmentName = "Law", RateSetId = 230,
				UniqueId = null, Created_At = Day, Created_By_UserName = "abell", Updated_At = null, Updated_By_UserName = null,
			};
			// Matter 5 belongs to client 3, so its client contact is Entity(40). Its copy, matter
			// 6, belongs to client 4 and has a blank client reference and external id, so only
			// matter 5 is expected to give the REF-5 and X-5 values.
			var Matter = new Legacy.Matter
			{
				Id = 5, ClientId = 3, Status = Legacy.MatterStatus.InProgress, IsDeleted = false, ReferenceCode = "M-5", Subject = "Bell divorce", Description = "", ClientReference = "REF-5", ExternalId = "X-5",
				UniqueId = null, Created_At = Day, Created_By_UserName = "abell", Updated_At = null, Updated_By_UserName = null,
			};
			// Invoice 170 totals 110. Both ledger rows below point at it, the debit of 110 and the
			// copy's credit of 10, so 110 − 10 = 100 is expected outstanding. The copy, invoice
			// 171, is a draft on matter 6 with no ledger rows, so it is expected with 0
			// outstanding.
			var Invoice = new Legacy.Invoice
			{
				Id = 170, Issued_At = Day, Due_At = Day.AddDays(30), ReferenceCode = "I-170", Subject = "January", Description = "", MatterId = 5, BillingContactEntityId = 40,
				Status = Legacy.InvoiceStatus.Issued, CancelDate = null, Amount_Total = 110, Amount_Retained = 0,
				UniqueId = null, Created_At = Day, Created_By_UserName = "abell", Updated_At = null, Updated_By_UserName = null,
			};
			// Item 190 is a fee linked to work entry 200. It is expected as the time activity,
			// with its id taken from the invoice item, matter 5 from the work entry and a one-hour
			// duration. The copy, item 191, is the disbursement line for disbursement 131 on
			// invoice 171.
			var Item = new Legacy.InvoiceItem
			{
				Id = 190, InvoiceId = 170, Type = Legacy.InvoiceItemType.Fee, Subject = "Attendance", Description = "", Units = 1, UnitsPrice = 100, Tax = 10, Total_Override = null,
				ReferenceDate = Day, ReferenceCode = "II-190", WorkItemEntryId = 200, DisbursementId = null, DisplayOrder = 1,
				UniqueId = null, Created_At = Day, Created_By_UserName = "abell", Updated_At = null, Updated_By_UserName = null,
			};
			// Work entry 200 is billed, so it is expected only through item 190. The copy, 201, is
			// an unbilled entry without duration on matter 6 by employee 8, with two units at 30
			// making its total of 60.
			var Work = new Legacy.WorkItemEntry
			{
				Id = 200, MatterId = 5, EmployeeId = 7, TaskEntryTypeId = 210, IsDeleted = false, Type = Legacy.WorkItemEntryType.TimedFee, Status = Legacy.WorkItemEntryStatus.Finalized,
				Billable = Legacy.BillableType.Billed, Date = Day, ReferenceCode = "", Subject = "Attendance", Description = "", Units = 1, Duration = TimeSpan.FromHours(1), Rate = 100, Tax = 10, Total = 100, Total_Override = null,
				UniqueId = null, Created_At = Day, Created_By_UserName = "abell", Updated_At = null, Updated_By_UserName = null,
			};
			// Disbursement 130 is billable but not billed, so it is expected as an expense of its
			// own: total 20 plus tax 2 gives 22. Disbursement 131 is billed, so its expense comes
			// from item 191 instead: one unit at 50 plus tax 5 gives 55. That expense is placed on
			// invoice 171's matter 6, although the copied disbursement keeps matter 5.
			var Disbursement = new Legacy.Disbursement
			{
				Id = 130, DisbursementGroupId = 1, DisbursementCategoryId = 120, MatterId = 5, SupplierId = 260, GlBankAccountId = 1, Type = Legacy.DisbursementType.IncurredDisbursement,
				Billable = Legacy.BillableType.Billable, Date = Day, ReferenceCode = "D-130", Description = "Courier", Units = 1, Total = 20, Tax = 2,
				UniqueId = null, Created_At = Day, Created_By_UserName = "abell", Updated_At = null, Updated_By_UserName = null,
			};
			// Type 210 is live and its copy, 211, deleted. Both are expected as time and fee
			// templates, and their expansions as text snippets, with the deleted one marked
			// Deleted on the time template.
			var EntryType = new Legacy.TaskEntryType
			{
				Id = 210, Subject = "Attendance", Description = "Attending the client", Snippet = "att", Expansion = "Attending on you", IsDeleted = false,
				UniqueId = null, Created_At = Day, Created_By_UserName = "abell", Updated_At = null, Updated_By_UserName = null,
			};
			// Supplier 260 sits on entity 41, so its note and bank code are expected on
			// Entity(41). The copy, 261, is deleted with blank fields and is expected to add no
			// note.
			var Supplier = new Legacy.Supplier
			{
				Id = 260, EntityId = 41, BsbCode = "062-000", AccountNumber = "1234", AccountName = "Dow", FinancialInstitution = "CBA", Notes = "Pays late", IsDeleted = false,
				ReferenceCode = "S-260", TaxFileNumber = "", ExternalId = "", BusinessType = "",
				UniqueId = null, Created_At = Day, Created_By_UserName = "abell", Updated_At = null, Updated_By_UserName = null,
			};
			// For client associates, the client's contact takes the forward name and the associate
			// the reverse: associate 80 gives Spouse of on Entity(40) and Spouse on Entity(41).
			// Employee links through type 71 run the other way, with the client's contact taking
			// Client and the employee's user Acts for. Associate 81 has no type, so its name
			// Friend becomes the parent's role and the child's role is blank.
			var Association = new Legacy.AssociationType
			{
				Id = 70, ForwardName = "Spouse of", ReverseName = "Spouse", Category = "", Description = "", IsInternal = false,
				UniqueId = null, Created_At = Day, Created_By_UserName = "abell", Updated_At = null, Updated_By_UserName = null,
			};
			var Sources = new LegacyDatabaseInvokers
			{
				{ (Connection, Type, Token) => Rows(new Legacy.Account
				{
					Id = 1, Subject = "Trust", AccountCategtoryId = 1, BankName = "CBA", BankBsb = "062", BankAccountNumber = "1111", BankAccountName = "Firm trust", IsDeleted = false, Description = "",
					UniqueId = null, Created_At = Day, Created_By_UserName = "abell", Updated_At = null, Updated_By_UserName = null,
				}, x => x with { Id = 2, Subject = "Office", BankAccountNumber = "2222" }) },
				{ (Connection, Type, Token) => Rows(new Legacy.AccountCategory { Id = 1, Subject = "Trust accounts", UniqueId = null, Created_At = Day, Created_By_UserName = "abell", Updated_At = null, Updated_By_UserName = null }, x => x with { Id = 2, Subject = "Operating accounts" }) },
				{ (Connection, Type, Token) => Rows(new Legacy.Addresses
				{
					Id = 60, EntityId = 40, AttentionTo = "", Streets = ["1 Main St"], City = "Sydney", Region = "NSW", Country = "AU", PostalCode = "2000",
					UniqueId = null, Created_At = Day, Created_By_UserName = "abell", Updated_At = null, Updated_By_UserName = null,
				}, x => x with { Id = 61, EntityId = 41, Streets = ["2 High St"], City = "Perth" }) },
				{ (Connection, Type, Token) => Rows(Association, x => x with { Id = 71, ForwardName = "Acts for", ReverseName = "Client" }) },
				{ (Connection, Type, Token) => Rows(Entity, x => x with { Id = 41, Kind = Legacy.EntityKind.Company, FirstName = "", LastName = "", CompanyName = "Dow Ltd", NickName = "", UserId = null }) },
				// The second client is deleted and its note blank: the note is left out.
				{ (Connection, Type, Token) => Rows(Client, x => x with { Id = 4, EntityId = 41, Notes = "", IsDeleted = true, ClientNumber = "C-4" }) },
				{ (Connection, Type, Token) => Rows(new Legacy.ClientAssociate
				{
					Id = 80, ClientId = 3, EntityId = 41, AssociationTypeId = 70, AssociationName = "", Description = "",
					UniqueId = null, Created_At = Day, Created_By_UserName = "abell", Updated_At = null, Updated_By_UserName = null,
				}, x => x with { Id = 81, ClientId = 4, EntityId = 40, AssociationTypeId = null, AssociationName = "Friend" }) },
				{ (Connection, Type, Token) => Rows(new Legacy.ClientLabel { Id = 90, ClientId = 3, LabelId = 100, UniqueId = null, Created_At = Day, Created_By_UserName = "abell", Updated_At = null, Updated_By_UserName = null }, x => x with { Id = 91, ClientId = 4, LabelId = 101 }) },
				{ (Connection, Type, Token) => Rows(new Legacy.Label { Id = 100, Subject = "VIP", Description = "", IsDeleted = false, Type = Legacy.LabelType.Client, UniqueId = null, Created_At = Day, Created_By_UserName = "abell", Updated_At = null, Updated_By_UserName = null }, x => x with { Id = 101, Subject = "Slow payer" }) },
				{ (Connection, Type, Token) => Rows(new Legacy.ClientPropertyValue
				{
					Id = 50, ClientId = 3, PropertyId = 10, Value = "", StringValue = null, DateTimeValue = null, BooleanValue = null, DecimalValue = null, LongValue = 9,
					UniqueId = null, Created_At = Day, Created_By_UserName = "abell", Updated_At = null, Updated_By_UserName = null,
				}, x => x with { Id = 51, ClientId = 4, LongValue = 11 }) },
				{ (Connection, Type, Token) => Rows(new Legacy.Contact
				{
					Id = 110, EntityId = 40, Subject = "Email", Value = "ann@bell.test", IsPrimary = true,
					UniqueId = null, Created_At = Day, Created_By_UserName = "abell", Updated_At = null, Updated_By_UserName = null,
				}, x => x with { Id = 111, EntityId = 41, Subject = "Phone", Value = "555-0100" }) },
				// The second disbursement is billed: it comes as its invoice item only.
				{ (Connection, Type, Token) => Rows(Disbursement, x => x with { Id = 131, DisbursementCategoryId = 121, Billable = Legacy.BillableType.Billed, Total = 50, Tax = 5 }) },
				{ (Connection, Type, Token) => Rows(new Legacy.DisbursementCategory { Id = 120, ReferenceCode = "CR", Subject = "Courier", Description = "", IsDeleted = false, UniqueId = null, Created_At = Day, Created_By_UserName = "abell", Updated_At = null, Updated_By_UserName = null }, x => x with { Id = 121, ReferenceCode = "SF", Subject = "Search fees" }) },
				{ (Connection, Type, Token) => Rows(Employee, x => x with { Id = 8, EntityId = 41, Title = "Clerk", IsActive = false }) },
				{ (Connection, Type, Token) => Rows(new Legacy.EmployeeClient { Id = 150, ClientId = 3, EmployeeId = 7, AssociationTypeId = 71, UniqueId = null, Created_At = Day, Created_By_UserName = "abell", Updated_At = null, Updated_By_UserName = null }, x => x with { Id = 151, ClientId = 4, EmployeeId = 8 }) },
				{ (Connection, Type, Token) => Rows(new Legacy.EmployeeMatter { Id = 160, MatterId = 5, EmployeeId = 7, AssociationTypeId = 71, UniqueId = null, Created_At = Day, Created_By_UserName = "abell", Updated_At = null, Updated_By_UserName = null }, x => x with { Id = 161, MatterId = 6, EmployeeId = 8 }) },
				{ (Connection, Type, Token) => Rows(Invoice, x => x with { Id = 171, MatterId = 6, BillingContactEntityId = 41, Status = Legacy.InvoiceStatus.Draft, ReferenceCode = "I-171", Amount_Total = 55 }) },
				{ (Connection, Type, Token) => Rows(new Legacy.InvoiceAllocation
				{
					Id = 195, LedgerEntryId = 180, InvoiceId = 170, Type = Legacy.InvoiceAllocationType.Payment, ItemType = Legacy.InvoiceItemType.Fee, Amount = 10, Tax = 1,
					UniqueId = null, Created_At = Day, Created_By_UserName = "abell", Updated_At = null, Updated_By_UserName = null,
				}, x => x with { Id = 196, InvoiceId = 171 }) },
				{ (Connection, Type, Token) => Rows(Item, x => x with { Id = 191, InvoiceId = 171, Type = Legacy.InvoiceItemType.Disbursement, Subject = "Search", WorkItemEntryId = null, DisbursementId = 131, UnitsPrice = 50, Tax = 5, ReferenceCode = "II-191" }) },
				// Invoice 170 is owed 110 less a payment of 10.
				{ (Connection, Type, Token) => Rows(new Legacy.LedgerEntry
				{
					Id = 180, LedgerId = 1, TransactionId = null, DisbursementSetId = null, JournalEntryId = null, InvoiceId = 170, Date = Day, IsDebit = true, IsReversal = false, Amount = 110, Subject = "",
					UniqueId = null, Created_At = Day, Created_By_UserName = "abell", Updated_At = null, Updated_By_UserName = null,
				}, x => x with { Id = 181, IsDebit = false, Amount = 10 }) },
				{ (Connection, Type, Token) => Rows(Matter, x => x with { Id = 6, ClientId = 4, Status = Legacy.MatterStatus.Completed, ReferenceCode = "M-6", Subject = "Dow lease", ClientReference = "", ExternalId = "" }) },
				{ (Connection, Type, Token) => Rows(new Legacy.MatterAssociate
				{
					Id = 220, EntityId = 41, MatterId = 5, ParticipantTypeId = null, ParticipantType = "Other side", Description = "",
					UniqueId = null, Created_At = Day, Created_By_UserName = "abell", Updated_At = null, Updated_By_UserName = null,
				}, x => x with { Id = 221, EntityId = 40, MatterId = 6, ParticipantTypeId = 70, ParticipantType = "" }) },
				{ (Connection, Type, Token) => Rows(new Legacy.MatterPropertyValue
				{
					Id = 30, MatterId = 5, PropertyId = 9, Value = "", StringValue = "Family law", DateTimeValue = null, BooleanValue = null, DecimalValue = null, LongValue = null,
					UniqueId = null, Created_At = Day, Created_By_UserName = "abell", Updated_At = null, Updated_By_UserName = null,
				}, x => x with { Id = 31, MatterId = 6, StringValue = "Crime" }) },
				{ (Connection, Type, Token) => Rows(new Legacy.Role { Id = 240, Subject = "Partners", Description = "", UniqueId = null, Created_At = Day, Created_By_UserName = "abell", Updated_At = null, Updated_By_UserName = null }, x => x with { Id = 241, Subject = "Clerks" }) },
				{ (Connection, Type, Token) => Rows(Supplier, x => x with { Id = 261, EntityId = 40, Notes = "", IsDeleted = true, BsbCode = "", AccountNumber = "", AccountName = "", FinancialInstitution = "", ReferenceCode = "S-261" }) },
				{ (Connection, Type, Token) => Rows(EntryType, x => x with { Id = 211, Subject = "Letter", Snippet = "ltr", Expansion = "We write", IsDeleted = true }) },
				{ (Connection, Type, Token) => Rows(new Legacy.User { Id = 11, UserName = "abell", Email = "ann@firm.test", IsActive = true, IsDeleted = false, UniqueId = null, Created_At = null, Created_By_UserName = null, Updated_At = null, Updated_By_UserName = null }, x => x with { Id = 12, UserName = "cray", Email = "cy@firm.test", IsActive = false }) },
				{ (Connection, Type, Token) => Rows(new Legacy.UserRole { Id = 250, UserId = 11, RoleId = 240, UniqueId = null, Created_At = Day, Created_By_UserName = "abell", Updated_At = null, Updated_By_UserName = null }, x => x with { Id = 251, UserId = 12, RoleId = 241 }) },
				// The second entry is unbilled and has no duration: a fee.
				{ (Connection, Type, Token) => Rows(Work, x => x with { Id = 201, MatterId = 6, EmployeeId = 8, TaskEntryTypeId = 211, Billable = Legacy.BillableType.Billable, Duration = null, Units = 2, Rate = 30, Tax = 0, Total = 60 }) },
			};
			// The base invokers follow these. For readers without an entry here they query the
			// SQLite file, and that is how the Jalravel, document packet, property and rate set
			// tables are read.
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	[Fact]
	public async Task Extract_EveryKind()
	{
		// Every include the options offer is switched on, so only kinds without a switch come out
		// empty below. The SQLite settings also become the Database's connection in the next call.
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		});

		// The run is awaited to completion before the store is opened, so every assertion sees the
		// finished output.
		await EngineRun.RunAsync(Options, Store, new ListLogger(), new Database { Connection = Options.Target_Database });

		using var Context = Store.Connect();
		// Reads a whole packet table; the assertions sort or filter what comes back and never
		// depend on the order of the rows.
		async Task<List<Frame<T>>> All<T>() where T : Packet, new() => await Context.DbSet<T>().ToListAsync();
		// These helpers turn legacy ids into the destination ids the extractor uses, so the
		// expected values follow the same scheme without spelling it out.
		string Entity(long Id) => Module.AgentExtensions.GetEntityId(Id);
		string Matter(long Id) => Module.AgentExtensions.GetMatterId(Id);
		// Users and employees share this id scheme: user 11 becomes Employee(11) and employee 7
		// Employee(7). Four users are expected, two from each source, and only those from the
		// users table carry a user name.
		string Employee(long Id) => Module.AgentExtensions.GetEmployeeId(Id);

		// Each account's bank account number is expected as its reference code; the copy changes
		// only the id, subject and number.
		Assert.Equal([("1", "Trust", "1111"), ("2", "Office", "2222")], (await All<GlBankAccountPacket>()).Select(x => (x.Id, x.Final.Subject, x.Final.ReferenceCode)).Order());
		Assert.Equal([("1", "Trust accounts"), ("2", "Operating accounts")], (await All<GlCategoryPacket>()).Select(x => (x.Id, x.Final.Subject)).Order());
		// The addresses hang on entities 40 and 41, so their parents are those entities' contacts.
		Assert.Equal([("60", Entity(40), "Sydney"), ("61", Entity(41), "Perth")], (await All<PostalAddressPacket>()).Select(x => (x.Id, x.Final.Parent.Id, x.Final.City)).Order());

		// A person takes their nick name, a company its company name; the entity's user gives the
		// user's names.
		Assert.Equal([(Entity(40), ContactPacketKind.Person, "Ann Bell"), (Entity(41), ContactPacketKind.Organization, "Dow Ltd")], (await All<ContactPacket>()).Select(x => (x.Id, x.Final.Kind, x.Final.FullName)).Order());
		// Only contact 110 has the subject Email and only 111 the subject Phone, so each kind
		// yields one address, on entity 40 and entity 41 respectively.
		Assert.Equal([("ann@bell.test", Entity(40))], (await All<EmailAddressPacket>()).Select(x => (x.Final.Value, x.Final.Parent.Id)));
		Assert.Equal([("555-0100", Entity(41))], (await All<PhoneAddressPacket>()).Select(x => (x.Final.PhoneNumber, x.Final.Parent.Id)));

		// A client's note stands on the contact of its entity; the deleted client's blank note makes
		// none. The supplier's note does the same.
		Assert.Equal([(Entity(40), "Prefers email"), (Entity(41), "Pays late")], (await All<NotePacket>()).Select(x => (x.Final.Parent.Id, x.Final.Description.Text)).Order());
		// Labels are told apart from the other contact categories by their id prefix; client
		// labels 90 and 91 bring in labels 100 and 101.
		var Categories = await All<ContactCategoryPacket>();
		Assert.Equal(["Slow payer", "VIP"], Categories.Where(x => x.Id.StartsWith(Module.DestinationValues.Prefix.Label)).Select(x => x.Final.Subject).Order());
		Assert.Equal(6, (await All<ContactCategoryParticipatingEntityPacket>()).Count);
		Assert.Equal([(Entity(40), Employee(7), "Client", "Acts for"), (Entity(40), Entity(41), "Spouse of", "Spouse"), (Entity(41), Employee(8), "Client", "Acts for"), (Entity(41), Entity(40), "Friend", "")],
			(await All<ContactRelatedEntityPacket>()).Select(x => (x.Final.Parent.Id, x.Final.Child.Id, x.Final.Parent.Role, x.Final.Child.Role)).Order());

		// Users come from the users and from the employees, each with the names of its entity.
		Assert.Equal([(Employee(11), "abell", "Ann", PacketStatus.OK), (Employee(12), "cray", "", PacketStatus.Inactive), (Employee(7), "", "Ann", PacketStatus.OK), (Employee(8), "", "", PacketStatus.Inactive)],
			(await All<UserPacket>()).Select(x => (x.Id, x.Final.UserName, x.Final.FirstName, x.Final.Status)).Order());
		// Roles 240 and 241 become user categories; the two user roles put user 11 in Partners and
		// user 12 in Clerks, which gives two participations.
		Assert.Equal(["Clerks", "Partners"], (await All<UserCategoryPacket>()).Select(x => x.Final.Subject).Order());
		Assert.Equal(2, (await All<UserCategoryParticipatingEntityPacket>()).Count);
		// Rate set 230 is active and 231 is not, so Standard stays OK and Old becomes Inactive.
		Assert.Equal([("Old", PacketStatus.Inactive), ("Standard", PacketStatus.OK)], (await All<RateClassPacket>()).Select(x => (x.Final.Subject, x.Final.Status)).Order());

		// The matter's practice area is the pick list value that its practice area property names.
		var Matters = (await All<MatterPacket>()).OrderBy(x => x.Id).ToList();
		// Matter 5's value for property 9 is the string Family law, which matches the text of
		// property value 20, so its practice area is GetPropertyValueId(20); matter 6's Crime
		// matches value 21.
		Assert.Equal([(Matter(5), Entity(40), Module.AgentExtensions.GetPropertyValueId(20)), (Matter(6), Entity(41), Module.AgentExtensions.GetPropertyValueId(21))],
			Matters.Select(x => (x.Id, x.Final.ClientContact.Id, x.Final.PracticeArea.Id)));
		// The two pick list values of property 9 also make the practice areas.
		Assert.Equal(["Crime", "Family law"], (await All<PracticeAreaPacket>()).Select(x => x.Final.Subject).Order());
		// Employee links through type 71 take its forward name, Acts for. Associate 220 has no
		// type, so its free-text ParticipantType gives Other side. Associate 221 has type 70, so
		// its role is that type's forward name, Spouse of, and its blank ParticipantType is not
		// used.
		Assert.Equal([(Matter(5), Employee(7), "Acts for"), (Matter(5), Entity(41), "Other side"), (Matter(6), Employee(8), "Acts for"), (Matter(6), Entity(40), "Spouse of")],
			(await All<MatterParticipatingEntityPacket>()).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id, x.Final.Participant.Role)).Order());

		// Custom fields: the property definitions and their pick list values, the client, supplier and
		// matter values, and the Jalravel ids.
		Assert.Contains(await All<CustomFieldDefinitionPacket>(), x => x.Id == Module.AgentExtensions.GetPropertyId(9) && x.Final.Kind == MigrationDbContextTables.CustomFieldPresetPacket);
		Assert.Contains(await All<CustomFieldDefinitionPacket>(), x => x.Id == Module.AgentExtensions.GetPropertyId(10) && x.Final.Kind == CustomFieldDefinitionPacketKind.Integer && x.Final.Parent.Type == MigrationDbContextTables.ContactPacket);
		// Property values 20 and 21 are also expected as the presets of the pick list field.
		Assert.Equal(["Crime", "Family law"], (await All<CustomFieldPresetPacket>()).Select(x => x.Final.Subject).Order());
		var Values = await All<CustomFieldValuePacket>();
		// Client 3's long value 9 and client 4's 11 for property 10 come out as text, on the
		// contacts of entities 40 and 41.
		Assert.Equal([(Entity(40), "9"), (Entity(41), "11")], Values.Where(x => x.Final.CustomFieldDefinition.Id == Module.AgentExtensions.GetPropertyId(10)).Select(x => (x.Final.Parent.Id, x.Final.Value)).Order());
		// Matter values of the pick list property hold the preset's id rather than the text, so
		// Family law becomes GetPropertyValueId(20).
		Assert.Equal([(Matter(5), Module.AgentExtensions.GetPropertyValueId(20)), (Matter(6), Module.AgentExtensions.GetPropertyValueId(21))],
			Values.Where(x => x.Final.CustomFieldDefinition.Id == Module.AgentExtensions.GetPropertyId(9)).Select(x => (x.Final.Parent.Id, x.Final.Value)).Order());
		// Client numbers become values carrying the client's status, so deleted client 4 gives a
		// Deleted value.
		Assert.Equal([("C-3", PacketStatus.OK), ("C-4", PacketStatus.Deleted)], Values.Where(x => x.Final.Value is "C-3" or "C-4").Select(x => (x.Final.Value, x.Final.Status)).Order());
		// Supplier 260's bank code becomes a value on its entity's contact, Entity(41).
		Assert.Contains(Values, x => x.Final.Parent.Id == Entity(41) && x.Final.Value == "062-000");
		// Matter 5's client reference and external id each become a value. The `is "REF-5" or
		// "X-5"` pattern is one operand of `&&`, so the filter also requires a matter parent.
		Assert.Equal([(Matter(5), "REF-5", PacketStatus.OK), (Matter(5), "X-5", PacketStatus.OK)], Values.Where(x => x.Final.Parent.Type == MigrationDbContextTables.MatterPacket && x.Final.Value is "REF-5" or "X-5").Select(x => (x.Final.Parent.Id, x.Final.Value, x.Final.Status)).Order());
		// The client's Jalravel id is a value of the client's contact, the employee's of its user;
		// the link of an unknown type makes none.
		Assert.Equal([(Employee(7), JalravelAgents.AgentExtensions.GetUserId(70)), (Entity(40), JalravelAgents.AgentExtensions.GetClientId(30))],
			Values.Where(x => x.Id.StartsWith(Module.DestinationValues.Prefix.JalravelMap)).Select(x => (x.Final.Parent.Id, x.Final.Value)).Order());

		// Invoices with their contact and matter, the outstanding amount from the ledger.
		Assert.Equal([("I-170", PacketStatus.Active, 100m), ("I-171", PacketStatus.Draft, 0m)], (await All<ArInvoicePacket>()).Select(x => (x.Final.ReferenceCode, x.Final.Status, x.Final.Outstanding.Override)).Order());
		// Two invoices, each expected with a contact link and a matter link, give four related
		// entities: invoice 170 to Entity(40) and Matter(5), and invoice 171 to Entity(41) and
		// Matter(6).
		Assert.Equal(4, (await All<ArInvoiceRelatedEntityPacket>()).Count);
		// The allocations are read, but the options offer no switch for payment allocations.
		Assert.Empty(await All<ArPaymentAllocationPacket>());

		// Activities: the billed time entry through its invoice item, the billed disbursement
		// likewise, the unbilled disbursement and the unbilled fee on their own.
		Assert.Equal([(Module.AgentExtensions.GetInvoiceItemId(190), Matter(5), Module.AgentExtensions.GetInvoiceId(170), TimeSpan.FromHours(1))],
			(await All<TimeActivityPacket>()).Select(x => (x.Id, x.Final.Parent.Id, x.Final.ArInvoice.Id, x.Final.Duration)));
		Assert.Equal([(Module.AgentExtensions.GetDisbursementId(130), Matter(5), 22m), (Module.AgentExtensions.GetInvoiceItemId(191), Matter(6), 55m)],
			(await All<ExpenseActivityPacket>()).Select(x => (x.Id, x.Final.Parent.Id, x.Final.Total.Override)).Order());
		// Only entry 201 is expected here: entry 200 is billed and appears as the time activity
		// through item 190.
		Assert.Equal([(Module.AgentExtensions.GetWorkItemEntryId(201), Matter(6), Employee(8))], (await All<FeeActivityPacket>()).Select(x => (x.Id, x.Final.Parent.Id, x.Final.User.Id)));
		// Both disbursement categories become expense templates, whether their disbursement is
		// billed or not.
		Assert.Equal(["Courier", "Search fees"], (await All<ExpenseActivityTemplatePacket>()).Select(x => x.Final.Subject).Order());
		// Type 211 is deleted, and the time template keeps that as a Deleted status.
		Assert.Equal([("Attendance", PacketStatus.OK), ("Letter", PacketStatus.Deleted)], (await All<TimeActivityTemplatePacket>()).Select(x => (x.Final.Subject, x.Final.Status)).Order());
		Assert.Equal(["Attendance", "Letter"], (await All<FeeActivityTemplatePacket>()).Select(x => x.Final.Subject).Order());
		// The options offer no switch for calendar entry categories, so the task entry types make none.
		Assert.Empty(await All<CalendarEntryCategoryPacket>());
		// Text snippets carry each task entry type's Expansion, not its Snippet or Subject,
		// including the deleted type's.
		Assert.Equal(["Attending on you", "We write"], (await All<TextSnippetPacket>()).Select(x => x.Final.Description).Order());

		// A document packet stands on its matter, or on its client's contact where it has none.
		Assert.Equal([("Deeds", Matter(5)), ("Wills", Entity(40))], (await All<PhysicalFolderPacket>()).Select(x => (x.Final.Subject, x.Final.Parent.Id)).Order());
	}
}
