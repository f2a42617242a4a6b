/*
 * Runs the LawLogix extractor once against a SQLite file built in the constructor and a document
 * root holding one file. It then reads every packet kind back from the test store and checks
 * contacts, addresses, practice areas, matters, custom fields, notes, categories, documents and
 * tasks. Database serves fixed rows for four queries and then the base class's own sources.
 * Options points the target database at the SQLite file, sets a document root and a time zone, and
 * passes through EveryInclude.
 */
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.LawLogix;
using Legacy = UniversalMigrator.Extract.LawLogix.Legacy;

namespace UniversalMigrator.Tests.Extract.LawLogix;

/// <summary>
/// The LawLogix extractor over a SQLite database the test builds with the tables its given queries
/// name (persons, phone numbers, postal addresses, document types, matters). The document query
/// names SQL Server's `[dbo]` with `WITH (NOLOCK)`, and the process, matter-note and task queries
/// are in a text table that is not in this repository (`LawLogixC`), so their rows are handed to
/// the database in place of those queries.
/// </summary>
public sealed class ExtractLawLogixTests : IDisposable
{
	private readonly TestStore Store = new();
	/// <summary>
	/// Each test instance gets its own database file and document folder under the temp path, named
	/// by a new GUID, so runs do not share them.
	/// </summary>
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"lawlogix-{Guid.NewGuid():N}.sqlite");
	private readonly string Documents = Path.Combine(Path.GetTempPath(), $"lawlogix-{Guid.NewGuid():N}");

	public ExtractLawLogixTests()
	{
		// The stored path C:\LawLogix\zDeleted\Ana\i130.pdf is laid out as
		// 01\zDeleted\Ana\i130.pdf under the root, which is where the extractor is expected to
		// find it.
		Directory.CreateDirectory(Path.Combine(Documents, "01", "zDeleted", "Ana"));
		File.WriteAllText(Path.Combine(Documents, "01", "zDeleted", "Ana", "i130.pdf"), "%PDF i130");
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		// Columns are declared without types, which SQLite accepts, and columns the inserts leave
		// out are NULL. Person 13's Parent_ID of 12 makes a dependent. Phone row 3 is deleted and
		// row 4 has Fk_Table 37 rather than 14. The type pair Forms / I-130 appears twice. Matter
		// 21 has no close date and matter 22 has one.
		Command.CommandText = """
			CREATE TABLE prs_Person (ID,ReferenceCode,FirstCaseInitDate,Parent_ID,Salutation,FullName,FirstNamme,LastNamme,MiddleName,MiddleInitial,AuditHistory,StartDate,DateCreated,TimeCreated,CreatedBy,DateUpdated,TimeUpdated,Email,EmailWork,AdditionalEmails,Danger,DangerExplanation,DangerHr,DangerHrExplanation,Aliases,BirthFirstName,BirthMiddleName,BirthSurname,BirthName,MaiidenName,Gender,Height,Weight,Race,NativeLanguage,Religion,Language,Occupation,DateofDeath,DateOfBirth,BirthCity,BirthState,BirthProvince,BirthCountry,A_Number,SSN,DriversLicense,DriversLicenseExpDate,ClosestExpirationDate,ClosestExpirationType,Marital_Status,CityMarried,ProvinceMarried,StateMarried,CountryMarried,DateMarried,PlaceMarried,Divorce_Place,Divorce_State,Divorce_Country,Divorce_Reason,DateDivorced,Nationality,NationalityAdditional,Citizenship,CountryLegalResident,VisaCountry,VisaP2Date,ResidencyDate,ResidencyPlace,ResidencyClass,NaturalizationDate,NaturalizationCity,NaturalizationState,NaturalizationPlace,NaturalizationCertNumber,ImmigrationStatusOther,ImmigrationStatus,ImmigrationStatusCode,LeadSource);
			INSERT INTO prs_Person (ID, ReferenceCode, Parent_ID, FullName, FirstNamme, LastNamme, MiddleName, DateCreated, TimeCreated, CreatedBy, Email, EmailWork, AdditionalEmails, Danger, DangerHr, A_Number, Occupation)
				VALUES (12, 'C-12', 0, 'Ana Ruiz', 'Ana', 'Ruiz', '', '2024-03-01', '10:30:00', 3, 'ana@ruiz.test', '#N/A', '', 'Flight risk', '', 'A123', 'Nurse'),
				(13, 'C-13', 12, 'Leo Ruiz', 'Leo', 'Ruiz', 'M', '2024-03-02', '11:00:00', 4, 'leo@ruiz.test', 'leo@work.test', '', '', '', '', '');
			CREATE TABLE Address_PhoneNumbers (ID, Fk_Table, Parent_Id, Type, Description, phoneNumber, extension, Deleted);
			INSERT INTO Address_PhoneNumbers VALUES (1, 14, 12, 'Mobile', '', '555-0101', '', 0), (2, 14, 13, 'work', 'fax', '555-0102', '7', 0),
				(3, 14, 13, 'Home', '', '555-0103', '', 1), (4, 37, 12, 'Home', '', '555-0104', '', 0);
			CREATE TABLE Address_PostalAddresses (ID, Parent_Id, Fk_Table, Type, addressLine1, addressLine2, addressLine3, City, State, Zip, County, Country, Date_From, Date_Till, Created_At, Updated_At, Deleted);
			INSERT INTO Address_PostalAddresses VALUES (5, 12, 14, 'Home', '1 Main St', 'Apt 2', '', 'Austin', 'TX', '78701', 'Travis', 'US', NULL, NULL, '2024-03-01 09:00:00', NULL, 0),
				(6, 13, 14, 'work', '9 Elm Rd', '', '', 'Dallas', 'TX', '75201', '', 'US', NULL, NULL, '2024-03-02 09:00:00', NULL, 0);
			CREATE TABLE SecurityContactType (Type1, Type2);
			INSERT INTO SecurityContactType VALUES ('Forms', 'I-130'), ('Forms', 'I-485'), ('Forms', 'I-130');
			CREATE TABLE [Dat_Legal Matter] (HSLM_ID, HSC_ID, HSLM_REP, HSLM_REF, HSLM_TARGET, HSLM_OPEN, HSLM_CLOSE, HSLM_ENTDATE, HSLM_ENTTIME, HSLM_CHDATE, HSLM_CHTIME, HSLM_NOTES, HSLM_NOTES2,
				HSLM_TYPE, HSLM_ENTITY, HSLM_ENTITY2, HSLM_SOURCE, HSLM_JUD2, HSLM_EMPLOYEE, HSLM_ASSIGNATTY, HSLM_CLASS, HSLM_SCADATE,
				HSLM_FILEDATE1, HSLM_FILEDATE2, HSLM_FILEDATE3, HSLM_FILEDATE4, HSLM_FILEDATE5, HSLM_FILEDATE6, HSLM_FILEDATE7, HSLM_FILEDATE8);
			INSERT INTO [Dat_Legal Matter] VALUES
				(21, 12, 3, 'M-21', 'EAC123', '2024-03-05', NULL, '2024-03-05', '08:00:00', NULL, NULL, 'Spouse petition', '', 13, 0, 0, 0, 0, 3, 4, 1, NULL,
				'2024-04-01', NULL, NULL, NULL, NULL, NULL, NULL, NULL),
				(22, 13, 4, 'M-22', '', '2023-01-10', '2023-12-20', '2023-01-10', '09:00:00', NULL, NULL, '', 'Private remark', 12, 0, 0, 0, 0, 4, 3, 2, NULL,
				NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL);
			""";
		// One ExecuteNonQuery runs every statement in the text in turn.
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		// Pooled SQLite connections keep the file open, so the pools are cleared before the file
		// is deleted.
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
		Directory.Delete(Documents, true);
	}

	/// <summary>
	/// One fixed timestamp for every stubbed row, so each row's created and updated times are
	/// equal.
	/// </summary>
	private static readonly DateTime Day = new(2024, 3, 6, 9, 0, 0);

	/// <summary>
	/// Serves fixed rows for the document, process, matter-note and task queries, then every source
	/// of the base class.
	/// </summary>
	private sealed class Database : Module.LegacyDatabase
	{
		/// <summary>
		/// Turns the given values into the async stream each invoker must return.
		/// </summary>
		private static IAsyncEnumerable<T> Rows<T>(params T[] Values) => Values.ToAsyncEnumerable();

		/// <summary>
		/// Builds a document row with sender 3, updater 4 and the type pair Forms / I-130; only id,
		/// parent table, client, matter, subject, description and path vary.
		/// </summary>
		private static Legacy.DocumentFile Document(long Id, Legacy.Table Table, long Client, long Matter, string Subject, string Description, string Path) => new()
		{
			Id = Id, Parent_Table = Table, Client_Id = Client, Matter_Id = Matter, SentBy_Con_Id = 3, Updated_By_Id = 4, Subject = Subject, Description = Description,
			DocType = "Forms", DocSubType = "I-130", OriginalFileName = "", FileExtension = "", DocFilePath = Path, DocSize = 0, SentTo = "",
			Captured_At = null, Created_At = Day, Updated_At = Day,
		};

		/// <summary>
		/// Builds a task row. A null completion date makes it InProgress and a date makes it
		/// Completed. Every task is due on 2024-04-01 and entered by user 3.
		/// </summary>
		private static Legacy.TaskEntry Task(long Id, long Client, long Matter, long User, string Subject, string Description, DateOnly? Completed) => new()
		{
			Id = Id, Client_Id = Client, Matter_Id = Matter, Created_By_Id = 3, AssignedToUser_Id = User, EnteredByUser_Id = 3, OtherUser_Id = 0,
			Stage = Completed is null ? TaskEntryPacketStage.InProgress : TaskEntryPacketStage.Completed, Subject = Subject, Description = Description, Priority = 1, Extra_Content = "",
			Expires_At = null, Due_At = new(2024, 4, 1), Completed_At = Completed, Created_At = Day, Updated_At = Day,
		};

		protected override LegacyDatabaseInvokers GetSources()
		{
			// Each invoker ignores its connection, type and token and always yields the same rows.
			// Document 31 belongs to matter 21 and has a file path. Document 32 belongs to client
			// 13 with matter 0 and an empty path.
			var Sources = new LegacyDatabaseInvokers
			{
				{ (Connection, Type, Token) => Rows(
					Document(31, Legacy.Table.Pro, 12, 21, "i130", "Filed copy", @"C:\LawLogix\zDeleted\Ana\i130.pdf"),
					Document(32, Legacy.Table.Fnl, 13, 0, "Call", "Asked about the interview", "")) },
				{ (Connection, Type, Token) => Rows(
					new Legacy.Process { Id = 1, Subject = "Family", IsActive = true },
					new Legacy.Process { Id = 2, Subject = "Asylum", IsActive = false }) },
				{ (Connection, Type, Token) => Rows(
					new Legacy.MatterNote { Id = 51, Matter_Id = 21, Description = "Receipt came", Created_At = Day, Updated_At = Day },
					new Legacy.MatterNote { Id = 52, Matter_Id = 22, Description = "Case closed", Created_At = Day, Updated_At = Day }) },
				{ (Connection, Type, Token) => Rows(
					Task(40, 12, 21, 3, "File I-130", "<p>Send <b>forms</b></p>", null),
					Task(41, 13, 0, 4, "Call Leo", "Ask for photos", new(2024, 3, 7))) },
			};
			// The base class's sources follow the stubs, so the rest of the data still comes from
			// the SQLite tables.
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	/// <summary>
	/// A new options object on every read. The target database is the SQLite file, document content
	/// is read from the temporary root, and dates use the America/New_York zone.
	/// </summary>
	private Module.MigrationEngineOptions Options => EngineRun.EveryInclude(new Module.MigrationEngineOptions
	{
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		Include_DocumentContent_RootPath = new() { Enabled = true, Value = Documents },
		Target_TimeZone = new() { Enabled = true, Value = "America/New_York" },
	});

	[Fact]
	public async Task Extract_ContactsMattersDocumentsAndTasks()
	{
		// The Database's connection is the same SQLite target that Options names.
		await EngineRun.RunAsync(Options, Store, new RunLog(), new Database { Connection = Options.Target_Database });

		using var Context = Store.Connect();
		// The "#N/A" placeholder makes no e-mail address; a blank danger field makes no note. A
		// dependent is linked to the person it depends on.
		Assert.Equal([("12", "C-12", "Ana", "Ruiz", "3"), ("13", "C-13", "Leo", "Ruiz", "4")], (await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.FirstName, x.Final.LastName, x.Final.Created.By.Id)).Order());
		// Email becomes a Personal address and EmailWork a Work address, so Ana has one address
		// and Leo two.
		Assert.Equal([("ana@ruiz.test", AddressPacketLocation.Personal, "12"), ("leo@ruiz.test", AddressPacketLocation.Personal, "13"), ("leo@work.test", AddressPacketLocation.Work, "13")],
			(await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Value, x.Final.Location, x.Final.Parent.Id)).Order());
		// Leo's Parent_ID of 12 makes Ana the parent and Leo the child; Ana's Parent_ID of 0 makes
		// no link.
		Assert.Equal([("12", "13")], (await Context.DbSet<ContactRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Child.Id)));
		// The test drops custom values of "Unknown", which leaves Ana's A_Number and Occupation;
		// Leo's blank fields add none.
		Assert.Equal([("A123", "12"), ("Nurse", "12")], (await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Where(x => x.Final.Parent.Type == MigrationDbContextTables.ContactPacket && x.Final.Value != "Unknown").Select(x => (x.Final.Value, x.Final.Parent.Id)).Order());

		// A deleted row and a row of another table than the persons' make no address.
		Assert.Equal([("555-0101", PhoneAddressPacketKind.Phone, AddressPacketLocation.Home, "12"), ("555-0102", PhoneAddressPacketKind.Fax, AddressPacketLocation.Work, "13")],
			(await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => (x.Final.PhoneNumber, x.Final.Kind, x.Final.Location, x.Final.Parent.Id)).Order());
		// Address types "Home" and "work" map to Home and Work regardless of case; an empty second
		// line may come back null, which the test reads as empty.
		Assert.Equal([("1 Main St", "Apt 2", "Austin", AddressPacketLocation.Home, "12"), ("9 Elm Rd", "", "Dallas", AddressPacketLocation.Work, "13")],
			(await Context.DbSet<PostalAddressPacket>().ToListAsync()).Select(x => (x.Final.Street1, x.Final.Street2 ?? "", x.Final.City, x.Final.Location, x.Final.Parent.Id)).Order());

		// Each process is a practice area and a preset of the matters' process field.
		Assert.Equal([("1", "Family", PacketStatus.Active), ("2", "Asylum", PacketStatus.Inactive)], (await Context.DbSet<PracticeAreaPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject, x.Final.Status)).Order());
		// Ordered by id, the presets follow the processes: Family, then Asylum.
		var Presets = (await Context.DbSet<CustomFieldPresetPacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal(["Family", "Asylum"], Presets.Select(x => x.Final.Subject));

		// A matter without a close date is active; its process is its practice area and the value
		// of its process field names the preset.
		var Matters = (await Context.DbSet<MatterPacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		// Matter 21 has no close date, so it is Active; matter 22 closed on 2023-12-20, so it is
		// Closed. The client is HSC_ID (12, 13) and the practice area is HSLM_CLASS (1, 2).
		Assert.Equal([("21", "M-21", PacketStatus.Active, "12", "1"), ("22", "M-22", PacketStatus.Closed, "13", "2")], Matters.Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Status, x.Final.ClientContact.Id, x.Final.PracticeArea.Id)));
		// Only custom values whose parent is a matter.
		var Values = (await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Where(x => x.Final.Parent.Type == MigrationDbContextTables.MatterPacket).ToList();
		// The values of the first preset's field across both matters are exactly the preset ids,
		// one matter for each preset.
		Assert.Equal(Presets.Select(x => x.Id), Values.Where(x => x.Final.CustomFieldDefinition.Id == Presets[0].Final.CustomFieldDefinition.Id).Select(x => x.Final.Value).Order());
		// HSLM_TARGET "EAC123" and the first filing date 2024-04-01 become custom values of matter
		// 21.
		Assert.Contains(Values, x => (x.Final.Parent.Id, x.Final.Value) == ("21", "EAC123"));
		Assert.Contains(Values, x => (x.Final.Parent.Id, x.Final.Value) == ("21", "2024-04-01"));
		var Participants = await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync();
		// A participant can be a contact or a user, so the check includes the participant's table
		// type.
		Assert.Contains(Participants, x => (x.Final.Matter.Id, x.Final.Participant.Id, x.Final.Participant.Type) == ("21", "13", MigrationDbContextTables.ContactPacket));
		Assert.Contains(Participants, x => (x.Final.Matter.Id, x.Final.Participant.Id, x.Final.Participant.Type) == ("22", "4", MigrationDbContextTables.UserPacket));

		// The matters' general and private notes, the case notes, and a contact's document row
		// without a file, which becomes a note.
		Assert.Equal([("12", "Flight risk"), ("13", "Asked about the interview"), ("21", "Receipt came"), ("21", "Spouse petition"), ("22", "Case closed"), ("22", "Private remark")],
			(await Context.DbSet<NotePacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Description.Text.Trim())).Order());

		// The duplicate type pair makes one category; the matter's document links to it, and its
		// stored path is found again under a two-letter folder of the root path.
		Assert.Equal(["Forms,I-130", "Forms,I-485"], (await Context.DbSet<DocumentCategoryPacket>().ToListAsync()).Select(x => x.Id).Order());
		// Only document 31 has a file path, so it alone becomes a document file; document 32
		// became a note.
		var Document = Assert.Single(await Context.DbSet<DocumentFilePacket>().ToListAsync());
		// The file name is the subject "i130", the parent is matter 21, and the category id joins
		// DocType and DocSubType with a comma.
		Assert.Equal(("i130", "21", MigrationDbContextTables.MatterPacket, "Forms,I-130"), (Document.Final.File.Name, Document.Final.Parent.Id, Document.Final.Parent.Type, Document.Final.DocumentCategory.Id));
		// The single version points back to the document, and its content path leads to the file
		// the constructor wrote.
		var Version = Assert.Single(await Context.DbSet<DocumentFileVersionPacket>().ToListAsync());
		Assert.Equal(Document.Id, Version.Final.DocumentFile.Id);
		Assert.Equal("%PDF i130", File.ReadAllText(Version.Final.Content.FromPath!));

		// The task's HTML description is kept as HTML; a completed date completes a task. A task
		// without a matter (id 0) still gets a matter link to id 0.
		var Tasks = (await Context.DbSet<TaskEntryPacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		// Task 40 has no completion date and stays InProgress; task 41 was completed on
		// 2024-03-07.
		Assert.Equal([("40", "File I-130", TaskEntryPacketStage.InProgress), ("41", "Call Leo", TaskEntryPacketStage.Completed)], Tasks.Select(x => (x.Id, x.Final.Subject, x.Final.Stage)));
		// Tasks[0] is task 40, whose description holds the HTML.
		Assert.Contains("<b>forms</b>", Tasks[0].Final.Description.Html);
		// Its dates are read in the target's time zone, the update as the creation.
		Assert.All(Tasks, x => Assert.Equal(x.Final.Created.At, x.Final.Updated.At));
		// Task 40 links contact 12 and matter 21, and task 41 links contact 13 and matter 0,
		// compared as sorted tuples.
		Assert.Equal([("40", "12", MigrationDbContextTables.ContactPacket), ("40", "21", MigrationDbContextTables.MatterPacket), ("41", "0", MigrationDbContextTables.MatterPacket), ("41", "13", MigrationDbContextTables.ContactPacket)],
			(await Context.DbSet<TaskEntryRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.TaskEntry.Id, x.Final.RelatedTo.Id, x.Final.RelatedTo.Type)).Order());
		// Assignment comes from AssignedToUser_Id: user 3 for task 40 and user 4 for task 41.
		Assert.Equal([("40", "3"), ("41", "4")], (await Context.DbSet<TaskEntryAssignedToEntityPacket>().ToListAsync()).Select(x => (x.Final.TaskEntry.Id, x.Final.AssignedTo.Id)).Order());
	}
}
