/*
 * Runs the Valravik extract engine end to end against a fake HTTP handler and checks what each
 * packet table holds afterwards. The handler maps each unescaped, slash-collapsed path to canned
 * JSON. Unknown paths fall back to empty answers chosen by the path's shape, and the calendar
 * period listing is answered by filtering a fixed appointment table on dates read from the request
 * body. Connect builds each client through its one non-public constructor, and the two clients
 * differ only in their token, which the handler reads only when answering the signed-in user
 * lookup. The test then opens a store context and compares each table, sorted by id or by value,
 * with expected tuples.
 */
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity.Valravik;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Extract.Valravik;

namespace UniversalMigrator.Tests.Extract.Valravik;

/// <summary>
/// The Valravik extractor against an in-memory service, through the engine's own phases with every
/// include on: users, names with their notes and addresses, case types, document categories,
/// appointment types, matters with their summaries, notes and staff, custom field definitions,
/// appointments, tasks and conversations, two of each.
/// </summary>
public sealed class ExtractValravikTests : IDisposable
{
	/// <summary>
	/// xUnit creates a new instance of the class for each test and disposes it afterwards, so every
	/// run starts with its own store.
	/// </summary>
	private readonly TestStore Store = new();

	/// <summary>
	/// The test's own context is released first by its using declaration; this then releases the
	/// store.
	/// </summary>
	public void Dispose() => Store.Dispose();

