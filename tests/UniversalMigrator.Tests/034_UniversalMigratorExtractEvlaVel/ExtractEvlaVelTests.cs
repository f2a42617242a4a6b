/*
 * Builds a throwaway SQLite database of EvlaVel tables and a folder of document files, runs the
 * whole migration engine over them with every include on, and then reads the packets back from the
 * test store to check each kind of record the extractor makes. The nested Database supplies fixed
 * rows for the queries that cannot run against SQLite, and appends the base class's own invokers
 * after them. Each test instance gets its own database file and folder, created in the constructor
 * and removed in Dispose, so runs do not share state.
 */
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.EvlaVel;
using Legacy = UniversalMigrator.Extract.EvlaVel.Legacy;

namespace UniversalMigrator.Tests.Extract.EvlaVel;

/// <summary>
/// The EvlaVel extractor over a SQLite database the test builds with the tables its queries name
/// (clients and their employees, case codes, users, action codes, activity categories, the day book
/// and time entries). The matter, participating-contact and document queries are in a text table
/// that is not in this repository (`Queries`), and the diary and document category queries carry the
/// product server's table hints (`WITH (NOLOCK)`), so their rows are handed in place of those
/// queries.
/// </summary>
public sealed class ExtractEvlaVelTests : IDisposable
{
	/// <summary>
	/// The engine writes its packets here and the assertions read them back through Connect; it
	/// lives only as long as one test instance.
	/// </summary>
	private readonly TestStore Store = new();
	/// <summary>
	/// A fresh GUID in "N" form makes the file name unique per instance, so test classes running
	/// side by side never open the same database.
	/// </summary>
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"evlavel-{Guid.NewGuid():N}.sqlite");
	/// <summary>
	/// The document rows point their ContentPath into this folder, and the last assertion reads the
	/// copied content back from it.
	/// </summary>
	private readonly string Files = Directory.CreateTempSubdirectory("evlavel-").FullName;

	/// <summary>
	/// xUnit makes a new instance for every test, so this setup runs once per test and each test
	/// starts from the same rows.
	/// </summary>
	public ExtractEvlaVelTests()
	{
		// With the default open mode, SQLite creates the file at Source if it does not exist yet,
		// so no separate create step is needed.
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		// The columns carry no declared types, which SQLite allows; each value keeps the type it
		// was inserted with. The rows are chosen for edge cases. C2 is the only contact whose
		// con_fk differs, and the test expects it not to become a client. XX has a name without
		// the '|' divider, and the test expects it not to become a user. BR and WIT are retired
		// and DRAFT is inactive. In each table of time rows there is one TIME row and one CHARGE
		// row.
		Command.CommandText = """
			CREATE TABLE contact (cl_code, con_fk, con_type, con_name, con_legalname, con_postaddress, con_legaladdress, con_tel_main, con_tel_cell, con_tel_fax, con_email);
			INSERT INTO contact VALUES ('C1', 2, 'P', 'Cy Dow', '', '', '', '', '', '', ''), ('C2', 1, 'P', 'Not a client', '', '', '', '', '', '', ''),
				('C3', 2, 'C', 'Eve Inc', 'Eve Incorporated', '3 Bay Rd', '', '555-0300', '', '', 'eve@inc.test');
			CREATE TABLE contactperson (cl_code, cep_seq, cep_role, cep_prefix, cep_name, cep_firstname, cep_surname, cep_postaddress, cep_tel_cell, cep_tel_work, cep_tel_home, cep_tel_fax, cep_email);
			INSERT INTO contactperson VALUES ('C1', 1, 'Assistant', 'Ms', 'Di Dow', 'Di', 'Dow', '', '555-0101', '', '', '', 'di@dow.test'),
				('C3', 1, 'Buyer', 'Mr', 'Gus Orr', 'Gus', 'Orr', '4 Bay Rd', '', '555-0301', '', '', '');
			CREATE TABLE Cases (CaseCode, Name, RETIRED);
			INSERT INTO Cases VALUES ('OPP', 'Opponent', 'N'), ('WIT', 'Witness', 'Y');
			CREATE TABLE NAMES (NAMECODE, RETIRED, FIRSTNAME, NAME, HOURLYCHARGE, HOURLYCHARGE2, HOURLYCHARGE3, HOURLYCHARGE4, HOURLYCHARGE5, HOURLYCHARGE6, EMAILADDRESS, FAXNUMBER, TELEPHONENUMBER, HOMEPHONENUMBER);
			INSERT INTO NAMES VALUES ('AL', 'N', 'alee', 'Ann|Lee', 200, 0, 0, 0, 0, 0, 'ann@firm.test', '', '555-0700', ''),
				('BR', 'Y', 'bray', 'Bob|Ray', 150, 0, 0, 0, 0, 0, 'bob@firm.test', '', '555-0800', ''),
				('XX', 'N', 'none', 'No divider', 0, 0, 0, 0, 0, 0, '', '', '', '');
			CREATE TABLE ActionCodes (Code, Description);
			INSERT INTO ActionCodes VALUES ('CALL', 'Phone call'), ('MEET', 'Meeting');
			CREATE TABLE ActivityCategory (Id, Subject, IsActive);
			INSERT INTO ActivityCategory VALUES ('DRAFT', 'Drafting', 0), ('COURT', 'Court time', 1);
			CREATE TABLE Activity_TimeDayBook (Id, ActivityCategoryId, MatterId, UserId, InvoiceId, Type, Billable, Date, Units, Duration, Rate, Charged, Description, Created_At, Updated_At);
			INSERT INTO Activity_TimeDayBook VALUES (1, 'DRAFT', 'M1', 'AL', 0, 'TIME', 1, '2024-03-05', 1, 90, 200, 300, 'Drafted the claim', '2024-03-05', '2024-03-05'),
				(2, '', 'M2', 'BR', 0, 'CHARGE', 1, '2024-03-06', 3, 0, 10, 30, 'Copies', '2024-03-06', '2024-03-06');
			CREATE TABLE Activity_TimeEntry (Id, ActivityCategoryId, MatterId, UserId, InvoiceId, Type, Billable, Date, Units, Duration, Rate, Charged, Description, Created_At, Updated_At);
			INSERT INTO Activity_TimeEntry VALUES (3, 'COURT', 'M2', 'AL', 0, 'TIME', 1, '2024-03-07', 1, 60, 200, 200, 'Attended court', '2024-03-07', '2024-03-07'),
				(4, '', 'M1', 'BR', 0, 'CHARGE', 1, '2024-03-08', 2, 0, 5, 10, 'Postage', '2024-03-08', '2024-03-08');
			""";
		// Microsoft.Data.Sqlite runs every statement of the batch in this one call, in order, so
		// each table exists before its INSERT.
		Command.ExecuteNonQuery();
		// The file contents are distinct so the version assertion can tell which file each
		// document's content came from.
		File.WriteAllText(Path.Combine(Files, "claim.docx"), "the claim");
		File.WriteAllText(Path.Combine(Files, "lease.pdf"), "the lease");
	}

	/// <summary>
	/// Closes the store before the database file and folder are removed.
	/// </summary>
	public void Dispose()
	{
		Store.Dispose();
		// Pooled connections keep the SQLite file open after their using blocks end; clearing the
		// pools releases it, without which the delete below can fail while the file is still held.
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
		// Recursive, because the folder still holds the two document files.
		Directory.Delete(Files, true);
	}

	/// <summary>
	/// Feeds the extractor fixed rows for the matter, participant, diary and document queries;
	/// Files is captured so the document rows can point at the real files.
	/// </summary>
	private sealed class Database(string Files) : Legacy.LegacyDatabase
	{
		/// <summary>
		/// Wraps the given values as an async sequence, the shape every invoker below returns.
		/// </summary>
		private static IAsyncEnumerable<T> Rows<T>(params T[] Values) => Values.ToAsyncEnumerable();

		/// <summary>
		/// Every matter shares fee earner AL, partner BR and practice area OPP. That is why each
		/// matter is expected to have both users and the OPP practice area, and why the closed M2
		/// is expected as Archived.
		/// </summary>
		private static Legacy.Matter Matter(string Id, string Client, string Number, string Description, bool IsClosed) => new()
		{
			Id = Id, IsClosed = IsClosed, Opened_At = new(2024, 3, 1), Closed_At = null, ClientId = Client, DisplayNumber = Number, DisplayNumber_Old = "", DisplayNumber_Other = "",
			Description = Description, Comment = "", Location = "", FECodeUserId = "AL", PartnerUserId = "BR", SecretaryUserId = "", PracticeAreaId = "OPP", MatterTypeId = "",
		};

		/// <summary>
		/// Every entry uses user AL and runs from 9:00 to 10:00 on 10 March. Its description is
		/// "About " plus the subject, which is the text the note assertion expects.
		/// </summary>
		private static Legacy.Diary Diary(long Id, string Matter, Legacy.DiaryType Type, string Subject) => new()
		{
			Id = Id, MatterId = Matter, TemplateActionId = "CALL", UserId = "AL", Priority = Legacy.DiaryPriority.Normal, Type = Type, IsComplete = false,
			Date = new(2024, 3, 10), Date_Due = new(2024, 3, 12), Date_From = new(2024, 3, 10, 9, 0, 0), Date_Till = new(2024, 3, 10, 10, 0, 0),
			Subject = Subject, Description = $"About {Subject}", Notes = "", Location = "", HearingType = "", Email_From = "", Email_To = "", Email_Cc = "", Email_Bcc = "", Created_At = new(2024, 3, 9),
		};

		/// <summary>
		/// Each lambda ignores its connection, type and token and returns the same rows on every
		/// call. The base class's invokers are added after these in the same collection.
		/// </summary>
		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (Connection, Type, Token) => Rows(Matter("M1", "C1", "2024/1", "Dow v. Roe", false), Matter("M2", "C3", "2024/2", "Eve lease", true)) },
				{ (Connection, Type, Token) => Rows(new Legacy.MatterParticipatingContact
				{
					Id = "P1", FullName = "Roe Ltd", Prefix = "", FirstName = "", LastName = "", Company = "Roe Holdings", PostalAddress = "1 Main St", LegalAddress = "1 MAIN ST",
					Email = "law@roe.test", WebAddress = "", Phone_Main = "555-0100", Phone_Cell = "", Phone_Home = "", Phone_Fax = "555-0199", Notes = "",
				}, new Legacy.MatterParticipatingContact
				{
					Id = "P2", FullName = "Hal Kim", Prefix = "Dr", FirstName = "Hal", LastName = "Kim", Company = "", PostalAddress = "2 Elm St", LegalAddress = "9 Oak Ave",
					Email = "", WebAddress = "", Phone_Main = "", Phone_Cell = "555-0400", Phone_Home = "", Phone_Fax = "", Notes = "",
				}) },
				// A role the table lacks keeps its code.
				{ (Connection, Type, Token) => Rows(
					new Legacy.MatterParticipatingContactLink { MatterId = "M1", MatterParticipatingContactId = "P1", MatterParticipatingContactRoleId = "OPP", DisplayOrder = 1 },
					new Legacy.MatterParticipatingContactLink { MatterId = "M1", MatterParticipatingContactId = "P1", MatterParticipatingContactRoleId = "XYZ", DisplayOrder = 2 },
					new Legacy.MatterParticipatingContactLink { MatterId = "M2", MatterParticipatingContactId = "P2", MatterParticipatingContactRoleId = "WIT", DisplayOrder = 1 }) },
				{ (Connection, Type, Token) => Rows(new Legacy.MatterParticipatingChildContact
				{
					Id = 9, MatterParticipatingContactId = "P1", FullName = "Ed Fox", Role = "", Title = "Counsel", PostalAddress = "", Email = "", Phone_Main = "", Phone_Cell = "", Phone_Fax = "", Notes = "",
				}, new Legacy.MatterParticipatingChildContact
				{
					Id = 10, MatterParticipatingContactId = "P2", FullName = "Ida Kim", Role = "", Title = "Nurse", PostalAddress = "", Email = "ida@kim.test", Phone_Main = "", Phone_Cell = "", Phone_Fax = "", Notes = "",
				}) },
				// The e-mail entry makes nothing.
				{ (Connection, Type, Token) => Rows(Diary(41, "M1", Legacy.DiaryType.Note, "Case review"), Diary(42, "M1", Legacy.DiaryType.Appointment, "Client meeting"),
					Diary(43, "M2", Legacy.DiaryType.Action, "File the lease"), Diary(44, "M2", Legacy.DiaryType.Communication_Email, "Sent lease")) },
				{ (Connection, Type, Token) => Rows(new Legacy.DocumentCategory { Id = "PLD", ReferenceCode = "PLD", Subject = "Pleadings", IsActive = true }, new Legacy.DocumentCategory { Id = "OLD", ReferenceCode = "OLD", Subject = "Archive", IsActive = false }) },
				{ (Connection, Type, Token) => Rows(
					new Legacy.DocumentFile { Id = 51, DiaryId = 41, MatterId = "M1", FileName = "claim", FileNameExt = "docx", ContentPath = Path.Combine(Files, "claim.docx"), DocumentCategoryId = "PLD", Created_At = new(2024, 3, 10), Created_By = "AL" },
					new Legacy.DocumentFile { Id = 52, DiaryId = 43, MatterId = "M2", FileName = "lease", FileNameExt = "pdf", ContentPath = Path.Combine(Files, "lease.pdf"), DocumentCategoryId = "OLD", Created_At = new(2024, 3, 11), Created_By = "BR" }) },
			};
			// Keeps the base class's invokers, which serve the queries these rows do not replace.
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	[Fact]
	public async Task Extract_Everything()
	{
		// EveryInclude turns every include on, so every agent runs. Target_Database points at the
		// SQLite file built in the constructor, and the same settings are handed to the Database
		// as its Connection below.
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		});
		// Runs to completion before any assertion, so everything below reads a finished store.
		await EngineRun.RunAsync(Options, Store, new RunLog(), new Database(Files) { Connection = Options.Target_Database });

		// These helpers build ids the same way the agents do, so the assertions do not depend on
		// the exact prefixed form. Employee pairs the client code with 1, the cep_seq of both
		// contact persons.
		string Client(string Id) => Module.Agents.Agent<Legacy.ClientContact, Include_Any>.ClientContactId(Id);
		string Employee(string Id) => Module.Agents.Agent<Legacy.ClientContact, Include_Any>.ClientEmployeeContactId((Id, 1));
		string Participant(string Id) => Frame.PrefixId("EvlaVel_ParticipatingContact_", Id);
		string Child(long Id) => Frame.PrefixId("EvlaVel_MatterParticipatingChildContact_", $"{Id}");
		string Diary(long Id) => Frame.PrefixId("EvlaVel_Diary_", $"{Id}");
		// One context serves every read below.
		using var Context = Store.Connect();
		// Only the client rows of the contact table are clients; their employees, the participants
		// and the participants' employees are contacts too, each employee related to its employer.
		Assert.Equal(new[] { (Client("C1"), "Cy Dow"), (Client("C3"), "Eve Inc"), (Employee("C1"), "Di Dow"), (Employee("C3"), "Gus Orr"), (Participant("P1"), "Roe Ltd"), (Participant("P2"), "Hal Kim"), (Child(9), "Ed Fox"), (Child(10), "Ida Kim") }.Order(),
			(await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => (x.Id, x.Final.FullName)).Order());
		// Children of participants carry their Title as the relation's role, since their Role is
		// blank. Client employees carry cep_role.
		Assert.Equal(new[] { (Client("C1"), Employee("C1"), "Assistant"), (Client("C3"), Employee("C3"), "Buyer"), (Participant("P1"), Child(9), "Counsel"), (Participant("P2"), Child(10), "Nurse") }.Order(),
			(await Context.DbSet<ContactRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Child.Id, x.Final.Child.Role)).Order());
		// Only non-empty e-mail values become addresses. C1, C3's buyer and P2 have blank e-mails,
		// so they make none.
		Assert.Equal(new[] { (Client("C3"), "eve@inc.test"), (Employee("C1"), "di@dow.test"), (Participant("P1"), "law@roe.test"), (Child(10), "ida@kim.test") }.Order(),
			(await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Value)).Order());
		// A participant's blank numbers make none; its postal and legal address differ only in case,
		// so they make one address, while another's differing ones make two; its company becomes
		// its employer's name.
		Assert.Equal(new[] { (Client("C3"), "555-0300"), (Employee("C1"), "555-0101"), (Employee("C3"), "555-0301"), (Participant("P1"), "555-0100"), (Participant("P1"), "555-0199"), (Participant("P2"), "555-0400") }.Order(),
			(await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.PhoneNumber)).Order());
		// C1, its employee and the children have empty postal addresses and make none. P1 makes
		// one address from two that differ only in case, and P2 makes two.
		Assert.Equal(new[] { (Client("C3"), "3 Bay Rd"), (Employee("C3"), "4 Bay Rd"), (Participant("P1"), "1 Main St"), (Participant("P2"), "2 Elm St"), (Participant("P2"), "9 Oak Ave") }.Order(),
			(await Context.DbSet<PostalAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Street1)).Order());
		// Only P1 has a company, so exactly one custom field value exists.
		Assert.Equal([(Participant("P1"), "Roe Holdings")], (await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Value)));
		// Only the number of definitions is checked, not which fields they are.
		Assert.Equal(4, await Context.DbSet<CustomFieldDefinitionPacket>().CountAsync());

		// Matters with their clients, fee earners and partners; the participants take part under
		// their role's name, and a role the table lacks keeps its code.
		Assert.Equal([("M1", "2024/1", Client("C1"), "OPP", PacketStatus.Active), ("M2", "2024/2", Client("C3"), "OPP", PacketStatus.Archived)],
			(await Context.DbSet<MatterPacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.ClientContact.Id, x.Final.PracticeArea.Id, x.Final.Status)).Order());
		// Loaded once and then split by participant type, so the user and contact participants are
		// checked separately.
		var Participants = await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync();
		Assert.Equal([("M1", "AL"), ("M1", "BR"), ("M2", "AL"), ("M2", "BR")], Participants.Where(x => x.Final.Participant.Type == MigrationDbContextTables.UserPacket).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id)).Order());
		// Each user takes part under the name of the role it fills.
		Assert.Equal([("AL", "FE_code"), ("AL", "FE_code"), ("BR", "Partner"), ("BR", "Partner")], Participants.Where(x => x.Final.Participant.Type == MigrationDbContextTables.UserPacket).Select(x => (x.Final.Participant.Id, x.Final.Participant.Role)).Order());
		// P1 takes part twice in M1 under two roles. OPP and WIT resolve through the Cases table
		// to their names, while XYZ, which has no Cases row, stays as it is.
		Assert.Equal([("M1", Participant("P1"), "Opponent"), ("M1", Participant("P1"), "XYZ"), ("M2", Participant("P2"), "Witness")],
			Participants.Where(x => x.Final.Participant.Type == MigrationDbContextTables.ContactPacket).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id, x.Final.Participant.Role)).Order());
		// WIT is retired ('Y'), so its practice area is Deleted, while OPP stays Active.
		Assert.Equal([("OPP", PacketStatus.Active), ("WIT", PacketStatus.Deleted)], (await Context.DbSet<PracticeAreaPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Status)).Order());

		// The users whose name holds the divider; the retired one is deleted.
		Assert.Equal([("AL", "alee", PacketStatus.Active), ("BR", "bray", PacketStatus.Deleted)], (await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Final.UserName, x.Final.Status)).Order());

		// The diary: a note, an appointment and an action each become their kind, on their matter;
		// the e-mail entry makes nothing.
		Assert.Equal([(Diary(41), "M1", "About Case review")], (await Context.DbSet<NotePacket>().ToListAsync()).Select(x => (x.Id, x.Final.Parent.Id, x.Final.Description.Text)));
		// The diary's 9:00 start is expected with a zero offset.
		Assert.Equal([(Diary(42), "Client meeting", new DateTimeOffset(2024, 3, 10, 9, 0, 0, TimeSpan.Zero))], (await Context.DbSet<CalendarEntryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject, x.Final.Date.From)));
		Assert.Equal([(Diary(42), "M1")], (await Context.DbSet<CalendarEntryRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.CalendarEntry.Id, x.Final.RelatedTo.Id)));
		Assert.Equal([(Diary(42), "AL")], (await Context.DbSet<CalendarEntryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.CalendarEntry.Id, x.Final.Participant.Id)));
		Assert.Equal([(Diary(43), "File the lease")], (await Context.DbSet<TaskEntryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)));
		Assert.Equal([(Diary(43), "M2")], (await Context.DbSet<TaskEntryRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.TaskEntry.Id, x.Final.RelatedTo.Id)));
		Assert.Equal([(Diary(43), "AL")], (await Context.DbSet<TaskEntryAssignedToEntityPacket>().ToListAsync()).Select(x => (x.Final.TaskEntry.Id, x.Final.AssignedTo.Id)));

		// The day book's rows and the time entries' rows each become activities of their kind.
		string DayBook(long Id) => Frame.PrefixId(Module.Agents.StringResources.TimeDayBookPrefix(), $"{Id}");
		string TimeEntry(long Id) => Frame.PrefixId(Module.Agents.StringResources.TimeEntryPrefix(), $"{Id}");
		// Only the TIME rows become time activities. Their Duration values, 90 and 60, are read as
		// minutes, and their category becomes the template.
		Assert.Equal(new[] { (DayBook(1), "Drafted the claim", "M1", "DRAFT", TimeSpan.FromMinutes(90)), (TimeEntry(3), "Attended court", "M2", "COURT", TimeSpan.FromMinutes(60)) }.Order(),
			(await Context.DbSet<TimeActivityPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Description, x.Final.Parent.Id, x.Final.TimeActivityTemplate.Id, x.Final.Duration)).Order());
		// The CHARGE rows become expenses whose total override is the Charged column: 30 for three
		// copies at 10, and 10 for two postage units at 5.
		Assert.Equal([(DayBook(2), "Copies", 30m), (TimeEntry(4), "Postage", 10m)], (await Context.DbSet<ExpenseActivityPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Description, x.Final.Total.Override)).Order());
		// Both categories become templates, including DRAFT, which is inactive.
		Assert.Equal([("COURT", "Court time"), ("DRAFT", "Drafting")], (await Context.DbSet<TimeActivityTemplatePacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());

		// Documents in their categories, each with its file as its latest version.
		Assert.Equal([("OLD", "Archive"), ("PLD", "Pleadings")], (await Context.DbSet<DocumentCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		// Document ids are the numeric row ids as text, with no prefix. Each document keeps its
		// matter and category, including the inactive OLD one.
		Assert.Equal([("51", "claim", "M1", "PLD"), ("52", "lease", "M2", "OLD")], (await Context.DbSet<DocumentFilePacket>().ToListAsync()).Select(x => (x.Id, x.Final.File.Name, x.Final.Parent.Id, x.Final.DocumentCategory.Id)).Order());
		// Reading each version's FromPath gives back the text written in the constructor, which
		// shows each version points at its own file.
		Assert.Equal([("51", "the claim"), ("52", "the lease")], (await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).Select(x => (x.Final.DocumentFile.Id, File.ReadAllText(x.Final.Content.FromPath))).Order());
	}
}
