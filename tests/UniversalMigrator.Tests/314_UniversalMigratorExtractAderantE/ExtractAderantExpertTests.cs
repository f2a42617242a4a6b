using Autofac;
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
using Module = UniversalMigrator.Extract.AderantExpert;
using Legacy = UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Tests.Extract.AderantExpert;

/// <summary>
/// The practice database extractor, as its engine joins its agents with every include on. A SQLite
/// database the test builds answers the queries whose texts are here and that SQLite can run: a
/// matter's participating contacts, their relationships and participant types, clients, person
/// details, contact notes and the expense activity templates. Contacts are read by their own parser from a table of
/// exactly their query's select list (the query names dbo.[contact], which SQLite has not).
/// Document files, versions and streams are handed as rows in place of the queries whose texts are
/// not in this repository. The rest stays unserved and logs its SQLite error: readers whose query
/// and column texts are in tables not in this repository (matters, time and expense entries,
/// invoices, calendar, users, vendors, pick lists, rate classes), those naming schema-qualified
/// tables (activity tags in TimeSetup, invoice transactions in ExpertFin), the invoice readers whose
/// query is the bare word "bills", and the tables this test gives no rows (address types, task
/// entries and their users, matter stages, expense notes).
/// </summary>
public sealed class ExtractAderantExpertTests : IDisposable
{
	private readonly TestStore Store = new();
	// The contact query's select list.
	private const string ContactColumns = "contact_id,contact_type,Note_ID,internet_addr,last_name,first_name,middle_name,full_name,status,is_client,is_employee,is_vendor,is_payee,is_payor,is_bank,is_judge,is_acct_firm,is_insurance,is_law_firm,is_mailing,is_party,is_rolodex,is_affiliation,is_competition,is_acquisition,is_client_cont,is_clnt_refer,is_matt_refer,is_witness,is_expert,is_policy,is_name_link,is_vendor_cont,internet_addr_org,internet_addr_other,internet_addr_person,email_org,email_other,pref_comm_method,n_suffix,n_prefix,NAME_TYPE_CATEGORY,entity_cd,office_cd,print_job_salutation_flg,salutation,opts_to_receive_prtnshp_mtg,rarslt_addt,rarslt_aradrid,rarslt_cccode,rarslt_cmpname,rarslt_duplicate_ind,rarslt_effdt,rarslt_endt,tr_comply_dt,updated_at,UpdateCounter,referral_source,last_update_date,user_defined0,user_defined1,user_defined2,user_defined3,user_defined4,user_defined5,contact_cmpname";
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"aderant-{Guid.NewGuid():N}.sqlite");

	public ExtractAderantExpertTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = $"""
			CREATE TABLE contact ({ContactColumns});
			INSERT INTO contact (contact_id, Note_ID, internet_addr, email_org, last_name, first_name, full_name, status, is_client, is_judge, updated_at) VALUES
				(500, 1, 'ann@example.com', NULL, 'Lee', 'Ann', 'Ann Lee', 'N', 'Y', 'N', '2024-01-05'), (501, 2, NULL, 'office@acme.example', 'Legal', 'Acme', '', 'Y', 'N', 'Y', NULL);
			CREATE TABLE aderant_client (recordid, client_alias, client_note, displaynumber, displayname, displaylongname, displaywithname, datelastmod);
			INSERT INTO aderant_client VALUES (1, 500, NULL, 'C-500', 'Lee', NULL, NULL, NULL), (2, 501, NULL, 'C-501', 'Acme', NULL, NULL, NULL);
			CREATE TABLE PersonContactDetails (Id, FamilyNote_Id, MiscNote_Id, Gender, Title, Occupation, Prefix, Suffix, SSN, DoB, DoD, Phone_Car, Phone_Cell, Phone_Home, ChildCount, DriversLicense, Height, Weight, Marital_Status, Race__Ethnicity, Last_Modified);
			INSERT INTO PersonContactDetails (Id, Phone_Cell) VALUES (500, '555-0100'), (501, '555-0101');
			CREATE TABLE ContactMatterNote (ActivityNote_ID, ActivityNoteColumn_ID, Comments, PrivateComments, Precedent, Goals, ClosingSummary, Description, Last_Modified);
			INSERT INTO ContactMatterNote VALUES (1, 1, 'Prefers mail', NULL, NULL, NULL, NULL, NULL, '2024-01-06'), (2, 1, 'Met at conference', NULL, NULL, NULL, NULL, NULL, NULL);
			CREATE TABLE MatterParticipatingContact (MatterParticipatingContact_ID, Contact_ID, Matter_ID);
			INSERT INTO MatterParticipatingContact VALUES (1, 500, 70), (2, 501, 70);
			CREATE TABLE MatterParticipatingContactRelationship (MatterParticipatingContactRelationship_ID, MatterParticipatingContact_ID, ParticipantRelationshipType_ID, ParticipantDispositionType_ID, Date_Added);
			INSERT INTO MatterParticipatingContactRelationship VALUES
				(10, 1, 'CLI', '', '2024-01-02'), (11, 2, 'OPP', '', '2024-01-02'), (12, 9, 'CLI', '', '2024-01-02'), (0, 1, 'CLI', '', '2024-01-02');
			CREATE TABLE ParticipantType (ParticipantType_ID, Description, Last_Modified);
			INSERT INTO ParticipantType VALUES ('CLI', 'Client', '2024-01-01'), ('OPP', '', '2024-01-01');
			CREATE TABLE ACT_TEMPL (Long_Code, Description, Code, Allow_Hard, Allow_Soft, Last_Modified);
			INSERT INTO ACT_TEMPL VALUES ('T1', 'Copies', 'Page', 'Y', 'N', '2024-02-01'), ('T2', 'Travel', 'Mile', 'N', 'Y', '2024-02-02'), ('T3', 'Mixed', 'Each', 'Y', 'Y', NULL);
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	[Fact]
	public async Task Extract_EveryInclude()
	{
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
			Target_TimeZone = new() { Enabled = true, Value = "UTC" },
		});
		await EngineRun.RunAsync(Options, Store, new RunLog(), x => x is SqliteException, new Documents { Connection = Options.Target_Database });

		using var Context = Store.Connect();
		// Each relationship makes its contact a participant of the matter, in the role its type
		// names, or the type's own id where the type has no description; the relationship whose
		// participating contact is missing makes nothing, and the one numbered 0 is not read.
		Assert.Equal(
			[("70", MigrationDbContextTables.ContactPacket, "500", "Client"), ("70", MigrationDbContextTables.ContactPacket, "501", "OPP")],
			(await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).OrderBy(x => x.Final.Participant.Id)
				.Select(x => (x.Final.Matter.Id, x.Final.Participant.Type, x.Final.Participant.Id, x.Final.Participant.Role)));

		// Each contact with its name (an organization's blank full name made of its parts), status,
		// e-mails, flagged categories and its note; the query selects no is_person, so both are
		// organizations. The reference code is the contact's client's number.
		Assert.Equal([("500", ContactPacketKind.Organization, "Ann Lee", PacketStatus.Active, "C-500"), ("501", ContactPacketKind.Organization, "Acme Legal", PacketStatus.Inactive, "C-501")],
			(await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Kind, x.Final.FullName, x.Final.Status, x.Final.ReferenceCode)).Order());
		// Each contact's cell phone from its person details; the absent car phone stays as not available.
		Assert.Equal([("555-0100", "500"), ("555-0101", "501"), ("NotAvailable", "500"), ("NotAvailable", "501")],
			(await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => (x.Final.PhoneNumber, x.Final.Parent.Id)).Order());
		Assert.Equal([("ann@example.com", "500"), ("office@acme.example", "501")],
			(await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Value, x.Final.Parent.Id)).Order());
		Assert.Equal([("500", ContactCategoryPacketNames.Client), ("501", ContactCategoryPacketNames.Judge)],
			(await Context.DbSet<ContactCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Participant.Id, x.Final.ContactCategory.Id)).Order());
		// A note joins its six text columns, blank ones included.
		Assert.Equal([("500", "Prefers mail -  -  -  -  - "), ("501", "Met at conference -  -  -  -  - ")],
			(await Context.DbSet<NotePacket>().ToListAsync()).Where(x => x.Final.Parent.Type == MigrationDbContextTables.ContactPacket).Select(x => (x.Final.Parent.Id, x.Final.Description.GetText())).Order());

		// A template allowing hard or soft cost alone is of that kind; one allowing both is of none.
		Assert.Equal([("T1", "Copies", "Page", ExpenseActivityPacketKind.HardCost), ("T2", "Travel", "Mile", ExpenseActivityPacketKind.SoftCost), ("T3", "Mixed", "Each", (ExpenseActivityPacketKind?)null)],
			(await Context.DbSet<ExpenseActivityTemplatePacket>().ToListAsync()).Select(x => (x.Id, x.Final.Description, x.Final.Unit.Kind, x.Final.Kind)).Order());

		// The file takes its name from the last segment of its path, its type and the document it
		// belongs to; each version points at the file, the first with its stream's content.
		var File = Assert.Single(await Context.DbSet<DocumentFilePacket>().ToListAsync());
		Assert.Equal(("Brief.docx", "docx", 5L), (File.Final.File.Name, File.Final.File.Extension, File.Final.DisplayOrder));
		Assert.Equal(Frame.PrefixId(Module.PacketNames.Document, 900L), File.Final.ReferenceCode);
		Assert.Contains("Brief.docx", File.Source.Content);
		var Versions = (await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).OrderBy(x => x.Final.DisplayOrder).ToList();
		Assert.Equal([(File.Id, "store/S1.bin", 2048L), (File.Id, "", 0L)], Versions.Select(x => (x.Final.DocumentFile.Id, x.Final.Content.FromPath, x.Final.Meta.ContentSize)));

		// The file's note is its first version's note, on the file; the version without a note
		// gives none.
		var Notes = (await Context.DbSet<NotePacket>().ToListAsync()).Where(x => x.Final.Parent.Type != MigrationDbContextTables.ContactPacket);
		Assert.Equal([("First draft", File.Id, MigrationDbContextTables.DocumentFilePacket), ("First draft", Versions[0].Id, MigrationDbContextTables.DocumentFileVersionPacket)],
			Notes.Select(x => (x.Final.Description.GetText(), x.Final.Parent.Id, x.Final.Parent.Type)).OrderBy(x => x.Item3 == MigrationDbContextTables.DocumentFileVersionPacket));
	}

	/// <summary>
	/// The document files, their versions and streams, handed in place of the queries whose texts
	/// are not in this repository, and the contacts read by their own parser.
	/// </summary>
	private sealed class Documents : Module.LegacyDatabase
	{
		private static Legacy.DocumentFileVersion Version(long Id, long Number, string? Stream, string? Note) => new()
		{
			Id = Id, IsActive = true, Document_Id = 5, Document_Store_Id = 1, Stream_Id = Stream, Version_Number = Number, File_Path = $"docs/Brief v{Number}.docx",
			Original_File_Name = null, File_Type = "docx", File_Size = 10, Document_Version_Note = Note,
			Created_At = new(2024, 3, (int)Number, 9, 0, 0), Created_By = 7, Updated_At = null, Updated_By = null,
		};

		protected override LegacyDatabaseInvokers GetSources() => [.. new LegacyDatabaseInvokers
		{
			{ (Connection, Type, Token) => new[] { new Legacy.DocumentFile
			{
				Id = 5, DocumentType1_Id = null, DocumentType2_Id = null, Checked_Out_By = 0, Contact_Id = null, Matter_Id = 70, Document_Sk = 1, Display_Order = 1,
				IsActive = true, Document_Name = "Brief", Document_Note = null, Created_At = new(2024, 3, 1, 9, 0, 0), Created_By = 7, Updated_By = null,
				Date_Checked_Out_At = null, Date_Checked_Out_By = null, File_Path = "docs/2024/Brief.docx", File_Type = "docx", Document_Id = 900,
			} }.ToAsyncEnumerable() },
			{ (Connection, Type, Token) => new[] { Version(51, 1, "S1", "First draft"), Version(52, 2, null, "") }.ToAsyncEnumerable() },
			{ (Connection, Type, Token) => new[] { new Legacy.DocumentFileStream
			{
				Id = "S1", ContentPath = "store/S1.bin", ContentBytes = 2048, Created_At = new(2024, 3, 1, 9, 0, 0, TimeSpan.Zero), Updated_At = null, Accessed_At = null,
			} }.ToAsyncEnumerable() },
			{ (Connection, Type, Token) => LegacyParser.ListAsync(Connection, Type, typeof(Legacy.Contact).GetMethod("Parser", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)!
				.CreateDelegate<DataReaderParserFactory<Legacy.Contact, DataReaderParserContext>>(), $"SELECT {ContactColumns} FROM contact", Token) },
		}, .. base.GetSources()];
	}
}