	/// <summary>
	/// Answers by path and query; the client joins its host and each endpoint's path as given, with
	/// or without a slash between, so the path is read with its slashes collapsed. Later pages are
	/// empty, as is any other read.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		/// <summary>
		/// Keys include the query string and any trailing slash exactly as sent, so a path that
		/// differs in a parameter or a final slash misses here and falls to the defaults in
		/// SendAsync. The custom field key keeps its braces literally, so it matches only a path
		/// that reads the same once unescaped.
		/// </summary>
		private static readonly Dictionary<string, string> Answers = new()
		{
			["/ValravikV1/Me"] = """{"Id":"u1"}""",
			["/ValravikV1/Users"] = """[{"Id":"u1","FullName":"Ann Lee"},{"Id":"u2","FullName":"Bob Ray"}]""",
			["/ValravikV1/Users/u1"] = """{"active":true,"fullname":"Ann Lee","firstname":"Ann","lastname":"Lee","email":"ann@firm.test"}""",
			["/ValravikV1/Users/u2"] = """{"active":false,"fullname":"Bob Ray","firstname":"Bob","lastname":"Ray","email":"bob@firm.test"}""",
			["/Names/continuation/"] = """
				{"Results":[{"Id":"n1","IsPerson":true,"FirstName":"Cy","LastName":"Dow","FullName":"Cy Dow","Gender":"Male","DateOfBirth":"1980-05-01T00:00:00"},
				 {"Id":"n2","IsPerson":false,"FullName":"Roe Inc","Gender":"Unspecified","FederalId":"12-345"}]}
				""",
			["/Names/n1/Notes/"] = """{"Payload":[{"Id":"nn1","Subject":"Met","Text":"Called in","EntryDateUtc":"2024-02-01T00:00:00Z"}]}""",
			["/Names/n2/Notes/"] = """{"Payload":[{"Id":"nn2","Subject":"Intro","Text":"Sent a letter"}]}""",
			["/Names/n1/EmailAddresses/"] = """[{"Id":"e1","Email":"cy@dow.test","EmailType":"Home"}]""",
			["/Names/n2/EmailAddresses/"] = """[{"Id":"e2","Email":"info@roe.test","EmailType":"Work"}]""",
			["/Names/n1/PhoneAddresses/"] = """[{"Id":"ph1","Number":"5550101","FormatNumber":"(555) 0101","Extension":"7"}]""",
			["/Names/n2/PhoneAddresses/"] = """[{"Id":"ph2","Number":"5550202"}]""",
			["/Names/n1/PostalAddresses/"] = """[{"Id":"pa1","Address1":"1 Main St","City":"Springfield","State":"IL","ZipCode":"62701","Type":"Home","Default":true}]""",
			["/Names/n2/PostalAddresses/"] = """[{"Id":"pa2","Address1":"9 Mill Rd","City":"Salem","State":"OR","ZipCode":"97301","Type":"Work"}]""",
			["/Names/n1/SocialAddresses/"] = """[{"Id":"s1","Account":"cydow","AccountType":"Personal","OnlineAccountCategory":{"Title":"LinkedIn"}}]""",
			["/Names/n2/SocialAddresses/"] = """[{"Id":"s2","Account":"roeinc","AccountType":"Work","OnlineAccountCategory":{"Title":"Twitter"}}]""",
			["/Matter/List?iDisplayStart=0&iDisplayLength=100"] = """{"Payload":[{"Id":"m1","CaseNumber":1001},{"Id":"m2","CaseNumber":1002}]}""",
			["/Matter/m1"] = """{"IntakeStaffId":"u1","CaseName":"Dow v. Roe","Synopsis":"Lease dispute","Title":"Dow","DateOpened":"2024-03-15T00:00:00","AlternateCaseNumber1":"A-1"}""",
			["/Matter/m2"] = """{"IntakeStaffId":"u2","CaseName":"Roe estate","Synopsis":"Probate","Title":"Roe","BillingClient":{"Id":"n2"}}""",
			["/Matter/MatterSummaryData/m1?matterSummaryHistoryLimit=5"] = """
				{"CaseStatus":"Closed","CaseNumber":1001,"CaseType":{"Id":"ct1"},
				 "Parties":[{"Id":"p1","Name":{"Id":"n2"},"Relationship":"Defendant","OurClient":false},{"Id":"p2","Name":{"Id":"n1"},"Relationship":"Plaintiff","OurClient":true}]}
				""",
			["/Matter/MatterSummaryData/m2?matterSummaryHistoryLimit=5"] = """{"CaseStatus":"Open","CaseNumber":1002,"CaseType":{"Id":"ct2"},"Parties":[]}""",
			["/Matters/m1/Notes/continuation/"] = """
				{"Results":[{"Id":"mn1","Subject":"Filed","Text":"<p>Complaint filed</p>","NoteType":"General","Case":{"Id":"m1"},"StaffCreated":{"Id":"u1"},"StaffModified":{"Id":"u1"}},
				 {"Id":"mn2","Subject":"Mail","Text":"Sent","IsPlainText":true,"NoteType":"Email","Case":{"Id":"m1"},"StaffCreated":{"Id":"u1"},"StaffModified":{"Id":"u1"}}]}
				""",
			["/Matters/m2/Notes/continuation/"] = """{"Results":[{"Id":"mn3","Subject":"Will","Text":"Found the will","IsPlainText":true,"NoteType":"General","Case":{"Id":"m2"},"StaffCreated":{"Id":"u2"},"StaffModified":{"Id":"u1"}}]}""",
			["/Matters/m1/ParticipatingAttorneys/"] = """[{"StaffAssignmentId":"sa1","StaffId":"u1","StaffAssignment":"Lead Attorney"}]""",
			["/Matters/m2/ParticipatingAttorneys/"] = """[{"StaffAssignmentId":"sa2","StaffId":"u2","StaffAssignment":"Paralegal"}]""",
			["/CustomField/{0}/List"] = """{"a":{"Id":"cf1","Title":"Filed On","TypeControl":"vDateBox"},"b":{"Id":"cf2","Title":"Handler","TypeControl":"vUser"},"c":{"Id":"cf3","Title":"Stage","TypeControl":"vStatusList"}}""",
			["/CaseType/List"] = """[{"Id":"ct1","Active":true,"Header":"Real Estate","Description":"Leases"},{"Id":"ct2","Active":false,"Header":"Probate"}]""",
			["/DocumentCategory/"] = """[{"Id":"dc1","Active":true,"Title":"Pleadings"},{"Id":"dc2","Active":false,"Title":"Old"}]""",
			["/appointment-types"] = """[{"Id":"at1","Active":true,"Title":"Hearing"},{"Id":"at2","Active":false,"Title":"Meeting"}]""",
			["/Tasks/List?Page=0&PageSize=50"] = """{"Payload":[{"Id":"t1"},{"Id":"t2"}]}""",
			["/Tasks/t1"] = """{"TaskName":"Draft","Description":"answer","Notes":"<b>Due soon</b>","Case":{"Id":"m1"},"StaffAssigned":{"Id":"u1"},"CompletedDate":"2024-04-01T00:00:00Z"}""",
			["/Tasks/t2"] = """{"TaskName":"File","Case":{"Id":"m2"},"StaffAssigned":{"Id":"u2"}}""",
			["/get/event/ev1/organizer/ann@firm.test"] = """{"Id":"ev1","Note":"<p>Bring files</p>","BeginDateUtc":"2024-06-01T09:00:00Z","Case":{"Id":"m1"}}""",
			["/Conversation/Matter/List/continuation/"] = """{"Results":[{"Id":"c1"},{"Id":"c2"}]}""",
			["/ValravikV1/Conversations/c1/Messages/continuation/"] = """
				{"Results":[{"Id":"tm1","Subject":"Hi","Text":"Hello","IsPlainText":true,"Case":{"Id":"m1"},"EntryDateUtc":"2024-05-01T10:00:00Z","TextMessage":{"Direction":"Outbound","Staff":{"Id":"u1"},"Name":{"Id":"n1"}}}]}
				""",
			["/ValravikV1/Conversations/c2/Messages/continuation/"] = """
				{"Results":[{"Id":"tm2","Subject":"Re","Text":"<i>Thanks</i>","Case":{"Id":"m2"},"EntryDateUtc":"2024-05-02T10:00:00Z","TextMessage":{"Staff":{"Id":"u2"},"Name":{"Id":"n2"}}}]}
				""",
		};

