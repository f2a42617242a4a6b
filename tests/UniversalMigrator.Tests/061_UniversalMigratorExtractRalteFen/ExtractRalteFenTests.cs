/*
 * Builds a throwaway SQLite file of legacy tables in the constructor, runs the whole RalteFen
 * extraction over it into a test store, then reads each packet type back and checks ids, links and
 * values. A Database subclass puts six sources ahead of the base class's own: two return fixed
 * in-memory records, and four read test tables through each legacy type's own parser. The
 * constructor must finish before the run, since every query reads the file it creates. Dispose
 * releases the store and the pooled connections before deleting the file.
 */
using System.Data;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Legacy = UniversalMigrator.Extract.RalteFen.Legacy;
using Module = UniversalMigrator.Extract.RalteFen;

namespace UniversalMigrator.Tests.Extract.RalteFen;

/// <summary>
/// The RalteFen extractor over a SQLite database the test builds with the tables its queries name
/// (offices, postal addresses, look-up codes and their types, the documents' folders and tags, the
/// document versions, the tasks, the task categories' links). The contact and document-file
/// queries are in a text table that is not in this repository: their records are handed in place
/// of those queries.
/// The address and calendar queries name the server's schema, which SQLite cannot hold, and the
/// user query names a schema table that is not in it: their own parsers read tables of exactly
/// their queries' columns.
/// </summary>
public sealed class ExtractRalteFenTests : IDisposable
{
	/// <summary>
	/// Receives every packet the run writes; the test reads it back through Connect, and Dispose
	/// releases it.
	/// </summary>
	private readonly TestStore Store = new();
	/// <summary>
	/// The Guid's "N" format gives 32 hex digits without hyphens, so each test instance gets its
	/// own file in the temp folder and no two instances share tables.
	/// </summary>
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"raltefen-{Guid.NewGuid():N}.sqlite");

	public ExtractRalteFenTests()
	{
		// Opening with the default mode creates the file when it does not yet exist, so no
		// separate file creation is needed.
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		// The tables are declared without column types, so SQLite keeps each value as written:
		// text, integer or NULL.
		using var Command = Connection.CreateCommand();
		// An office without an id is the harmless mistake.
		Command.CommandText = """
			CREATE TABLE Office (Id, Subject, Updated_ById, Updated_At);
			INSERT INTO Office VALUES ('1', 'Austin', 'u1', '2024-01-03'), ('2', 'Dallas', 'u2', '2024-01-03'), ('', 'Nowhere', '', NULL);
			CREATE TABLE PostalAddress (Id, ContactId, Location, Street, City, Region, PostalCode, Country, UpdatedBy_Username, Updated_At);
			INSERT INTO PostalAddress VALUES ('7', 'C1', 'Home', '1 Main St', 'Austin', 'TX', '78701', 'US', 'ann', '2024-01-04'),
				('8', 'C2', 'Work', '2 Elm St', 'Dallas', 'TX', '75201', 'US', 'bob', '2024-01-04');
			CREATE TABLE LookUpCode (Id, ParentId, Subject, UpdatedBy_Username, Updated_At);
			INSERT INTO LookUpCode VALUES
				('CC1', 'CC', 'Client', 'ann', '2024-01-01'), ('CC2', 'CC', 'Vendor', 'ann', '2024-01-01'),
				('H1', 'H', 'Hearing', 'ann', '2024-01-01'), ('H2', 'H', 'Meeting', 'ann', '2024-01-01'),
				('CT1', 'CT', 'Calls', 'ann', '2024-01-01'), ('CT2', 'CT', 'Filings', 'ann', '2024-01-01'),
				('DT1', 'DT', 'Final', 'ann', '2024-01-01'), ('DT2', 'DT', 'Draft', 'ann', '2024-01-01'),
				('DTP1', 'DTP', 'Letter', 'ann', '2024-01-01'), ('DTP2', 'DTP', 'Pleading', 'ann', '2024-01-01'),
				('FS1', 'FS', 'Open', 'ann', '2024-01-01'), ('FS2', 'FS', 'Closed', 'ann', '2024-01-01'),
				('JI1', 'JI', 'Texas', 'ann', '2024-01-01'), ('JI2', 'JI', 'Ohio', 'ann', '2024-01-01'),
				('FT1', 'FT', 'Litigation', 'ann', '2024-01-01'), ('FT2', 'FT', 'Estate', 'ann', '2024-01-01');
			CREATE TABLE LookUpCodeType (Id, Subject);
			INSERT INTO LookUpCodeType VALUES ('CC', 'Contact categories'), ('FT', 'Folder types');
			CREATE TABLE StateCode (StateCodeID, Description);
			INSERT INTO StateCode VALUES ('TX', 'Texas'), ('OH', 'Ohio');
			CREATE TABLE LkDocumentSubject (DocumentType, Description);
			INSERT INTO LkDocumentSubject VALUES ('L', 'Litigation'), ('E', 'Estate');
			CREATE TABLE Document (DocumentID, CaseID, Title, FileID, StatusCode, StartDate, IsPrivate, JurisdictionCode, DisplayOrder, Notes, ClosingDate,
				CreatedByDate, CreatedByID, ModifiedDate, ModifiedByID, DocumentType, FolderType, DocumentTypeID);
			INSERT INTO Document VALUES
				('F1', NULL, 'Smith v. Jones', 'M-1', 'Open', '2024-01-02', 'Y', 'TX', 1, 'Big case', NULL, '2024-01-02', 'u1', '2024-01-03', 'u1', 'L', 'Matter', NULL),
				('F2', 'F1', 'Pleadings', 'M-2', 'Closed', '2024-01-02', 'N', 'OH', 2, '', '2024-02-02', '2024-01-02', 'u2', '2024-01-03', 'u2', 'E', 'Matter', NULL),
				('T1', NULL, '', '', '', NULL, 'N', NULL, 0, '', NULL, NULL, NULL, NULL, NULL, NULL, 'Custom', 'FT1'),
				('D1', NULL, '', '', '', NULL, 'N', NULL, 0, '', NULL, NULL, NULL, NULL, NULL, NULL, 'File', 'DTP1'),
				('D2', NULL, '', '', '', NULL, 'N', NULL, 0, '', NULL, NULL, NULL, NULL, NULL, NULL, 'File', 'DTP2');
			CREATE TABLE DocumentFileVersion (DocumentFileVersionID, DocumentID, DisplayOrder, ContentPath, CreatedByDate, CreatedByID, ModifiedDate, ModifiedByID);
			INSERT INTO DocumentFileVersion VALUES ('V1', 'D1', 1, '/docs/d1-1.pdf', '2024-01-05', 'u1', '2024-01-06', 'u1'), ('V2', 'D1', 2, '/docs/d1-2.pdf', '2024-01-05', 'u2', '2024-01-06', 'u2');
			CREATE TABLE TODOTaskEntry (ID, TaskEntryContext_ID);
			INSERT INTO TODOTaskEntry VALUES ('K1', 'CT1'), ('K2', 'CT2');
			CREATE TABLE TODOTaskEntryCategory (ID);
			INSERT INTO TODOTaskEntryCategory VALUES ('CT1'), ('CT2');
			CREATE TABLE AddressRows (Id, Contact_Id, AddressType, Value, Updated_By, Updated_At);
			INSERT INTO AddressRows VALUES ('A1', 'C1', 'Mobile', '555-0100', 'bob', '2024-03-01'), ('A2', 'C2', 'Fax', '555-0199', 'bob', '2024-03-01'),
				('A3', 'C1', 'Email', 'ann@lee.test', 'bob', '2024-03-01'), ('A4', 'C2', 'Email2', 'cy@dow.test', 'bob', '2024-03-01'),
				('A5', 'C1', 'WebAddress', 'lee.test', 'bob', '2024-03-01'), ('A6', 'C2', 'WebAddress', 'dow.test', 'bob', '2024-03-01'),
				('A7', 'C1', 'X', '@annlee', 'bob', '2024-03-01'), ('A8', 'C2', 'IMAddress', 'cydow', 'bob', '2024-03-01');
			CREATE TABLE CalendarRows (CalendarEntryId, CalendarEntryCategoryID, ProjectId, EntryFolderId, Subject, Description, EntryLocation, IsAllDay, Date_From, Date_Till,
				Created_By, Updated_By, Updated_At);
			INSERT INTO CalendarRows VALUES ('E1', 'Hearing', '', '', 'Trial', '', 'Court', 'N', '2024-03-01 00:00:00', '2024-03-01 01:00:00', 'u1', 'u1', '2024-03-01'),
				('E2', 'Meeting', '', '', 'Kickoff', '', 'Court', 'N', '2024-03-01 00:00:00', '2024-03-01 01:00:00', 'u1', 'u1', '2024-03-01');
			CREATE TABLE CalendarContactRows (CalendarEntryId, ContactId, Updated_ByIdUserName, Updated_At);
			INSERT INTO CalendarContactRows VALUES ('E1', 'C1', 'ann', '2024-03-01'), ('E2', 'C2', 'bob', '2024-03-01');
			CREATE TABLE UserRows (Id, Email, UserName, UserPassword, Role_Id, Contact_Id, ChangedBy_Username, DateChanged);
			INSERT INTO UserRows VALUES ('u1', 'ann@firm.test', 'ann', '', 0, 'C1', NULL, '2024-03-01'), ('u2', 'bob@firm.test', 'bob', '', 0, '', 'ann', '2024-03-01');
			CREATE TABLE Task (ID, TaskEntryContext_id, Folder_ID, IsPrivate, Status_ListOption_id, TaskDueDate, TaskStartedDate, TaskCompletedDate, ReminderDate, Name,
				Description, Priority_ListOption_id, CreatedByUser_id, CreatedDate, ChangedByUser_id, ChangedDate);
			INSERT INTO Task VALUES
				('K1', 'Calls', NULL, 'N', 'S1', '2024-04-01', NULL, '2024-03-15', '2024-03-30', 'Call back', '', 'P1', 'u1', '2024-03-01', 'u1', '2024-03-01'),
				('K2', 'Filings', NULL, 'N', 'S1', '2024-04-01', NULL, NULL, NULL, 'File brief', '', 'P1', 'u1', '2024-03-01', 'u1', '2024-03-01');
			CREATE TABLE TaskEntryContext (id, Project_id);
			INSERT INTO TaskEntryContext VALUES ('Calls', ''), ('Filings', '');
			CREATE TABLE ListOptions (ID, Name);
			INSERT INTO ListOptions VALUES ('S1', 'Active'), ('P1', 'High');
			""";
		// The whole script runs as one command; Microsoft.Data.Sqlite executes its statements one
		// after another.
		Command.ExecuteNonQuery();
	}

	/// <summary>
	/// The store goes first, and the pools are cleared before the delete.
	/// </summary>
	public void Dispose()
	{
		Store.Dispose();
		// Pooled connections keep the file open after their owners are disposed; clearing them
		// lets File.Delete succeed on platforms that refuse to delete an open file.
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	/// <summary>
	/// The one timestamp for the in-memory contacts and files, 2024-03-01 at midnight.
	/// </summary>
	private static readonly DateTime Day = new(2024, 3, 1);

	/// <summary>
	/// Passed to the run as its database; everything it does not list comes from the base class's
	/// sources.
	/// </summary>
	private sealed class Database : Module.LegacyDatabase
	{
		/// <summary>
		/// Yields the given records in order as an async sequence, with no database call.
		/// </summary>
		private static IAsyncEnumerable<T> Rows<T>(params T[] Values) => Values.ToAsyncEnumerable();

		/// <summary>
		/// Finds T's non-public static method named Parser and binds it as the parser factory; if T
		/// has no such method, GetMethod returns null and CreateDelegate throws. Name goes into the
		/// SQL text as is, so it must be a plain table name.
		/// </summary>
		private static IAsyncEnumerable<T> Table<T>(string Connection, DatabaseConnectionType Type, string Name, CancellationToken Token)
			=> LegacyParser.ListAsync(Connection, Type, typeof(T).GetMethod("Parser", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)!.CreateDelegate<DataReaderParserFactory<T, DataReaderParserContext>>(), $"SELECT * FROM {Name}", Token);

		/// <summary>
		/// FullName joins the two names with a space, and the notes are wrapped in a paragraph tag,
		/// which the notes assertion expects to be gone. Category must equal a look-up code's
		/// subject: "Client" is CC1 and "Vendor" is CC2. UpdatedBy_Username "ann" is u1's user
		/// name.
		/// </summary>
		private static Legacy.Contact Contact(string Id, string First, string Last, string Category) => new()
		{
			Id = Id, IsActive = true, FullName = $"{First} {Last}", Prefix = "", Title = "", FirstName = First, MiddleName = "", LastName = Last, Suffix = "",
			Notes = $"<p>{First}'s notes</p>", ContactCategory_Subject = Category, Custom_Contact_Company = "Acme", Custom_Contact_IsPrivate = false,
			Created_ById = "u1", UpdatedBy_Username = "ann", Updated_At = Day,
		};

		/// <summary>
		/// Every file is in folder F1, and the ids D1 and D2 match the Document rows whose
		/// DocumentTypeID are DTP1 and DTP2.
		/// </summary>
		private static Legacy.DocumentFile File(string Id) => new()
		{
			Id = Id, Folder_Id = "F1", Type_Subject = "", DocumentName = "Letter", FileType = "pdf", FileName = "letter.pdf", FilePath = "/docs", Note = "",
			Custom_Document_Status = "", Custom_Document_IsPrivate = false, Custom_Document_FileDate = null, Custom_Document_UploadedById = "", Created_At = Day,
			Created_ById = "u1", Updated_ById = "u1", Updated_At = Day,
		};

		/// <summary>
		/// The six entries run in the order listed, ahead of every source the base class supplies.
		/// </summary>
		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (Connection, Type, Token) => Table<Legacy.User>(Connection, Type, "UserRows", Token) },
				{ (Connection, Type, Token) => Rows(Contact("C1", "Ann", "Lee", "Client"), Contact("C2", "Cy", "Dow", "Vendor")) },
				{ (Connection, Type, Token) => Table<Legacy.Address>(Connection, Type, "AddressRows", Token) },
				{ (Connection, Type, Token) => Table<Legacy.CalendarEntry>(Connection, Type, "CalendarRows", Token) },
				{ (Connection, Type, Token) => Table<Legacy.CalendarEntryParticipatingContact>(Connection, Type, "CalendarContactRows", Token) },
				{ (Connection, Type, Token) => Rows(File("D1"), File("D2")) },
			};
			// Appending the base sources keeps the six listed above first.
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	/// <summary>
	/// One test runs the extraction once and then checks every packet type it writes.
	/// </summary>
	[Fact]
	public async Task Extract_Everything()
	{
		// The target database is the SQLite file the constructor built.
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		});
		// The Database's connection is the same target, so the table readers and the extractor's
		// own queries read one file.
		await EngineRun.RunAsync(Options, Store, new RunLog(), new Database { Connection = Options.Target_Database });

		using var Context = Store.Connect();
		// Loads every stored row of T and keeps each packet's Final value.
		async Task<List<T>> All<T>() where T : Packet, new() => (await Context.DbSet<T>().ToListAsync()).Select(x => x.Final).ToList();
		// A user without a contact has no names; the editor is the user of the query's ChangedBy_Username.
		Assert.Equal([("User,u1", "Ann", "Lee", "ann", ""), ("User,u2", "", "", "bob", "User,u1")], (await All<UserPacket>()).Select(x => (x.Id, x.FirstName, x.LastName, x.UserName, x.Updated.By.Id ?? "")).Order());
		// Both contacts carry UpdatedBy_Username "ann", and ann is u1's user name, so both editors
		// are User,u1.
		Assert.Equal([("Contact,C1", "Ann Lee", "User,u1"), ("Contact,C2", "Cy Dow", "User,u1")], (await All<ContactPacket>()).Select(x => (x.Id, x.FullName, x.Updated.By.Id)).Order());
		// Each contact's category subject is matched to the look-up code with that subject: Client
		// to CC1, Vendor to CC2.
		Assert.Equal([("Contact,C1", "LookUpCode,CC1"), ("Contact,C2", "LookUpCode,CC2")], (await All<ContactCategoryParticipatingEntityPacket>()).Select(x => (x.Participant.Id, x.ContactCategory.Id)).Order());
		// F1's "Big case" makes a note, while F2's empty notes make none; the contacts' notes come
		// back without the paragraph tag.
		Assert.Equal([("Contact,C1", "Ann's notes"), ("Contact,C2", "Cy's notes"), ("DocumentFolder,F1", "Big case")], (await All<NotePacket>()).Select(x => (x.Parent.Id, x.Description.Text)).Order());
		// An office without an id makes nothing; the others' editors are the users of those ids.
		Assert.Equal([("Office,1", "Austin", "User,u1"), ("Office,2", "Dallas", "User,u2")], (await All<OfficePacket>()).Select(x => (x.Id, x.Subject, x.Updated.By.Id)).Order());
		// The addresses belong to their contacts, and their editors are the users of those user names.
		Assert.Equal([("Contact,C1", "Austin", "User,u1"), ("Contact,C2", "Dallas", "User,u2")], (await All<PostalAddressPacket>()).Select(x => (x.Parent.Id, x.City, x.Updated.By.Id)).Order());
		// Of the address rows, only Mobile and Fax become phones: Mobile as Voice, Fax as Fax.
		Assert.Equal([("Contact,C1", "555-0100", PhoneAddressPacketKind.Voice), ("Contact,C2", "555-0199", PhoneAddressPacketKind.Fax)], (await All<PhoneAddressPacket>()).Select(x => (x.Parent.Id, x.PhoneNumber, x.Kind)).Order());
		// Email gives display order 1 and Email2 gives display order 2.
		Assert.Equal([("Contact,C1", "ann@lee.test", 1L), ("Contact,C2", "cy@dow.test", 2L)], (await All<EmailAddressPacket>()).Select(x => (x.Parent.Id, x.Value, x.DisplayOrder.GetValueOrDefault())).Order());
		// The WebAddress rows A5 and A6, one per contact.
		Assert.Equal([("Contact,C1", "lee.test"), ("Contact,C2", "dow.test")], (await All<WebAddressPacket>()).Select(x => (x.Parent.Id, x.Value)).Order());
		// The platform "X" is kept as written, while IMAddress becomes InstantMessage.
		Assert.Equal([("Contact,C1", "@annlee", "X"), ("Contact,C2", "cydow", "InstantMessage")], (await All<SocialAddressPacket>()).Select(x => (x.Parent.Id, x.Alias, x.Platform)).Order());

		// The calendar entry ids are prefixed with their type name, as every packet id here is.
		Assert.Equal([("CalendarEntry,E1", "Trial"), ("CalendarEntry,E2", "Kickoff")], (await All<CalendarEntryPacket>()).Select(x => (x.Id, x.Subject)).Order());
		// Only the H codes, whose subjects are Hearing and Meeting, become calendar categories.
		Assert.Equal([("LookUpCode,H1", "Hearing"), ("LookUpCode,H2", "Meeting")], (await All<CalendarEntryCategoryPacket>()).Select(x => (x.Id, x.Subject)).Order());
		// Each entry's CalendarEntryCategoryID is a subject, Hearing or Meeting, and it links to
		// the H code with that subject.
		Assert.Equal([("CalendarEntry,E1", "LookUpCode,H1"), ("CalendarEntry,E2", "LookUpCode,H2")], (await All<CalendarEntryCategoryParticipatingEntityPacket>()).Select(x => (x.Participant.Id, x.CalendarEntryCategory.Id)).Order());
		// From CalendarContactRows, one contact per entry.
		Assert.Equal([("CalendarEntry,E1", "Contact,C1"), ("CalendarEntry,E2", "Contact,C2")], (await All<CalendarEntryParticipatingEntityPacket>()).Select(x => (x.CalendarEntry.Id, x.Participant.Id)).Order());

		// The tasks with their categories (by the task and by the categories' links) and the one
		// reminder; the active task with a completion date is done.
		Assert.Equal([("TaskEntry,K1", "Call back", TaskEntryPacketStage.Done, "2024-03-15"), ("TaskEntry,K2", "File brief", TaskEntryPacketStage.Project, "")],
			(await All<TaskEntryPacket>()).Select(x => (x.Id, x.Subject, x.Stage, $"{x.Completed.At:yyyy-MM-dd}")).Order());
		// The task categories are the CT codes; their subjects, Calls and Filings, are the tasks'
		// TaskEntryContext_id values.
		Assert.Equal([("LookUpCode,CT1", "Calls"), ("LookUpCode,CT2", "Filings")], (await All<TaskEntryCategoryPacket>()).Select(x => (x.Id, x.Subject)).Order());
		// Two tasks linked through two paths each give 2 × 2 = 4 links, so each pair appears
		// twice.
		Assert.Equal([("TaskEntry,K1", "LookUpCode,CT1"), ("TaskEntry,K1", "LookUpCode,CT1"), ("TaskEntry,K2", "LookUpCode,CT2"), ("TaskEntry,K2", "LookUpCode,CT2")], (await All<TaskEntryCategoryParticipatingEntityPacket>()).Select(x => (x.Participant.Id, x.TaskEntryCategory.Id)).Order());
		// Only K1 has a ReminderDate, 2024-03-30; K2's NULL makes no reminder, and the reminder
		// takes the task's id.
		Assert.Equal([("TaskEntry,K1", new DateTime(2024, 3, 30))], (await All<ReminderPacket>()).Select(x => (x.Id, x.Remind_At!.Value.DateTime)));
		// The reminder is linked back to its own task.
		Assert.Equal(["TaskEntry,K1"], (await All<ReminderRelatedEntityPacket>()).Select(x => x.RelatedTo.Id));

		// Every look-up code is a tag under its type; the types are tags too.
		var Tags = await All<TagPacket>();
		// 16 look-up codes plus the 2 rows of LookUpCodeType, CC and FT, give 18. The codes under
		// types that have no LookUpCodeType row are tags as well.
		Assert.Equal(18, Tags.Count);
		// A code's parent tag is its type, CC1 under CC, while a type's own parent id is empty.
		Assert.Equal([("LookUpCode,CC1", "LookUpCodeType,CC"), ("LookUpCodeType,CC", "")], Tags.Where(x => x.Id.EndsWith(",CC") || x.Id.EndsWith(",CC1")).Select(x => (x.Id, x.ParentTag.Id)).Order());
		// The DTP codes are document categories.
		Assert.Equal([("LookUpCode,DTP1", "Letter"), ("LookUpCode,DTP2", "Pleading")], (await All<DocumentCategoryPacket>()).Select(x => (x.Id, x.Subject)).Order());

		// The matters' folders, nested by their case, with their values: status and jurisdiction
		// name their presets, and each folder's folder types are its tags.
		Assert.Equal([("DocumentFolder,F1", "/Smith v. Jones/"), ("DocumentFolder,F2", "/Smith v. Jones/Pleadings/")], (await All<DocumentFolderPacket>()).Select(x => (x.Id, x.Folder.RelativePath)).Order());
		// F1's custom values, keyed by their definition id.
		var Values = (await All<CustomFieldValuePacket>()).Where(x => x.Parent.Id == "DocumentFolder,F1").ToDictionary(x => x.CustomFieldDefinition.Id, x => x.Value);
		// StatusCode "Open" is FS1's subject, and JurisdictionCode TX has the StateCode
		// description Texas, which is JI1's subject; the IsPrivate 'Y' is stored as "True".
		Assert.Equal(("LookUpCode,FS1", "LookUpCode,JI1", "True"), (Values["mm_doc_Folder,Folder_FolderStatus"], Values["mm_doc_Folder,Folder_Jurisdiction"], Values["mm_doc_Folder,Is Private"]));
		// Every preset, keyed by its look-up code id.
		var Presets = (await All<CustomFieldPresetPacket>()).ToDictionary(x => x.Id);
		// FS1's subject becomes the preset's subject, under the folder status definition.
		Assert.Equal(("Open", "mm_doc_Folder,Folder_FolderStatus"), (Presets["LookUpCode,FS1"].Subject, Presets["LookUpCode,FS1"].CustomFieldDefinition.Id));
		// JI1, Texas, is a preset of the jurisdiction definition.
		Assert.Equal(("Texas", "mm_doc_Folder,Folder_Jurisdiction"), (Presets["LookUpCode,JI1"].Subject, Presets["LookUpCode,JI1"].CustomFieldDefinition.Id));
		// The DT codes, Final and Draft, are the presets of the document status definition, sorted
		// here.
		Assert.Equal(["Draft", "Final"], Presets.Values.Where(x => x.CustomFieldDefinition.Id == "mm_doc_File,Document_Status").Select(x => x.Subject).Order());
		// Every definition a preset names must be among the stored definitions: the intersection
		// equals the distinct set.
		Assert.Equal(Presets.Values.Select(x => x.CustomFieldDefinition.Id).Distinct().Order(), (await All<CustomFieldDefinitionPacket>()).Select(x => x.Id).Intersect(Presets.Values.Select(x => x.CustomFieldDefinition.Id)).Order());
		// The company "Acme" from each contact record becomes a custom value of the contact
		// company definition.
		Assert.Equal([("Contact,C1", "Acme"), ("Contact,C2", "Acme")], (await All<CustomFieldValuePacket>()).Where(x => x.CustomFieldDefinition.Id == "mm_cnt_Contact,Contact_Company").Select(x => (x.Parent.Id, x.Value)).Order());
		// The document files' query yields no files (the agent makes none), so their tag links name
		// files that are not stored; the custom folder-type rows link tags to folders of their own.
		Assert.Equal([("DocumentFile,D1", "LookUpCode,DTP1"), ("DocumentFile,D2", "LookUpCode,DTP2"), ("DocumentFolder,F1", "LookUpCode,FT1"), ("DocumentFolder,F2", "LookUpCode,FT2"), ("DocumentFolder,T1", "LookUpCode,FT1")],
			(await All<TagRelatedEntityPacket>()).Select(x => (x.RelatedTo.Id, x.Tag.Id)).Order());
	}
}
