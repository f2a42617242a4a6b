using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using Legacy = UniversalMigrator.Extract.Fentenia.Legacy;
using Module = UniversalMigrator.Extract.Fentenia;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Extract.Fentenia;

/// <summary>
/// The Fentenia extractor, as its engine joins its agents with every include on. Of the readers
/// whose query text is in the repository, the test serves people (contacts, their notes and
/// employers), their assistants and colleagues, communications (with their type lexicon, members,
/// documents and matters), phones (with their label and type lexicons) and media (the attachments'
/// bytes) from a SQLite database; the matter, invoice, document, matter document, document group
/// assignment and firm queries sit in text tables that are not in this repository, so their rows
/// are handed to the legacy database in their place. The harmless mistakes: a phone with no number,
/// a person of no company (0), a colleague row naming no colleague, a communication recipient id
/// that does not parse. The other readers (activities, billing codes, calendar, custom fields,
/// lexicons, postal and web addresses, practice areas, users, UTBMS codes, matter relations and
/// participants) stay unserved: their queries fail on the source (no such table, T-SQL alias
/// syntax, or a hidden text), as a real run's would.
/// </summary>
public sealed class ExtractFenteniaTests : IDisposable
{
	private readonly TestStore Store = new();

	private static Legacy.Matter Matter(long Id, bool IsActive, string Memo, string Other, string StatusReport) => new()
	{
		Id = Id, PracticeAreaId = 4, ClientId = 9, ClientIdString = "C-9", MatterIdString = $"M-{Id}", ClientName = "Ann Lee", MatterName = "Lee estate",
		IsActive = IsActive, IsClosed = !IsActive, ResponsibleAttorneyUserId = 3, OriginatingAttorneyId = null, ContactId = 9,
		ShortFileName = "Lee estate", Summary = "Probate", StatusReport = StatusReport, Other = Other, Memo = Memo,
		BillingFirstName = "", BillingLastName = "", BillingAddress = "", BillingAddress1 = "", BillingAddress2 = "", BillingCity = "", BillingState = "",
		BillingZip = "", BillingPhone = "", BillingEmail = "",
		Opened_At_Local = new(2024, 1, 2), Closed_At_Local = null, Created_At_Utc = new(2024, 1, 2), Updated_At_Utc = new(2024, 1, 3),
	};

