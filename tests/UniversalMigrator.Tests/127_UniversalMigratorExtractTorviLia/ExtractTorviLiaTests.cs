/*
 * Builds a temporary SQLite file holding a few legacy tables, runs the TorviLia extraction over it
 * with every include on, and then reads each kind of packet back from the test store to check its
 * ids, links and derived values. The constructor creates and fills the file before each fact runs.
 * Dispose releases the store, clears the pooled connections and deletes the file. MainSchema fixes
 * the schema name to "main". Database lists its in-memory readers and then appends the base
 * class's readers, so the engine draws on both SQL tables and handed-in rows. Each assertion sorts
 * its projected strings ordinally, so it does not depend on the store's order.
 */
using System.Data;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Legacy = UniversalMigrator.Extract.TorviLia.Legacy;
using Module = UniversalMigrator.Extract.TorviLia;

namespace UniversalMigrator.Tests.Extract.TorviLia;

/// <summary>
/// The TorviLia extractor with every include on, over a SQLite database holding the tables whose
/// queries the records give (in the "main" schema): trust accounts, time entries and their
/// descriptions, expense descriptions and templates, standard options, text snippets, trust
/// transactions and trust activity. Rows are handed in place of the readers whose query texts are
/// in tables that are not in this repository (`TextTables.cs`, `LegacyParser.SelectStar` of 375):
/// users and logins, clients and their addresses, mailing lists, vendors, e-mail addresses, custom
/// field types, groups, definitions, assignments, options and matter values, matters, invoices and
/// their details, calendar entries and the chart of accounts; and of the readers SQLite cannot run:
/// matter notes, offices and rate classes (their query is a bare table name). The expenses' query
/// orders by a row value, which SQLite cannot: their parser reads its select list without the order.
/// </summary>
public sealed class ExtractTorviLiaTests : IDisposable
{
	/// <summary>
	/// Each test instance owns its own store, and Dispose releases it.
	/// </summary>
	private readonly TestStore Store = new();
	/// <summary>
	/// The GUID in "N" format adds 32 hex digits without hyphens, so test classes running side by
	/// side never share a database file.
	/// </summary>
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"torvilia-{Guid.NewGuid():N}.sqlite");

	/// <summary>
	/// xUnit constructs the class once per fact, so every fact gets a freshly filled file.
	/// </summary>
	public ExtractTorviLiaTests()
	{
		// With Microsoft.Data.Sqlite's default open mode, opening a path that does not exist
		// creates the file. This connection is disposed when the constructor ends, and the engine
		// later opens its own from the same connection string.
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		// The rows are chosen for the assertions below. The second trust account is marked
		// inactive and names a login that matches no user. Time entries carry minutes (90 becomes
		// 01:30:00), and invoice 0 leaves an entry unbilled while 77 matches a handed-in invoice.
		// Code 5 has two descriptions at display orders 2 and 1, joined as "Drafting the brief".
		// The "OTH" description row is not under "EXP". The matter columns CL1, 001, 1 match the
		// M1 triple of the handed-in rows.
		Command.CommandText = """
			CREATE TABLE TRUSTACC (TRUSTACCT, DESCR2, BANK_ACCT1, BANK_ACCT2, REFERENCE, INACTIVE, UID, DATECHANGED);
			INSERT INTO TRUSTACC VALUES (1, 'Client trust', '111', '222', 'T1', NULL, 'jdoe', 20240315), (2, 'Old trust', '333', NULL, 'T2', 'X', 'nobody', 0);
			CREATE TABLE TIMES (TIMEKEY, MATTER_NO, INVOICE, BILLED, USER_ID, DELETED, CODE_KEY, ACODE, LCODE, ADVANCE_DATE, HOURS, BILLABLE_HOURS, TOTAL_HOURS_ORG, Matter_Country, Matter_Firm, Matter_File);
			INSERT INTO TIMES VALUES
				(10, 'M1', 0, 'Y', 'U1', 'N', 5, NULL, NULL, 20240301, 90, 150, 150, 'CL1', '001', '1'),
				(11, 'M1', 77, 'Y', 'U1', 'N', 6, NULL, NULL, 20240302, 30, 50, 50, 'CL1', '001', '1'),
				(12, 'M1', 0, 'N', 'U1', 'Y', 7, NULL, NULL, 20240303, 60, 100, 100, 'CL1', '001', '1');
			CREATE TABLE CODETIMES (MATTER_NO, CODE_KEY, DISPORDER, DESCR, RelationCode);
			INSERT INTO CODETIMES VALUES ('M1', 5, 2, 'the brief', 1), ('M1', 5, 1, 'Drafting', 2), ('M1', 6, 1, 'Call', 3);
			CREATE TABLE LUPDESC (TAB, COD, DEF, DEL, DES, LAD, LUP, SEC, USR, SPACE);
			INSERT INTO LUPDESC VALUES ('EXP', 31, '', '', 'Courier', 0, 1, '', '', ''), ('EXP', 31, '', '', 'to court', 0, 2, '', '', ''), ('OTH', 33, '', '', 'Skipped', 0, 1, '', '', '');
			CREATE TABLE AMITEM (ATM, AMD, DEL, PPP, COD, LUP, SPACE);
			INSERT INTO AMITEM VALUES ('C1', 'Courier', '', 25, 0, 0, ''), ('P1', 'Photocopies', '', 0.25, 0, 0, '');
			CREATE TABLE WIPEXP (AXP, INV, CLI, MTR, ATM, BIL, USR, SUB, ACT, AOA, AEA, COD, LUP, DAT, SPACE, MVT);
			INSERT INTO WIPEXP VALUES (901, '0', 'CL1', '001', 'C1', 'Y', 'U1', '1', 2, 50, 50, 0, 31, 20240308, '', 0), (902, '78', 'CL2', '002', 'P1', 'Y', 'U1', '2', 40, 10, 10, 0, 0, 20240308, '', 0);
			CREATE TABLE Standard_Option_Def (Type, Code_and_Section, Reference, Subject);
			INSERT INTO Standard_Option_Def VALUES ('O', 'Offices', 'NY', 'New York'), ('O', 'Offices', 'LA', 'Los Angeles');
			CREATE TABLE Text_Snippet (Snippet_Id, User_Name, Code, Snippet);
			INSERT INTO Text_Snippet VALUES (1, 'JDOE', 'asap', 'as soon as possible'), (2, 'asmith', 'fyi', 'for your information');
			CREATE TABLE TrstTrns (TrnsNum, TrnsDate, TrnsRef, TrnsRem, TrnsAmountCheque, TrnsAmountApplied);
			INSERT INTO TrstTrns VALUES (501, 20240310, 'CHQ1', 'Retainer', 1000, 1000), (502, 20240320, 'CHQ2', 'Refund', -200, -200);
			CREATE TABLE "Trust_Account_(by_Transaction)" ("#CASEIDT2#", "#OTHERFIRMTYPE#", "#SUBMTTR#", "#SUBEPARTY#", "#SUBMAT#", "#TRANSACTIONID#", "#TRANSACTIONDATE#", "#FILENOTEINTAKEFILEREF#", "#FILENOTEENTRYDESC#", "#TRANSACTIONTOTAL#", TrTeCellsValue);
			INSERT INTO "Trust_Account_(by_Transaction)" VALUES (1, 0, 'CL1', '001', '1', 501, 20240310, 'CHQ1', 'Retainer', 1000, '1000'), (1, 0, 'CL1', '001', '1', 502, 20240320, 'CHQ2', 'Refund', -200, '800');
			""";
		// Microsoft.Data.Sqlite runs every statement of the script in this one call, in order.
		Command.ExecuteNonQuery();
	}

	/// <summary>
	/// A pooled SQLite connection keeps the file open, so the pools are cleared before the delete,
	/// or the delete could fail while a handle is still held.
	/// </summary>
	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	/// <summary>
	/// The tables stand in SQLite's own schema.
	/// </summary>
	private sealed class MainSchema : Legacy.TorviLiaSchemaDetector
	{
		/// <summary>
		/// "main" is SQLite's name for the primary database of a connection, so queries qualified
		/// by the detected schema read `main`.`TABLE`, as the expense query below does.
		/// </summary>
		protected override Task<string?> GetValueAsync() => Task.FromResult<string?>("main");
	}

	/// <summary>
	/// The legacy database with rows in place of the readers the test's database cannot serve.
	/// </summary>
	private sealed class Database : Legacy.LegacyDatabase
	{
		/// <summary>
		/// Turns a fixed array into an async sequence, so each reader below can list its rows
		/// inline through params.
		/// </summary>
		private static IAsyncEnumerable<T> Rows<T>(params T[] Rows) => Rows.ToAsyncEnumerable();

		/// <summary>
		/// Matter ids in three parts. The Matter and Client helpers use the first two parts as the
		/// client's id, so M1 belongs to client (CL1, 001), which the assertions print as
		/// "Client,CL1,001".
		/// </summary>
		private static readonly (string, string, string) M1 = ("CL1", "001", "1"), M2 = ("CL2", "002", "2");

		/// <summary>
		/// The report name is first and last name joined by a space. Hire date, location "NY" and
		/// department "LIT" are the fields that come back as U1's three custom values, with the
		/// hire date printed in round-trip form at zero offset.
		/// </summary>
		private static Legacy.User User(string Id, string First, string Last, string Category) => new()
		{
			Id = Id, ReferenceCode = Id, FullName_Report = $"{First} {Last}", FullName_Invoice = null, FirstName = First, MiddleInitial = null, LastName = Last, Phone = 5550100, Phone_Extension = null,
			Phone_Fax = null, Custom_User_DateOfBirth = null, Custom_User_Date_Hired = new(2020, 1, 6), Custom_User_DateOfTermination = null, Custom_User_DateOfGraduation = null,
			Custom_User_Location = "NY", Custom_User_Department = "LIT", Custom_User_Information_1 = null, Custom_User_Information_2 = null, Custom_User_Information_3 = null,
			Custom_User_Information_4 = null, Custom_User_Information_5 = null, UserCategoryId = Category,
		};

		/// <summary>
		/// The same attorney fills the originating, billing and responsible roles, while reporting
		/// and other stay null. Each matter therefore yields exactly the three participants
		/// Billing, OriginatingAttorney and ResponsibleAttorney. The matter phone 5550111 is
		/// matched by the "55501" filter applied to matter custom values further down.
		/// </summary>
		private static Legacy.Matter Matter((string, string, string) Id, string Description, string Attorney) => new()
		{
			Id = Id, ClientId = (Id.Item1, Id.Item2), Description = Description, Date_Opened = new(2024, 1, 2), Date_Closed = null, OriginatingAttorney_User_Id = Attorney, BillingAttorney_User_Id = Attorney,
			ResponsibleAttorney_User_Id = Attorney, ReportingAttorney_User_Id = null, OtherAttorney_User_Id = null, CustomMatter_Phone = 5550111, CustomMatter_Fax = null,
			CustomMatter_Phone_International = null, CustomMatter_LastBilledDate = null, CustomMatter_LastReceiptsDate = null, CustomMatter_RateReviewDate = null, CustomMatter_UnknownDate = null, Values = [],
		};

		/// <summary>
		/// An option's id pairs its field with its code, and every option is active. Only the
		/// ACodes and LCodes options come back as activity tags. The user category subjects are
		/// used to print categories by name.
		/// </summary>
		private static Legacy.CustomOptionDefinition Option(string Field, string Code, string Subject) => new() { Id = (Field, Code), Field_Id = Field, ReferenceCode = Code, Subject = Subject, IsActive = true };

		/// <summary>
		/// The client's id is the first two parts of the matter triple. The billing attorney is
		/// null, so a client gets only originating and responsible relations. Both clients share
		/// phone 5550123, which is why C1 and C2 each show it.
		/// </summary>
		private static Legacy.ContactClient Client((string, string, string) Matter, string Name, string Attorney) => new()
		{
			Id = (Matter.Item1, Matter.Item2), Full_Name = Name, Phone = 5550123, Fax = null, OriginatingAttorney_User_Id = Attorney, ResponsibleAttorney_User_Id = Attorney, BillingAttorney_User_Id = null,
			ReportingAttorney_User_Id = null, OtherAttorney_User_Id = null, Values = [],
		};

		/// <summary>
		/// First and last name are the first and last space-separated words: "Kim Lo" gives "Kim"
		/// and "Lo", and an empty name gives two empty strings. IsClient true attaches the address
		/// to the client itself. False with contact "K7" makes the address its own contact, with id
		/// "PostalAddress,42,K7".
		/// </summary>
		private static Legacy.ContactClientPostal Postal((string, string, string) Client, string Contact, long Order, long Id, bool IsClient, string Name, string Street) => new()
		{
			Id = (Client.Item1, Contact, Order, Id, "B"), LookUpKey = Id, IsClient = IsClient, ClientId = (Client.Item1, Client.Item2), ContactPostalId = (Id, Contact), DisplayOrder = Order, FirstName = Name.Split(' ')[0],
			LastName = Name.Split(' ')[^1], FullName = Name, Street_1 = Street, Street_2 = null, Street_3 = null, Street_4 = null, City = "Albany", Region = "NY", Country = "US", Postal = "12207",
			Location = "Business", Phone = 5550199, Fax = null, Phone_International = null,
		};

		/// <summary>
		/// An empty contact marks the list as the client's own. Otherwise the list's parent is
		/// built from the mailing row's own id, not the postal row's id: M2's list lands on
		/// "PostalAddress,62,K7", while its address is "PostalAddress,42,K7".
		/// </summary>
		private static Legacy.ContactClientPostalMailingList Mailing((string, string, string) Client, string Contact, long Id, string Code) => new()
		{
			Id = (Client.Item1, Contact, Id, Code, 1, "B"), IsClient = Contact == "", ClientId = (Client.Item1, Client.Item2), ContactPostalId = (Id, Contact), MailingList_Code = Code, DisplayOrder = 1,
			Created_ByUserId = "JDOE", Created_At = new(2024, 1, 3),
		};

		/// <summary>
		/// Every assignment hangs under the client. The preset kind decides the definition's kind:
		/// User gives mm_usr_User, and StandardOptionDefinition gives mm_cst_CustomFieldPreset, as
		/// the "AF" assertion shows.
		/// </summary>
		private static Legacy.CustomFieldDefinitionAssignment Assignment(string Id, string Subject, Legacy.CustomFieldPresetKind Kind) => new()
		{
			Id = (Id, "Client"), Parent_Type = Legacy.CustomFieldParentType.Client, Parent_Column = "Client", Preset_Kind = Kind, Source_Column = "", Source_Column_Filter = "", DisplayOrder = 1,
			Subject = Subject, Unknown_1 = "", Unknown_2 = "", Unknown_3 = "", DefaultValue = "",
		};

		/// <summary>
		/// A picklist value keeps its lookup code. "SUP" comes back as
		/// "SUP,MatterCustomFieldDefinitionName,CustomFieldDefinitionName,CT1". A date value comes
		/// back as the date at midnight with zero offset.
		/// </summary>
		private static Legacy.MatterCustomFieldValue Value(long Id, (string, string, string) Matter, string Field, Legacy.CustomFieldKind Kind, string Lookup, DateOnly? Date) => new()
		{
			Id = (Field, Id), TabName = "Case", CustomFieldCode = Field, Subject = Field, DisplayOrder = 1, MatterId = Matter, Field_Type = Kind, ValueDate = Date, ValueAmount = null, ValueLookkupFK = Lookup,
			Created_By_UserName = "JDOE", Updated_By_UserName = null, Created_At = null, ValueTextLookupFK = null, Updated_At = null,
		};

		private static Legacy.InvoiceDetail Detail((string, string, string) Matter, long Invoice, long Id, Legacy.TransactionType Type, Legacy.TransactionCategory Category, decimal Amount) => new()
		{
			Id = (Invoice, Id, $"{Type}", $"{Category}"), DisplayOrder = Id, Type = Type, Category = Category, MatterId = Matter, Date = new(2024, 3, 31), Invoice_Id = Invoice, Amount = Amount,
		};

		/// <summary>
		/// Looks up T's non-public static "Parser" method by reflection and binds it as the parser
		/// factory LegacyParser needs, then streams the query through it. A T without a matching
		/// method fails at this lookup or bind, before any query runs.
		/// </summary>
		private static IAsyncEnumerable<T> Select<T>(string Connection, DatabaseConnectionType Type, string Query, CancellationToken Token)
			=> LegacyParser.ListAsync(Connection, Type, typeof(T).GetMethod("Parser", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)!.CreateDelegate<DataReaderParserFactory<T, DataReaderParserContext>>(), Query, Token);

		/// <summary>
		/// The id orders the matter's second, third and first parts, then user, category and 1. The
		/// first rate names user U1 with no category. The second names no user but category "AS",
		/// so its participant comes back as "UserCategory,UserCategory,AS".
		/// </summary>
		private static Legacy.RateClass Rate((string, string, string) Matter, string User, string Category, decimal Rate) => new()
		{
			Id = (Matter.Item2, Matter.Item3, Matter.Item1, User, Category, 1), ClientId = (Matter.Item1, Matter.Item2), MatterId = Matter, IsActive = true, IsMatter = true, IsClient = false,
			User_Id = User, User_Category_Id = Category, EffectiveDate = new(2024, 1, 1), Rate = Rate, FlatAmount = 0,
		};

		/// <summary>
		/// Each invoker receives a connection string, a connection type and a token. The handed-in
		/// readers ignore all three, and only the expense reader passes them on to a real query.
		/// </summary>
		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (_, _, _) => Rows(new Legacy.Username { Id = "U1", User_Name = "JDOE" }, new Legacy.Username { Id = "U2", User_Name = "ASMITH" }) },
				{ (_, _, _) => Rows(User("U1", "John", "Doe", "PT"), User("U2", "Ann", "Smith", "AS")) },
				{ (_, _, _) => Rows(Matter(M1, "Dow v. Roe", "U1"), Matter(M2, "Roe estate", "U2")) },
				{ (_, _, _) => Rows(Client(M1, "Dow Ltd", "U1"), Client(M2, "Roe family", "U2")) },
				{ (_, _, _) => Rows(Postal(M1, "", 1, 41, true, "", "1 Main St"), Postal(M2, "K7", 1, 42, false, "Kim Lo", "9 High St")) },
				{ (_, _, _) => Rows(Mailing(M1, "", 61, "XMAS"), Mailing(M2, "K7", 62, "NEWS")) },
				{ (_, _, _) => Rows(new Legacy.ContactVendor { Id = "V1", Full_Name = "Courier Co", Created_At = new(2023, 5, 1), Custom_Contact_Is1099 = true, Custom_Contact_SSN = "" },
					new Legacy.ContactVendor { Id = "V2", Full_Name = "Print Shop", Created_At = null, Custom_Contact_Is1099 = false, Custom_Contact_SSN = "" }) },
				{ (_, _, _) => Rows(new Legacy.Email_Address { Id = 1, Parent = Legacy.EmailParent.Client, Parent_Id_1 = "CL1", Parent_Id_2 = "001", Address = "office@dow.test" },
					new Legacy.Email_Address { Id = 2, Parent = Legacy.EmailParent.ContactVendor, Parent_Id_1 = "V1", Parent_Id_2 = "", Address = "desk@courier.test" }) },
				{ (_, _, _) => Rows(new Legacy.CustomFieldType { Id = "CT1", Subject = "Court", Kind = Legacy.CustomFieldKind.Picklist }, new Legacy.CustomFieldType { Id = "CT2", Subject = "Filed", Kind = Legacy.CustomFieldKind.Date }) },
				{ (_, _, _) => Rows(new Legacy.CustomFieldGroup { Id = "G1", Subject = "Litigation", DisplayOrder = 1, Created_By_UserName = "JDOE", Updated_By_UserName = "JDOE", Created_At = null, Updated_At = null },
					new Legacy.CustomFieldGroup { Id = "G2", Subject = "Estates", DisplayOrder = 2, Created_By_UserName = "ASMITH", Updated_By_UserName = "ASMITH", Created_At = null, Updated_At = null }) },
				{ (_, _, _) => Rows(new Legacy.CustomFieldDefinition { Id = "CT1", Subject = "Court", IsActive = true, IsRequired = false }, new Legacy.CustomFieldDefinition { Id = "CT2", Subject = "Filed", IsActive = true, IsRequired = true }) },
				{ (_, _, _) => Rows(Assignment("AF1", "Referral", Legacy.CustomFieldPresetKind.User), Assignment("AF2", "Office", Legacy.CustomFieldPresetKind.StandardOptionDefinition)) },
				{ (_, _, _) => Rows(Option(Legacy.CustomOptionDefinitions.ACodes, "A1", "Appear"), Option(Legacy.CustomOptionDefinitions.ACodes, "A2", "Draft"), Option(Legacy.CustomOptionDefinitions.LCodes, "L1", "Case assessment"),
					Option(Legacy.CustomOptionDefinitions.LCodes, "L2", "Discovery"), Option(Legacy.CustomOptionDefinitions.UserCategory, "PT", "Partner"), Option(Legacy.CustomOptionDefinitions.UserCategory, "AS", "Associate"),
					Option(Legacy.CustomOptionDefinitions.UserDepartments, "LIT", "Litigation"), Option(Legacy.CustomOptionDefinitions.UserDepartments, "EST", "Estates"),
					Option(Legacy.CustomOptionDefinitions.MaillingLists, "XMAS", "Holiday cards"), Option(Legacy.CustomOptionDefinitions.MaillingLists, "NEWS", "Newsletter")) },
				{ (_, _, _) => Rows(new Legacy.MatterCustomPreset { Id = ("CT1", "SUP"), CustomField = "CT1", OptionKey = "SUP", Subject = "Supreme", IsActive = true },
					new Legacy.MatterCustomPreset { Id = ("CT1", "DIS"), CustomField = "CT1", OptionKey = "DIS", Subject = "District", IsActive = false }) },
				{ (_, _, _) => Rows(Value(1, M1, "CT1", Legacy.CustomFieldKind.Picklist, "SUP", null), Value(2, M2, "CT2", Legacy.CustomFieldKind.Date, "", new(2024, 2, 1))) },
				{ (_, _, _) => Rows(new Legacy.MatterCustomFieldTextValue { Id = ("N1", 1, 1), StringCode = "N1", ValueKey = 1, DisplayOrder = 1, Value = "Notes" }) },
				{ (_, _, _) => Rows(new Legacy.Invoice { Id = (M1, 77), MatterId = M1, Invoice_Id = 77 }, new Legacy.Invoice { Id = (M2, 78), MatterId = M2, Invoice_Id = 78 }) },
				{ (_, _, _) => Rows(Detail(M1, 77, 1, Legacy.TransactionType.Billing, Legacy.TransactionCategory.Invoice, 500), Detail(M1, 77, 2, Legacy.TransactionType.Receipt, Legacy.TransactionCategory.Receipt, -300),
					Detail(M2, 78, 3, Legacy.TransactionType.Billing, Legacy.TransactionCategory.Invoice, 80)) },
				{ (_, _, _) => Rows(new Legacy.CalendarEntry { Id = "E1", IsAllDay = false, Date_From_1 = new(2024, 3, 4, 9, 0, 0, TimeSpan.Zero), MatterId = M1, UserName = "JDOE" },
					new Legacy.CalendarEntry { Id = "E2", IsAllDay = true, Date_From_1 = new(2024, 3, 5, 0, 0, 0, TimeSpan.Zero), MatterId = M2, UserName = "ASMITH" }) },
				{ (_, _, _) => Rows(new Legacy.ChartOfAccount { Id = (1000, 0, "1000"), ChartOfAccountKind = Legacy.ChartOfAccountKind.Asset, Subject = "Bank", Description = "", IsActive = true, Updated_ByUsername = "JDOE" },
					new Legacy.ChartOfAccount { Id = (4000, 0, "4000"), ChartOfAccountKind = Legacy.ChartOfAccountKind.Income, Subject = "Fees", Description = "", IsActive = true, Updated_ByUsername = "JDOE" }) },
				{ (Connection, Type, Token) => Select<Legacy.ActivityExpense>(Connection, Type, """
					SELECT `AXP`, `INV`, `CLI`, `MTR`, `ATM`, `BIL`, `USR`, `CLI`, `MTR`, `SUB`, `ACT`, `AOA`, `AEA`, `COD`, `LUP`, `DAT`, `SPACE` AS "EXTRA" FROM `main`.`WIPEXP`
					""", Token) },
				{ (_, _, _) => Rows(new Legacy.MatterNote { Id = 1, MatterId = M1, UserId = "U1", CreatedByUserName = "JDOE", Created_At = new(2024, 3, 1), UpdatedByUserName = null, Updated_At = null, Date_Due = null, Completed_At = null, CompletedByUserId = null, Description = "Called court" },
					new Legacy.MatterNote { Id = 2, MatterId = M2, UserId = "U2", CreatedByUserName = "ASMITH", Created_At = new(2024, 3, 2), UpdatedByUserName = null, Updated_At = null, Date_Due = new(2024, 4, 1), Completed_At = null, CompletedByUserId = null, Description = "File probate" }) },
				{ (_, _, _) => Rows(new Legacy.OfficesPreset { Id = "NY", IsArchived = false, Subject = "New York" }, new Legacy.OfficesPreset { Id = "LA", IsArchived = true, Subject = "Los Angeles" }) },
				{ (_, _, _) => Rows(Rate(M1, "U1", "", 300), Rate(M2, "", "AS", 200) with { IsClient = true }) },
			};
			// The base readers, which query the SQL tables, are appended after the handed-in ones.
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	/// <summary>
	/// One fact covers every packet kind, because the whole engine run must happen before anything
	/// can be read back.
	/// </summary>
	[Fact]
	public async Task Extract_EveryKind_FromTheDatabaseAndTheRowsHandedIn()
	{
		// EveryInclude turns on every include of the options. The target database is the temporary
		// SQLite file.
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		});
		// The same detector instance goes both to the database and to the run, so both resolve the
		// same "main" schema.
		var Schema = new MainSchema { Connection = Options.Target_Database };
		// The run writes every packet into Store and must finish before the store is opened for
		// reading.
		await EngineRun.RunAsync(Options, Store, new RunLog(), new Database { Connection = Options.Target_Database, SchemaDetector = Schema }, Schema);

		using var Context = Store.Connect();
		// Loads every packet of T, projects each one to a string and sorts ordinally, so "10…"
		// sorts before "9…" and assertions never depend on store order.
		async Task<List<string>> Rows<T>(Func<Frame<T>, string> Of) where T : Packet, new() => [.. (await Context.DbSet<T>().ToListAsync()).Select(Of).Order(StringComparer.Ordinal)];
		// Maps each user category id to its subject, so participants can be printed as "Partner"
		// rather than an id.
		var Subjects = (await Context.DbSet<UserCategoryPacket>().ToListAsync()).ToDictionary(x => x.Id, x => x.Final.Subject);
		// ToDictionary throws on a duplicate key, so each calendar entry must have exactly one
		// related entity. That entity's id is printed beside the entry's participant.
		var Related = (await Context.DbSet<CalendarEntryRelatedEntityPacket>().ToListAsync()).ToDictionary(x => x.Final.CalendarEntry.Id, x => x.Final.RelatedTo.Id);
		// Like Related, this requires one assignment per rate class. It lets a rate participant be
		// printed under the matter its class is assigned to.
		var Rated = (await Context.DbSet<RateClassAssignedToEntityPacket>().ToListAsync()).ToDictionary(x => x.Final.RateClass.Id, x => x.Final.AssignedTo.Id);
		// Contacts are keyed by kind plus the two client parts, and matters by all three parts
		// joined with commas.
		const string C1 = "Client,CL1,001", C2 = "Client,CL2,002", M1 = "CL1,001,1", M2 = "CL2,002,2";

		// Users under their categories, with their logins; custom values of a user and presets.
		Assert.Equal(["U1 JDOE John Doe", "U2 ASMITH Ann Smith"], await Rows<UserPacket>(x => $"{x.Id} {x.Final.UserName} {x.Final.FullName}"));
		// U1's category code "PT" resolves through Subjects to "Partner", and U2's "AS" to
		// "Associate".
		Assert.Equal(["U1 Partner", "U2 Associate"], await Rows<UserCategoryParticipatingEntityPacket>(x => $"{x.Final.Participant.Id} {Subjects[x.Final.UserCategory.Id]}"));
		// Only U1's values are kept. Department and location point at preset ids, and the hire
		// date is printed in round-trip format with zero offset.
		Assert.Equal(["U1 mm_usr_User,Department UserDepartments,UserDepartments,LIT", "U1 mm_usr_User,Location mm_usr_User,Location,NY", "U1 mm_usr_User,User:Hire_Date 2020-01-06T00:00:00.0000000+00:00"],
			(await Rows<CustomFieldValuePacket>(x => $"{x.Final.Parent.Id} {x.Final.CustomFieldDefinition.Id} {x.Final.Value}")).Where(x => x.StartsWith("U1 ")));
		// Department presets come from the UserDepartments options. Location presets come from the
		// offices, and the archived Los Angeles office gives an Archived preset.
		Assert.Equal([$"mm_usr_User,Department Estates {PacketStatus.Active}", $"mm_usr_User,Department Litigation {PacketStatus.Active}", $"mm_usr_User,Location Los Angeles {PacketStatus.Archived}", $"mm_usr_User,Location New York {PacketStatus.Active}"],
			(await Rows<CustomFieldPresetPacket>(x => $"{x.Final.CustomFieldDefinition.Id} {x.Final.Subject} {x.Final.Status}")).Where(x => x.StartsWith("mm_usr_User")));
		// The snippet ids join id, user name and code. The lower-case "asmith" still reaches U2,
		// so the login lookup here does not depend on case.
		Assert.Equal(["1,JDOE,asap U1", "2,asmith,fyi U2"], await Rows<TextSnippetAssignedToEntityPacket>(x => $"{x.Final.TextSnippet.Id} {x.Final.AssignedTo.Id}"));

		// Clients (with their attorneys, phones, e-mail, addresses and mailing lists), a contact of
		// a client's address, and vendors in their category.
		Assert.Equal([$"{C1} Dow Ltd", $"{C2} Roe family", "PostalAddress,42,K7 Kim Lo", "Vendor,V1 Courier Co", "Vendor,V2 Print Shop"], await Rows<ContactPacket>(x => $"{x.Id} {x.Final.FullName}".TrimEnd() + (x.Final.FullName.Length == 0 ? $" {x.Final.FirstName} {x.Final.LastName}" : "")));
		// No billing attorney is set on the clients, so only two relations come back per client.
		Assert.Equal([$"{C1} OriginatingAttorney U1", $"{C1} ResponsibleAttorney U1", $"{C2} OriginatingAttorney U2", $"{C2} ResponsibleAttorney U2"], await Rows<ContactRelatedEntityPacket>(x => $"{x.Final.Parent.Id} {x.Final.Child.Kind} {x.Final.Child.Id}"));
		// C2 has no address of its own: its only postal row belongs to contact K7.
		Assert.Equal([$"{C1} 1 Main St", "PostalAddress,42,K7 9 High St"], await Rows<PostalAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.Street1}"));
		// C1 shows both its client phone and its address phone. C2 shows only the client phone,
		// and the K7 address contact carries the postal row's phone.
		Assert.Equal([$"{C1} 5550123", $"{C1} 5550199", $"{C2} 5550123", "PostalAddress,42,K7 5550199"], await Rows<PhoneAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.PhoneNumber}"));
		// Each e-mail attaches by its parent kind: Client to the client contact (CL1, 001), and
		// ContactVendor to "Vendor,V1".
		Assert.Equal([$"{C1} office@dow.test", "Vendor,V1 desk@courier.test"], await Rows<EmailAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.Value}"));
		// Mailing lists come back as preset references under their parent. The vendors' 1099 flag
		// comes back as a True or False custom value.
		Assert.Equal([$"{C1} MaillingLists,MaillingLists,XMAS", "PostalAddress,62,K7 MaillingLists,MaillingLists,NEWS", "Vendor,V1 True", "Vendor,V2 False"],
			(await Rows<CustomFieldValuePacket>(x => $"{x.Final.Parent.Id} {x.Final.Value}")).Where(x => x.StartsWith("Client") || x.StartsWith("PostalAddress") || x.StartsWith("Vendor")));
		// Every vendor joins the vendor contact category, and the clients and postal contacts do
		// not.
		Assert.Equal(["Vendor,V1", "Vendor,V2"], await Rows<ContactCategoryParticipatingEntityPacket>(x => x.Final.Participant.Id));
		// Only the assignment definitions are kept, by their "AF" id prefix.
		Assert.Equal(["AF1,Client mm_usr_User Referral", "AF2,Client mm_cst_CustomFieldPreset Office"], (await Rows<CustomFieldDefinitionPacket>(x => $"{x.Id} {x.Final.Kind} {x.Final.Subject}")).Where(x => x.StartsWith("AF")));

		// Matters under their clients with their attorneys, notes, custom values and presets.
		Assert.Equal([$"{M1} Dow v. Roe {C1}", $"{M2} Roe estate {C2}"], await Rows<MatterPacket>(x => $"{x.Id} {x.Final.Subject} {x.Final.ClientContact.Id}"));
		// The billing participant is given the role "Billing", while the other two keep their
		// attorney role names.
		Assert.Equal([$"{M1} Billing U1", $"{M1} OriginatingAttorney U1", $"{M1} ResponsibleAttorney U1", $"{M2} Billing U2", $"{M2} OriginatingAttorney U2", $"{M2} ResponsibleAttorney U2"],
			await Rows<MatterParticipatingEntityPacket>(x => $"{x.Final.Matter.Id} {x.Final.Participant.Role} {x.Final.Participant.Id}"));
		// Each note attaches to its matter, with its description taken as text.
		Assert.Equal([$"{M1} Called court", $"{M2} File probate"], await Rows<NotePacket>(x => $"{x.Final.Parent.Id} {x.Final.Description.Text}"));
		// Only matter values are kept: their parents start with "CL", whereas client parents start
		// with "Client". Values holding "55501", which the matter phone would match, are dropped.
		Assert.Equal([$"{M1} SUP,MatterCustomFieldDefinitionName,CustomFieldDefinitionName,CT1", $"{M2} 2024-02-01T00:00:00.0000000+00:00"],
			(await Rows<CustomFieldValuePacket>(x => $"{x.Final.Parent.Id} {x.Final.Value}")).Where(x => x.StartsWith("CL") && x.Contains("55501") == false));
		// Both CT1 presets come back, including the inactive "District" one.
		Assert.Equal(["District", "Supreme"], (await Rows<CustomFieldPresetPacket>(x => $"{x.Final.CustomFieldDefinition.Id} {x.Final.Subject}")).Where(x => x.Contains(",CT1 ")).Select(x => x.Split(' ')[1]));
		// Each entry's user comes from its user name: "JDOE" becomes U1 and "ASMITH" becomes U2.
		Assert.Equal(["E1 " + M1 + " U1", "E2 " + M2 + " U2"], await Rows<CalendarEntryParticipatingEntityPacket>(x => $"{x.Final.CalendarEntry.Id} {Related[x.Final.CalendarEntry.Id]} {x.Final.Participant.Id}"));

		// Billing: invoices of their matters with their receipts, time (descriptions joined in
		// order), expenses and their templates, activity codes and rate classes.
		Assert.Equal([$"{M1},77 500 200", $"{M2},78 80 80"], await Rows<ArInvoicePacket>(x => $"{x.Id} {x.Final.Total.Override:0} {x.Final.Outstanding.Override:0}"));
		// The receipt line of -300 on invoice 77 becomes a positive 300 allocated to that invoice.
		// 500 billed less 300 leaves the 200 outstanding checked just above, while invoice 78 has
		// no receipt and keeps its 80.
		Assert.Equal([$"77,2,Receipt,Receipt {M1},77 300"], await Rows<ArPaymentAllocationPacket>(x => $"{x.Final.ArInvoicePayment.Id} {x.Final.ArInvoice.Id} {x.Final.Amount:0}"));
		// The payment id comes from the receipt's invoice detail id.
		Assert.Equal(["77,2,Receipt,Receipt 300"], await Rows<ArPaymentPacket>(x => $"{x.Id} {x.Final.Amount:0}"));
		// Entry 10 has invoice 0, so its invoice is "Unknown", and its two descriptions joined in
		// display order give "Drafting the brief". Entry 11 points at invoice 77 of M1. Entry 12
		// comes out with an empty invoice and description, so the selector joins three spaces,
		// which Replace shrinks to two. The expected string removes its " 00:00:00" piece to reach
		// the same two spaces.
		Assert.Equal([$"10,10,M1 Unknown Drafting the brief 01:30:00", $"11,11,M1 {M1},77 Call 00:30:00", $"12,12,M1  00:00:00 01:00:00".Replace(" 00:00:00", "")],
			await Rows<TimeActivityPacket>(x => $"{x.Id} {x.Final.ArInvoice.Id} {x.Final.Description} {x.Final.Duration}".Replace("  ", " ")));
		// A time entry flagged DELETED is a deleted packet; the others are not.
		Assert.Equal([$"10,10,M1 {PacketStatus.Unknown}", $"11,11,M1 {PacketStatus.Unknown}", $"12,12,M1 {PacketStatus.Deleted}"], await Rows<TimeActivityPacket>(x => $"{x.Id} {x.Final.Status}"));
		// An expense's description is looked up under its matter code (MTR), which is no code of the
		// expense descriptions (AME, EXP): it stays empty.
		Assert.Equal([$"{M1} Unknown C1, .  50", $"{M2} {M2},78 P1, .  10"], await Rows<ExpenseActivityPacket>(x => $"{x.Final.Parent.Id} {x.Final.ArInvoice.Id} {x.Final.ExpenseActivityTemplate.Id} {x.Final.Description} {x.Final.Total.Override:0}"));
		// The unit price PPP becomes the template total: 25 prints as 25.00 and 0.25 as 0.25.
		Assert.Equal(["C1, . Courier 25.00", "P1, . Photocopies 0.25"], await Rows<ExpenseActivityTemplatePacket>(x => $"{x.Id} {x.Final.Description} {x.Final.Total.Override:0.00}"));
		// Only the ACodes and LCodes options become activity tags. Category, department and
		// mailing list options do not.
		Assert.Equal(["ACodes,ACodes,A1 Appear", "ACodes,ACodes,A2 Draft", "LCodes,LCodes,L1 Case assessment", "LCodes,LCodes,L2 Discovery"], await Rows<ActivityTagPacket>(x => $"{x.Id} {x.Final.Subject}"));
		// A rate class of both a matter and a client is assigned to the matter.
		Assert.Equal([$"{MigrationDbContextTables.MatterPacket} {M1}", $"{MigrationDbContextTables.MatterPacket} {M2}"], await Rows<RateClassAssignedToEntityPacket>(x => $"{x.Final.AssignedTo.Type} {x.Final.AssignedTo.Id}"));
		// M1's class names user U1 at 300. M2's class names no user, so its participant is the
		// category AS at 200. Both are printed under the matter from Rated.
		Assert.Equal([$"{M1} U1 300", $"{M2} UserCategory,UserCategory,AS 200"], await Rows<RateClassParticipatingEntityPacket>(x => $"{Rated[x.Final.RateClass.Id]} {x.Final.Participant.Id} {x.Final.HourlyRate:0}"));

		// Accounts (an inactive one, and one changed by an unknown login, which gives no user), the
		// chart of accounts, and trust transactions with their activity on the matter.
		Assert.Equal([$"1 T1 Client trust {PacketStatus.Active} U1", $"2 T2 Old trust {PacketStatus.Inactive} "], await Rows<GlBankAccountPacket>(x => $"{x.Id} {x.Final.ReferenceCode} {x.Final.Description} {x.Final.Status} {x.Final.Created.By.Id}"));
		// An account's id joins the three parts of its chart id, and its kind comes from the chart
		// kind.
		Assert.Equal(["1000,0,1000 Asset Bank", "4000,0,4000 Income Fees"], await Rows<GlCategoryPacket>(x => $"{x.Id} {x.Final.Kind} {x.Final.Subject}"));
		// Each trust transaction keeps its number as id, with the cheque reference and remark.
		Assert.Equal(["501 CHQ1 Retainer", "502 CHQ2 Refund"], await Rows<GlTransactionPacket>(x => $"{x.Id} {x.Final.ReferenceCode} {x.Final.Description}"));
		// The activity's parent is the matter built from the case columns CL1, 001, 1. Its amount
		// is the transaction total, 1000 and -200, not the running value column.
		Assert.Equal([$"501 {M1} 1000", $"502 {M1} -200"], await Rows<GlActivityPacket>(x => $"{x.Final.GlTransaction.Id} {x.Final.Parent.Id} {x.Final.Amount:0}"));
	}
}
