/*
 * Runs the Docketwise extractor end to end and checks every packet kind it writes. The constructor
 * builds a temporary SQLite file holding the source tables and starts an HTTP listener on a free
 * loopback port. It puts the listener's host name into the documents' download addresses, so the
 * extractor downloads document content from this same test. The test then runs the engine with
 * every include turned on. The Database subclass supplies fixed rows ahead of the base class's
 * sources. The test reads each packet set back from the store and compares sorted tuples. Dispose
 * closes the listener, releases the store and deletes the file and the cache folder.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Legacy = UniversalMigrator.Extract.Docketwise.Legacy;
using Module = UniversalMigrator.Extract.Docketwise;

namespace UniversalMigrator.Tests.Extract.Docketwise;

/// <summary>
/// The Docketwise extractor over a SQLite database holding the tables whose queries the records
/// give (countries, postal addresses, calendars and their entries, staff assignments, tasks,
/// practice areas, folders, documents, time and expense entries, invoices, offices, phone
/// addresses), with a local listener answering the documents' download addresses. The contact,
/// contact relationship, user and user profile queries name a schema that SQLite lacks, so their
/// rows are handed to the legacy database in place of their queries, as are the matters, notes,
/// matter stages (their queries are in a text table that is not in this repository) and
/// communications (their table and columns are in one).
/// </summary>
public sealed class ExtractDocketwiseTests : IDisposable
{
	/// <summary>
	/// Receives every packet the run writes; the test reads it back through Store.Connect and
	/// Dispose releases it.
	/// </summary>
	private readonly TestStore Store = new();
	/// <summary>
	/// A fresh Guid per instance gives each run its own database file; Options names it as
	/// Target_Database, so the extractor reads the tables seeded below from it.
	/// </summary>
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"docketwise-{Guid.NewGuid():N}.sqlite");
	/// <summary>
	/// The folder where downloaded document content lands; Dispose deletes it only if it was
	/// created.
	/// </summary>
	private readonly string Cache = Path.Combine(Path.GetTempPath(), $"docketwise-{Guid.NewGuid():N}");
	/// <summary>
	/// Serves the download_url values of the documents table; it must be listening before the
	/// engine runs.
	/// </summary>
	private readonly HttpListener Listener = new();

	public ExtractDocketwiseTests()
	{
		// Binding to port 0 makes the operating system pick a free loopback port, which is then
		// read from LocalEndpoint.
		var Port = new TcpListener(IPAddress.Loopback, 0).With(x => x.Start());
		// The same host name goes into the listener prefix and into the seeded download_url
		// values, so the downloads reach this listener.
		var HostName = $"localhost:{((IPEndPoint)Port.LocalEndpoint).Port}";
		// Releases the probe socket so the HttpListener can claim the port it found.
		Port.Stop();
		Listener.Prefixes.Add($"http://{HostName}/");
		Listener.Start();
		// The answering loop runs in the background and is never awaited; it serves requests until
		// Dispose closes the listener.
		_ = Task.Run(AnswerAsync);

		// This connection only seeds the tables and is disposed when the constructor returns.
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		// One command runs all the statements. Rows meant to test edge cases include postal
		// address 6, which belongs to a User and must not become a contact's address. The folders
		// form a chain 1 to 2 to 3, with 0 as the root's parent. Document 41 has no folder.
		// Calendar 52 is owned by user 7. Expense 86 is a flat_fee. The firm_users table stays
		// empty. The doubled quote in 'Ann''s' is SQL's escape for an apostrophe.
		Command.CommandText = $"""
			CREATE TABLE countries (id, name, country_code, phone_prefix, created_at, updated_at);
			INSERT INTO countries VALUES (1, 'United States', 'US', '1', '2024-01-02 03:04:05 (UTC)', NULL), (2, 'Mexico', 'MX', '52', NULL, NULL);
			CREATE TABLE postal_addresses (id, parent_id, parent_type, data, created_at, updated_at);
			INSERT INTO postal_addresses VALUES
				(5, 10, 'Contact', '"city"=>"Austin", "state"=>"TX", "zip_code"=>"78701", "country_id"=>"1", "street_number_and_name"=>"1 Main St", "apartment_number"=>NULL', NULL, NULL),
				(6, 7, 'User', '"city"=>"Elsewhere", "country_id"=>"1"', NULL, NULL),
				(8, 11, 'Contact', '"city"=>"Monterrey", "country_id"=>"2", "street_number_and_name"=>"2 Calle Sol"', NULL, NULL);
			CREATE TABLE calendars (id, title, user_id, created_at, updated_at);
			INSERT INTO calendars VALUES (50, 'Hearings', NULL, NULL, NULL), (51, 'Interviews', NULL, NULL, NULL), (52, 'Ann''s', 7, NULL, NULL);
			CREATE TABLE calendar_entries (id, title, description, day, done_at, all_day, client_id, matter_id, calendar_id, created_at, updated_at);
			INSERT INTO calendar_entries VALUES (60, 'Hearing', 'Court', '2024-06-01 09:00:00', '2024-06-01 10:00:00', 0, 10, 20, 50, NULL, NULL), (61, 'Interview', 'Office', '2024-06-02 10:00:00', '2024-06-02 11:00:00', 1, 11, 21, 52, NULL, NULL);
			CREATE TABLE internal_staff_assignments (id, assignee_id, assignable_type, assignable_id, created_at, updated_at);
			INSERT INTO internal_staff_assignments VALUES (70, 7, 'Matter', 20, NULL, NULL), (71, 8, 'Matter', 21, NULL, NULL);
			CREATE TABLE tasks (id, client_id, matter_id, assignee_id, due_date, title, completed, created_at, updated_at, discarded_at);
			INSERT INTO tasks VALUES (30, 10, 20, 7, '2024-05-01', 'File the form', 1, NULL, NULL, NULL), (31, 11, 21, 8, '2024-05-02', 'Call the client', 0, NULL, NULL, NULL);
			CREATE TABLE practice_areas (id, name, created_at, updated_at);
			INSERT INTO practice_areas VALUES (4, 'Family', NULL, NULL), (5, 'Asylum', NULL, NULL);
			CREATE TABLE firm_users (id, email, phone);
			CREATE TABLE folders (id, name, client_id, matter_id, parent_id, created_at, updated_at);
			INSERT INTO folders VALUES (1, 'Evidence', 10, 20, 0, NULL, NULL), (2, 'Photos', NULL, NULL, 1, NULL, NULL), (3, 'Scans', NULL, NULL, 2, NULL, NULL);
			CREATE TABLE documents (id, title, file_file_name, client_id, matter_id, folder_id, firm_user_id, download_url, discarded_at, created_at, updated_at);
			INSERT INTO documents VALUES (40, 'Passport', 'passport.pdf', 10, 20, 3, 7, 'http://{HostName}/files/40', NULL, NULL, NULL),
				(41, 'Visa', 'visa.png', 11, 21, NULL, 8, 'http://{HostName}/files/41', NULL, NULL, NULL);
			CREATE TABLE time_activities (id, user_id, contact_id, client_id, matter_id, assignee_id, billable, invoiced, date, duration, hourly_rate, description, notes, created_at, updated_at);
			INSERT INTO time_activities VALUES (80, 7, 10, 10, 20, 7, 1, 1, '2024-04-01', 1.5, 200, 'Drafting', '', NULL, NULL), (81, 8, 11, 11, 21, 8, 1, 0, '2024-04-02', 0.5, 100, 'Calling', '', NULL, NULL);
			CREATE TABLE expense_activities (id, matter_id, invoice_id, contact_id, user_id, date, amount, kind, description, inserted_at, updated_at, discarded_at);
			INSERT INTO expense_activities VALUES (85, 20, 90, 10, 7, '2024-04-03', 25, 'expense', 'Filing fee', NULL, NULL, NULL), (86, 21, NULL, 11, 8, '2024-04-04', 10, 'flat_fee', 'Postage', NULL, NULL, NULL);
			CREATE TABLE invoices (id, type, status, user_id, contact_id, quickbooks_id, issue_date, due_date, reference_code, total, outstanding, description, inserted_at, updated_at);
			INSERT INTO invoices VALUES (90, '', 'paid', 7, 10, '', '2024-04-10', '2024-05-10', 'INV-90', 325, 0, 'April', NULL, NULL), (91, '', 'open', 8, 11, '', '2024-04-11', '2024-05-11', 'INV-91', 60, 60, 'April', NULL, NULL);
			CREATE TABLE offices (id, name, ein, created_at, updated_at);
			INSERT INTO offices VALUES (2, 'Austin office', '12-3', NULL, NULL), (3, 'Dallas office', '45-6', NULL, NULL);
			CREATE TABLE phone_addresses (id, parent_id, parent_type, data, created_at, updated_at);
			INSERT INTO phone_addresses VALUES (15, 10, 'Contact', '"number"=>"555-0101", "mobile"=>"true", "work"=>"false"', NULL, NULL), (16, 11, 'Contact', '"number"=>"555-0202", "mobile"=>"false", "work"=>"true"', NULL, NULL);
			""";
		// ExecuteNonQuery runs every statement in the text in order, so a failing statement stops
		// the seeding there.
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		// Closing the listener first ends the background answering loop before the rest is torn
		// down.
		Listener.Close();
		Store.Dispose();
		// Pooled SQLite connections can keep the file open; clearing the pools lets File.Delete
		// remove it.
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
		if (Directory.Exists(Cache)) Directory.Delete(Cache, true);
	}

	/// <summary>
	/// Answers each request with "content of " plus its path. For example, /files/40 gets "content
	/// of /files/40", the text the last assertion expects to find in the cached file.
	/// </summary>
	private async Task AnswerAsync()
	{
		while (Listener.IsListening)
		{
			// Waits for the next request; this call ends once the listener is closed.
			var Context = await Listener.GetContextAsync();
			await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes($"content of {Context.Request.Url!.AbsolutePath}"));
			// Closing the response sends it and frees the connection for the next download.
			Context.Response.Close();
		}
	}

	/// <summary>
	/// A fixed instant that serves as every note's Date and every e-mail's Created_At, so the run
	/// does not depend on the clock.
	/// </summary>
	private static readonly DateTimeOffset Day = new(2024, 3, 1, 9, 0, 0, TimeSpan.Zero);

	/// <summary>
	/// The legacy database with the rows of the schema-named and hidden queries in place of them.
	/// </summary>
	private sealed class Database : Module.LegacyDatabase
	{
		/// <summary>
		/// Wraps fixed items as the async sequence the invokers return.
		/// </summary>
		private static IAsyncEnumerable<T> Rows<T>(params T[] Items) => Items.ToAsyncEnumerable();

		/// <summary>
		/// Blank middle name, settings and dates. Contact(12, "", "", "") is the nameless contact
		/// that the test expects to become a blank-named company with no e-mail.
		/// </summary>
		private static Legacy.Contact Contact(long Id, string First, string Last, string Email, string Company = "", Legacy.ContactDataJson? Data = null) => new()
		{
			Id = Id, FirstName = First, MiddleName = "", LastName = Last, CompanyName = Company, Email = Email, Data = Data, Settings = null, Created_At = null, Updated_At = null,
		};

		/// <summary>
		/// Every matter sits in office 2 with responsible user 7 and type 4. Its settings carry
		/// ZenleVik_Uid "Z-{Id}", which the test expects back as a custom field value, for example
		/// "Z-20" for matter 20.
		/// </summary>
		private static Legacy.Matter Matter(long Id, long ContactId, string Subject, long StageId, bool IsArchived) => new()
		{
			Id = Id, OfficeId = 2, IsArchived = IsArchived, ReferenceCode = $"M-{Id}", Subject = Subject, Description = "", ResponsibleUserId = 7, ContactId = ContactId,
			MatterTypeId = 4, MatterStageId = StageId, Settings = new() { ZenleVik_Uid = $"Z-{Id}" }, Created_At = null, Updated_At = null, Deleted_At = null,
		};

		/// <summary>
		/// A note carries either a ContactId or a MatterId. The test expects a note with a matter
		/// to belong to the matter, and one without to belong to the contact.
		/// </summary>
		private static Legacy.Note Note(long Id, long? ContactId, long? MatterId, string Category, string Subject) => new()
		{
			Id = Id, ContactId = ContactId, MatterId = MatterId, AssigneeId = 7, Date = Day, Category = Category, Subject = Subject, Description = $"{Subject} text",
			Created_At = null, Updated_At = null, Deleted_At = null, Created_By = 7, Parent = null,
		};

		/// <summary>
		/// Sender is user 7's address and recipient is a client address with Recipient_Id set to
		/// the contact. The test expects both the contact and user 7 as participants, and both
		/// addresses as participating e-mails.
		/// </summary>
		private static Legacy.Communication Email(long Id, long ContactId, long MatterId, string Subject) => new()
		{
			Id = Id, Kind = Legacy.MessageKind.Email, Status = default, Subject = Subject, BodyHtml = $"<p>{Subject}</p>", ContactId = ContactId, MatterId = MatterId, UserId = 7,
			Sender_Email = "ann@firm.test", Recipient_Email = "client@mail.test", Recipient_Id = ContactId, MessageThreadId = $"T{Id}", Discarded_At = null, Created_At = Day, Updated_At = null,
		};

		/// <summary>
		/// Both users sit in office 2, which is why office 2's participants include users 7 and 8.
		/// </summary>
		private static Legacy.User User(long Id, string Email) => new() { Id = Id, OfficeId = 2, Email = Email, TimeZone = "", Status = "active", Created_At = null, Updated_At = null, Deleted_At = null };

		/// <summary>
		/// Profiles share the users' ids; their names are the full names the test expects on the
		/// user packets, for example "Ann Lee" for 7.
		/// </summary>
		private static Legacy.UserProfile Profile(long Id, string First, string Last) => new()
		{
			Id = Id, Title = "", FirstName = First, MiddleName = "", LastName = Last, AddressId = null, Phone_Main = "", Phone_Cell = "", Phone_Fax = "", Email_Secondary = "", Created_At = null, Updated_At = null,
		};

		/// <summary>
		/// Each invoker ignores its connection, type and token and returns the same fixed rows;
		/// these entries are placed before the base class's sources.
		/// </summary>
		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				// A contact without a name.
				{ (Connection, Type, Token) => Rows(Contact(10, "Ana", "Ruiz", "ana@ruiz.test", "Acme", new() { Website = "https://ruiz.test", Alien_Registration_Number = "A123" }), Contact(11, "Luis", "Soto", "luis@soto.test"), Contact(12, "", "", "")) },
				{ (Connection, Type, Token) => Rows(new Legacy.ContactRelationship { Id = 95, ParentContactId = 10, ChildContactId = 11, Type = "spouse" }, new Legacy.ContactRelationship { Id = 96, ParentContactId = 11, ChildContactId = 12, Type = "child" }) },
				{ (Connection, Type, Token) => Rows(User(7, "ann@firm.test"), User(8, "bob@firm.test")) },
				{ (Connection, Type, Token) => Rows(Profile(7, "Ann", "Lee"), Profile(8, "Bob", "Ray")) },
				{ (Connection, Type, Token) => Rows(Matter(20, 10, "Green card", 26, false), Matter(21, 11, "Asylum claim", 26, true)) },
				{ (Connection, Type, Token) => Rows(new Legacy.MatterStage { Id = 25, Name = "Active", Created_At = null, Updated_At = null }, new Legacy.MatterStage { Id = 26, Name = "Filed", Created_At = null, Updated_At = null }) },
				{ (Connection, Type, Token) => Rows(Note(35, 10, null, "Call", "Called Ana"), Note(36, 11, null, "Visit", "Luis came by"), Note(37, null, 20, "Call", "Case review"), Note(38, null, 21, "Visit", "Filing review")) },
				{ (Connection, Type, Token) => Rows(Email(45, 10, 20, "Your card"), Email(46, 11, 21, "Your claim")) },
			};
			// The base sources come after the fixed ones and read the SQLite tables through
			// Connection.
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	/// <summary>
	/// A new options object is built on every read. Document content caching is enabled into Cache,
	/// so document versions get a local content path.
	/// </summary>
	private Module.MigrationEngineOptions Options => EngineRun.EveryInclude(new Module.MigrationEngineOptions
	{
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		Target_TimeZone = new(),
		Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
	});

	[Fact]
	public async Task Extract_EveryKind()
	{
		var Log = new RunLog();
		// The Database's Connection is the same SQLite target, so its base sources query the
		// seeded file.
		await EngineRun.RunAsync(Options, Store, Log, new Database { Connection = Options.Target_Database });

		using var Context = Store.Connect();
		// Loads every frame of one packet type; the callers sort with Order so the checks do not
		// depend on storage order.
		async Task<List<Frame<T>>> Rows<T>() where T : Packet, new() => await Context.DbSet<T>().ToListAsync();
		// The contact without a name is a company with a blank name and no e-mail address.
		Assert.Equal([("10", "Ana Ruiz", ContactPacketKind.Person), ("11", "Luis Soto", ContactPacketKind.Person), ("12", "", ContactPacketKind.Company)],
			(await Rows<ContactPacket>()).Select(x => (x.Id, x.Final.FullName, x.Final.Kind)).Order());
		// Contact 12 has a blank e-mail, so only contacts 10 and 11 produce an address.
		Assert.Equal([("ana@ruiz.test", "10"), ("luis@soto.test", "11")], (await Rows<EmailAddressPacket>()).Select(x => (x.Final.Value, x.Final.Parent.Id)).Order());
		// Only contact 10's data has a Website, so there is a single web address.
		Assert.Equal([("https://ruiz.test", "10")], (await Rows<WebAddressPacket>()).Select(x => (x.Final.Value, x.Final.Parent.Id)));
		// Phone 15 has mobile "true", so it is Mobile; phone 16 has work "true", so it is Work.
		Assert.Equal([("555-0101", AddressPacketLocation.Mobile, "10"), ("555-0202", AddressPacketLocation.Work, "11")], (await Rows<PhoneAddressPacket>()).Select(x => (x.Final.PhoneNumber, x.Final.Location, x.Final.Parent.Id)).Order());
		// The hstore data of the contacts' addresses is read, each country named from the
		// countries; the user's address is not a contact's.
		Assert.Equal([("Austin", "TX", "United States", "10"), ("Monterrey", "", "Mexico", "11")], (await Rows<PostalAddressPacket>()).Select(x => (x.Final.City, x.Final.Region, x.Final.Country, x.Final.Parent.Id)).Order());
		// The relationship's Type string shows up as the parent's Kind, for example 95 is 10
		// spouse of 11.
		Assert.Equal([("95", "10", "spouse", "11"), ("96", "11", "child", "12")], (await Rows<ContactRelatedEntityPacket>()).Select(x => (x.Id, x.Final.Parent.Id, x.Final.Parent.Kind, x.Final.Child.Id)).Order());
		// The employer comes from the company name; a matter keeps its outside ids.
		Assert.Equal([("10", "mm_cnt_Contact,Alien_Registration_Number", "A123"), ("10", "mm_cnt_Contact,Employer_Name", "Acme"), ("20", "mm_mat_Matter,ZenleVik_Uid", "Z-20"), ("21", "mm_mat_Matter,ZenleVik_Uid", "Z-21")],
			(await Rows<CustomFieldValuePacket>()).Select(x => (x.Final.Parent.Id, x.Final.CustomFieldDefinition.Id, x.Final.Value)).Order());
		// The static catalogue's definitions have distinct ids (the client column of the native
		// language apart from the custom field of that name).
		var Definitions = (await Rows<CustomFieldDefinitionPacket>()).Select(x => x.Id).ToList();
		// The company name "Acme" of contact 10 is carried under this definition id.
		Assert.Contains("mm_cnt_Contact,Employer_Name", Definitions);
		// Equal counts mean no definition id repeats.
		Assert.Equal(Definitions.Count, Definitions.Distinct().Count());

		// Users take their full names from the profiles with the same id.
		Assert.Equal([("7", "Ann Lee", "ann@firm.test"), ("8", "Bob Ray", "bob@firm.test")], (await Rows<UserPacket>()).Select(x => (x.Id, x.Final.FullName, x.Final.Email)).Order());
		// Office ids are the prefixed form "Office,2", not the bare number.
		Assert.Equal([("Office,2", "Austin office"), ("Office,3", "Dallas office")], (await Rows<OfficePacket>()).Select(x => (x.Id, x.Final.Subject)).Order());
		// Office 2 lists both matters and both users; office 3 has none.
		Assert.Equal([("Office,2", "20"), ("Office,2", "21"), ("Office,2", "7"), ("Office,2", "8")], (await Rows<OfficeParticipatingEntityPacket>()).Select(x => (x.Final.Office.Id, x.Final.Participant.Id)).Order());
		// An archived matter is archived; a live one whose stage name gives no status is active.
		Assert.Equal([("20", "Green card", "10", "26", PacketStatus.Active), ("21", "Asylum claim", "11", "26", PacketStatus.Archived)],
			(await Rows<MatterPacket>()).Select(x => (x.Id, x.Final.Subject, x.Final.ClientContact.Id, x.Final.MatterStage.Id, x.Final.Status)).Order());
		// Both matters list participant 7, their ResponsibleUserId, although staff assignment 71
		// names user 8.
		Assert.Equal([("20", "7"), ("21", "7")], (await Rows<MatterParticipatingEntityPacket>()).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id)).Order());
		// Stage 25 is used by no matter yet is still extracted.
		Assert.Equal([("25", "Active"), ("26", "Filed")], (await Rows<MatterStagePacket>()).Select(x => (x.Id, x.Final.Subject)).Order());
		Assert.Equal([("4", "Family"), ("5", "Asylum")], (await Rows<PracticeAreaPacket>()).Select(x => (x.Id, x.Final.Subject)).Order());
		// A note with a matter is the matter's, one without the contact's: each once.
		Assert.Equal([("35", MigrationDbContextTables.ContactPacket, "10"), ("36", MigrationDbContextTables.ContactPacket, "11"), ("37", MigrationDbContextTables.MatterPacket, "20"), ("38", MigrationDbContextTables.MatterPacket, "21")],
			(await Rows<NotePacket>()).Select(x => (x.Id, x.Final.Parent.Type, x.Final.Parent.Id)).Order());
		// Call and Visit each appear on two notes but become one category each.
		Assert.Equal(["Call", "Visit"], (await Rows<NoteCategoryPacket>()).Select(x => x.Id).Order());

		// Task 30 has completed 1, so it is Completed; task 31 has 0, so it is Incomplete.
		Assert.Equal([("30", "File the form", TaskEntryPacketStage.Completed), ("31", "Call the client", TaskEntryPacketStage.Incomplete)], (await Rows<TaskEntryPacket>()).Select(x => (x.Id, x.Final.Subject, x.Final.Stage)).Order());
		// Each task relates to both its client and its matter.
		Assert.Equal([("30", "10"), ("30", "20"), ("31", "11"), ("31", "21")], (await Rows<TaskEntryRelatedEntityPacket>()).Select(x => (x.Final.TaskEntry.Id, x.Final.RelatedTo.Id)).Order());
		Assert.Equal([("30", "7"), ("31", "8")], (await Rows<TaskEntryAssignedToEntityPacket>()).Select(x => (x.Final.TaskEntry.Id, x.Final.AssignedTo.Id)).Order());

		// A calendar without an owner is a category; the owner of another takes part in its entries.
		Assert.Equal([("60", "Hearing"), ("61", "Interview")], (await Rows<CalendarEntryPacket>()).Select(x => (x.Id, x.Final.Subject)).Order());
		// Calendars 50 and 51 have no user_id and become categories; calendar 52, owned by user 7,
		// does not.
		Assert.Equal([("50", "Hearings"), ("51", "Interviews")], (await Rows<CalendarEntryCategoryPacket>()).Select(x => (x.Id, x.Final.Subject)).Order());
		// Entry 60 belongs to category calendar 50; entry 61's calendar 52 is not a category, so
		// it gives no row here.
		Assert.Equal([("50", "60")], (await Rows<CalendarEntryCategoryParticipatingEntityPacket>()).Select(x => (x.Final.CalendarEntryCategory.Id, x.Final.Participant.Id)));
		// Entry 61's calendar belongs to user 7, who takes part in it.
		Assert.Equal([("61", "7")], (await Rows<CalendarEntryParticipatingEntityPacket>()).Select(x => (x.Final.CalendarEntry.Id, x.Final.Participant.Id)));
		Assert.Equal([("60", "10"), ("60", "20"), ("61", "11"), ("61", "21")], (await Rows<CalendarEntryRelatedEntityPacket>()).Select(x => (x.Final.CalendarEntry.Id, x.Final.RelatedTo.Id)).Order());

		Assert.Equal([("45", "Your card"), ("46", "Your claim")], (await Rows<CommunicationPacket>()).Select(x => (x.Id, x.Final.Subject)).Order());
		// Each e-mail has its recipient contact and user 7 as participants.
		Assert.Equal([("45", "10"), ("45", "7"), ("46", "11"), ("46", "7")], (await Rows<CommunicationParticipatingEntityPacket>()).Select(x => (x.Final.Communication.Id, x.Final.Participant.Id)).Order());
		Assert.Equal([("45", "ann@firm.test"), ("45", "client@mail.test"), ("46", "ann@firm.test"), ("46", "client@mail.test")], (await Rows<CommunicationParticipatingEmailAddressPacket>()).Select(x => (x.Final.Communication.Id, x.Final.Participant.Email)).Order());
		// Each e-mail relates to its contact and its matter.
		Assert.Equal([("45", "10"), ("45", "20"), ("46", "11"), ("46", "21")], (await Rows<CommunicationRelatedEntityPacket>()).Select(x => (x.Final.Communication.Id, x.Final.RelatedTo.Id)).Order());

		// An expense and a flat fee, each under its matter; time under its matter and user.
		Assert.Equal([("85", "20", "90")], (await Rows<ExpenseActivityPacket>()).Select(x => (x.Id, x.Final.Parent.Id, x.Final.ArInvoice.Id)));
		// Expense 86 is a flat_fee, so it becomes a fee, not an expense; expense 85 keeps invoice
		// 90.
		Assert.Equal([("86", "21")], (await Rows<FeeActivityPacket>()).Select(x => (x.Id, x.Final.Parent.Id)));
		// Duration 1.5 in the source comes back as 1.5 total hours.
		Assert.Equal([("80", "20", "7", 1.5), ("81", "21", "8", 0.5)], (await Rows<TimeActivityPacket>()).Select(x => (x.Id, x.Final.Parent.Id, x.Final.User.Id, x.Final.Duration.TotalHours)).Order());
		// Joins invoices to their related entities on the invoice id; each relates to its
		// contact_id, for example 90 to 10.
		Assert.Equal([("90", "INV-90", "10"), ("91", "INV-91", "11")], (await Rows<ArInvoicePacket>()).Join(await Rows<ArInvoiceRelatedEntityPacket>(), x => x.Id, x => x.Final.ArInvoice.Id, (x, y) => (x.Id, x.Final.ReferenceCode, y.Final.RelatedTo.Id)).Order());

		// A document stands under its matter in the path of its folders below the matter's own;
		// its version's content is downloaded into the cache.
		Assert.Equal([("40", "Passport", "pdf", "20", FolderNames.JoinFolderName(["Photos", "Scans"])), ("41", "Visa", "png", "21", FolderNames.JoinFolderName([]))],
			(await Rows<DocumentFilePacket>()).Select(x => (x.Id, x.Final.File.Name, x.Final.File.Extension, x.Final.Parent.Id, x.Final.Folder.RelativePath)).Order());
		// Reads each version's cached file, proving the content came from the listener into Cache.
		Assert.Equal([("40", "content of /files/40"), ("41", "content of /files/41")], (await Rows<DocumentFileVersionPacket>()).Select(x => (x.Final.DocumentFile.Id, File.ReadAllText(x.Final.Content.FromPath))).Order());
	}
}
