/*
 * Runs the LorraVex extraction engine once over mixed sources and checks every packet kind it
 * writes. The constructor builds a fresh SQLite file, and the library's own ListAsync readers
 * query that file. `Rows` supplies the remaining kinds, either as hand-built rows fed to each
 * record's private Parser or as fixed in-memory records. A single `EngineRun.RunAsync` writes the
 * packets into `Store`, and the test reads each packet set back to compare ids, links and
 * statuses. `Dispose` tears the store and file down again.
 */
using System.Data;
using System.Reflection;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LorraVex.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.LorraVex;
using LegacyDatabase = UniversalMigrator.Extract.LorraVex.LegacyDatabase;
using Matter = UniversalMigrator.Extract.LorraVex.Legacy.Matter;

namespace UniversalMigrator.Tests.Extract.LorraVex;

/// <summary>
/// The LorraVex extractor. The contact, e-mail, phone, postal address, date label and document category
/// readers run their own queries over a SQLite database the test builds with the columns those
/// queries select (the names that `Names` gives); the insurance policy and document file queries
/// (SQL Server's) and the prefix, suffix and task queries (MySQL's casts) are stood in for by rows
/// of exactly their select lists, handed to their own parsers. The other kinds are given as records
/// in place of their readers: their queries sit in text tables that are not in this repository (`Names`, `Scripts`,
/// `Constants`) or are bare table names.
/// </summary>
public sealed class ExtractLorraVexTests : IDisposable
{
	/// <summary>
	/// Holds the packets the engine writes during the run; `Dispose` disposes it before the SQLite
	/// file is deleted.
	/// </summary>
	private readonly TestStore Store = new();
	/// <summary>
	/// A new GUID in "N" format (32 hex digits, no hyphens) gives each test instance its own file,
	/// so concurrent runs never share or delete one another's database.
	/// </summary>
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"lorravex-{Guid.NewGuid():N}.sqlite");

	/// <summary>
	/// xUnit creates a new instance for each test, so every test starts from this freshly seeded
	/// file.
	/// </summary>
	public ExtractLorraVexTests()
	{
		// With Microsoft.Data.Sqlite's default mode, opening a path that does not exist creates
		// the file.
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		// Columns are declared without types, which SQLite accepts, so each value keeps the
		// storage class it was inserted with. Both rsnames rows carry prefix 'p1', which the
		// Prefix rows in `Rows` map to "Dr". The ContactId values '1' and '2' are the contact ids
		// the assertions expect. DocumentCategories row '8' has IsActive 0 so that its Deleted
		// status can be checked.
		Command.CommandText = """
			CREATE TABLE rsnames (names_id, created, modified, lastuser, creator, isco, last, first, prefix, suffix, middle, AKA_First, AKA_Last, AKA_Full, ssn, tin, dob, dod, dead, gendercode, BarNo);
			INSERT INTO rsnames (names_id, created, modified, lastuser, creator, isco, last, first, prefix) VALUES (101, '2024-01-02', '2024-01-02', 's1', 's1', 1, 'Lee', 'Ann', 'p1'),
				(102, '2024-01-02', '2024-01-02', 's1', 's1', 0, 'Bolt Inc', '', 'p1');
			CREATE TABLE MigrationKVPs ([Key], [Table], contacts_id, guid);
			INSERT INTO MigrationKVPs VALUES (101, 'rsnames', '1', null), (102, 'rsnames', '2', null), (501, 'rsaddresses', null, '1'), (502, 'rsaddresses', null, '2');
			CREATE TABLE rsRelationships2 (RelatedNameId, LocalRelId, Forward, HostId, ThreadId);
			INSERT INTO rsRelationships2 VALUES (101, 501, 1, 101, 1), (102, 502, 1, 102, 2);
			CREATE TABLE rsaddresses (NAMES_ID, linkedtoid, rsAddressType_ID, ADDRESS);
			INSERT INTO rsaddresses VALUES (101, 501, 1, 'ann@lee.test'), (102, 502, 1, 'info@bolt.test');
			CREATE TABLE rsAddressType (rsAddressType_ID, [Column]);
			INSERT INTO rsAddressType VALUES (1, 1);
			CREATE TABLE ContactPhoneAddresses (Id, ContactId, ContactPhoneAddressTypeId, DisplayOrder, Number, Extension, Created_At, Updated_At, Created_By_StaffId, Updated_By_StaffId);
			INSERT INTO ContactPhoneAddresses VALUES ('t1', '1', 'Cell', 1, '555-0101', '', '2024-01-02', '2024-01-02', 's1', 's1'), ('t2', '2', 'Work', 1, '555-0202', '12', '2024-01-02', '2024-01-02', 's1', 's1');
			CREATE TABLE ContactPostalAddresses (Id, ContactId, ContactPostalAddressTypeId, IsDefault, Salutation, Company, Street1, Street2, City, Region, PostalCode, County, Country, Created_At, Updated_At, Created_By_StaffId, Updated_By_StaffId);
			INSERT INTO ContactPostalAddresses VALUES ('a1', '1', 'Home', 'Y', '', '', '1 Main St', '', 'Austin', 'TX', '78701', '', '', '2024-01-02', '2024-01-02', 's1', 's1'),
				('a2', '2', 'Work', 'Y', '', 'Bolt Inc', '2 Elm St', '', 'Dallas', 'TX', '75201', '', '', '2024-01-02', '2024-01-02', 's1', 's1');
			CREATE TABLE DateLabels (Id, Subject, IsActive, Created_At, Updated_At, Created_By_StaffId, Updated_By_StaffId);
			INSERT INTO DateLabels VALUES ('d1', 'Trial', 1, '2024-01-02', '2024-01-02', 's1', 's1'), ('d2', 'Hearing', 1, '2024-01-02', '2024-01-02', 's1', 's1');
			CREATE TABLE DocumentCategories (Id, Subject, IsActive, Created_At, Updated_At, Created_By_StaffId, Updated_By_StaffId);
			INSERT INTO DocumentCategories VALUES ('7', 'Reports', 1, '2024-01-02', '2024-01-02', 's1', 's1'), ('8', 'Letters', 0, '2024-01-02', '2024-01-02', 's1', 's1');
			""";
		// Microsoft.Data.Sqlite runs every statement in the command text in turn, so one call
		// creates and fills all the tables.
		Command.ExecuteNonQuery();
	}

	/// <summary>
	/// The pools must be cleared before File.Delete, because a pooled connection still holds the
	/// file open and the delete can then fail.
	/// </summary>
	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	/// <summary>
	/// One fixed timestamp for every audit and open date keeps the in-memory records deterministic;
	/// it is the same day as the '2024-01-02' text in the SQL rows.
	/// </summary>
	private static readonly DateTime At = new(2024, 1, 2);

	/// <summary>
	/// Overrides only the source list. Every invoker either reads the SQLite file, parses
	/// hand-built rows, or returns fixed records.
	/// </summary>
	private sealed class Rows : LegacyDatabase
	{
		/// <summary>
		/// Returns the given records as an async sequence and ignores the connection entirely.
		/// </summary>
		private static IAsyncEnumerable<T> Of<T>(params T[] Items) => Items.ToAsyncEnumerable();

		/// <summary>
		/// Rows of exactly the columns that the record's query selects, handed to its own parser in
		/// place of the query (whose dialect does not run here); a column that the parser reads and
		/// the query does not select fails the row as on a real run.
		/// </summary>
		private static PolymorphicDatabaseInvokerFunc<T> Parsed<T>(string Columns, params object?[][] Rows) => (_, _, _) =>
		{
			// Finds a non-public static method named Parser on T and binds it as the parser
			// factory. If T has no such method, the null-forgiven result throws when
			// CreateDelegate is called. If the signature does not match, CreateDelegate throws.
			// Either failure surfaces only when the engine calls this invoker.
			var Parser = typeof(T).GetMethod("Parser", BindingFlags.NonPublic | BindingFlags.Static)!.CreateDelegate<DataReaderParserFactory<T, DataReaderParserContext>>();
			// Each column is typed object, so a cell keeps the CLR type it was given (long,
			// DateTime, string) and the parser sees that type as it would from a provider.
			var Table = new DataTable();
			// The list is split on exactly ", ", so every column list passed in must use
			// comma-space separators.
			foreach (var Name in Columns.Split(", "))
				Table.Columns.Add(Name, typeof(object));
			// Values are placed by position, so each row must follow the column order. A null
			// becomes DBNull.Value, which DataTable needs and the reader then reports as a
			// database null.
			foreach (var Row in Rows)
				Table.Rows.Add([.. Row.Select(x => x ?? DBNull.Value)]);
			// A DataTableReader over the table stands in for the provider's reader that the
			// record's query would have returned.
			using var Reader = Table.CreateDataReader();
			// One context is built from the reader and reused for every row; it stays valid
			// because the reader is never replaced.
			var Context = DataReaderParserContext.Create(Reader);
			// All rows are parsed eagerly while the reader is still open. The returned sequence
			// therefore no longer depends on the reader, which is disposed when the lambda
			// returns.
			var Parsed = new List<T>();
			while (Reader.Read())
				Parsed.Add(Parser(Context));
			// The sequence is only a wrapper over the finished list, so enumerating it can no
			// longer throw parse errors.
			return Parsed.ToAsyncEnumerable();
		};

		/// <summary>
		/// The audit columns are appended last to some column lists. Their order fixes which value
		/// lands where: the DocumentFile rows end At, "s1", At, "s2", so Updated_By_StaffId is
		/// "s2", and the version assertion checks exactly that.
		/// </summary>
		private const string Audit = "Created_At, Created_By_StaffId, Updated_At, Updated_By_StaffId";
		/// <summary>
		/// Prefix and Suffix share this select list, and Value comes last. The row ["p1", …, "Dr"]
		/// therefore makes prefix p1 read as "Dr".
		/// </summary>
		private const string PrefixColumns = "Id, Updated_At, Updated_By_StaffId, Type, IsActive, Created_At, Created_By_StaffId, Value";

		/// <summary>
		/// CaseNumber is parsed from the id, so ids must be numeric ("42" becomes 42) or long.Parse
		/// throws FormatException. IsClosed sets Closed_At to At and IsOpen to false; otherwise
		/// Closed_At is null and IsOpen is true.
		/// </summary>
		private static Matter Matter(string Id, string Name, bool IsClosed) => new()
		{
			Id = Id, CaseNumber = long.Parse(Id), CaseNumber_Alternate1 = "", CaseNumber_Alternate2 = "", Incident_Date = null, Opened_At = At, Closed_At = IsClosed ? At : null, Limitation_Date = null,
			Intake_Date = null, Intake_By_StaffId = "", Description = $"{Name} case", CourtCaseNumber = "", CourtCaseCaption = "", Special_Note = "", PracticeAreaId = "pa1", ClassId = "", ReferredBy_ContactId = "",
			ReferredTo_ContactId = "", Reassign_Date = null, Court_ContactId = "", Judge_ContactId = "", BillTo_ContactId = "", CaseName = Name, IsClosed = IsClosed, Stage = 0, MarketingSourceId = "",
			MarketingCampaignId = "", IsArchived = false, IsOpen = !IsClosed, IntakeComment = "", Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1",
		};

		/// <summary>
		/// OurClient selects the role pair r1/"Plaintiff" or r2/"Witness", matching the two
		/// PartyRole records supplied below.
		/// </summary>
		private static Party Party(string Id, string ContactId, string MatterId, bool OurClient) => new()
		{
			Id = Id, DisplayOrder = 1, ContactId = ContactId, MatterId = MatterId, PartyRoleId = OurClient ? "r1" : "r2", OurClient = OurClient, PartyRoleName = OurClient ? "Plaintiff" : "Witness",
			Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1",
		};

		private static User User(string Id, string First, string Last, bool IsActive) => new()
		{
			Id = Id, ReferenceCode = Id.ToUpperInvariant(), Name_Full = $"{First} {Last}", Name_First = First, Name_Middle = "", Name_Last = Last, Initials = $"{First[0]}{Last[0]}", Title = "",
			Email = $"{First.ToLowerInvariant()}@firm.test", Phone_Work = "", Phone_Fax = "", Phone_Mobile = "", IsActive = IsActive, Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1",
		};

		/// <summary>
		/// Contact, e-mail, phone, postal, date label and document category use their own ListAsync
		/// readers against the connection set on this instance. Prefix, Suffix, DocumentFile,
		/// InsurancePolicy and TaskEntry go through Parsed. Every other kind is a lambda that
		/// returns two or three fixed records. Matter 42 alone gets CourtCaseNumber "CV-42" through
		/// a with-expression, and that value is later checked as a custom field value.
		/// </summary>
		protected override LegacyDatabaseInvokers GetSources() => new()
		{
			{ Contact.ListAsync },
			{ ContactEmailAddress.ListAsync },
			{ ContactPhoneAddress.ListAsync },
			{ ContactPostalAddress.ListAsync },
			{ Parsed<Prefix>(PrefixColumns, ["p1", At, "s1", "", true, At, "s1", "Dr"], ["p2", At, "s1", "", true, At, "s1", "Ms"]) },
			{ Parsed<Suffix>(PrefixColumns, ["x1", At, "s1", "", true, At, "s1", "Jr"], ["x2", At, "s1", "", true, At, "s1", "Sr"]) },
			{ DateLabel.ListAsync },
			{ DocumentCategory.ListAsync },
			{ Parsed<DocumentFile>($"Id, Matter_Id, DocumentType_Id, DocumentCategory_Id, File_Name, File_Path, DocumentType_RecID, DocumentCategory_RecID, GD_Id, Note_Subject, Note_Description, Note_Summary, {Audit}",
				["D1", 42L, null, "7", "Report.final.pdf", @"\\server\docs\Report.final.pdf", null, null, null, "Reviewed", "by counsel", null, At, "s1", At, "s2"],
				["D2", 43L, null, "7", "Letter.docx", @"\\server\docs\Letter.docx", null, null, null, null, null, null, At, "s1", At, "s2"]) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Of(new DocumentFileNote { Id = 1, DocumentId = 1, Note = "Filed" }, new DocumentFileNote { Id = 2, DocumentId = 2, Note = "Sent" }) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Of(Matter("42", "Lee v. Bolt", false) with { CourtCaseNumber = "CV-42" }, Matter("43", "Bolt estate", true)) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Of(
				new MatterCategory { Id = "3", Subject = "Injury", Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" },
				new MatterCategory { Id = "4", Subject = "Estate", Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" }) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Of(
				new MatterCategoryParticipant { Id = "c1", MatterCategoryId = "3", MatterId = "42", Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" },
				new MatterCategoryParticipant { Id = "c2", MatterCategoryId = "4", MatterId = "43", Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" }) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Of(
				new MatterCustomFieldDefinition { Id = "f1", Subject = "Venue", Kind = CustomFieldDefinitionKind.Picklist, MaxLength = 0, PicklistId = "l1", Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" },
				new MatterCustomFieldDefinition { Id = "f2", Subject = "Adjuster", Kind = CustomFieldDefinitionKind.Contact, MaxLength = 0, PicklistId = "", Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" }) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Of(
				new PicklistItem { Id = "i1", IsActive = true, Subject = "County court", PicklistId = "l1", Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" },
				new PicklistItem { Id = "i2", IsActive = false, Subject = "District court", PicklistId = "l1", Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" }) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Of(
				new MatterValueCode { Id = "v1", ReferenceCode = "MED", Subject = "Medical", Type = MatterValueCodeType.Debit, IsActive = true, Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" },
				new MatterValueCode { Id = "v2", ReferenceCode = "SET", Subject = "Settlement", Type = MatterValueCodeType.Credit, IsActive = true, Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" }) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Of(
				new MatterCustomFieldValue { Id = "g1", MatterId = "42", MatterCustomFieldDefinitionId = "f1", Value_Other = "", Value_ContactId = "", Value_PicklistItemId = "i1", Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" },
				new MatterCustomFieldValue { Id = "g2", MatterId = "43", MatterCustomFieldDefinitionId = "f2", Value_Other = "", Value_ContactId = "2", Value_PicklistItemId = "", Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" }) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Of(
				new MatterDate { Id = "m1", MatterId = "42", DateLabelId = "d1", Date = new(2024, 6, 1), Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" },
				new MatterDate { Id = "m2", MatterId = "43", DateLabelId = "d2", Date = new(2024, 7, 1), Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" }) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Of(
				new MatterNote { Id = "n1", MatterId = "42", StaffId = "s1", NoteCategoryId = "", DisplayOrder = 1, Date = At, Subject = "Call", Description = "Called the adjuster", Type = "", Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" },
				new MatterNote { Id = "n2", MatterId = "43", StaffId = "s2", NoteCategoryId = "", DisplayOrder = 1, Date = At, Subject = "Visit", Description = "Met the heirs", Type = "", Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" }) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Of(Party("q1", "1", "42", OurClient: true), Party("q2", "2", "42", OurClient: false), Party("q3", "2", "43", OurClient: true)) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Of(
				new PartyRole { Id = "r1", IsActive = true, Subject = "Plaintiff", Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" },
				new PartyRole { Id = "r2", IsActive = true, Subject = "Witness", Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" }) },
			{ Parsed<InsurancePolicy>($"Id, DisplayOrder, Policy_Number, Claim_Number, Insured, Claim_Limits, Agent, Comments, InsurerContact_Id, InsuranceType_Id, AdjusterContact_Id, Party_Id, Matter_Id, Resolution_Id, {Audit}",
				["ip1", 1L, "P-1", "C-1", "Ann Lee", "", "", "", "2", "", "", "q1", "42", "", At, "s1", At, "s1"],
				["ip2", 2L, "P-2", "C-2", "Bolt Inc", "", "", "", "1", "", "", "q3", "43", "", At, "s1", At, "s1"]) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Of(
				new PracticeArea { Id = "pa1", ReferenceCode = "PI", Subject = "Personal injury", Description = "", AltCaseNumber1_Label = "", AltCaseNumber2_Label = "", DoI_Label = "", IsActive = true, Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" },
				new PracticeArea { Id = "pa2", ReferenceCode = "ES", Subject = "Estates", Description = "", AltCaseNumber1_Label = "", AltCaseNumber2_Label = "", DoI_Label = "", IsActive = false, Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" }) },
			{ Parsed<TaskEntry>("Id, Updated_At, Updated_By_StaffId, description, task_due_date, status, matter_id, staff_assigned, notes, task_completed_at, task_completed_by, Created_At, Created_By_StaffId",
				[1L, At, "s1", "File the claim", At, "Open", "42", "s1", null, null, null, At, "s1"], [2L, At, "s1", "Close the estate", At, "Done", "43", "s2", null, At, "s2", At, "s1"]) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Of(User("s1", "Sam", "Fox", true), User("s2", "Tia", "Moss", false)) },
		};
	}

	/// <summary>
	/// A property, so every read builds new options and passes them through EngineRun.EveryInclude;
	/// nothing is shared between reads.
	/// </summary>
	private static Module.MigrationEngineOptions Options => EngineRun.EveryInclude(new Module.MigrationEngineOptions());

	/// <summary>
	/// A single run is checked for every kind at once, so a failure in any reader or parser fails
	/// this one test.
	/// </summary>
	[Fact]
	public async Task Extract_EveryKind()
	{
		// The connection names the temporary file and the Sqlite type, so the ListAsync readers
		// query the tables the constructor created.
		await EngineRun.RunAsync(Options, Store, new RunLog(), new Rows { Connection = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite } });

		// Reads back what the engine wrote to `Store`; the using disposes the context when the
		// test ends.
		using var Context = Store.Connect();
		// Loads every frame of one packet type into a list. Each assertion then projects and sorts
		// the frames, so the order in which they were stored never matters.
		async Task<List<Frame<T>>> Rows<T>() where T : Packet, new() => await Context.DbSet<T>().ToListAsync();
		// A person keeps no company name; a company is named by it. The prefix comes from its table.
		Assert.Equal([("1", ContactPacketKind.Individual, "Ann", "Dr"), ("2", ContactPacketKind.Company, "Bolt Inc", "Dr")],
			(await Rows<ContactPacket>()).Select(x => (x.Id, x.Final.Kind, x.Final.Kind == ContactPacketKind.Company ? x.Final.FullName : x.Final.FirstName, x.Final.Prefix)).Order());
		Assert.Equal([("1", "ann@lee.test"), ("2", "info@bolt.test")], (await Rows<EmailAddressPacket>()).Select(x => (x.Final.Parent.Id, x.Final.Value)).Order());
		// A missing extension is compared as "", so the blank extension on t1 matches whether it
		// was stored as empty or null.
		Assert.Equal([("1", "555-0101", ""), ("2", "555-0202", "12")], (await Rows<PhoneAddressPacket>()).Select(x => (x.Final.Parent.Id, x.Final.PhoneNumber, x.Final.Extension ?? "")).Order());
		// Each postal row lands under the contact given by its ContactId: '1' gives Austin and '2'
		// gives Dallas.
		Assert.Equal([("1", "Austin"), ("2", "Dallas")], (await Rows<PostalAddressPacket>()).Select(x => (x.Final.Parent.Id, x.Final.City)).Order());

		// A closed matter is archived; its client is the contact of its own-client party.
		Assert.Equal([("42", "Lee v. Bolt", PacketStatus.Active, "1", "pa1"), ("43", "Bolt estate", PacketStatus.Archived, "2", "pa1")],
			(await Rows<MatterPacket>()).Select(x => (x.Id, x.Final.Subject, x.Final.Status, x.Final.ClientContact.Id, x.Final.PracticeArea.Id)).Order());
		// One participant per Party record: q1 and q2 are both on matter 42, and q3 puts contact 2
		// on matter 43 as well.
		Assert.Equal([("42", "1"), ("42", "2"), ("43", "2")], (await Rows<MatterParticipatingEntityPacket>()).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id)).Order());
		// The inactive practice area pa2 becomes Archived, whereas inactive document categories
		// and picklist items become Deleted.
		Assert.Equal([("pa1", "Personal injury", PacketStatus.Active), ("pa2", "Estates", PacketStatus.Archived)], (await Rows<PracticeAreaPacket>()).Select(x => (x.Id, x.Final.Subject, x.Final.Status)).Order());
		// Keyed by stored packet id, this lets the next assertion turn category references back
		// into subjects.
		var Categories = (await Rows<MatterCategoryPacket>()).ToDictionary(x => x.Id, x => x.Final.Subject);
		// Category packet ids are not the raw ids: each is Frame.PrefixId of the
		// participant-category table and the raw id, for example "3".
		Assert.Equal([(Frame.PrefixId(MigrationDbContextTables.MatterParticipantCategoryPacket, "3"), "Injury"), (Frame.PrefixId(MigrationDbContextTables.MatterParticipantCategoryPacket, "4"), "Estate")], Categories.Select(x => (x.Key, x.Value)).Order());
		// Participant c1 links category 3 (Injury) to matter 42, and c2 links category 4 (Estate)
		// to matter 43.
		Assert.Equal([("42", "Injury"), ("43", "Estate")], (await Rows<MatterCategoryParticipatingEntityPacket>()).Select(x => (x.Final.Participant.Id, Categories[x.Final.MatterCategory.Id])).Order());
		// NotePacket also holds document-file notes, so only notes whose parent is a matter are
		// checked here.
		Assert.Equal([("42", "Call"), ("43", "Visit")], (await Rows<NotePacket>()).Where(x => x.Final.Parent.Type == MigrationDbContextTables.MatterPacket).Select(x => (x.Final.Parent.Id, x.Final.Subject)).Order());

		// A picklist field's items are its presets (an inactive one deleted), and its value names one;
		// a matter's own column value names its field's shared definition.
		Assert.Equal([("f1", "Venue"), ("f2", "Adjuster")], (await Rows<CustomFieldDefinitionPacket>()).Select(x => (x.Id, x.Final.Subject)).Order());
		// Both presets belong to f1; the inactive item i2 becomes Deleted rather than being
		// dropped.
		Assert.Equal([("f1", "County court", PacketStatus.Active), ("f1", "District court", PacketStatus.Deleted)], (await Rows<CustomFieldPresetPacket>()).Select(x => (x.Final.CustomFieldDefinition.Id, x.Final.Subject, x.Final.Status)).Order());
		// Three values: matter 42's CourtCaseNumber "CV-42" under the CourtCase_Number definition,
		// the picklist value stored as Frame.AggregateId("f1", "i1"), and the contact field
		// keeping contact id "2". Matter 43's empty CourtCaseNumber produces no value.
		Assert.Equal([("42", CustomFieldDefinitionPacketNames.CourtCase_Number, "CV-42"), ("42", "f1", Frame.AggregateId("f1", "i1")), ("43", "f2", "2")],
			(await Rows<CustomFieldValuePacket>()).Where(x => x.Final.Parent.Type == MigrationDbContextTables.MatterPacket).Select(x => (x.Final.Parent.Id, x.Final.CustomFieldDefinition.Id, x.Final.Value)).Order());

		// A matter date is an all-day entry in its label's category, tied to its matter.
		Assert.Equal([("m1", "Trial", new DateTime(2024, 6, 1)), ("m2", "Hearing", new DateTime(2024, 7, 1))], (await Rows<CalendarEntryPacket>()).Select(x => (x.Id, x.Final.Subject, x.Final.Date.From!.Value.DateTime)).Order());
		// Each entry's category is its DateLabelId, so m1 falls under d1 and m2 under d2.
		Assert.Equal([("d1", "m1"), ("d2", "m2")], (await Rows<CalendarEntryCategoryParticipatingEntityPacket>()).Select(x => (x.Final.CalendarEntryCategory.Id, x.Final.Participant.Id)).Order());
		// The category subjects come from the DateLabels table in the SQLite file, not from fixed
		// records.
		Assert.Equal(["Hearing", "Trial"], (await Rows<CalendarEntryCategoryPacket>()).Select(x => x.Final.Subject).Order());
		// Each calendar entry is related to the MatterId of its MatterDate.
		Assert.Equal([("m1", "42"), ("m2", "43")], (await Rows<CalendarEntryRelatedEntityPacket>()).Select(x => (x.Final.CalendarEntry.Id, x.Final.RelatedTo.Id)).Order());

		// Each policy is joined to its related-entity and participating-entity packets. The
		// participant is the InsurerContact_Id: "2" for ip1 and "1" for ip2. The matter comes from
		// Matter_Id.
		Assert.Equal([("ip1", "P-1", "42", "2"), ("ip2", "P-2", "43", "1")], (await Rows<InsurancePolicyPacket>()).Join(await Rows<InsurancePolicyRelatedEntityPacket>(), x => x.Id, x => x.Final.InsurancePolicy.Id, (x, y) => (Id: x.Id, x.Final.ReferenceCode, Matter: y.Final.RelatedTo.Id))
			.Join(await Rows<InsurancePolicyParticipatingEntityPacket>(), x => x.Id, x => x.Final.InsurancePolicy.Id, (x, y) => (x.Id, x.ReferenceCode, x.Matter, y.Final.Participant.Id)).Order());

		// Document categories (an inactive one deleted); a file under its matter, its one version
		// the content at the stored path, and its note where it has one.
		Assert.Equal([("7", PacketStatus.Active), ("8", PacketStatus.Deleted)], (await Rows<DocumentCategoryPacket>()).Select(x => (x.Id, x.Final.Status)).Order());
		// The name is split at its last dot, so "Report.final.pdf" gives "Report.final" and "pdf".
		// The long Matter_Id 42 appears as parent "42".
		Assert.Equal([("D1", "Report.final", "pdf", "42", "7"), ("D2", "Letter", "docx", "43", "7")], (await Rows<DocumentFilePacket>()).Select(x => (x.Id, x.Final.File.Name, x.Final.File.Extension, x.Final.Parent.Id, x.Final.DocumentCategory.Id)).Order());
		// The version's content path is File_Path unchanged. Its updater is Updated_By_StaffId
		// "s2", not the creator "s1".
		Assert.Equal([("D1", @"\\server\docs\Report.final.pdf", "s2"), ("D2", @"\\server\docs\Letter.docx", "s2")], (await Rows<DocumentFileVersionPacket>()).Select(x => (x.Final.DocumentFile.Id, x.Final.Content.FromPath, x.Final.Updated.By.Id)).Order());
		// Only D1 has a Note_Subject; D2's nulls yield no note. With a single expected row, no
		// ordering is needed.
		Assert.Equal([("D1", "Reviewed", "by counsel")], (await Rows<NotePacket>()).Where(x => x.Final.Parent.Type == MigrationDbContextTables.DocumentFilePacket).Select(x => (x.Final.Parent.Id, x.Final.Subject, x.Final.Description.Text)));

		// An inactive user is archived. A done task is complete; an open one without a completion
		// time is not.
		Assert.Equal([("s1", "Sam Fox", PacketStatus.Active), ("s2", "Tia Moss", PacketStatus.Archived)], (await Rows<UserPacket>()).Select(x => (x.Id, x.Final.FullName, x.Final.Status)).Order());
		// Task 2 has status "Done" and a completion time, so it is Complete. Task 1 is "Open" with
		// null completion fields, so it is Incomplete. Both long ids are stored as text.
		Assert.Equal([("1", "File the claim", TaskEntryPacketStage.Incomplete), ("2", "Close the estate", TaskEntryPacketStage.Complete)], (await Rows<TaskEntryPacket>()).Select(x => (x.Id, x.Final.Subject, x.Final.Stage)).Order());
	}
}