	/// <summary>
	/// The legacy database with matter and invoice rows in place of their hidden queries.
	/// </summary>
	private sealed class Database : Module.LegacyDatabase
	{
		private static IAsyncEnumerable<Legacy.Matter> Matters(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[]
			{
				Matter(1, IsActive: true, Memo: "Call the court", Other: " ", StatusReport: "Waiting"),
				Matter(2, IsActive: false, Memo: "", Other: "", StatusReport: ""),
			}.ToAsyncEnumerable();

		private static IAsyncEnumerable<Legacy.Invoice> Invoices(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[]
			{
				new Legacy.Invoice
				{
					Id = 70, ClientId = 9, MatterId = 1, Display_Number = "INV-70", Description = "January", Created_By = 3,
					Billed_Fee = 100, Billed_Expense = 20, Billed_Tax1 = 0, Billed_Tax2 = 0, Billed_Interest = 0, Billed = 120, Payments = 50, Adjustments = 0,
					Outstanding = 70, InvoiceDate_Local = new(2024, 2, 1), Created_At_Utc = new(2024, 2, 1), Updated_At_Utc = null,
				},
				new Legacy.Invoice
				{
					Id = 71, ClientId = 9, MatterId = 2, Display_Number = "INV-71", Description = "February", Created_By = 3,
					Billed_Fee = 40, Billed_Expense = 0, Billed_Tax1 = 0, Billed_Tax2 = 0, Billed_Interest = 0, Billed = 40, Payments = 40, Adjustments = 0,
					Outstanding = 0, InvoiceDate_Local = new(2024, 3, 1), Created_At_Utc = new(2024, 3, 1), Updated_At_Utc = null,
				},
			}.ToAsyncEnumerable();

		private static Legacy.Document Document(long Id, Legacy.DocumentKind Kind, string Title, string Name, string Folder, string File) => new()
		{
			Id = Id, FirmId = 5, Kind = Kind, File_Title = Title, File_Name = Name, Content_Folder = Folder, Content_File = File,
			Content_Date = new(2024, 3, 1, 0, 0, 0, TimeSpan.Zero), Folder_IsAbsolutePath = false, AuthorId = 3, Created_At = null, Updated_At = null,
		};

		private static IAsyncEnumerable<Legacy.Document> Documents(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[]
			{
				Document(10, Legacy.DocumentKind.Folder, "Pleadings", "", "", ""),
				Document(11, Legacy.DocumentKind.File, "Motion", "motion.docx", "2024", "abc.bin"),
				Document(12, Legacy.DocumentKind.File, "Order", "order.pdf", "2024", "def.bin"),
			}.ToAsyncEnumerable();

		private static IAsyncEnumerable<Legacy.MatterDocument> MatterDocuments(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[]
			{
				new Legacy.MatterDocument { Id = 20, DocumentId = 10, MatterId = 1, ParentDocumentId = null },
				new Legacy.MatterDocument { Id = 21, DocumentId = 11, MatterId = 1, ParentDocumentId = 10 },
				new Legacy.MatterDocument { Id = 22, DocumentId = 12, MatterId = 2, ParentDocumentId = null },
			}.ToAsyncEnumerable();

		private static IAsyncEnumerable<Legacy.DocumentGroupAssignment> Assignments(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[] { new Legacy.DocumentGroupAssignment { Id = 30, DocumentGroupId = 7, DocumentId = 11 }, new Legacy.DocumentGroupAssignment { Id = 31, DocumentGroupId = 8, DocumentId = 12 } }.ToAsyncEnumerable();

		private static IAsyncEnumerable<Legacy.Firm> Firms(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[] { new Legacy.Firm { Id = 5, Name = "Lee & Co", TimezoneId = 0, IndexingPath = "/idx", DocEncryption_Enabled = false,
				DocEncryption_Password_Encryption1 = null, Created_At_Utc = null, Updated_At_Utc = null } }.ToAsyncEnumerable();

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers { { Matters }, { Invoices }, { Documents }, { MatterDocuments }, { Assignments }, { Firms } };
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	private readonly string Source = Path.Combine(Path.GetTempPath(), $"fentenia-{Guid.NewGuid():N}.sqlite");
	private readonly string Cache = Directory.CreateTempSubdirectory("fentenia-cache-").FullName;

	/// <summary>
	/// Person 3 names no company (0): they are related to none; phone 42 has no number.
	/// </summary>
	private void CreateSource()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE People (ID, Person_Type, Pointer_to_Owner, Company_Name, sTitle, Name, First_Name, Middle_Initial, Last_Name, Pre_Title, Suffix, ATTN, Memo, CreatedDate, LastUpdatedDate);
			INSERT INTO People VALUES
				(1, 2, 0, 'Lee & Co', '', 'Lee & Co', '', '', '', '', '', '', '', '2024-01-01 00:00:00', NULL),
				(2, 1, 1, 'Lee & Co', 'Partner', 'Ms Ann Lee', 'Ann', 'J', 'Lee', 'Ms', '', 'Dear Ann', 'Prefers mail', '2024-01-02 00:00:00', NULL),
				(3, 1, 0, '', '', 'Bo Ray', 'Bo', '', 'Ray', '', 'Jr', '', '', NULL, NULL);
			CREATE TABLE hd_contacts_extra_phone_rec (ROW_ID, CONTACT_REC_ID, IS_PRIMARY, PHONE_LABEL, PHONE_TYPE, COUNTRY_CODE, AREA_CODE, PHONE, EXTENSION_3);
			INSERT INTO hd_contacts_extra_phone_rec VALUES (40, 2, 1, 1, 1, '1', '512 ', '555-0101', '7'), (41, 3, 0, 2, 2, '', '', '555-0199', ''), (42, 3, 0, 1, 1, '', ' ', '', '');
			CREATE TABLE hd_contacts_extra_phonelabels (ROW_ID, POSITION, LEXICON_REC_ID, PHONE_LABEL, LABEL);
			INSERT INTO hd_contacts_extra_phonelabels VALUES (1, 1, 1, 1, 'Work'), (2, 2, 1, 2, 'Home');
			CREATE TABLE hd_contacts_extra_phonetypes (ROW_ID, POSITION, LEXICON_REC_ID, PHONE_TYPE, LABEL);
			INSERT INTO hd_contacts_extra_phonetypes VALUES (1, 1, 1, 1, 'Phone'), (2, 2, 1, 2, 'Fax');
			CREATE TABLE Media (ID, Title, Type, MediaType, IsODBCLink, ParentID, ParentType, ContentIS);
			INSERT INTO Media VALUES (1, 'a.txt', 0, 0, 0, 1, 0, X'6869'), (2, 'b.txt', 0, 0, 0, 2, 0, X'686f');
			CREATE TABLE utpplAssistants (Id, Ass_People_ID, MP_People_ID, CreatedDate, LastUpdatedDate);
			INSERT INTO utpplAssistants VALUES (1, 3, 2, NULL, NULL), (2, 2, 3, NULL, NULL);
			CREATE TABLE utpplColleagues (Id, Col_People_ID, MP_People_ID, CreatedDate, LastUpdatedDate);
			INSERT INTO utpplColleagues VALUES (1, 3, 2, NULL, NULL), (2, 2, 3, NULL, NULL), (3, NULL, 2, NULL, NULL);
			CREATE TABLE communication (communicationseq, psidseq, callnoseq, fromuseridseq, fromuserdesc, fromuserphone, touseridseq, touserdesc, touserphone,
				cc1useridseq, cc1userdesc, cc1userphone, cc2useridseq, cc2userdesc, cc2userphone, subject, description, indate, callduration, telupd);
			INSERT INTO communication VALUES
				(50, 3, 1, '2', 'Ann Lee', 'ann@lee.test', '3', 'Bo Ray', 'bo@ray.test', '', '', '', '', '', '', 'Hearing date', 'The hearing is set.', '2024-04-01 10:00:00', 15, NULL),
				(51, 3, 1, '3', 'Bo Ray', 'bo@ray.test', '2,x', 'Ann Lee', 'ann@lee.test', '1', 'Lee & Co', 'office@lee.test', '', '', '', 'Reply', 'Noted.', '2024-04-02 11:00:00', 5, NULL);
			CREATE TABLE utPPLType (id);
			INSERT INTO utPPLType VALUES (1), (2);
			CREATE TABLE utPPLRelations (id, pptype_id);
			INSERT INTO utPPLRelations VALUES (1, 1);
			CREATE TABLE communicationmembers (communicationmembersseq, membertype, psidseq, communicationseq);
			INSERT INTO communicationmembers VALUES (60, 1, 2, 50), (61, 2, 3, 51);
			CREATE TABLE communicationdocuments (communicationdocumentsseq, communicationseq, documentseq);
			INSERT INTO communicationdocuments VALUES (70, 50, 11), (71, 51, 12);
			CREATE TABLE utPPLRelatedFile (id, file_id, peoplerelations_id);
			INSERT INTO utPPLRelatedFile VALUES (80, 1, 50), (81, 2, 51), (82, 2, NULL);
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// A file gives its document under its matter, in the folder above it, with its group as its
	/// category, and its version under the firm's indexing path; a folder gives no document.
	/// </summary>
	[Fact]
	public async Task Extract_ContactsMattersInvoicesAndDocuments()
	{
		CreateSource();
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
			Target_BlobDatabase = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
		});
		await EngineRun.RunAsync(Options, Store, new RunLog(), x => x is SqliteException, new Database { Connection = Options.Target_Database });

		using var Context = Store.Connect();
		// A company is an organization that employs its people; a person of no company (0) is
		// related to none. Each contact's memo is its note, an empty one too.
		Assert.Equal([("1", ContactPacketKind.Organization, "Lee & Co"), ("2", ContactPacketKind.Person, "Ms Ann Lee"), ("3", ContactPacketKind.Person, "Bo Ray")],
			(await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Kind, x.Final.FullName)));
		var Related = (await Context.DbSet<ContactRelatedEntityPacket>().ToListAsync()).Select(x => x.Final).ToList();
		Assert.Equal([("1", "2", "Partner")], Related.Where(x => x.Parent.Kind == ContactRelatedEntityPacketKind.Employer).Select(x => (x.Parent.Id, x.Child.Id, x.Child.Role)));
		// Assistants and colleagues of a contact, each under its own prefix; a colleague row without
		// a colleague is left out by its query.
		Assert.Equal([("ID_PREFIX,1", "2", "3"), ("ID_PREFIX,2", "3", "2"), ("PREFIX,1", "2", "3"), ("PREFIX,2", "3", "2")],
			(await Context.DbSet<ContactRelatedEntityPacket>().ToListAsync()).Where(x => x.Final.Parent.Kind != ContactRelatedEntityPacketKind.Employer).Select(x => (x.Id, x.Final.Parent.Id, x.Final.Child.Id)).Order());
		var Notes = (await Context.DbSet<NotePacket>().ToListAsync()).Select(x => x.Final).ToList();
		Assert.Equal([("1", ""), ("2", "Prefers mail"), ("3", "")],
			Notes.Where(x => x.Parent.Type == MigrationDbContextTables.ContactPacket).Select(x => (x.Parent.Id, x.Description.Text ?? "")).Order());
		// A phone joins its area code and number, names its label and type by their lexicon rows and
		// names its contact; one with neither gives no packet.
		Assert.Equal([("40", "2", "512 555-0101", "Work,Phone", true), ("41", "3", "555-0199", "Home,Fax", false)],
			(await Context.DbSet<PhoneAddressPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Parent.Id, x.Final.PhoneNumber, x.Final.Subject, x.Final.IsPrimary)));
		// The media bytes go to the content cache (test code is on).
		Assert.Equal(["hi", "ho"], Directory.GetFiles(Cache, "index", SearchOption.AllDirectories).Select(x => File.ReadAllText(x)).Order());

		// An inactive matter is closed; the matter number is its reference.
		Assert.Equal([("1", "M-1", PacketStatus.Active), ("2", "M-2", PacketStatus.Closed)],
			(await Context.DbSet<MatterPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Status)));
		// The responsible attorney is a participant; a matter without an originating one has none.
		Assert.Equal([("1", "3"), ("2", "3")],
			(await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).OrderBy(x => x.Final.Matter.Id).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id)));
		// Blank memo, extra info and status report texts give no note.
		Assert.Equal([("Matter memo", "Call the court"), ("Matter Status Report", "Waiting")],
			Notes.Where(x => x.Parent.Type == MigrationDbContextTables.MatterPacket).OrderBy(x => x.Subject).Select(x => (x.Subject, x.Description.Text)));

