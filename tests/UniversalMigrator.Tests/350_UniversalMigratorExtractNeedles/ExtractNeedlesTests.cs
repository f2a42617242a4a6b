using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Needles;
using Legacy = UniversalMigrator.Extract.Needles.Legacy;

namespace UniversalMigrator.Tests.Extract.Needles;

/// <summary>
/// The Needles extractor with every include over a SQLite database the test builds with the tables
/// its given queries name (offices, practice areas, specialists, matters, participants, matter
/// categories, contact addresses, custom field definitions, pick lists, matter custom data,
/// documents and insurance policies). The user, task and matter value code queries and the matter
/// note columns are in text tables that are not in this repository (the note query also uses
/// `To_Date`/`lpad`), so their rows are handed to the database in place of those queries.
/// </summary>
public sealed class ExtractNeedlesTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"needles-{Guid.NewGuid():N}.sqlite");
	private readonly string Cache = Directory.CreateTempSubdirectory("needles-").FullName;

	public ExtractNeedlesTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE US_OFFICE (Subject);
			INSERT INTO US_OFFICE VALUES ('Austin'), ('Dallas');
			CREATE TABLE US_PRACAREA (AREA, ACTIVE, DESCRIP, [DESC], PHASENAME1, PHASENAME2, PHASENAME3, PHASENAME4, PHASENAME5, PHASENAME6, PHASENAME7, PHASENAME8, PHASENAME9,
				DATENAME1, DATENAME2, DATENAME3, DATENAME4, DATENAME5, DATENAME6, DATENAME7, DATENAME8, DATENAME9, REDEVBILLTO, REGISTRATIONORIGIN, REGISTRATIONUNDER, REGISTER,
				REGULARFORM, ADVERSEPARTY, OTHEROFFICIALCODE, HIGHWIREMATTERTYPE, HIGHWIRECASETYPE, ALTMATTERTYPE);
			INSERT INTO US_PRACAREA (AREA, ACTIVE, DESCRIP, [DESC], PHASENAME1, DATENAME1) VALUES ('PI', 'Y', 'Personal injury', 'Car and slip cases', 'Intake', 'Accident'),
				('WC', 'N', 'Workers comp', '', '', '');
			CREATE TABLE US_SPECIALIST (NAMEKEY, NAMELOCATION, EXPERT, SPECIALTY, ST);
			INSERT INTO US_SPECIALIST VALUES (300, 1, 'Y', 'Orthopedics', 'ORT'), (301, 1, 'N', 'Radiology', 'RAD');
			CREATE TABLE Opens (Idno, Cat1, CategoryID1, CategoryID2, Date_Opten, Date_Updated, Open_Date, Date_Closed, Staff_Open, Intake_Date, Date_Open, Date_Limitation,
				File_No, File_Status, Special_Note, File_Name, File_Short_Title, ReferredBy, ReferredByLocation, Judge, JudgeLocation, ReferredTo, ReferredToLocation,
				BillTo, BillToLocation, Custom_Field_1, Date_1);
			INSERT INTO Opens VALUES (70, 'PI', 1, 1, '2024-01-05', '2024-02-01', '2024-01-05', NULL, 'ann', '2024-01-04', '2024-01-03', '2026-01-05',
				'PI-70', 'OPEN', 'Rush', 'Poe v. Dow', 'Car crash', 300, 1, 0, 0, 0, 0, 0, 0, 'bob', '2024-03-01'),
				(71, 'WC', 2, 1, '2023-01-05', '2023-02-01', '2023-01-05', '2023-12-31', 'bob', NULL, NULL, NULL,
				'WC-71', 'CLOSED', '', 'Lee claim', 'Back injury', 0, 0, 0, 0, 0, 0, 0, 0, '', NULL);
			CREATE TABLE MatEntityJoin (NameID, MatterID, EntityType_Cat);
			INSERT INTO MatEntityJoin VALUES (200, 70, 101), (201, 71, 101), (300, 70, 7);
			CREATE TABLE Matter_Categories (CategoryID1, CategoryID2, Subject);
			INSERT INTO Matter_Categories VALUES (1, 1, 'Auto'), (2, 1, 'Workplace');
			CREATE TABLE CONTACTADDRESS (CONTACT_ID, CONTACTADDRESS_ID, TYPE, IS_PRIMARY, ADDRESS, ADDRESS2, CITY, STATE, ZIPCODE, COUNTY, COUNTRY, LASTMODIFIEDDATE);
			INSERT INTO CONTACTADDRESS VALUES (200, 1, 'Home', 'Y', '1 Main St', '', 'Austin', 'TX', '78701', '', 'US', '2024-01-02'),
				(201, 1, 'Work', 'N', '9 Elm Rd', 'Suite 4', 'Dallas', 'TX', '75201', '', 'US', '2024-01-03');
			CREATE TABLE Documents (Category);
			INSERT INTO Documents VALUES ('COR'), ('MED'), ('COR'), ('');
			CREATE TABLE ITEMDOCS (ITEM_ID, LOCN_ID, FILE_ID, FILE_PATH, FILE_TYPE, DOCCAT_ID, FILE, ASIS_PATH, NOTES);
			INSERT INTO ITEMDOCS VALUES (5, 1, 70, 'C:/docs/Letter.docx', 0, 'COR', X'48656C6C6F', '', 'Sent by mail'),
				(6, 1, 71, 'C:/docs/Xray.pdf', 0, 'MED', X'2550444620', '', NULL);
			CREATE TABLE INSURANCE_MATTER (ITEM_ID, LOCN_ID, FILE_ID, POLICY_HOLDER, POLICY_NO, INS_TYPE, POLICY_DEDUCTABLE, POLICY_LIMIT, NOTES, INSURER_CONTACT_ID, ADJUSTER_CONTACT_ID);
			INSERT INTO INSURANCE_MATTER VALUES (80, 1, 70, 'Eve Poe', 'POL-1', 'Auto', 'CL-9', '100000', 'Primary', 11, 12), (81, 1, 71, 'Lee Inc', 'POL-2', 'WC', '', '', '', 11, 99);
			CREATE TABLE PMIRelship (EntityLocaltionID, ItemID, FileItemFileID, RelshipCode1, RelshipCode2, ClientFlag);
			INSERT INTO PMIRelship VALUES (1, 200, 70, 'PLT', 'Client', 'Y'), (1, 201, 71, 'PLT', 'Client', 'Y'), (1, 300, 70, 'DOC', 'Doctor', 'N'), (1, 201, 70, NULL, NULL, 'N');
			CREATE TABLE CUSTOMFIELD_INFORMATION (CUSTOM_FIELD_ID, CUSTOMFIELD_LOCATION, FIELDTYPE, PICKLIST_CUSTOM_FIELD_ID, PICKLIST_CUSTOMFIELD_LOCATION, SUBJECT, MAX_NUM_CHARACTERS, TABLE_COLUMN);
			INSERT INTO CUSTOMFIELD_INFORMATION VALUES (1, 1, 'TEXT', 0, 0, 'Adjuster note', 50, 'Custom_Field_1'), (2, 1, 'PICKLIST', 9, 1, 'Venue', 0, 'Custom_Field_2');
			CREATE TABLE US_PICK (KEYNO, LOCATION, [TEXT]);
			INSERT INTO US_PICK VALUES (9, 1, 'Venues'), (10, 1, 'Colors');
			CREATE TABLE US_PICKLIST (KEYNO, LOCATION, [TEXT], SHORTTEXT, PARENTKEY, PARENTTABLE);
			INSERT INTO US_PICKLIST VALUES (90, 1, 'Travis County', 'T', 9, 'PICK'), (91, 1, 'Dallas County', 'D', 9, 'PICK'), (92, 1, 'Orphan', 'O', 99, 'PICK');
			CREATE TABLE fm_fielddefs (TbName, fld_name);
			INSERT INTO fm_fielddefs VALUES ('dbo.MatterCustomFieldData', 'MatterId'), ('dbo.MatterCustomFieldData', 'Custom_Field_1'), ('dbo.MatterCustomFieldData', 'Custom_Field_2');
			INSERT INTO [dbo.MatterCustomFieldData] VALUES (70, 0, 0, '2024-03-01', 'Calls back fast', 'Travis County'), (71, 0, 0, '2024-03-01', '', 'Dallas County');
			CREATE TABLE ITEMCONTACTS (CLIENT_ID, PARTY_ID);
			INSERT INTO ITEMCONTACTS VALUES (11, 400), (12, 401);
			INSERT INTO MatterCFData VALUES (1, 70, 5, 1, 300), (2, 71, 5, 2, 0);
			""";
		// The ten custom data tables that the matter value reader reads, each named with its schema,
		// and the ten contact custom data tables under the columns that their query selects.
		Command.CommandText = string.Concat(Enumerable.Range(1, 10).Select(x => $"CREATE TABLE [dbo.MatterCustomFieldData{(x == 1 ? "" : $"{x}")}] (MatterId, Tab_Matter_Id, TabId, Updated_At, Custom_Field_1, Custom_Field_2);"
			+ $"CREATE TABLE MatterCFData{(x == 1 ? "" : $"{x}")} (ID, MatterID, Tab, Field, Contact);")) + Command.CommandText;
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
		Directory.Delete(Cache, true);
	}

	private sealed class Database : Module.LegacyDatabase
	{
		private static Legacy.TaskEntry Task(long Id, string? Status, string? Description) => new()
		{
			Id = (Id, 1), MatterId = 70, MatCode = "PI", Code = "CALL", Description = Description, Status = Status, Due_Date = new(2024, 3, 5),
			Case_Closed = null, Staff_Assigned = "ann", Staff_Modified = null, Date_Modified_Local = new(2024, 3, 1, 9, 0, 0),
		};

		private static Legacy.MatterNote Note(long Id, long Matter, string Text) => new()
		{
			Id = (Id, 1), ItemId = Id, LocationId = 1, MatterId = Matter, Staff_Id = "ann", Topic = "Call", Note = Text,
			Note_Date_Local = new(2024, 3, 2, 10, 0, 0), Created_At_Local = new(2024, 3, 2, 10, 0, 0), Updated_At_Local = null,
		};

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (Connection, Type, Token) => new[] { Task(8, "STATUS_COMPLETE", "Call client"), Task(9, "status_complete", "") }.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new Legacy.User[] { new() { Id = "ann", FullName = "Ann Lee", Email = "ann@firm.test", IsActive = true }, new() { Id = "bob", FullName = "Bob Ray", Email = "", IsActive = false } }.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new Legacy.MatterNote[] { Note(60, 70, "Called adjuster"), Note(61, 71, "File closed") }.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new Legacy.MatterValueCode[] { new() { Id = "MED", ReferenceCode = "MED", Subject = "Medical bills", Type = Legacy.MatterValueCodeType.Debit }, new() { Id = "SET", ReferenceCode = "SET", Subject = "Settlement", Type = Legacy.MatterValueCodeType.Credit } }.ToAsyncEnumerable() },
			};
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	private Module.MigrationEngineOptions Options => EngineRun.EveryInclude(new Module.MigrationEngineOptions
	{
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		Include_User = new(), Include_PracticeArea = new(), Include_Office = new(), Include_Contact = new(), Include_ContactPhoneNumber = new(),
		Include_ContactEmailAddress = new(), Include_ContactWebAddress = new(), Include_ContactPostalAddress = new(), Include_ContactCustomFieldDefinition = new(),
		Include_ContactCustomFieldPreset = new(), Include_ContactCustomFieldValue = new(), Include_Matter = new(), Include_MatterCategory = new(),
		Include_MatterCategoryParticipatingMatter = new(), Include_MatterNote = new(), Include_MatterParticipatingUser = new(), Include_MatterParticipatingContact = new(),
		Include_MatterParticipatingContactCustomFieldValue = new(), Include_MatterCustomFieldDefinition = new(), Include_MatterCustomFieldPreset = new(),
		Include_MatterCustomFieldValue = new(), Include_CalendarEntry = new(), Include_CalendarEntryRelatedContact = new(), Include_CalendarEntryRelatedMatter = new(),
		Include_CalendarEntryParticipatingUser = new(), Include_DocumentFolder = new(), Include_DocumentCategory = new(), Include_DocumentFolderNote = new(),
		Include_InsurancePolicy = new(), Include_InsurancePolicyRelatedMatter = new(), Include_InsurancePolicyParticipatingContact = new(),
		Include_TaskEntry = new(), Include_TaskEntryRelatedMatter = new(), Include_TaskEntryAssignedToUser = new(), Include_DocumentFile = new(),
		Include_DocumentFileNote = new(), Include_DocumentFileVersion_Latest = new(),
		Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
	});

	[Fact]
	public async Task Extract_EveryInclude()
	{
		// Not served here: the contact query is in a text table (`Get.ItemsHistory.Sql`) and the
		// calendar query is SQL Server's (`isnull`, `MatterId = ...`); their readers log their errors.
		await EngineRun.RunAsync(Options, Store, new RunLog(),
			x => x is SqliteException Error && (Error.Message.Contains("near \"Sql\"") || Error.Message.Contains("near \"isnull\"")),
			new Database { Connection = Options.Target_Database });

		using var Context = Store.Connect();
		Assert.Equal([("ann", "ann@firm.test", PacketStatus.Active), ("bob", "", PacketStatus.Inactive)], (await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Email ?? "", x.Final.Status)).Order());
		Assert.Equal(["mm_ofc_Office,Austin", "mm_ofc_Office,Dallas"], (await Context.DbSet<OfficePacket>().ToListAsync()).Select(x => x.Id).Order());
		Assert.Equal([("PI", "Personal injury"), ("WC", "Workers comp")], (await Context.DbSet<PracticeAreaPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		Assert.Equal([("200,1", "1 Main St", "Austin"), ("201,1", "9 Elm Rd", "Dallas")], (await Context.DbSet<PostalAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Street1, x.Final.City)).Order());

		// A matter's client is its participant flagged as client; a closed date closes it.
		var Matters = (await Context.DbSet<MatterPacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal([("70", "PI-70", "Poe v. Dow", "200,1", "PI", false), ("71", "WC-71", "Lee claim", "201,1", "WC", true)],
			Matters.Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Subject, x.Final.ClientContact.Id, x.Final.PracticeArea.Id, x.Final.Date_Closed is not null)));
		var Participants = await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync();
		Assert.Contains(Participants, x => (x.Final.Matter.Id, x.Final.Participant.Id, x.Final.Participant.Type) == ("70", "bob", MigrationDbContextTables.UserPacket));
		Assert.Contains(Participants, x => (x.Final.Matter.Id, x.Final.Participant.Id, x.Final.Participant.Role) == ("70", "300,1", "Doctor"));
		// A link that names no role takes the default one.
		Assert.Contains(Participants, x => (x.Final.Matter.Id, x.Final.Participant.Id, x.Final.Participant.Role) == ("70", "201,1", "None"));
		// A matter is created on its open date.
		Assert.Equal(new DateTime(2024, 1, 3), Matters[0].Final.Created.At?.Date);
		Assert.Equal([("70", "Auto"), ("71", "Workplace")], (await Context.DbSet<MatterCategoryParticipatingEntityPacket>().ToListAsync())
			.Join(await Context.DbSet<MatterCategoryPacket>().ToListAsync(), x => x.Final.MatterCategory.Id, x => x.Id, (x, y) => (x.Final.Participant.Id, y.Final.Subject)).Order());

		// The matter notes, the matter's special note and the document's note.
		Assert.Equal([("5,1", "Sent by mail"), ("70", "Called adjuster"), ("70", "Rush"), ("71", "File closed")],
			(await Context.DbSet<NotePacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Description.Text.Trim())).Order());

		// A used custom column of the matters becomes a definition; a pick list's items become its
		// presets, and a value names the preset of its text. A blank value makes no value.
		var Definitions = (await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync()).Where(x => x.Final.Subject is "Adjuster note" or "Venue").OrderBy(x => x.Final.Subject).ToList();
		Assert.Equal(["Adjuster note", "Venue"], Definitions.Select(x => x.Final.Subject));
		var Presets = (await Context.DbSet<CustomFieldPresetPacket>().ToListAsync()).Where(x => x.Final.CustomFieldDefinition.Id == Definitions[1].Id).ToList();
		Assert.Equal(["Dallas County", "Travis County"], Presets.Select(x => x.Final.Subject).Order());
		var Values = (await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Where(x => Definitions.Any(y => y.Id == x.Final.CustomFieldDefinition.Id)).ToList();
		Assert.Equal([("70", "Calls back fast"), ("70", Presets.Single(x => x.Final.Subject == "Travis County").Id), ("71", Presets.Single(x => x.Final.Subject == "Dallas County").Id)],
			Values.Select(x => (x.Final.Parent.Id, x.Final.Value)).Order());
		// The matter contact custom data rows are read, but their query gives no field group, so no
		// field definition (keyed by its id and location) is found and they make no value.
		Assert.DoesNotContain(await Context.DbSet<CustomFieldValuePacket>().ToListAsync(), x => x.Final.CustomFieldDefinition.Id.EndsWith($",{MigrationDbContextTables.ContactPacket}"));
		// The providers' specialties become contact custom field values.
		Assert.Equal(["ORT", "Orthopedics", "RAD", "Radiology"], (await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Where(x => x.Final.Parent.Type == MigrationDbContextTables.ContactPacket && x.Final.Value is not ("True" or "False")).Select(x => x.Final.Value).Order());

		// A matter date named by its practice area becomes a calendar entry of the matter.
		var Entry = Assert.Single(await Context.DbSet<CalendarEntryPacket>().ToListAsync());
		Assert.Equal("Accident", Entry.Final.Subject);
		Assert.Equal(["70"], (await Context.DbSet<CalendarEntryRelatedEntityPacket>().ToListAsync()).Select(x => x.Final.RelatedTo.Id));

		// The stored files become documents of their matters, in their categories (a blank category
		// makes none), with their content unpacked into the cache.
		Assert.Equal(["COR", "MED"], (await Context.DbSet<DocumentCategoryPacket>().ToListAsync()).Select(x => x.Id).Order());
		var Documents = (await Context.DbSet<DocumentFilePacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal([("Letter", "docx", "70", "COR"), ("Xray", "pdf", "71", "MED")], Documents.Select(x => (x.Final.File.Name, x.Final.File.Extension, x.Final.Parent.Id, x.Final.DocumentCategory.Id)));
		var Versions = (await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal(Documents.Select(x => x.Id), Versions.Select(x => x.Final.DocumentFile.Id));
		Assert.Equal(["Hello", "%PDF "], Versions.Select(x => File.ReadAllText(x.Final.Content.FromPath!)));

		// The insurer and adjuster become the policies' participants by their party ids; an adjuster
		// that names no contact makes no participant.
		var Policies = (await Context.DbSet<InsurancePolicyPacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal([("POL-1", "Eve Poe"), ("POL-2", "Lee Inc")], Policies.Select(x => (x.Final.ReferenceCode, x.Final.Subject)));
		Assert.Equal([("80,1", "400"), ("80,1", "401"), ("81,1", "400")], (await Context.DbSet<InsurancePolicyParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.InsurancePolicy.Id, x.Final.Participant.Id)).Order());
		Assert.Equal([("80,1", "70"), ("81,1", "71")], (await Context.DbSet<InsurancePolicyRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.InsurancePolicy.Id, x.Final.RelatedTo.Id)).Order());

		// Only the exact completed status completes a task; a blank description falls back to the
		// matter and task codes.
		var Tasks = (await Context.DbSet<TaskEntryPacket>().ToListAsync()).OrderBy(x => x.Final.Description.Text).ToList();
		Assert.Equal([("Call client", TaskEntryPacketStage.Completed), ("PI/CALL", TaskEntryPacketStage.Open)], Tasks.Select(x => (x.Final.Description.Text, x.Final.Stage)));
		Assert.Equal(["70", "70"], (await Context.DbSet<TaskEntryRelatedEntityPacket>().ToListAsync()).Select(x => x.Final.RelatedTo.Id));
		Assert.Equal(["ann", "ann"], (await Context.DbSet<TaskEntryAssignedToEntityPacket>().ToListAsync()).Select(x => x.Final.AssignedTo.Id));
	}
}
