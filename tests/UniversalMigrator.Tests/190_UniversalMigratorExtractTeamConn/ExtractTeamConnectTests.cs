/*
 * Builds a throwaway SQLite file holding the legacy tables the extractor queries directly, runs
 * the whole engine against it, then reads each packet table back and compares ids, values and
 * links. The nested Database subclass supplies fixed in-memory rows for the record kinds whose
 * queries cannot run on this file, and keeps the base class's own sources after them so the other
 * kinds still query the file. The constructor must create the file before the test runs. Dispose
 * must clear the connection pools before deleting the file, because pooled connections can still
 * hold it open.
 */
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TeamConnect.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.TeamConnect;

namespace UniversalMigrator.Tests.Extract.TeamConnect;

/// <summary>
/// The TeamConnect extractor. The users, web addresses and their types, postal address types,
/// currencies, custom fields and their presets, claims, matter contacts, tasks and calendar entries
/// are read by the module's own queries from a SQLite database the test builds. The contacts,
/// e-mail addresses and their types, notes, projects and category presets sit in a text table that
/// is not in this repository, and the user categories with their members in a schema that SQLite
/// has not, so their rows are put in place of those queries.
/// Unserved, their texts not being in this repository, so their readers fail on the test's
/// database: the fax, phone and postal addresses, their fax and phone types, and the countries.
/// </summary>
public sealed class ExtractTeamConnectTests : IDisposable
{
	/// <summary>
	/// xUnit makes a new instance of the class for each test, so each run writes into its own store
	/// and never sees another run's packets.
	/// </summary>
	private readonly TestStore Store = new();
	/// <summary>
	/// A new file name for each instance under the temp folder, so test runs never open the same
	/// database; the file itself is created by the first Open in the constructor.
	/// </summary>
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"teamconnect-{Guid.NewGuid():N}.sqlite");

	/// <summary>
	/// Creates the whole schema and its rows in one command text, which SQLite runs statement by
	/// statement. The columns are declared without types, so each value keeps the type it is
	/// written with.
	/// </summary>
	public ExtractTeamConnectTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		// Several rows are edge cases that the asserts depend on. User 2 points at contact 99,
		// which no contact row has. Web address 11 is blank. Currency 3 has ISDELETED 1. Matter
		// contact 81 has category 77, which no preset defines, and a DATE_TILL. Calendar entry 43
		// has no dates. Notes 70 and 71 are the note ids of task 30 and calendar entry 40, and
		// note 72 is the person contact's note.
		Command.CommandText = """
			CREATE TABLE DBT_Users (UserID, IsActive, DefaultCategory_Id, Contact_Id, Username, Date_Added, AddedBy_User_ID, Date_Modified);
			INSERT INTO DBT_Users VALUES (1, 1, NULL, 7, 'ann', '2024-01-02', NULL, NULL), (2, 0, NULL, 99, 'bob', NULL, 1, NULL);
			CREATE TABLE email_address_web_types (primary_key, is_active, display_order, version, parent_id, name);
			INSERT INTO email_address_web_types VALUES (4, 1, 2, 1, NULL, 'office site'), (5, 1, 1, 1, NULL, 'home page');
			CREATE TABLE email_address_post_types (primary_key, is_active, display_order, version, parent_id, name);
			INSERT INTO email_address_post_types VALUES (1, 1, 1, 1, NULL, 'Work'), (2, 1, 2, 1, NULL, 'Home');
			CREATE TABLE email_address_web_address (primary_key, version, type_id, contact_id, WebAddressname);
			INSERT INTO email_address_web_address VALUES (9, 1, 4, 7, 'https://lee.test'), (10, 1, 5, 8, 'https://ray.test'), (11, 1, 4, 7, '');
			CREATE TABLE CURRENCYPRESET (CURRENCYPRESET_ID, VERSIONID, RATE, REFERENCECODE, SUBJECT, DESCRIPTION, ADDDATEX, PERSONNEL_ADD_ID, UPDATEDATEX, ISDELETED);
			INSERT INTO CURRENCYPRESET VALUES (1, 1, 1, 'USD', 'Dollar', 'US dollar', NULL, 1, NULL, 0), (2, 1, 1, 'EUR', 'Euro', '', NULL, 1, NULL, 0), (3, 1, 1, 'DEM', 'Mark', '', NULL, 1, NULL, 1);
			CREATE TABLE CUSTOMFIELD (CUSTOMFIELD_ID, INTERNALNAME, DISPLAYNAME, VERSIONID, PARENT_ID, ISSECOND);
			INSERT INTO CUSTOMFIELD VALUES (60, 'court', 'Court', 1, NULL, 0), (61, 'judge', 'Judge', 1, NULL, 0);
			CREATE TABLE CUSTOMFIELDPRESET (CUSTOMFIELDPRESET_ID, DISPLAYORDER, ISACTIVE, VERSIONID, NAME, PARENT_ID, CUSTOMFIELD_ID, ISDELETED);
			INSERT INTO CUSTOMFIELDPRESET VALUES (600, 1, 1, 1, 'Supreme', NULL, 60, 0), (601, 2, 1, 1, 'District', NULL, 60, 0);
			CREATE TABLE CLAIMS (CLAIMS_ID, REFERENCECODE, SUBJECT, DESCRIPTION, VERSIONID, ADDDATEX, PERSONNEL_ADD_ID, UPDATEDATEX, ISDELETED);
			INSERT INTO CLAIMS VALUES (1, 'C-1', 'Claim', '', 1, NULL, 1, NULL, 0);
			CREATE TABLE PROJ_PART_CONT (PROJ_PART_CONT_ID, INACTIVE_FLAG, PART_CATG_ID, CONTACT_ID, PROJECT_ID, APPLICATION_ID, VERSION_ID, DOC_FOLDER_ID, NOTE_ID, DATE_FROM, DATE_TILL, CREATE_DATE, CREATED_BY, INPUT_BY, LAST_UPD_DATE);
			INSERT INTO PROJ_PART_CONT VALUES (80, 1, 21, 7, 50, NULL, 1, NULL, NULL, '2024-01-01', NULL, '2024-01-01', 1, NULL, NULL),
				(81, 1, 77, 8, 51, NULL, 1, NULL, NULL, '2024-01-01', '2024-06-01', NULL, 1, NULL, NULL);
			CREATE TABLE DBT_Tasks (TaskID, Subject, VersionID, Hours_Actual, Hours_Estimated, CompeltedPercent, Category_Id, Activity_Id, Contact_Id, Assigned_UserId, DocumentFolder_Id, Forum_Id, Milestone_Id, Note_Id, Project_Id, Transaction_Id,
				Date_Completed, Date_Due, Date_Started, TaskPriority, TaskStatus, Rate_Amount, Total_Amount, Date_Added, AddedBy_User_ID, ProxyAdd_User_ID, Date_Modified);
			INSERT INTO DBT_Tasks VALUES (30, 'File motion', 1, NULL, NULL, 0, 31, NULL, 7, 1, NULL, NULL, NULL, 70, 50, NULL, NULL, '2024-04-01', NULL, 2, 1, 0, 0, '2024-03-01', 1, NULL, NULL),
				(31, 'Call client', 1, NULL, NULL, 100, 32, NULL, 8, 2, NULL, NULL, NULL, NULL, 51, NULL, '2024-03-05', NULL, NULL, 5, 3, 0, 0, '2024-03-01', 1, NULL, NULL);
			CREATE TABLE tasks_calendar (primary_key, default_category_id, project_id, note_id, Location, Subject, IsAllDay, date_time_from, date_time_till, version, approval_status_id, document_folder_id, forum_id, milestone_id, document_source_location_id,
				created_on, created_by_id, created_on_behalf_of_id, modified_on);
			INSERT INTO tasks_calendar VALUES (40, 41, 50, 71, 'Court 2', 'Hearing', 0, '2024-05-01 09:00', '2024-05-01 10:00', 1, NULL, NULL, NULL, NULL, NULL, NULL, 1, NULL, NULL),
				(42, 42, 51, NULL, '', 'Filing day', 1, '2024-05-02', '2024-05-03', 1, NULL, NULL, NULL, NULL, NULL, NULL, 1, NULL, NULL),
				(43, 41, 51, NULL, '', 'Undated', 0, NULL, NULL, 1, NULL, NULL, NULL, NULL, NULL, NULL, 1, NULL, NULL);
			""";
		// The connection and command are disposed when the constructor ends, but pooling can keep
		// the file handle until Dispose clears the pools.
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		// Connections from the constructor and from the engine run go back to the pool and can
		// still hold the file; without clearing them, File.Delete can fail because the file is in
		// use.
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	/// <summary>
	/// The module's database, with the rows of the hidden queries put in their place; every other
	/// record runs its own query.
	/// </summary>
	private sealed class Database : LegacyDatabase
	{
		/// <summary>
		/// Turns fixed rows into the async sequence that each source delegate returns; the params
		/// array is made anew on each call, so every read sees the same rows.
		/// </summary>
		private static IAsyncEnumerable<T> Rows<T>(params T[] Values) => Values.ToAsyncEnumerable();

		/// <summary>
		/// The display order is the id's last digit, so presets 11, 21, 31 and 41 sort first in
		/// their types (order 1) and 12, 22, 32 and 42 second (order 2). Type is the id of one of
		/// the category type presets below: 1 for matters, 2 for contacts, 3 for tasks, 4 for
		/// calendar entries.
		/// </summary>
		private static CategoryPreset Category(long Id, long Type, string Subject) => new() { Id = Id, CategoryType_Id = Type, Subject = Subject, IsActive = true, VersionId = 1, DisplayOrder = Id % 10, Parent_Id = null };

		/// <summary>
		/// Contact 7, a person in category 22's sibling 21, whose default e-mail 90 and note 72 are
		/// among the fixed rows below. It also serves as the template that the company contact 8 is
		/// copied from.
		/// </summary>
		private static readonly Contact Person = new()
		{
			Id = 7, Contact_Type = Contact_Type.Person, ContactCategory_Id = 21, VersionId = 1, ContactCompany_Id = 8, Default_Address_Id = null, Default_Email_Id = 90, Default_Fax_Id = null,
			Default_Web_Address_Id = null, Default_Phone_Id = null, Default_Folder_Id = null, Note_Id = 72, Document_Location_Id = null, ReferenceCode = "P-7", Salutation = "Ms.", Prefix = null,
			Title = null, FirstName = "Ann", MiddleName = "", LastName = "Lee", FullName = "Ann Lee", Suffix = null, Custom_Contact_Nickname = "Annie", Custom_Contact_DriversLicense = "D-1",
			Custom_Contact_DateOfBirth = null, Custom_Contact_Currency_Id = 1, Custom_Contact_SSN = null, Created_At = null, Created_By_Id = 1, Created_OnBehalfOf_Id = null, Updated_At = null, Updated_By_Id = null,
		};

		/// <summary>
		/// Matter 50, open, with client contact 7 and category 11; matter 51 is copied from it with
		/// `with`, so it changes only the members listed there.
		/// </summary>
		private static readonly Project Matter = new()
		{
			Id = 50, IsClosed = false, ReferenceCode = "M-50", Description = "Lee v. Roe", Contact_Id = 7, Category_Id = 11, ApprovalStatus_Id = null, CurrentPhaseType_Id = null, CurrentDocumentFolder_Id = null,
			Version_Id = 1, Forum_Id = null, InvolvedFolder_Id = null, Main_Assignee_Id = null, MilestoneFolder_Id = null, Parent_Id = null, DocumentSourceLocation_Id = null, Custom_Matter_IsElectronic = true,
			Date_Opened = null, Date_Closed = null, Created_At = null, Created_By_Id = 1, Created_OnBehalfOf_Id = null, Updated_At = null, Updated_By_Id = null,
		};

		/// <summary>
		/// Builds the fixed sources first and then adds the base class's own. Each delegate ignores
		/// its three arguments and returns the same rows every time it is called.
		/// </summary>
		protected override LegacyDatabaseInvokers GetSources()
		{
			// Contact 8 is contact 7 copied as a company in category 22 with currency 2 and no
			// default e-mail or note. So only contact 7 has a note (72) and a primary e-mail (90).
			// E-mail 91 has type 4, for which no e-mail type row is given here.
			var Sources = new LegacyDatabaseInvokers
			{
				{ (_, _, _) => Rows(Person, Person with { Id = 8, Contact_Type = Contact_Type.Company, ContactCategory_Id = 22, ContactCompany_Id = null, Default_Email_Id = null, Note_Id = null, ReferenceCode = "C-8", Salutation = null, FirstName = null, LastName = null, FullName = "Ray Ltd", Custom_Contact_Nickname = null, Custom_Contact_Currency_Id = 2 }) },
				{ (_, _, _) => Rows(new AddressEmail { Id = 90, VersionId = 1, Type_Id = 3, Contact_Id = 7, EmailAddressname = "ann@lee.test" }, new AddressEmail { Id = 91, VersionId = 1, Type_Id = 4, Contact_Id = 8, EmailAddressname = "info@ray.test" }) },
				{ (_, _, _) => Rows(new AddressEmailType { Id = 3, IsActive = true, DisplayOrder = 1, VersionId = 1, Subject = "Home", Parent_Id = null }) },
				{ (_, _, _) => Rows(new Note { Id = 70, VersionId = 1, Description = "Draft first" }, new Note { Id = 71, VersionId = 1, Description = "Bring files" }, new Note { Id = 72, VersionId = 1, Description = "Prefers mail" }) },
				{ (_, _, _) => Rows(Matter, Matter with { Id = 51, IsClosed = true, ReferenceCode = "M-51", Description = "Ray estate", Contact_Id = 8, Category_Id = 12, Custom_Matter_IsElectronic = false }) },
				{ (_, _, _) => Rows(new CategoryTypePreset { Id = 1, Subject = "Matter types", CategoryTypePresetType = CategoryPresetType.Project }, new CategoryTypePreset { Id = 2, Subject = "Contact types", CategoryTypePresetType = CategoryPresetType.Contact },
					new CategoryTypePreset { Id = 3, Subject = "Task types", CategoryTypePresetType = CategoryPresetType.Task }, new CategoryTypePreset { Id = 4, Subject = "Event types", CategoryTypePresetType = CategoryPresetType.CalendarEntry }) },
				{ (_, _, _) => Rows(Category(11, 1, "Litigation"), Category(12, 1, "Probate"), Category(21, 2, "Client"), Category(22, 2, "Vendor"), Category(31, 3, "Motion"), Category(32, 3, "Call"), Category(41, 4, "Hearing"), Category(42, 4, "Deadline")) },
				{ (_, _, _) => Rows(new UserCategory { Id = 5, ReferenceCode = "ATT", Subject = "Attorneys", Description = "", Version = 1, Created_At = null, Created_By_Id = 1, Created_OnBehalfOf_Id = null, Updated_At = null, Updated_By_Id = null },
					new UserCategory { Id = 6, ReferenceCode = "PAR", Subject = "Paralegals", Description = "", Version = 1, Created_At = null, Created_By_Id = 1, Created_OnBehalfOf_Id = null, Updated_At = null, Updated_By_Id = null }) },
				{ (_, _, _) => Rows(new UserCategoryParticipatingUser { Id = 1, UserId = 1, UserCategoryId = 5, VersionId = 1 }, new UserCategoryParticipatingUser { Id = 2, UserId = 2, UserCategoryId = 6, VersionId = 1 }) },
			};
			// Appending the base class's entries keeps the query-backed sources that the SQLite
			// tables feed, next to the fixed ones.
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	/// <summary>
	/// Runs the engine once, then reads each packet table from a store context. Most comparisons
	/// sort the tuples first, so the order in which the store returns rows does not matter.
	/// </summary>
	[Fact]
	public async Task Extract_UsersContactsMattersTasksAndCalendar()
	{
		// The options name only the target database, which is the SQLite file the constructor
		// built.
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		});
		// The predicate matches only SqliteException, the error the unserved readers raise on this
		// file. The Database instance is given the same connection settings as the options, so its
		// base queries read the same file.
		await EngineRun.RunAsync(Options, Store, new RunLog(), x => x is SqliteException, new Database { Connection = Options.Target_Database });

		// Stored ids carry a table prefix, so the expected values are built with the same helper
		// the code under test uses, not written as raw numbers.
		string Id(string Prefix, long Value) => Frame.PrefixId(Prefix, Value);
		using var Context = Store.Connect();
		// An inactive user still comes out, marked deleted; a user takes the names and default
		// e-mail of its contact, and one whose contact is unknown (the mistake) none.
		Assert.Equal([(Id("user", 1), "ann", "Ann", "ann@lee.test", PacketStatus.Active), (Id("user", 2), "bob", "", "", PacketStatus.Deleted)],
			(await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Final.UserName, x.Final.FirstName, x.Final.Email, x.Final.Status)).Order());
		// User categories 5 and 6 come only from the fixed rows. Each member row pairs one user
		// with one category: user 1 with 5 and user 2 with 6, as the next assert checks.
		Assert.Equal([(Id("category", 5), "Attorneys"), (Id("category", 6), "Paralegals")], (await Context.DbSet<UserCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		Assert.Equal([(Id("category", 5), Id("user", 1)), (Id("category", 6), Id("user", 2))], (await Context.DbSet<UserCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.UserCategory.Id, x.Final.Participant.Id)).Order());

		// Contacts, their categories by the category type, their notes and custom field values.
		Assert.Equal([(Id("contact", 7), ContactPacketKind.Person, "Ann Lee", "Ms."), (Id("contact", 8), ContactPacketKind.Organization, "Ray Ltd", "")],
			(await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Kind, x.Final.FullName, x.Final.Prefix)).Order());
		// Only the presets of type 2 (21 and 22) become contact categories. The presets of types
		// 1, 3 and 4 turn into practice areas, task categories and calendar categories in the
		// asserts below.
		Assert.Equal([(Id("categorypreset", 21), "Client"), (Id("categorypreset", 22), "Vendor")], (await Context.DbSet<ContactCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		Assert.Equal([(Id("categorypreset", 21), Id("contact", 7)), (Id("categorypreset", 22), Id("contact", 8))], (await Context.DbSet<ContactCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.ContactCategory.Id, x.Final.Participant.Id)).Order());
		// Contact 7's ContactCompany_Id is 8, so contact 8 is its parent. Contact 8 has no company
		// and appears with an empty parent id.
		Assert.Equal([("", Id("contact", 8)), (Id("contact", 8), Id("contact", 7))], (await Context.DbSet<ContactRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Child.Id)).Order());
		// Only note 72 hangs on a contact; notes 70 and 71 come out as the descriptions of task 30
		// and calendar entry 40.
		Assert.Equal([("Prefers mail", Id("contact", 7))], (await Context.DbSet<NotePacket>().ToListAsync()).Select(x => (x.Final.Description.Text, x.Final.Parent.Id)));
		var Values = await Context.DbSet<CustomFieldValuePacket>().ToListAsync();
		Assert.Contains(("Annie", Id("contact", 7)), Values.Select(x => (x.Final.Value, x.Final.Parent.Id)));
		// A currency value is stored as the prefixed id of its preset, not as a number: contact
		// 8's Custom_Contact_Currency_Id of 2 gives the currencypreset id for 2.
		Assert.Contains((Id("currencypreset", 2), Id("contact", 8)), Values.Select(x => (x.Final.Value, x.Final.Parent.Id)));

		// E-mail addresses (the default one is primary) and web addresses with their types; the
		// blank web address is not valid and does not come out.
		Assert.Equal([(Id("addressemail", 90), "ann@lee.test", "Home", true, Id("contact", 7)), (Id("addressemail", 91), "info@ray.test", "Firm", false, Id("contact", 8))],
			(await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Value, x.Final.Subject, x.Final.IsPrimary, x.Final.Parent.Id)).Order());
		// Web types come from the SQL table. Type 4, "office site", has display order 2 and type
		// 5, "home page", has 1. The first address is expected at the Work location and the second
		// at Home. The third row, with empty text, is left out.
		Assert.Equal([("https://lee.test", "office site", 2L, AddressPacketLocation.Work, Id("contact", 7)), ("https://ray.test", "home page", 1L, AddressPacketLocation.Home, Id("contact", 8))],
			(await Context.DbSet<WebAddressPacket>().ToListAsync()).Select(x => (x.Final.Value, x.Final.Subject, x.Final.DisplayOrder ?? 0, x.Final.Location, x.Final.Parent.Id)).Order());

		// Currencies (the deleted one is not read) and matter custom fields with their presets.
		Assert.Equal([(Id("currencypreset", 1), "Dollar"), (Id("currencypreset", 2), "Euro")], (await Context.DbSet<CustomFieldPresetPacket>().ToListAsync()).Where(x => x.Id.Contains("currency")).Select(x => (x.Id, x.Final.Subject)).Order());
		// Eight definitions are expected in all, though only two CUSTOMFIELD rows exist, so the
		// rest come from other parts of the run. Every preset, currencies included, must point at
		// one of the eight.
		var Definitions = (await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync()).Select(x => x.Id).ToList();
		Assert.Equal(8, Definitions.Count);
		Assert.All(await Context.DbSet<CustomFieldPresetPacket>().ToListAsync(), x => Assert.Contains(x.Final.CustomFieldDefinition.Id, Definitions));
		// Without the currency filter, the presets left are the two CUSTOMFIELDPRESET rows of
		// field 60, sorted by text.
		Assert.Equal(["District", "Supreme"], (await Context.DbSet<CustomFieldPresetPacket>().ToListAsync()).Where(x => x.Id.Contains("currency") == false).Select(x => x.Final.Subject).Order());

		// Matters with their practice areas and contacts; a contact link with an end date is inactive,
		// and one of an unknown category (the mistake) has the role "Unknown".
		Assert.Equal([(Id("project", 50), "M-50", PacketStatus.Active, Id("contact", 7), Id("categorypreset", 11)), (Id("project", 51), "M-51", PacketStatus.Inactive, Id("contact", 8), Id("categorypreset", 12))],
			(await Context.DbSet<MatterPacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Status, x.Final.ClientContact.Id, x.Final.PracticeArea.Id)).Order());
		// Practice areas are the category presets of type 1, and their reference code is that
		// type's subject.
		Assert.Equal([(Id("categorypreset", 11), "Litigation", "Matter types"), (Id("categorypreset", 12), "Probate", "Matter types")], (await Context.DbSet<PracticeAreaPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject, x.Final.ReferenceCode)).Order());
		// Both PROJ_PART_CONT rows have INACTIVE_FLAG 1, yet only 81 is expected inactive. Row
		// 80's category 21 gives the role "Client".
		Assert.Equal([(Id("project", 50), Id("contact", 7), "Client", PacketStatus.Active), (Id("project", 51), Id("contact", 8), "Unknown", PacketStatus.Inactive)],
			(await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id, x.Final.Participant.Role, x.Final.Status)).Order());

		// Tasks with their notes, stages, assignees, links and categories.
		Assert.Equal([(Id("taskentry", 30), "File motion", "Draft first", TaskEntryPacketStage.Active, TaskEntryPacketPriority.High), (Id("taskentry", 31), "Call client", "", TaskEntryPacketStage.Resolved, TaskEntryPacketPriority.Low)],
			(await Context.DbSet<TaskEntryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject, x.Final.Description.Text, x.Final.Stage, x.Final.Priority)).Order());
		// Task 30 (TaskStatus 1, TaskPriority 2) is expected Active and High. Task 31 (TaskStatus
		// 3, TaskPriority 5, 100 percent done) is expected Resolved and Low. Task 31 has no note
		// id, so its description is empty.
		Assert.Equal([(Id("categorypreset", 31), "Motion"), (Id("categorypreset", 32), "Call")], (await Context.DbSet<TaskEntryCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		// Assigned_UserId 1 and 2 become links to the prefixed user ids.
		Assert.Equal([(Id("taskentry", 30), Id("user", 1)), (Id("taskentry", 31), Id("user", 2))], (await Context.DbSet<TaskEntryAssignedToEntityPacket>().ToListAsync()).Select(x => (x.Final.TaskEntry.Id, x.Final.AssignedTo.Id)).Order());
		// Each task relates to both its contact and its project: task 30 to contact 7 and matter
		// 50, and task 31 to contact 8 and matter 51, which gives four links in all.
		Assert.Equal([Id("contact", 7), Id("contact", 8), Id("project", 50), Id("project", 51)], (await Context.DbSet<TaskEntryRelatedEntityPacket>().ToListAsync()).Select(x => x.Final.RelatedTo.Id).Order());
		Assert.Equal([(Id("categorypreset", 31), Id("taskentry", 30)), (Id("categorypreset", 32), Id("taskentry", 31))], (await Context.DbSet<TaskEntryCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.TaskEntryCategory.Id, x.Final.Participant.Id)).Order());

		// Calendar entries (an undated one is not read) with their notes, matters and categories.
		Assert.Equal([(Id("calendarentry", 40), "Hearing", "Bring files", CalendarEntryPacketKind.Normal), (Id("calendarentry", 42), "Filing day", "", CalendarEntryPacketKind.AllDay)],
			(await Context.DbSet<CalendarEntryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject, x.Final.Description.Text, x.Final.Kind)).Order());
		// IsAllDay 1 on entry 42 gives the AllDay kind. Entry 40 keeps Normal and takes note 71 as
		// its description.
		Assert.Equal([(Id("categorypreset", 41), "Hearing"), (Id("categorypreset", 42), "Deadline")], (await Context.DbSet<CalendarEntryCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		Assert.Equal([(Id("calendarentry", 40), Id("project", 50)), (Id("calendarentry", 42), Id("project", 51))], (await Context.DbSet<CalendarEntryRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.CalendarEntry.Id, x.Final.RelatedTo.Id)).Order());
		// Category 41 is shared by entries 40 and 43, but entry 43 has no dates and is left out,
		// so each category has exactly one participant.
		Assert.Equal([(Id("categorypreset", 41), Id("calendarentry", 40)), (Id("categorypreset", 42), Id("calendarentry", 42))], (await Context.DbSet<CalendarEntryCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.CalendarEntryCategory.Id, x.Final.Participant.Id)).Order());
	}
}