		// Communications with their senders and recipients (as contacts and as addresses; an id that
		// does not parse is dropped), their members, attached documents and matters.
		Assert.Equal([("50", "Hearing date"), ("51", "Reply")], (await Context.DbSet<CommunicationPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		Assert.Equal([("50", "2"), ("50", "3"), ("51", "1"), ("51", "2"), ("51", "3")],
			(await Context.DbSet<CommunicationParticipatingEntityPacket>().ToListAsync()).Where(x => x.Id.Contains(',')).Select(x => (x.Final.Communication.Id, x.Final.Participant.Id)).Order());
		Assert.Equal([("60", "50", "2"), ("61", "51", "3")],
			(await Context.DbSet<CommunicationParticipatingEntityPacket>().ToListAsync()).Where(x => !x.Id.Contains(',')).Select(x => (x.Id, x.Final.Communication.Id, x.Final.Participant.Id)).Order());
		Assert.Equal([("50", "ann@lee.test"), ("50", "bo@ray.test"), ("51", "ann@lee.test"), ("51", "bo@ray.test"), ("51", "office@lee.test")],
			(await Context.DbSet<CommunicationParticipatingEmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Communication.Id, x.Final.Participant.Email)).Order());
		Assert.Equal([("50", "11"), ("51", "12")], (await Context.DbSet<CommunicationRelatedDocumentFilePacket>().ToListAsync()).Select(x => (x.Final.Communication.Id, x.Final.DocumentFile.Id)).Order());
		Assert.Equal([("50", "1"), ("51", "2")], (await Context.DbSet<CommunicationRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.Communication.Id, x.Final.RelatedTo.Id)).Order());

		Assert.Equal([("70", "INV-70", 120m, 70m), ("71", "INV-71", 40m, 0m)],
			(await Context.DbSet<ArInvoicePacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Total.Override, x.Final.Outstanding.Override)).Order());
		Assert.Equal([("70", "1"), ("71", "2")], (await Context.DbSet<ArInvoiceRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.ArInvoice.Id, x.Final.RelatedTo.Id)).Order());

		Assert.Equal([("11", "1", FolderNames.JoinFolderName(["Pleadings"]), "Motion", "docx", "7"), ("12", "2", FolderNames.JoinFolderName([]), "Order", "pdf", "8")],
			(await Context.DbSet<DocumentFilePacket>().ToListAsync()).Select(x => (x.Id, x.Final.Parent.Id, x.Final.Folder.RelativePath, x.Final.File.Name, x.Final.File.Extension, x.Final.DocumentCategory.Id)).Order());
		Assert.Equal([("11", new[] { "/idx", "2024", "abc.bin" }.JoinPath()), ("12", new[] { "/idx", "2024", "def.bin" }.JoinPath())],
			(await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).Select(x => (x.Final.DocumentFile.Id, x.Final.Content.FromPath)).Order());
	}
}
