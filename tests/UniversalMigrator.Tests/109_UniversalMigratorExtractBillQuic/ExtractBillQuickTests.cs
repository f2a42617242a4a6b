/*
 * Runs the whole extraction engine against a temporary SQLite file and checks, one packet kind at
 * a time, what it writes to the test store. The constructor seeds the tables the module reads with
 * real SQL. The nested Database subclass registers fixed in-memory rows for every other legacy
 * source, then appends the base class's sources. The single test runs the engine, opens the store
 * and compares sorted one-line projections of each packet kind, where each id is built from a
 * table.column prefix and the source id. Dispose must clear the SQLite pools before it deletes the
 * file.
 */
using System.Data;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Extract.BillQuick.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.BillQuick;
using Legacy = UniversalMigrator.Extract.BillQuick.Legacy;

namespace UniversalMigrator.Tests.Extract.BillQuick;

/// <summary>
/// The BillQuick extractor over a SQLite database. The presets, the custom field definitions and
/// the invoices and payments are read through their own queries (whose column and table names sit
/// in text tables that are not in this repository and give their own names here). The other
/// queries or their column names are in such text tables too (the client query is SQL Server's
/// own), so the database hands those rows in place of their readers. The accounts and their types
/// are read through their own parsers from their queries' select lists, where a name whose text
/// is hidden (the id, the inactive flag) gives its own.
/// </summary>
public sealed class ExtractBillQuickTests : IDisposable
{
	/// <summary>
	/// A fresh store per test instance. xUnit builds a new class instance for each test, so every
	/// run writes into its own store, and Dispose releases it.
	/// </summary>
	private readonly TestStore Store = new();
	/// <summary>
	/// A GUID in the name keeps parallel runs on separate databases. The same path is both what the
	/// constructor seeds and the Target_Database the engine and the Database subclass connect to.
	/// </summary>
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"billquick-{Guid.NewGuid():N}.sqlite");

	public ExtractBillQuickTests()
	{
		// Microsoft.Data.Sqlite creates a missing file when it opens, so this connection both
		// creates the database and seeds it.
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		// Columns have no declared types, so SQLite keeps each literal's own type: quoted ids stay
		// text and amounts stay integers. PAY1 shares matter M1 and reference 1001 with INV1,
		// which is why INV1 is expected to owe 500 − 300 = 200, while INV2 has no payment and owes
		// its full 200. Account 2 names account 1 as parent and is flagged inactive; type AT2 is
		// inactive and has no modified date.
		Command.CommandText = """
			CREATE TABLE Event_QuickReferenceTables (BillingTypeDescription, InvoiceTypeDescription, StatementTypeDescription);
			INSERT INTO Event_QuickReferenceTables VALUES ('Hourly', 'Standard', 'Detailed'), ('Fixed', 'Summary', 'Brief');
			CREATE TABLE CustomField1 (ID, "TABLE", FIELD, TYPE, SUBJECT, UPDATED_AT);
			INSERT INTO CustomField1 VALUES ('1', 'Client', 'Other1', 'String', 'Referral', NULL), ('2', 'Employee', 'Other1', 'Date', 'Birthday', NULL);
			CREATE TABLE INVOICE (CBILLCID, CTRANSID, CMATTERID, CCLIENTID, TTRANSDATE, NAMOUNT, NPAID, CREFERENCECODE, CMEMO1, CMEMO2,
				CUSTOM_INVOICE_OTHER1, CUSTOM_INVOICE_OTHER2, CUSTOM_INVOICE_OTHER3, CUSTOM_INVOICE_OTHER5, CUSTOM_INVOICE_OTHER6, DTTM_CHG_LTIME);
			INSERT INTO INVOICE VALUES ('INV1', '', 'M1', 'C1', '2024-03-01', 500, 0, '1001', '{\rtf1 Thanks}', '{\rtf1 Thanks}', 'Rush', '', '', '', '', NULL),
				('INV2', '', 'M2', 'C2', '2024-03-02', 200, 0, '1002', '', '', '', '', '', '', '', NULL),
				('PAY1', 'R1', 'M1', 'C1', '2024-03-05', 0, 300, '1001', '', '', '', '', '', '', '', NULL);
			CREATE TABLE coa (Id, name, coa_type, coa_parent, coa_description, Coa_IsInactive, last_modified_date);
			INSERT INTO coa VALUES ('1', 'Cash', 'AT1', NULL, 'Till', 0, '2024-05-01'), ('2', 'Petty cash', 'AT1', '1', '', 1, NULL);
			CREATE TABLE coa_type (coa_type, coa_description, Coa_Type_Inactive, last_modified_date);
			INSERT INTO coa_type VALUES ('AT1', 'Assets', 0, '2024-05-02'), ('AT2', 'Liabilities', 1, NULL);
			""";
		// A single ExecuteNonQuery runs the whole multi-statement script, statement by statement.
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		// Pooled connections from the constructor and the engine would otherwise keep the file
		// open, so the pools are cleared before File.Delete.
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	/// <summary>
	/// A row of T with every text blank, to be filled with `with`.
	/// </summary>
	private static T Row<T>(string Id) where T : LegacyBase
	{
		// The true argument lets Activator use a nonpublic parameterless constructor. Activator
		// throws if T has no parameterless constructor at all.
		var Row = (T)Activator.CreateInstance(typeof(T), true)!;
		// Only writable string properties are touched. Id gets the argument and every other string
		// becomes empty rather than null, so an unset text field reaches the extractor as blank.
		// Non-string properties keep their defaults, such as false flags and zero amounts.
		foreach (var Property in typeof(T).GetProperties().Where(x => x.PropertyType == typeof(string) && x.CanWrite))
			Property.SetValue(Row, Property.Name == nameof(LegacyBase.Id) ? Id : "");
		return Row;
	}

	/// <summary>
	/// Wraps text in a minimal RTF group: Rtf("Filed") gives {\rtf1 Filed}. The note assertions
	/// expect only the trimmed inner text back.
	/// </summary>
	private static string Rtf(string Text) => $@"{{\rtf1 {Text}}}";

	/// <summary>
	/// Supplies the rows the test's expectations are built from. It registers fixed rows for the
	/// sources that SQLite cannot serve, then adds the base sources.
	/// </summary>
	private sealed class Database : Module.LegacyDatabase
	{
		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers();
			// Registers a reader for T that ignores the connection, type and token and replays the
			// given rows as an async sequence. T is inferred from the arguments, so each call
			// covers exactly one legacy record type.
			void Add<T>(params T[] Rows) => Sources.Add<T>((Connection, Type, Token) => Rows.ToAsyncEnumerable());
			// E7 sets Status to Active. E8 leaves Status at its default, which the test expects to
			// come out as an inactive user. Both memos are RTF, so each yields a note.
			Add(Row<User>("E7") with { Status = UserStatus.Active, FirstName = "Ann", LastName = "Lee", Email = "ann@firm.test", Memo = Rtf("Partner"), Custom_User_BillRate = 200 },
				Row<User>("E8") with { FirstName = "Bob", LastName = "Ray", Memo = Rtf("Retired") });
			Add(Row<UserCategory>("A") with { Subject = "Partners" }, Row<UserCategory>("B") with { Subject = "Retired", IsInactive = true });
			// The inactive membership of E8 in group B is still expected as a participant link.
			Add(Row<UserCategoryDetail>("1") with { GroupId = "A", MemberId = "E7" }, Row<UserCategoryDetail>("2") with { GroupId = "B", MemberId = "E8", IsInactive = true });
			Add(Row<FeeSchedule>("F1") with { Subject = "Standard", Status = FeeScheduleStatus.Active }, Row<FeeSchedule>("F2") with { Subject = "Old" });
			// Each fee schedule is expected to yield two rate classes, Cost and Standard, with ids
			// such as Cost,FeeSchedule,F1. Each detail yields one rate per class, so D2's unset
			// StandardRate is expected as a Standard rate of 0.
			Add(Row<FeeScheduleDetail>("D1") with { FeeScheduleId = "F1", UserId = "E7", StandardRate = 200, CostRate = 100 }, Row<FeeScheduleDetail>("D2") with { FeeScheduleId = "F2", UserId = "E8", CostRate = 50 });
			// C1 has no first or last name and is expected as an organization; C2 has both and is
			// expected as an individual. C1's term, currency and Other1 feed the presets and
			// custom field values. C2's blank fee schedule gives it no rate classes.
			Add(Row<Legacy.Client>("C1") with { Status = ClientStatus.Active, FullName = "Acme Ltd", Phone_Main = "555-0100", Email = "info@acme.test", WebAddress = "acme.test", Street1 = "1 Main St", City = "Austin", Memo = Rtf("Pays late"),
					FeeScheduleId = "F1", Custom_Contact_PaymentTerm_Id = "T1", Custom_Contact_Currency_Id = "USD", Custom_Contact_Other1 = "Friend" },
				Row<Legacy.Client>("C2") with { Status = ClientStatus.Inactive, FullName = "Bo Ray", FirstName = "Bo", LastName = "Ray", Memo = Rtf("Moved away") });
			// K1 has a work phone with an extension and also a home phone; the test expects the
			// extension on the work number only. K2 has an address but no phone or email.
			Add(Row<ClientContact>("K1") with { ClientId = "C1", FirstName = "Cy", LastName = "Dow", Phone_Work = "555-0110", Phone_WorkExtension = "12", Phone_Home = "555-0111", Email = "cy@acme.test", Memo = Rtf("Buyer") },
				Row<ClientContact>("K2") with { ClientId = "C2", FirstName = "Eve", LastName = "Poe", Street1 = "2 Oak St", City = "Dallas", Memo = Rtf("Seller") });
			Add(Row<ContactCategory>("G1") with { Subject = "VIP" }, Row<ContactCategory>("G2") with { Subject = "Leads" });
			Add(Row<ContactCategoryDetail>("1") with { GroupId = "G1", MemberId = "C1" }, Row<ContactCategoryDetail>("2") with { GroupId = "G2", MemberId = "C2" });
			Add(Row<Currency>("USD") with { ReferenceCode = "USD", Subject = "Dollar" }, Row<Currency>("EUR") with { ReferenceCode = "EUR", Subject = "Euro" });
			// Terms and currencies are each expected twice among the presets, once for clients and
			// once for matters. That gives Dollar, Euro, Net 10 and Net 30 two entries each.
			Add(Row<Terms>("T1") with { Subject = "Net 30", GraceDays = 30 }, Row<Terms>("T2") with { Subject = "Net 10", GraceDays = 10 });
			// M1 carries every preset id (term, currency, invoice, statement and billing type), so
			// each becomes a custom field value. M2 is Completed, which the test expects as
			// Archived, and its F2 schedule gives it F2's two rate classes.
			Add(Row<Legacy.Matter>("M1") with { ClientId = "C1", UserId = "E7", FeeScheduleId = "F1", Status = MatterStatus.Active, ReferenceCode = "M-1", Description = "Lease", Memo = Rtf("Filed"), Street1 = "1 Main St", City = "Austin",
					Custom_Matter_PaymentTermId = "T1", Custom_Matter_CurrencyId = "USD", Custom_Matter_InvoiceTypeId = "Standard", Custom_Matter_StatementTypeId = "Detailed", Custom_Matter_BillingTypeId = "Hourly", Custom_Matter_Other1 = "Court" },
				Row<Legacy.Matter>("M2") with { ClientId = "C2", UserId = "E8", FeeScheduleId = "F2", Status = MatterStatus.Completed, ReferenceCode = "M-2", Description = "Will", Memo = Rtf("Signed") });
			Add(Row<MatterCategory>("MC1") with { Subject = "Litigation" }, Row<MatterCategory>("MC2") with { Subject = "Corporate" });
			// M2's inactive membership in MC2 is expected with status Deleted, while the category
			// itself is still extracted.
			Add(Row<MatterCategoryDetail>("1") with { GroupId = "MC1", MemberId = "M1" }, Row<MatterCategoryDetail>("2") with { GroupId = "MC2", MemberId = "M2", IsInactive = true });
			// Custom_Ofice_Other1 becomes a value whose definition id starts with Company and has
			// no definition packet. O1's phone and O2's city are expected as Company-prefixed
			// addresses.
			Add(Row<Office>("O1") with { Description = "Main office", Phone = "555-0199", Custom_Ofice_Other1 = "HQ" }, Row<Office>("O2") with { Description = "Branch", Street_1 = "2 Oak St", City = "Dallas" });
			// The queries' own select lists through the records' own parsers.
			void Select<T>(string Query) => Sources.Add<T>((Connection, Type, Token) => LegacyParser.ListAsync(Connection, Type,
				typeof(T).GetMethod("Parser", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)!.CreateDelegate<DataReaderParserFactory<T, DataReaderParserContext>>(), Query, Token));
			// Select looks up each record's nonpublic static Parser by reflection and binds it as
			// the parser factory, so the record's real column mapping runs against SQLite. The
			// cast hands coa_parent over as an integer, and a NULL stays NULL for the root
			// account. Account 2's parent is expected as account 1, and account 1's as its type's
			// category.
			Select<ChartOfAccount>("SELECT [Id],[name],[coa_type],cast([coa_parent] AS int) coa_parent,[coa_description],[Coa_IsInactive],[last_modified_date] FROM coa");
			// Account types become GL categories. AT2's inactive flag is expected as Inactive, and
			// its NULL modified date gives an empty date.
			Select<ChartOfAccountCategory>("SELECT [coa_type],[coa_description],[Coa_Type_Inactive],[last_modified_date] FROM coa_type");
			// The test expects the sub code joined with a hyphen, D and 01 giving D-01. TT2 has no
			// sub code and stays R.
			Add(Row<TimeEntryTemplate>("TT1") with { Subject = "Drafting", ReferenceCode = "D", ReferenceCodeSub = "01" }, Row<TimeEntryTemplate>("TT2") with { Subject = "Review", ReferenceCode = "R" });
			// XT2's IsInactive flag is expected to come out as an Archived template; XT1 stays
			// Active.
			Add(Row<ExpenseEntryTemplate>("XT1") with { Subject = "Courier", ReferenceCode = "C", Amount = 12.5m }, Row<ExpenseEntryTemplate>("XT2") with { Subject = "Copies", ReferenceCode = "P", IsInactive = true });
			// A time entry without a matter (the harmless mistake) stands under none.
			Add(Row<TimeEntry>("TE1") with { TimeKeeperId = "E7", MatterId = "M1", TemplateId = "TT1", TransactionId = "INV1", Description = "Drafted lease", DurationBilledHours = TimeSpan.FromHours(1.5), RateBill = 200, Custom_TimeEntry_Flag1 = "Y" },
				Row<TimeEntry>("TE2") with { TimeKeeperId = "E8", TemplateId = "TT2", Description = "Reviewed", DurationBilledHours = TimeSpan.FromHours(0.5), RateBill = 100 });
			// The time entries above have no override, so their expected totals are hours × rate:
			// 1.5 × 200 = 300 for TE1 and 0.5 × 100 = 50 for TE2. The expense totals are the
			// overrides, 25 and 1, not Units × UnitPrice. X2 is billable but not reimbursable, and
			// the test expects it as not billable.
			Add(Row<ExpenseEntry>("X1") with { EmployeeId = "E7", MatterId = "M1", TemplateId = "XT1", TransactionId = "INV1", Description = "Courier", Units = 2, UnitPrice = 12.5m, TotalOverride = 25, IsBillable = true, IsReimbursable = true, Custom_Expense_Other1 = "Fast" },
				Row<ExpenseEntry>("X2") with { EmployeeId = "E8", MatterId = "M2", TemplateId = "XT2", Description = "Copies", Units = 10, UnitPrice = 0.1m, TotalOverride = 1, IsBillable = true });
			// The base sources come after the fixed rows and read the tables the constructor
			// created.
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	[Fact]
	public async Task Extract_UsersClientsMattersActivitiesAndInvoices()
	{
		// EveryInclude switches on every include option, so every packet kind is extracted from
		// the seeded file.
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		});
		// The Database instance gets the same connection settings, so the base readers and the
		// Select parsers read the seeded file. Only after RunAsync completes is the store read.
		await EngineRun.RunAsync(Options, Store, new RunLog(), new Database { Connection = Options.Target_Database });

		using var Context = Store.Connect();
		// Projects every packet of T to one string and sorts ordinally. Expected lists are
		// therefore written in ordinal order, so that, for example, ChartOfAccounts.Account sorts
		// before ChartOfAccounts.Category.
		async Task<List<string>> Rows<T>(Func<Frame<T>, string> Of) where T : Packet, new() => [.. (await Context.DbSet<T>().ToListAsync()).Select(Of).Order(StringComparer.Ordinal)];
		// Frame.PrefixId builds a packet id from a table.column prefix and a source id; the
		// helpers below fix the prefix for each entity.
		string Id(string Prefix, string Value) => Frame.PrefixId(Prefix, Value);
		string User(string Value) => Id("EmployeeInfo.EmployeeID", Value);
		string Client(string Value) => Id("ClientInfo.ClientID", Value);
		string Contact(string Value) => Id("ClientInfo.Client_ContactID", Value);
		string Matter(string Value) => Id("ProjectInfo.ProjectID", Value);
		string Transaction(string Value) => Id("Transactions.TransactionID", Value);

		// Users with their categories and rate classes (one per kind of fee schedule).
		Assert.Equal([$"{User("E7")} {PacketStatus.Active} Lee", $"{User("E8")} {PacketStatus.Inactive} Ray"], await Rows<UserPacket>(x => $"{x.Id} {x.Final.Status} {x.Final.LastName}"));
		Assert.Equal([$"{Id("EEOCategory.EEOCategory", "A")} Partners", $"{Id("EEOCategory.EEOCategory", "B")} Retired"], await Rows<UserCategoryPacket>(x => $"{x.Id} {x.Final.Subject}"));
		Assert.Equal([$"{Id("EEOCategory.EEOCategory", "A")} {User("E7")}", $"{Id("EEOCategory.EEOCategory", "B")} {User("E8")}"], await Rows<UserCategoryParticipatingEntityPacket>(x => $"{x.Final.UserCategory.Id} {x.Final.Participant.Id}"));
		// Two schedules times two classes gives four rate classes. Cost sorts before Standard.
		Assert.Equal(["Cost,FeeSchedule,F1 Standard", "Cost,FeeSchedule,F2 Old", "Standard,FeeSchedule,F1 Standard", "Standard,FeeSchedule,F2 Old"], await Rows<RateClassPacket>(x => $"{x.Id} {x.Final.Subject}"));
		Assert.Equal([$"Cost,FeeSchedule,F1 {User("E7")} 100", $"Cost,FeeSchedule,F2 {User("E8")} 50", $"Standard,FeeSchedule,F1 {User("E7")} 200", $"Standard,FeeSchedule,F2 {User("E8")} 0"],
			await Rows<RateClassParticipatingEntityPacket>(x => $"{x.Final.RateClass.Id} {x.Final.Participant.Id} {x.Final.HourlyRate:0}"));

		// Clients (a company without a person's name) and their contacts, who work for them.
		Assert.Equal([$"{Client("C1")} Acme Ltd", $"{Client("C2")} Bo Ray", $"{Contact("K1")} Dow Cy", $"{Contact("K2")} Poe Eve"], await Rows<ContactPacket>(x => $"{x.Id} {x.Final.FullName}"));
		// The prefix filter keeps the clients and drops the contacts. Ordering by id puts C1
		// before C2, matching Organization and then Individual.
		Assert.Equal([ContactPacketKind.Organization, ContactPacketKind.Individual], (await Context.DbSet<ContactPacket>().ToListAsync()).Where(x => x.Id.StartsWith("ClientInfo.ClientID")).OrderBy(x => x.Id).Select(x => x.Final.Kind));
		Assert.Equal([$"{Client("C1")} {Contact("K1")}", $"{Client("C2")} {Contact("K2")}"], await Rows<ContactRelatedEntityPacket>(x => $"{x.Final.Parent.Id} {x.Final.Child.Id}"));
		// The work extension belongs to the work number only.
		Assert.Equal([$"{Client("C1")} 555-0100 ", $"{Contact("K1")} 555-0110 12", $"{Contact("K1")} 555-0111 ", $"{Id("CompanyInfo.CompanyID", "O1")} 555-0199 "], await Rows<PhoneAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.PhoneNumber} {x.Final.Extension}"));
		Assert.Equal([$"{Client("C1")} info@acme.test", $"{Contact("K1")} cy@acme.test"], await Rows<EmailAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.Value}"));
		Assert.Equal([$"{Client("C1")} acme.test"], await Rows<WebAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.Value}"));
		// Only records with a city are expected: C1, K2, O2 and M1. C1 and M1 share a street, but
		// each gets its own address.
		Assert.Equal([$"{Client("C1")} Austin", $"{Contact("K2")} Dallas", $"{Id("CompanyInfo.CompanyID", "O2")} Dallas", $"{Matter("M1")} Austin"], await Rows<PostalAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.City}"));
		Assert.Equal([$"{Id("Category.Category", "G1")} {Client("C1")}", $"{Id("Category.Category", "G2")} {Client("C2")}"], await Rows<ContactCategoryParticipatingEntityPacket>(x => $"{x.Final.ContactCategory.Id} {x.Final.Participant.Id}"));
		Assert.Equal(["Leads", "VIP"], await Rows<ContactCategoryPacket>(x => x.Final.Subject));
		// The ordering is by the assigned entity, then by descending rate class id, so Standard
		// comes before Cost for each. C2 has a blank fee schedule and gets no assignment.
		Assert.Equal([$"{Client("C1")} Standard,FeeSchedule,F1", $"{Client("C1")} Cost,FeeSchedule,F1", $"{Matter("M1")} Standard,FeeSchedule,F1", $"{Matter("M1")} Cost,FeeSchedule,F1", $"{Matter("M2")} Standard,FeeSchedule,F2", $"{Matter("M2")} Cost,FeeSchedule,F2"],
			(await Context.DbSet<RateClassAssignedToEntityPacket>().ToListAsync()).OrderBy(x => x.Final.AssignedTo.Id).ThenByDescending(x => x.Final.RateClass.Id).Select(x => $"{x.Final.AssignedTo.Id} {x.Final.RateClass.Id}"));

		// Matters with their client, attorney and categories; a completed one is archived.
		Assert.Equal([$"{Matter("M1")} {PacketStatus.Active} M-1 {Client("C1")}", $"{Matter("M2")} {PacketStatus.Archived} M-2 {Client("C2")}"], await Rows<MatterPacket>(x => $"{x.Id} {x.Final.Status} {x.Final.ReferenceCode} {x.Final.ClientContact.Id}"));
		Assert.Equal([$"{Matter("M1")} {User("E7")}", $"{Matter("M2")} {User("E8")}"], await Rows<MatterParticipatingEntityPacket>(x => $"{x.Final.Matter.Id} {x.Final.Participant.Id}"));
		Assert.Equal([$"{Id("ProjectCat.ProjectCat", "MC1")} {Matter("M1")} {PacketStatus.Active}", $"{Id("ProjectCat.ProjectCat", "MC2")} {Matter("M2")} {PacketStatus.Deleted}"],
			await Rows<MatterCategoryParticipatingEntityPacket>(x => $"{x.Final.MatterCategory.Id} {x.Final.Participant.Id} {x.Final.Status}"));
		Assert.Equal(["Corporate", "Litigation"], await Rows<MatterCategoryPacket>(x => x.Final.Subject));
		// Each RTF memo yields one note with its text, trimmed before the comparison. INV1's memo
		// gives the transaction note, while INV2 and PAY1 have blank memos and give none.
		Assert.Equal([$"{Client("C1")} Pays late", $"{Client("C2")} Moved away", $"{Contact("K1")} Buyer", $"{Contact("K2")} Seller", $"{User("E7")} Partner", $"{User("E8")} Retired",
			$"{Matter("M1")} Filed", $"{Matter("M2")} Signed", $"{Transaction("INV1")} Thanks"], await Rows<NotePacket>(x => $"{x.Final.Parent.Id} {x.Final.Description.Text.Trim()}"));

		// The presets: terms and currencies for clients and matters, and the matters' billing,
		// invoice and statement types read from their table.
		Assert.Equal(["Brief", "Detailed", "Dollar", "Dollar", "Euro", "Euro", "Fixed", "Hourly", "Net 10", "Net 10", "Net 30", "Net 30", "Standard", "Summary"], await Rows<CustomFieldPresetPacket>(x => x.Final.Subject));

		// A definition of the custom field table names the subject and kind of its built-in field;
		// every value but an invoice's or office's stands under a definition.
		var Definitions = (await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync()).ToDictionary(x => x.Id);
		// Definition ids are the table and field from the CustomField1 rows joined by a comma. The
		// String type is expected as a text line and the Date type as a date.
		Assert.Equal(("Referral", CustomFieldDefinitionPacketKind.TextLine), (Definitions["Client,Other1"].Final.Subject, Definitions["Client,Other1"].Final.Kind));
		Assert.Equal(("Birthday", CustomFieldDefinitionPacketKind.Date), (Definitions["Employee,Other1"].Final.Subject, Definitions["Employee,Other1"].Final.Kind));
		// Keeps the text before the first comma of every definition id that a value points at but
		// that has no definition packet. Only Company and Invoice are expected.
		Assert.Equal(["Company", "Invoice"], (await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Select(x => x.Final.CustomFieldDefinition.Id).Where(x => !Definitions.ContainsKey(x)).Select(x => x.Split(',')[0]).Distinct().Order());
		var Values = (await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).ToDictionary(x => x.Id, x => x.Final.Value);
		// Value ids join the definition id and the owner's packet id. The matter's preset fields
		// hold the preset's id, such as Terms,mm_mat_Matter,T1, rather than its subject.
		Assert.Equal(["Y", "Fast", "Friend", "Court", "ProjectInfo.Pro_BillingTypeID,Hourly", "Terms,mm_mat_Matter,T1"],
			[Values[$"TimeEntry,Flag1,{Transaction("TE1")}"], Values[$"ExpenseLog,Other1,{Id("ExpenseLog.ExpenseLogID", "X1")}"], Values[$"Client,Other1,{Client("C1")}"],
			Values[$"Project,Other1,{Matter("M1")}"], Values[$"mm_mat_Matter,ProjectInfo.Pro_BillingTypeID,{Matter("M1")}"], Values[$"mm_mat_Matter,ContactInfo.Cli_PaymentTermID,{Matter("M1")}"]]);

		// Accounts and their types; offices.
		Assert.Equal([$"ChartOfAccounts.Account,1 Cash {PacketStatus.None} ChartOfAccounts.Category,AT1 2024-05-01", $"ChartOfAccounts.Account,2 Petty cash {PacketStatus.Deleted} ChartOfAccounts.Account,1 ",
			$"ChartOfAccounts.Category,AT1 Assets {PacketStatus.Active}  2024-05-02", $"ChartOfAccounts.Category,AT2 Liabilities {PacketStatus.Inactive}  "],
			await Rows<GlCategoryPacket>(x => $"{x.Id} {x.Final.Subject} {x.Final.Status} {x.Final.ParentGlCategory.Id} {x.Final.Updated.At:yyyy-MM-dd}"));
		// Offices are compared by description alone, which sorts Branch before Main office.
		Assert.Equal(["Branch", "Main office"], await Rows<OfficePacket>(x => x.Final.Description));

		// Time and expenses under their matters (a time entry without one, the harmless mistake,
		// under none), on their invoices; an expense that is not reimbursable is not billable.
		Assert.Equal([$"{Transaction("TE1")} {Matter("M1")} 01:30:00 300 {Transaction("INV1")} {User("E7")} TimeCode.ActivityCode,TT1", $"{Transaction("TE2")}  00:30:00 50  {User("E8")} TimeCode.ActivityCode,TT2"],
			await Rows<TimeActivityPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.Duration} {x.Final.Total.Override:0} {x.Final.ArInvoice.Id} {x.Final.User.Id} {x.Final.TimeActivityTemplate.Id}"));
		// X2 has no TransactionId, so its invoice slot is empty; X1 sits on INV1.
		Assert.Equal([$"ExpenseLog.ExpenseLogID,X1 {Matter("M1")} True 25 {Transaction("INV1")} ExpenseCodes.ExpenseCodeID,XT1", $"ExpenseLog.ExpenseLogID,X2 {Matter("M2")} False 1  ExpenseCodes.ExpenseCodeID,XT2"],
			await Rows<ExpenseActivityPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.IsBillable} {x.Final.Total.Override:0} {x.Final.ArInvoice.Id} {x.Final.ExpenseActivityTemplate.Id}"));
		Assert.Equal(["TimeCode.ActivityCode,TT1 D-01 Drafting", "TimeCode.ActivityCode,TT2 R Review"], await Rows<TimeActivityTemplatePacket>(x => $"{x.Id} {x.Final.ReferenceCode} {x.Final.Subject}"));
		Assert.Equal([$"ExpenseCodes.ExpenseCodeID,XT1 {PacketStatus.Active} Courier", $"ExpenseCodes.ExpenseCodeID,XT2 {PacketStatus.Archived} Copies"], await Rows<ExpenseActivityTemplatePacket>(x => $"{x.Id} {x.Final.Status} {x.Final.Subject}"));

		// Invoices owe what their matter's payments of the same number leave; payments are only
		// ledger entries.
		Assert.Equal([$"{Transaction("INV1")} 1001 500 200", $"{Transaction("INV2")} 1002 200 200"], await Rows<ArInvoicePacket>(x => $"{x.Id} {x.Final.ReferenceCode} {x.Final.Total.Override:0} {x.Final.Outstanding.Override:0}"));
		Assert.Equal([$"{Transaction("INV1")} {Matter("M1")}", $"{Transaction("INV2")} {Matter("M2")}"], await Rows<ArInvoiceRelatedEntityPacket>(x => $"{x.Final.ArInvoice.Id} {x.Final.RelatedTo.Id}"));
		// Payments are expected only as GL activities, with the paid amount negated: PAY1's 300
		// becomes -300, while invoices keep their positive amounts.
		Assert.Equal([$"{Transaction("INV1")} {Matter("M1")} 500", $"{Transaction("INV2")} {Matter("M2")} 200", $"{Transaction("PAY1")} {Matter("M1")} -300"], await Rows<GlActivityPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.Amount:0}"));
	}
}