		/// <summary>
		/// Appointments by begin date: each period asked for gets those that begin in it. The second
		/// is of an appointment type and case number that the service does not list (the mistake).
		/// </summary>
		private static readonly (DateTime Begin, string Json)[] Appointments =
		[
			(new(2024, 6, 1, 9, 0, 0), """{"Id":"a1","Subject":"Hearing","Location":"Court 2","AppointmentType":"Hearing","CaseNumber":1001,"BeginDateUtc":"2024-06-01T09:00:00Z","EndDateUtc":"2024-06-01T10:00:00Z","IsOutlookEvent":true,"OutlookEventId":"ev1","UserEmail":"ann@firm.test","StaffIds":["u1","u2","u1"]}"""),
			(new(2024, 7, 1, 0, 0, 0), """{"Id":"a2","Subject":"Lunch","AppointmentType":"Party","CaseNumber":9999,"BeginDateUtc":"2024-07-01T00:00:00Z","EndDateUtc":"2024-07-02T00:00:00Z","Private":true,"AllDayEvent":true,"StaffIds":["u2"]}"""),
		];

		/// <summary>
		/// Builds the answer to the period listing from the JSON body the client posted. The body
		/// must carry StartDate and EndDate, and an empty body makes Parse throw. Every match is
		/// grouped under the key "u1", whatever its StaffIds say, and with no match the result is
		/// {"Appointments":{"u1":[]}}.
		/// </summary>
		private static string Period(string Sent)
		{
			var Asked = System.Text.Json.JsonDocument.Parse(Sent).RootElement;
			// DateTime comparison uses ticks only and ignores Kind, so the parsed dates are
			// compared with the table's unspecified-kind begin dates by clock value alone.
			var (From, Till) = (Asked.GetProperty("StartDate").GetDateTime(), Asked.GetProperty("EndDate").GetDateTime());
			// The window is half-open. For a request from 2024-06-01 to 2024-07-01, a1 (June 1,
			// 09:00) is included and a2 (July 1, 00:00, equal to Till) is not, so it would come
			// back in the next window.
			return """{"Appointments":{"u1":[""" + string.Join(",", Appointments.Where(x => x.Begin >= From && x.Begin < Till).Select(x => x.Json)) + "]}}";
		}

