/*
 * Builds a throwaway SQLite file holding the legacy tables, runs the extractor with every include
 * over it, and checks each packet kind that ends up in the test store. The constructor writes the
 * schema and rows before the test runs, and the nested Database hands in fixed rows ahead of the
 * readers that query that file. The single test projects every stored packet to a string, sorts
 * the strings and compares them with the expected lists. Store and Source are per-instance state,
 * and Dispose releases both. It drops pooled connections before it deletes the file.
 */
using System.Runtime.CompilerServices;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Legacy = UniversalMigrator.Extract.Alvonix.Legacy;
using Module = UniversalMigrator.Extract.Alvonix;

namespace UniversalMigrator.Tests.Extract.Alvonix;

/// <summary>
/// The Alvonix extractor with every include on, against a SQLite database holding the tables whose
/// queries are in this repository: contacts, their addresses, notes, relationships and custom field
/// values, and the picklists read as whole tables (hair and eye colours, ethnicities, genders, matter
/// stages, contact roles, address unit types). Rows are handed in place of the readers that cannot run
/// here: the contact, address, custom field and user type picklists build their query from a select
/// list that names SQL Server's dbo schema, as do users, calendar entries with their contacts and
/// matters, and tasks; matters, their clients, notes, participants, users, custom fields and filing
/// types, offices, practice areas, contact relationship types, document folders and the contact,
/// visa, matter, receipt and firm document files read through query and column tables that are not
/// in this repository (`src/Texts.cs`, `src/a/cl.cs`); the custom document, passport and profile
/// picture files hand the parser only a filter of such a query; the contact custom field
/// definitions' query lacks the type, options and sort columns that their parser reads through the
/// column table. The logins and task assignees that the legacy database lists are read by no agent.
/// </summary>
public sealed class ExtractAlvonixTests : IDisposable
{
	/// <summary>
	/// Receives every packet the run writes; the test reads them back through Connect, and Dispose
	/// releases it.
	/// </summary>
	private readonly TestStore Store = new();
	/// <summary>
	/// The Guid in "N" format (32 hex digits, no hyphens) gives each test instance its own file, so
	/// concurrent runs never share a database. The same path serves the setup connection and
	/// Target_Database.
	/// </summary>
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"alvonix-{Guid.NewGuid():N}.sqlite");

	/// <summary>
	/// xUnit builds a new instance for each test, so each test starts from a freshly created file
	/// with exactly these rows.
	/// </summary>
	public ExtractAlvonixTests()
	{
		// Opening a connection to a path that does not exist creates the SQLite file. The
		// connection is disposed when the constructor returns, so the run opens its own.
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		// The columns carry no declared types, which SQLite accepts; each value keeps the type it
		// is inserted with. Contact 1 points at picklist id 1 everywhere, while contact 2 holds 0
		// for ethnicity, hair and eye colour, which matches no picklist row. Address 12 uses
		// address type 9 and unit type 0, which match nothing handed in. Memo 15 is in category 1,
		// while the others are in category 4.
		Command.CommandText = """
			CREATE TABLE Contacts (ContactId, Id, ContactTypeId, GenderId, EthnicityId, HairColorId, EyeColorId, Name1, Name2, Name3, MaidenName, MaritalStatus, Title,
				Phone_Day, Phone_Evening, Phone_Cell, Fax, Email, CreateDate, UpdateDate, Custom_AlienNumber, DisplayNumber_External, DisplayNumber_Internal, Custom_SSN,
				Custom_DateOfBirth, Custom_GenderId, Custom_Birth_City, Custom_Birth_Region, Custom_Birth_Country, Custom_Nationality);
			INSERT INTO Contacts VALUES
				(1, 1, 1, 1, 1, 1, 1, 'Ana', '', 'Ruiz', '', 'Married', 'Dr', '555-0101', '', '555-0102', '', 'ana@ruiz.test', '2024-01-02', '2024-01-03', 'A123', '', 'C-1', '', NULL, 0, 'Lima', '', 'Peru', 'Peruvian'),
				(2, 2, 2, 2, 0, 0, 0, 'Bolt Inc', '', '', '', '', '', '', '', '', '555-0109', 'info@bolt.test', '2024-01-02', '2024-01-03', '', '', 'C-2', '', NULL, 0, '', '', '', '');
			CREATE TABLE client_contact (id, zahola);
			INSERT INTO client_contact VALUES (1, NULL), (2, NULL);
			CREATE TABLE client_contact_flat_group_map (client_contact_id, contact_group_id);
			-- Contact 1 is in a second group too: its address, note and relationships still come once.
			INSERT INTO client_contact_flat_group_map VALUES (1, 2);
			CREATE TABLE zahlungsadressen (zah_adr_id, zah_adr_artid, adr_sort, adr_explan, adr_strasse, adr_postfach, adr_haus, adr_haustyp, adr_ort, adr_bundesland, adr_plz, adr_land,
				adr_von, adr_bis, adr_tel, adr_fax, adr_email, client_kontakt_id);
			INSERT INTO zahlungsadressen VALUES
				(11, 1, 1, 'Ana', '1 Main St', NULL, '4B', 1, 'Austin', 'TX', '78701', 'US', NULL, NULL, '', '', '', 1),
				(12, 9, 1, '', NULL, 'PO Box 7', '', 0, 'Dallas', 'TX', '75201', 'US', NULL, NULL, '', '', '', 2);
			CREATE TABLE memo (id, memoname, memotext, mitarbeiter, datum, client_kontakt_id, memocat_nr);
			INSERT INTO memo VALUES (13, 'Called back', '', 'lee', '2024-02-01', 1, 4), (14, 'Sent forms', '', 'lee', '2024-02-02', 2, 4), (15, 'Other memo', '', 'lee', '2024-02-03', 1, 1);
			CREATE TABLE relationships (client_kontakt_id, zielkontakt_id, art);
			INSERT INTO relationships VALUES (1, 2, 1), (2, 1, 2);
			CREATE TABLE client_zusatzfelder (id, feld_id, inhalt);
			INSERT INTO client_zusatzfelder VALUES (1, 10, 'Green'), (2, 11, 'H-1B');
			CREATE TABLE CONTACTHAIRCOLOR_PICKLIST (Picklist_ID, Description, Code);
			INSERT INTO CONTACTHAIRCOLOR_PICKLIST VALUES (1, 'Black', ''), (2, 'Brown', '');
			CREATE TABLE CONTACTEYECOLOR_PICKLIST (Picklist_ID, Description, Code);
			INSERT INTO CONTACTEYECOLOR_PICKLIST VALUES (1, 'Blue', ''), (2, 'Grey', '');
			CREATE TABLE CONTACTETHNICITY_PICKLIST (Picklist_ID, Description, Code);
			INSERT INTO CONTACTETHNICITY_PICKLIST VALUES (1, 'Hispanic', ''), (2, 'Other', '');
			CREATE TABLE CONTACTGENDER_PICKLIST (Picklist_ID, Description, Code);
			INSERT INTO CONTACTGENDER_PICKLIST VALUES (1, 'Female', ''), (2, 'Male', '');
			CREATE TABLE STAGEPICKLIST (Picklist_ID, Description, Code);
			INSERT INTO STAGEPICKLIST VALUES (3, 'Open', 'O'), (4, 'Closed', 'C');
			CREATE TABLE CONTACTROLE (Contact_Role_ID, Description, Code);
			INSERT INTO CONTACTROLE VALUES (1, 'Beneficiary', ''), (2, 'Petitioner', '');
			CREATE TABLE ADDRESSUNITTYPE_PICKLIST (Picklist_ID, Description, Code);
			INSERT INTO ADDRESSUNITTYPE_PICKLIST VALUES (1, 'Apartment', 'Apt'), (2, 'Suite', 'Ste');
			""";
		// A single ExecuteNonQuery runs every statement of the batch in order, so every table must
		// exist before its INSERT.
		Command.ExecuteNonQuery();
	}

	/// <summary>
	/// Clearing the pools lets go of pooled connections that can still hold the file open. Without
	/// it, File.Delete may fail because the file is in use.
	/// </summary>
	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	/// <summary>
	/// A document row of kind T: the members that the file agents read, the kind's other members
	/// (its form numbers and dates, which no agent reads) left unset.
	/// </summary>
	private static T Document<T>(long Id, long? Location, long? Folder, string Name, string Owner, long OwnerId) where T : Legacy.DocumentFile
	{
		// Creating the row without running any constructor or initializer skips whatever the kind
		// requires. Every member not set below stays at its default value.
		var Row = (T)RuntimeHelpers.GetUninitializedObject(typeof(T));
		// Each pair sets a public property by name. A misspelt name makes GetProperty return null
		// and the call throw. Owner names the property that ties the file to its owner: ContactId,
		// MatterId, or Id for firm documents, where OwnerId repeats the file id (170, 171). A null
		// Location or Folder is stored as null.
		foreach (var (Member, Value) in new (string, object?)[] { ("Id", Id), ("FileStorageLocationId", Location), ("ParentFolderId", Folder), ("FileName", Name), ("Created_At", new DateTime(2024, 2, 1)), (Owner, OwnerId) })
			typeof(T).GetProperty(Member)!.SetValue(Row, Value);
		return Row;
	}

	/// <summary>
	/// The legacy database with the rows whose queries cannot run here in place of those queries.
	/// </summary>
	private sealed class Database : Module.LegacyDatabase
	{
		/// <summary>
		/// Wraps the fixed rows as the async sequence a reader returns; params lets each source
		/// list its rows inline.
		/// </summary>
		private static IAsyncEnumerable<T> Rows<T>(params T[] Items) => Items.ToAsyncEnumerable();

		private static Legacy.User User(long Id, long Type, string First, string Last) => new()
		{
			Id = Id, UserTypeId = Type, First_Name = First, Middle_Name = "", Last_Name = Last, Phone_Work = "", Phone_Mobile = "555-0107", Fax = "", Email = $"{First.ToLowerInvariant()}@firm.test", Created_At = new(2024, 1, 1),
		};

		/// <summary>
		/// The external number is "X-" plus the id, so matter 20 gets "X-20", which the test
		/// expects as its External_ReferenceCode value. Every matter files under type 50, so both
		/// carry the H-1B filing preset. Office is stored as OfficeDocumentId, which links matter
		/// 20 to office 72 and matter 21 to office 73.
		/// </summary>
		private static Legacy.Matter Matter(long Id, string Number, long Stage, long Area, long Office) => new()
		{
			Id = Id, DisplayNumber_Internal = Number, DisplayNumber_External = $"X-{Id}", Description = $"Case {Number}", MatterStatusId = Stage, MatterStatusDate = new(2024, 6, 1),
			PracticeAreaId = Area, Custom_Filing_Id = 50, OfficeDocumentId = Office, Created_At = new(2024, 1, 1), Created_By = "7", Updated_At = new(2024, 6, 1), Updated_By = "8",
		};

		/// <summary>
		/// Each entry ignores its three arguments and returns the same rows every time it is
		/// invoked. The entries built here are added to the collection before the base readers.
		/// </summary>
		protected override LegacyDatabaseInvokers GetSources()
		{
			// The entries are added one by one through the collection's Add. The relationship
			// types 1 and 2 name each other as reciprocal. Only MatterUser (20, 7) is flagged for
			// the forms. Contact tasks and matter tasks both use ids 80 and 81. Files 101, 151,
			// 160, 161, 170 and 171 have no folder.
			var Sources = new LegacyDatabaseInvokers
			{
				{ (_, _, _) => Rows(new Legacy.ContactTypePicklistOption { Id = 1, Subject = "Person", Code = "" }, new Legacy.ContactTypePicklistOption { Id = 2, Subject = "Company", Code = "" }) },
				{ (_, _, _) => Rows(new Legacy.ContactAddressTypePicklistOption { Id = 1, Subject = "Home", Code = "" }, new Legacy.ContactAddressTypePicklistOption { Id = 2, Subject = "Office", Code = "" }) },
				{ (_, _, _) => Rows(new Legacy.CustomFieldTypePicklistOption { Id = 1, Subject = "ChkString", Code = "" }, new Legacy.CustomFieldTypePicklistOption { Id = 2, Subject = "ChkPriValue", Code = "" }) },
				{ (_, _, _) => Rows(new Legacy.UserTypePicklistOption { Id = 3, Subject = "Attorney", Code = "" }, new Legacy.UserTypePicklistOption { Id = 4, Subject = "Paralegal", Code = "" }) },
				{ (_, _, _) => Rows(User(7, 3, "Lee", "Park"), User(8, 4, "Mia", "Cho")) },
				{ (_, _, _) => Rows(new Legacy.ContactCustomFieldDefinition { Id = 10, CustomFieldTypeId = 1, MergeField = "EyeShade", Options = [], Sort = 1, DisplayName = "Eye shade" },
					new Legacy.ContactCustomFieldDefinition { Id = 11, CustomFieldTypeId = 2, MergeField = "VisaClass", Options = ["H-1B", "L-1"], Sort = 2, DisplayName = "Visa class" }) },
				{ (_, _, _) => Rows(new Legacy.ContactRelationshipType { Id = 1, Name = "Employee", ReciprocalId = 2 }, new Legacy.ContactRelationshipType { Id = 2, Name = "Employer", ReciprocalId = 1 }) },
				{ (_, _, _) => Rows(
					new Legacy.CalendarEntry { Id = 30, CalendarEntryTypeId = 1, UserId = 7, Subject = "Interview", Description = "Bring passport", Location = "USCIS", Start_At = new(2024, 4, 1, 9, 0, 0), End_At = new(2024, 4, 1, 10, 0, 0) },
					new Legacy.CalendarEntry { Id = 31, CalendarEntryTypeId = 1, UserId = 8, Subject = "Filing", Description = "", Location = "", Start_At = new(2024, 4, 2, 9, 0, 0), End_At = new(2024, 4, 2, 9, 30, 0) }) },
				{ (_, _, _) => Rows(new Legacy.CalendarEntryContact { CalendarEntryId = 30, ContactId = 1 }, new Legacy.CalendarEntryContact { CalendarEntryId = 31, ContactId = 2 }) },
				{ (_, _, _) => Rows(new Legacy.CalendarEntryMatter { CalendarEntryId = 30, MatterId = 20 }, new Legacy.CalendarEntryMatter { CalendarEntryId = 31, MatterId = 21 }) },
				{ (_, _, _) => Rows(Matter(20, "M-20", 4, 5, 72), Matter(21, "M-21", 3, 6, 73)) },
				{ (_, _, _) => Rows(new Legacy.MatterClient { MatterId = 20, ContactId = 1 }, new Legacy.MatterClient { MatterId = 21, ContactId = 2 }) },
				{ (_, _, _) => Rows(new Legacy.MatterCustomFieldDefinition { Id = 40, CustomFieldTypeId = 1, MergeField = "Receipt", Options = [], Sort = 1, DisplayName = "Receipt" },
					new Legacy.MatterCustomFieldDefinition { Id = 41, CustomFieldTypeId = 2, MergeField = "Priority", Options = ["High", "Low"], Sort = 2, DisplayName = "Priority" }) },
				{ (_, _, _) => Rows(new Legacy.MatterCustomFieldValue { CustomFieldId = 40, ParentEntityId = 20, Value = "EAC123" }, new Legacy.MatterCustomFieldValue { CustomFieldId = 41, ParentEntityId = 21, Value = "High" }) },
				{ (_, _, _) => Rows(new Legacy.MatterFilingTypes { Id = 50, Subject = "H-1B", DisplayOrder = 1 }, new Legacy.MatterFilingTypes { Id = 51, Subject = "L-1", DisplayOrder = 2 }) },
				{ (_, _, _) => Rows(
					new Legacy.MatterNote { Id = 60, MatterId = 20, DescriptionHtml = "<p>Filed</p>", Updated_By = "7", Created_At = new(2024, 5, 1), Updated_At = new(2024, 5, 2) },
					new Legacy.MatterNote { Id = 61, MatterId = 21, DescriptionHtml = "<p>Waiting</p>", Updated_By = "8", Created_At = new(2024, 5, 1), Updated_At = new(2024, 5, 3) }) },
				// Role 9 is no contact role: the participant takes the fallback role.
				{ (_, _, _) => Rows(new Legacy.MatterParticipant { MatterId = 20, ContactId = 1, RoleId = 1 }, new Legacy.MatterParticipant { MatterId = 21, ContactId = 1, RoleId = 9 }) },
				{ (_, _, _) => Rows(new Legacy.MatterUser { Id = (20, 7), MatterId = 20, UserId = 7, Sort = 1, TransferToForms = true }, new Legacy.MatterUser { Id = (21, 8), MatterId = 21, UserId = 8, Sort = 1, TransferToForms = false }) },
				{ (_, _, _) => Rows(new Legacy.OfficeLawFIrm { Id = 70, ReferenceCode = "NYC", Description = "New York" }, new Legacy.OfficeLawFIrm { Id = 71, ReferenceCode = "LA", Description = "Los Angeles" }) },
				{ (_, _, _) => Rows(new Legacy.OfficeDocument { Id = 72, Description = "Main" }, new Legacy.OfficeDocument { Id = 73, Description = "Branch" }) },
				{ (_, _, _) => Rows(new Legacy.PracticeArea { Id = 5, Subject = "Immigration" }, new Legacy.PracticeArea { Id = 6, Subject = "Family" }) },
				{ (_, _, _) => Rows(new Legacy.TaskEntry_ForContact { Id = 80, ContactId = 1, DescriptionHtml = "Call Ana", Created_At = new(2024, 3, 1), Due_At = new(2024, 3, 9), Completed_At = null },
					new Legacy.TaskEntry_ForContact { Id = 81, ContactId = 2, DescriptionHtml = "Call Bolt", Created_At = new(2024, 3, 1), Due_At = new(2024, 3, 9), Completed_At = new(2024, 3, 5) }) },
				{ (_, _, _) => Rows(new Legacy.TaskEntry_ForMatter { Id = 80, MatterId = 20, DescriptionHtml = "File I-129", Created_At = new(2024, 3, 1), Due_At = new(2024, 3, 9), Completed_At = null },
					new Legacy.TaskEntry_ForMatter { Id = 81, MatterId = 21, DescriptionHtml = "Pay fee", Created_At = new(2024, 3, 1), Due_At = new(2024, 3, 9), Completed_At = null }) },
				{ (_, _, _) => Rows(new Legacy.DocumentFolder_ForContact { Id = 90, ParentId = null, Subject = "Letters", ContactId = 1 }, new Legacy.DocumentFolder_ForContact { Id = 91, ParentId = 90, Subject = "Sent", ContactId = 1 }) },
				{ (_, _, _) => Rows(new Legacy.DocumentFolder_ForMatter { Id = 92, ParentId = null, Subject = "Forms", MatterId = 20 }, new Legacy.DocumentFolder_ForMatter { Id = 93, ParentId = 92, Subject = "Drafts", MatterId = 20 }) },
				// A file with no storage location makes nothing.
				{ (_, _, _) => Rows(Document<Legacy.DocumentFile_ForContact>(100, 1, 91, "letter.pdf", "ContactId", 1), Document<Legacy.DocumentFile_ForContact>(101, 1, null, "note.txt", "ContactId", 2),
					Document<Legacy.DocumentFile_ForContact>(102, null, 90, "lost.pdf", "ContactId", 1)) },
				{ (_, _, _) => Rows(Document<Legacy.DocumentFile_ForContactCustomDocument>(110, 1, null, "i94.pdf", "ContactId", 1), Document<Legacy.DocumentFile_ForContactCustomDocument>(111, 1, null, "ead.pdf", "ContactId", 2)) },
				{ (_, _, _) => Rows(Document<Legacy.DocumentFile_ForContactPassport>(120, 1, null, "pp.pdf", "ContactId", 1), Document<Legacy.DocumentFile_ForContactPassport>(121, 1, null, "pp2.pdf", "ContactId", 2)) },
				{ (_, _, _) => Rows(Document<Legacy.DocumentFile_ForContactProfilePicture>(130, 1, null, "me.png", "ContactId", 1), Document<Legacy.DocumentFile_ForContactProfilePicture>(131, 1, null, "logo.png", "ContactId", 2)) },
				{ (_, _, _) => Rows(Document<Legacy.DocumentFile_ForContactVisa>(140, 1, null, "visa.pdf", "ContactId", 1), Document<Legacy.DocumentFile_ForContactVisa>(141, 1, null, "visa2.pdf", "ContactId", 2)) },
				{ (_, _, _) => Rows(Document<Legacy.DocumentFile_ForMatter>(150, 1, 93, "i129.pdf", "MatterId", 20), Document<Legacy.DocumentFile_ForMatter>(151, 1, null, "fee.pdf", "MatterId", 21)) },
				{ (_, _, _) => Rows(Document<Legacy.DocumentFile_ForMatterUscisReceipts>(160, 1, null, "receipt.pdf", "MatterId", 20), Document<Legacy.DocumentFile_ForMatterUscisReceipts>(161, 1, null, "notice.pdf", "MatterId", 21)) },
				{ (_, _, _) => Rows(Document<Legacy.DocumentFile_ForOrganizationDocument>(170, 1, null, "policy.docx", "Id", 170), Document<Legacy.DocumentFile_ForOrganizationDocument>(171, 1, null, "forms.xlsx", "Id", 171)) },
			};
			// The readers whose queries are in this repository read the test's database.
			Sources.AddRange(base.GetSources());
			// The returned set holds both the fixed rows and the database readers.
			return Sources;
		}
	}

	/// <summary>
	/// A single test covers the whole run, since every packet kind comes out of one extraction.
	/// </summary>
	[Fact]
	public async Task Extract_EveryKind_FromTheDatabaseAndTheRowsHandedIn()
	{
		// EveryInclude switches on the includes that produce the packet kinds checked below. The
		// document root "/docs" is the prefix the file version paths are expected to start with.
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
			Include_DocumentContent_RootPath = new() { Enabled = true, Value = "/docs" },
		});
		// The Database is given the same target connection, so its base readers query the file
		// built in the constructor.
		await EngineRun.RunAsync(Options, Store, new RunLog(), new Database { Connection = Options.Target_Database });

		// The context reads the store the run wrote to and is disposed when the test returns.
		using var Context = Store.Connect();
		// Projects each stored packet of kind T to one string and sorts the strings ordinally, so
		// the checks do not depend on write order. Under ordinal order, upper case sorts before
		// lower case, so "EthnicityPacket,1" comes before "mm_cnt_Contact,11,H-1B".
		async Task<List<string>> Rows<T>(Func<Frame<T>, string> Of) where T : Packet, new() => [.. (await Context.DbSet<T>().ToListAsync()).Select(Of).Order(StringComparer.Ordinal)];

		// Contacts (the person type makes a person, any other a business) beside the internal one,
		// their emails and phones (blank slots make nothing), addresses (one of an unknown type takes
		// no subject), notes of the note category and relationships named from both sides.
		var Internal = VirtualRecords.Contact.Internal.Id;
		// Contact 1 joins "Ana", the blank Name2 and "Ruiz" into "Ana Ruiz". Contact type 2 is
		// "Company", so Bolt Inc becomes a business. The internal contact is expected with its own
		// id as both name and reference code.
		Assert.Equal([$"1 {ContactPacketKind.Person} Ana Ruiz C-1", $"2 {ContactPacketKind.Business} Bolt Inc C-2", $"{Internal} {ContactPacketKind.Business} {Internal} {Internal}"],
			await Rows<ContactPacket>(x => $"{x.Id} {x.Final.Kind} {x.Final.FullName} {x.Final.ReferenceCode}"));
		// Each contact's Email column gives one address under that contact.
		Assert.Equal(["1 ana@ruiz.test", "2 info@bolt.test"], await Rows<EmailAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.Value}"));
		// Contact 1's day and cell numbers both come out as Mobile, and its empty evening and fax
		// slots give nothing. Contact 2's only filled number is its fax.
		Assert.Equal([$"1 555-0101 {PhoneAddressPacketKind.Mobile}", $"1 555-0102 {PhoneAddressPacketKind.Mobile}", $"2 555-0109 {PhoneAddressPacketKind.Fax}"],
			await Rows<PhoneAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.PhoneNumber} {x.Final.Kind}"));
		// Address 11 has type 1 (Home) and unit type 1, whose code "Apt" goes before house "4B" in
		// Street2. Address 12's NULL street lets the PO box fill Street1, and its unknown type 9
		// leaves the subject empty. That gives the double spaces in "2  PO Box 7  Dallas".
		// Although contact 1 is in two groups, it still yields one address.
		Assert.Equal(["1 Home 1 Main St Apt 4B Austin", "2  PO Box 7  Dallas"], await Rows<PostalAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.Subject} {x.Final.Street1} {x.Final.Street2} {x.Final.City}"));
		// Memos 13 and 14 are in category 4 and appear; memo 15 in category 1 is left out. The
		// matter notes' HTML "<p>Filed</p>" is expected as the plain text "Filed".
		Assert.Equal(["1 Called back", "2 Sent forms", "20 Filed", "21 Waiting"], await Rows<NotePacket>(x => $"{x.Final.Parent.Id} {x.Final.Description.Text}"));
		// Row (1, 2, type 1 "Employee") names parent 1 by the reciprocal, "Employer", and child 2
		// by the type, "Employee". The reverse row (2, 1, type 2) yields the mirror image.
		Assert.Equal(["1 Employer 2 Employee", "2 Employee 1 Employer"], await Rows<ContactRelatedEntityPacket>(x => $"{x.Final.Parent.Id} {x.Final.Parent.Kind} {x.Final.Child.Id} {x.Final.Child.Kind}"));
		// A user's title comes from its user type: 3 gives Attorney and 4 gives Paralegal.
		Assert.Equal(["7 Lee Park Attorney", "8 Mia Cho Paralegal"], await Rows<UserPacket>(x => $"{x.Id} {x.Final.FirstName} {x.Final.LastName} {x.Final.Title}"));

		// Matters under their first client (a closed stage makes the status date the closing date)
		// beside the firm documents matter, their stages, practice areas and offices; an attorney
		// flagged for the forms is the responsible attorney; an unknown contact role falls back.
		Assert.Equal(["20 1 4 5 closed M-20", "21 2 3 6 opened M-21", $"{VirtualRecords.Matter.FirmDocuments.Id} {Internal}   opened Firm Documents"],
			await Rows<MatterPacket>(x => $"{x.Id} {x.Final.ClientContact.Id} {x.Final.MatterStage.Id} {x.Final.PracticeArea.Id} {(x.Final.Date_Closed is null ? "opened" : "closed")} {x.Final.ReferenceCode}"));
		// Both stages come from STAGEPICKLIST whether or not a matter uses them.
		Assert.Equal(["3 Open", "4 Closed"], await Rows<MatterStagePacket>(x => $"{x.Id} {x.Final.Subject}"));
		// Practice areas 5 and 6 come from the rows handed in, one for each matter.
		Assert.Equal(["5 Immigration", "6 Family"], await Rows<PracticeAreaPacket>(x => $"{x.Id} {x.Final.Subject}"));
		// Office ids join the row kind and its id. OfficeDocument rows have no reference code,
		// which leaves the double space. Ordinally, "OfficeDocument_" sorts before
		// "OfficeLawFIrm_" because 'D' comes before 'L'.
		Assert.Equal(["OfficeDocument_,72  Main", "OfficeDocument_,73  Branch", "OfficeLawFIrm_,70 NYC New York", "OfficeLawFIrm_,71 LA Los Angeles"], await Rows<OfficePacket>(x => $"{x.Id} {x.Final.ReferenceCode} {x.Final.Description}"));
		// Each matter takes part in the OfficeDocument office named by its OfficeDocumentId. No
		// matter is linked to the law firm offices 70 and 71.
		Assert.Equal(["OfficeDocument_,72 20", "OfficeDocument_,73 21"], await Rows<OfficeParticipatingEntityPacket>(x => $"{x.Final.Office.Id} {x.Final.Participant.Id}"));
		// Matter 20 has contact 1 as Beneficiary (role 1) and user 7 as responsible attorney,
		// since that user is flagged for the forms. Matter 21 has contact 1 with role 9, which
		// falls back to "Other", and user 8, who keeps the Paralegal title because the flag is
		// false.
		Assert.Equal(["20 1 Beneficiary", $"20 7 {CustomFieldDefinitionPacketNames.ResponsibleAttorney}", "21 1 Other", "21 8 Paralegal"],
			await Rows<MatterParticipatingEntityPacket>(x => $"{x.Final.Matter.Id} {x.Final.Participant.Id} {x.Final.Participant.Role}"));

		// Custom fields: the fixed ones, those of the definitions handed in with a picklist's options,
		// the contact choice lists and the filing types; values from the contact and matter columns
		// and the stored values, a picklist value naming its option.
		Assert.Equal(["mm_cnt_Contact,10 TextLine", "mm_cnt_Contact,11 mm_cst_CustomFieldPreset", "mm_cnt_Contact,AlienRegistrationNumber TextLine", "mm_cnt_Contact,Birth_City TextLine",
			"mm_cnt_Contact,Birth_Country TextLine", "mm_cnt_Contact,Birth_Date Date", "mm_cnt_Contact,Birth_Region TextLine", "mm_cnt_Contact,Ethnicity mm_cst_CustomFieldPreset",
			"mm_cnt_Contact,EyeColor mm_cst_CustomFieldPreset", "mm_cnt_Contact,Gender mm_cst_CustomFieldPreset", "mm_cnt_Contact,HairColor mm_cst_CustomFieldPreset", "mm_cnt_Contact,Marriage_Status TextLine",
			"mm_cnt_Contact,Nationality TextLine", "mm_cnt_Contact,SocialSecurityNumber TextLine", "mm_mat_Matter,40 TextLine", "mm_mat_Matter,41 mm_cst_CustomFieldPreset",
			"mm_mat_Matter,Custom_Filing_Id mm_cst_CustomFieldPreset", "mm_mat_Matter,External_ReferenceCode TextLine"], await Rows<CustomFieldDefinitionPacket>(x => $"{x.Id} {x.Final.Kind}"));
		// Definitions of type 1 ("ChkString") are expected as TextLine and those of type 2
		// ("ChkPriValue") as presets. Picklist tables give preset ids such as "GenderPacket,1".
		// Definition options give the definition id plus the option, as in
		// "mm_cnt_Contact,11,H-1B". Filing types 50 and 51 give the Custom_Filing_Id presets.
		Assert.Equal(["EthnicityPacket,1 Hispanic mm_cnt_Contact,Ethnicity", "EthnicityPacket,2 Other mm_cnt_Contact,Ethnicity", "EyeColorPacket,1 Blue mm_cnt_Contact,EyeColor", "EyeColorPacket,2 Grey mm_cnt_Contact,EyeColor",
			"GenderPacket,1 Female mm_cnt_Contact,Gender", "GenderPacket,2 Male mm_cnt_Contact,Gender", "HairColorPacket,1 Black mm_cnt_Contact,HairColor", "HairColorPacket,2 Brown mm_cnt_Contact,HairColor",
			"mm_cnt_Contact,11,H-1B H-1B mm_cnt_Contact,11", "mm_cnt_Contact,11,L-1 L-1 mm_cnt_Contact,11", "mm_mat_Matter,41,High High mm_mat_Matter,41", "mm_mat_Matter,41,Low Low mm_mat_Matter,41",
			"mm_mat_Matter,Custom_Filing_Id,50 H-1B mm_mat_Matter,Custom_Filing_Id", "mm_mat_Matter,Custom_Filing_Id,51 L-1 mm_mat_Matter,Custom_Filing_Id"],
			await Rows<CustomFieldPresetPacket>(x => $"{x.Id} {x.Final.Subject} {x.Final.CustomFieldDefinition.Id}"));
		// Contact 2's zero ids, the empty SSN and birth region, and the NULL birth date give no
		// value, although their definitions exist. A picklist value holds the preset id: contact
		// 2's "H-1B" becomes "mm_cnt_Contact,11,H-1B". Both matters file under type 50, so both
		// hold "mm_mat_Matter,Custom_Filing_Id,50".
		Assert.Equal(["1 mm_cnt_Contact,10 Green", "1 mm_cnt_Contact,AlienRegistrationNumber A123", "1 mm_cnt_Contact,Birth_City Lima", "1 mm_cnt_Contact,Birth_Country Peru",
			"1 mm_cnt_Contact,Ethnicity EthnicityPacket,1", "1 mm_cnt_Contact,EyeColor EyeColorPacket,1", "1 mm_cnt_Contact,Gender GenderPacket,1", "1 mm_cnt_Contact,HairColor HairColorPacket,1",
			"1 mm_cnt_Contact,Marriage_Status Married", "1 mm_cnt_Contact,Nationality Peruvian", "2 mm_cnt_Contact,11 mm_cnt_Contact,11,H-1B", "2 mm_cnt_Contact,Gender GenderPacket,2",
			"20 mm_mat_Matter,40 EAC123", "20 mm_mat_Matter,Custom_Filing_Id mm_mat_Matter,Custom_Filing_Id,50", "20 mm_mat_Matter,External_ReferenceCode X-20", "21 mm_mat_Matter,41 mm_mat_Matter,41,High",
			"21 mm_mat_Matter,Custom_Filing_Id mm_mat_Matter,Custom_Filing_Id,50", "21 mm_mat_Matter,External_ReferenceCode X-21"],
			await Rows<CustomFieldValuePacket>(x => $"{x.Final.Parent.Id} {x.Final.CustomFieldDefinition.Id} {x.Final.Value}"));

		// Calendar entries with their users, contacts and matters; tasks of contacts and of matters.
		Assert.Equal(["30 Interview USCIS", "31 Filing "], await Rows<CalendarEntryPacket>(x => $"{x.Id} {x.Final.Subject} {x.Final.Location}"));
		// Each entry's UserId becomes a user participant, and its CalendarEntryContact row becomes
		// a contact participant.
		Assert.Equal(["30 mm_cnt_Contact 1", "30 mm_usr_User 7", "31 mm_cnt_Contact 2", "31 mm_usr_User 8"],
			await Rows<CalendarEntryParticipatingEntityPacket>(x => $"{x.Final.CalendarEntry.Id} {x.Final.Participant.Type} {x.Final.Participant.Id}"));
		// The CalendarEntryContact and CalendarEntryMatter rows become related entities, one
		// contact and one matter for each entry.
		Assert.Equal(["30 mm_cnt_Contact 1", "30 mm_mat_Matter 20", "31 mm_cnt_Contact 2", "31 mm_mat_Matter 21"], await Rows<CalendarEntryRelatedEntityPacket>(x => $"{x.Final.CalendarEntry.Id} {x.Final.RelatedTo.Type} {x.Final.RelatedTo.Id}"));
		// The prefixes "cfc," for contact tasks and "fcf," for matter tasks keep the shared ids 80
		// and 81 apart. Only contact task 81 has Completed_At set, so only it reports True.
		Assert.Equal(["cfc,80 Call Ana False", "cfc,81 Call Bolt True", "fcf,80 File I-129 False", "fcf,81 Pay fee False"], await Rows<TaskEntryPacket>(x => $"{x.Id} {x.Final.Description.Text} {x.Final.Completed.At is not null}"));
		// Each task is related to the contact or matter its row names, by the same prefixed id.
		Assert.Equal(["cfc,80 1", "cfc,81 2", "fcf,80 20", "fcf,81 21"], await Rows<TaskEntryRelatedEntityPacket>(x => $"{x.Final.TaskEntry.Id} {x.Final.RelatedTo.Id}"));

		// Document folders as paths from their roots; files in their folders (custom documents,
		// passports and visas each in a fixed folder) under their contacts and matters, firm documents
		// under the firm documents matter, and their content read from the document root. A file with
		// no storage location makes nothing.
		Assert.Equal(["DocFolder_Contacts_ForContactClient,90 /Letters/ 1", "DocFolder_Contacts_ForContactClient,91 /Letters/Sent/ 1", "DocFolder_Matters_ForMatter,92 /Forms/ 20", "DocFolder_Matters_ForMatter,93 /Forms/Drafts/ 20"],
			await Rows<DocumentFolderPacket>(x => $"{x.Id} {x.Final.Folder.RelativePath} {x.Final.Parent.Id}"));
		// File 100 sits in folder 91 under 90 and gets "/Letters/Sent/". Files without a folder
		// get "/". Custom documents, passports and visas go to their fixed folders whatever their
		// folder column says. Profile pictures are expected with a fixed name and extension
		// instead of "me.png". Firm documents go under the firm documents matter, and file 102 is
		// absent.
		Assert.Equal(["DocFolder_Contacts_ForContactClient,100 letter.pdf /Letters/Sent/ 1", "DocFolder_Contacts_ForContactClient,101 note.txt / 2",
			"DocFolder_Contacts_ForContactCustomDocument,110 i94.pdf /ContactCustomDocumentFolder/ 1", "DocFolder_Contacts_ForContactCustomDocument,111 ead.pdf /ContactCustomDocumentFolder/ 2",
			"DocFolder_Contacts_ForContactPassport,120 pp.pdf /ContactPassportFolder/ 1", "DocFolder_Contacts_ForContactPassport,121 pp2.pdf /ContactPassportFolder/ 2",
			"DocFolder_Contacts_ForContactProfilePicture,130 ContactProfilePictureFileName.ContactProfilePictureFileExtension / 1",
			"DocFolder_Contacts_ForContactProfilePicture,131 ContactProfilePictureFileName.ContactProfilePictureFileExtension / 2",
			"DocFolder_Contacts_ForContactVisa,140 visa.pdf /ContactVisaFolder/ 1", "DocFolder_Contacts_ForContactVisa,141 visa2.pdf /ContactVisaFolder/ 2",
			"DocFolder_Matters_ForMatter,150 i129.pdf /Forms/Drafts/ 20", "DocFolder_Matters_ForMatter,151 fee.pdf / 21", "DocFolder_Matters_ForMatterUscisReceipts,160 receipt.pdf / 20",
			"DocFolder_Matters_ForMatterUscisReceipts,161 notice.pdf / 21", $"DocFolder_Organizations_ForOrganizationDocument,170 policy.docx / {VirtualRecords.Matter.FirmDocuments.Id}",
			$"DocFolder_Organizations_ForOrganizationDocument,171 forms.xlsx / {VirtualRecords.Matter.FirmDocuments.Id}"],
			await Rows<DocumentFilePacket>(x => $"{x.Id} {x.Final.File.Name}.{x.Final.File.Extension} {x.Final.Folder.RelativePath} {x.Final.Parent.Id}"));
		// The ids of every file packet, sorted the same way as the versions below.
		var Files = await Rows<DocumentFilePacket>(x => x.Id);
		// Exactly one version is expected per file, with the path "/docs/" plus the file id with
		// commas turned into slashes. For example, "DocFolder_Contacts_ForContactClient,100" gives
		// "/docs/DocFolder_Contacts_ForContactClient/100".
		Assert.Equal(Files.Select(x => $"{x} /docs/{x.Replace(',', '/')}"), await Rows<DocumentFileVersionPacket>(x => $"{x.Final.DocumentFile.Id} {x.Final.Content.FromPath}"));
	}
}