		/// <summary>
		/// Every request gets status 200 with a JSON body; the handler never simulates a failure or
		/// a rate limit.
		/// </summary>
		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			// The shard's ApiHost ends with a slash, so a joined path such as "//Names/n1/Notes/"
			// becomes "/Names/n1/Notes/" before lookup. Unescaping first lets encoded characters
			// match the plain dictionary keys.
			var Path = System.Text.RegularExpressions.Regex.Replace(Uri.UnescapeDataString(Request.RequestUri!.PathAndQuery), "/{2,}", "/");
			// The body is read before the answer is chosen because the period listing depends on
			// it; a request without content yields "". In the next line the token check comes
			// first, so "token-2" overrides the dictionary's "u1" answer. After the dictionary,
			// list paths get an empty Payload, continuation paths get "{}", the period listing is
			// computed, and anything else gets "[]".
			var Sent = Request.Content is null ? "" : await Request.Content.ReadAsStringAsync(Token);
			// The second sign-in's token is Bob's.
			var Body = Path == "/ValravikV1/Me" && Request.Headers.Authorization?.Parameter == "token-2" ? """{"Id":"u2"}""" : Answers.GetValueOrDefault(Path) ?? (Path.StartsWith("/Matter/List") || Path.StartsWith("/Tasks/List") ? """{"Payload":[]}""" : Path.EndsWith("/continuation/") ? "{}" : Path == "/CalendarEntry/ListInPeriod" ? Period(Sent) : "[]");
			// The target-typed new builds an HttpResponseMessage whose content is marked as UTF-8
			// JSON.
			return new(HttpStatusCode.OK) { Content = new StringContent(Body, Encoding.UTF8, "application/json") };
		}
	}

	/// <summary>
	/// The client as a sign-in makes it, sending through the in-memory service.
	/// </summary>
	private static ApiClient Connect(Service Service, string Token = "token-1")
	{
		// Each call wraps the given handler in its own HttpClient, so the two clients share no
		// connection state.
		var Sender = new HttpClient(Service).SendUsingHttpClient();
		// Single throws if the client has zero or more than one non-public instance constructor,
		// so a change there fails the test rather than silently picking one.
		var Constructor = typeof(ApiClient).GetConstructors(BindingFlags.Instance | BindingFlags.NonPublic).Single();
		// The arguments must follow the constructor's parameter order: shard, token, and then the
		// same sender passed twice. Invoke checks their types at run time and throws on a
		// mismatch.
		return (ApiClient)Constructor.Invoke([new Shard { Name = "Test", ApiHost = "api.valravik.test/", UiHost = "valravik.test" }, new ApiClientToken { Authorization = Token }, Sender, Sender]);
	}

	[Fact]
	public async Task Extract_EveryKind()
	{
		// The initializer sets both clients and the calendar range before EveryInclude receives
		// the options. The 2024 range covers both appointments, June 1 and July 1.
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			// Two users of the one firm are signed in.
			Authorization_ApiClients = new() { Enabled = true, Value = [Connect(new Service()), Connect(new Service(), "token-2")] },
			Include_CalendarEntry_DateRange = new() { Enabled = true, Value = new() { From = new DateTimeOffset(2024, 1, 1, 0, 0, 0, TimeSpan.Zero), Till = new DateTimeOffset(2025, 1, 1, 0, 0, 0, TimeSpan.Zero) } },
		});

		// The engine runs to completion before any assertion reads the store.
		await EngineRun.RunAsync(Options, Store, new RunLog());

		// A fresh context opened after the run sees only what the run stored.
		using var Context = Store.Connect();
		// Bob's detail has active false and is expected as Deleted. Each user is expected once
		// although two clients signed in, so a duplicated row would fail the comparison.
		Assert.Equal([("u1", "Ann", PacketStatus.Active), ("u2", "Bob", PacketStatus.Deleted)], (await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.FirstName, x.Final.Status)));
		// IsPerson chooses the kind: n1 is true and becomes a Person, while n2 is false and
		// becomes an Organization.
		Assert.Equal([("n1", ContactPacketKind.Person, "Cy Dow"), ("n2", ContactPacketKind.Organization, "Roe Inc")], (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Kind, x.Final.FullName)));
		Assert.Equal([("e1", "cy@dow.test", "n1"), ("e2", "info@roe.test", "n2")], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Value, x.Final.Parent.Id)));
		// The formatted number wins when present: ph1 expects "(555) 0101" rather than "5550101",
		// and ph2, which has no FormatNumber, keeps its raw Number.
		Assert.Equal([("ph1", "(555) 0101", "n1"), ("ph2", "5550202", "n2")], (await Context.DbSet<PhoneAddressPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.PhoneNumber, x.Final.Parent.Id)));
		// Default true becomes IsPrimary; pa2 sends no Default and is expected to be false.
		Assert.Equal([("pa1", "1 Main St", "Springfield", true, "n1"), ("pa2", "9 Mill Rd", "Salem", false, "n2")], (await Context.DbSet<PostalAddressPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Street1, x.Final.City, x.Final.IsPrimary, x.Final.Parent.Id)));
		// The platform comes from the nested OnlineAccountCategory title, not from AccountType.
		Assert.Equal([("s1", "LinkedIn", "cydow", "n1"), ("s2", "Twitter", "roeinc", "n2")], (await Context.DbSet<SocialAddressPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Platform, x.Final.Alias, x.Final.Parent.Id)));

		// Name notes hang on their name; of the matter notes only the general ones are kept.
		var Notes = (await Context.DbSet<NotePacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject, x.Final.Description.Text, x.Final.Parent.Type, x.Final.Parent.Id));
		// Sorting by id puts the matter notes before the name notes. The HTML in mn1
		// ("<p>Complaint filed</p>") is expected as plain text, and mn3 keeps the matter m2 from
		// its Case.
		Assert.Equal([("mn1", "Filed", "Complaint filed", MigrationDbContextTables.MatterPacket, "m1"), ("mn3", "Will", "Found the will", MigrationDbContextTables.MatterPacket, "m2"),
			("nn1", "Met", "Called in", MigrationDbContextTables.ContactPacket, "n1"), ("nn2", "Intro", "Sent a letter", MigrationDbContextTables.ContactPacket, "n2")], Notes);

		// Built-in and listed definitions; an unspecified gender is no value.
		var Definitions = (await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync()).ToDictionary(x => x.Id, x => (x.Final.Kind, x.Final.Parent.Type));
		// Three definitions come from the listing (cf1 to cf3), so the other seven are built-in;
		// the count fails if anything is added or lost.
		Assert.Equal(10, Definitions.Count);
		// The vDateBox control maps to a Date kind on matters.
		Assert.Equal((CustomFieldDefinitionPacketKind.Date, MigrationDbContextTables.MatterPacket), Definitions["cf1"]);
		// The vUser control is expected to give the user table's value in the kind slot, tying its
		// values to users.
		Assert.Equal((MigrationDbContextTables.UserPacket, MigrationDbContextTables.MatterPacket), Definitions["cf2"]);
		// A status list holds text choices, not amounts.
		Assert.Equal((CustomFieldDefinitionPacketKind.TextLine, MigrationDbContextTables.MatterPacket), Definitions["cf3"]);
		// The built-in birth date definition belongs to contacts, not to matters.
		Assert.Equal((CustomFieldDefinitionPacketKind.Date, MigrationDbContextTables.ContactPacket), Definitions[CustomFieldDefinitionPacketNames.Birth_Date]);
		var Values = (await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Final.Parent.Id, x.Final.CustomFieldDefinition.Id, x.Final.Value));
		// The birth date "1980-05-01T00:00:00" is stored in round-trip form with seven fractional
		// digits. AlternateCaseNumber1 becomes a matter definition named "Alternate Case Number
		// 1", and n2's FederalId becomes the employer identification number.
		Assert.Equal([("m1", Frame.AggregateId(MigrationDbContextTables.MatterPacket, "Alternate Case Number 1"), "A-1"), ("n1", CustomFieldDefinitionPacketNames.Birth_Date, "1980-05-01T00:00:00.0000000"),
			("n1", CustomFieldDefinitionPacketNames.Gender, "Male"), ("n2", CustomFieldDefinitionPacketNames.Employer_IdentificationNumber, "12-345")], Values);

		// For case types, Active false reads as Archived.
		Assert.Equal([("ct1", "Real Estate", PacketStatus.Active), ("ct2", "Probate", PacketStatus.Archived)], (await Context.DbSet<PracticeAreaPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject, x.Final.Status)));
		// Document categories follow the same rule: dc2, which is inactive, reads as Archived.
		Assert.Equal([("dc1", "Pleadings", PacketStatus.Active), ("dc2", "Old", PacketStatus.Archived)], (await Context.DbSet<DocumentCategoryPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject, x.Final.Status)));
		// Inactive appointment types read as Deleted rather than Archived, unlike case types and
		// document categories.
		Assert.Equal([("at1", "Hearing", PacketStatus.Active), ("at2", "Meeting", PacketStatus.Deleted)], (await Context.DbSet<CalendarEntryCategoryPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject, x.Final.Status)));

		// A closed case is closed; the client is the billing client, else the party that is "our client".
		var Matters = (await Context.DbSet<MatterPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Status, x.Final.ReferenceCode, x.Final.Subject, x.Final.ClientContact.Id, x.Final.PracticeArea.Id, x.Final.Created.By.Id));
		// m1 has no BillingClient, so its client is n1 from party p2 (OurClient true), while m2
		// takes n2 from BillingClient. ReferenceCode is the case number as text, and Created.By
		// comes from IntakeStaffId.
		Assert.Equal([("m1", PacketStatus.Closed, "1001", "Dow v. Roe", "n1", "ct1", "u1"), ("m2", PacketStatus.Active, "1002", "Roe estate", "n2", "ct2", "u2")], Matters);
		var Roles = (await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Final.Matter.Id, x.Final.Participant.Type, x.Final.Participant.Id, x.Final.Participant.Role));
		// Staff rows take their role from StaffAssignment. Party rows take Relationship, and the
		// client party gets " - " and the Client name appended. Sorting by packet id puts the
		// staff rows first.
		Assert.Equal([("m1", MigrationDbContextTables.UserPacket, "u1", "Lead Attorney"), ("m2", MigrationDbContextTables.UserPacket, "u2", "Paralegal"),
			("m1", MigrationDbContextTables.ContactPacket, "n2", "Defendant"), ("m1", MigrationDbContextTables.ContactPacket, "n1", $"Plaintiff - {CustomFieldDefinitionPacketNames.Client}")], Roles);

		// The event's note comes from its detail; the second appointment's type and case number are not listed, so it has no category or matter.
		Assert.Equal([("a1", "Hearing", "Bring files", ""), ("a2", "Lunch", "", "AllDay")], (await Context.DbSet<CalendarEntryPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject, x.Final.Description.Text, x.Final.Kind)));
		// a1 lists u1 twice in StaffIds, but only one (a1, u1) row is expected, so a repeated
		// staff id yields a single participant.
		Assert.Equal([("a1", "u1"), ("a1", "u2"), ("a2", "u2")], (await Context.DbSet<CalendarEntryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.CalendarEntry.Id, x.Final.Participant.Id)).Order());
		// a1's case number 1001 is resolved to m1 through the CaseNumber in the matter list.
		Assert.Equal([("a1", "m1")], (await Context.DbSet<CalendarEntryRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.CalendarEntry.Id, x.Final.RelatedTo.Id)));
		// a1's AppointmentType text "Hearing" is matched to at1 by its title.
		Assert.Equal([("a1", "at1")], (await Context.DbSet<CalendarEntryCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Participant.Id, x.Final.CalendarEntryCategory.Id)));

		// The subject joins TaskName and Description with a space, so "Draft" and "answer" give
		// "Draft answer", while t2 has no Description and keeps "File". A CompletedDate makes the
		// task Complete.
		Assert.Equal([("t1", "Draft answer", TaskEntryPacketStage.Complete), ("t2", "File", TaskEntryPacketStage.Incomplete)], (await Context.DbSet<TaskEntryPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject, x.Final.Stage)));
		Assert.Equal([("t1", "m1"), ("t2", "m2")], (await Context.DbSet<TaskEntryRelatedEntityPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Final.TaskEntry.Id, x.Final.RelatedTo.Id)));
		// The assignee comes from StaffAssigned: t1 to u1 and t2 to u2.
		Assert.Equal([("t1", "u1"), ("t2", "u2")], (await Context.DbSet<TaskEntryAssignedToEntityPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Final.TaskEntry.Id, x.Final.AssignedTo.Id)));

		// The outbound direction's text is hidden and not in this repository, so every message reads as inbound: the name sends, the staff receives.
		Assert.Equal([("tm1", "c1", "Hello"), ("tm2", "c2", "Thanks")], (await Context.DbSet<CommunicationPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.ConversationId, x.Final.Body.Text)));
		// Each message relates to the matter named in its Case.
		Assert.Equal([("tm1", "m1"), ("tm2", "m2")], (await Context.DbSet<CommunicationRelatedEntityPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Final.Communication.Id, x.Final.RelatedTo.Id)));
		var Parties = (await Context.DbSet<CommunicationParticipatingEntityPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Final.Communication.Id, x.Final.Participant.Id, x.Final.Role));
		// Each message yields exactly two parties, its name and its staff member, giving four rows
		// in packet-id order.
		Assert.Equal([("tm1", "n1", CommunicationParticipatingPacketRole.From), ("tm1", "u1", CommunicationParticipatingPacketRole.To), ("tm2", "n2", CommunicationParticipatingPacketRole.From), ("tm2", "u2", CommunicationParticipatingPacketRole.To)], Parties);
	}
}
