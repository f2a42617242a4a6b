/*
 * Runs the SimpleLaw loader end to end against an HttpListener on a free loopback port, which
 * answers with fixed JSON and records every request it gets. The constructor starts the listener
 * and a background answering loop. The single test fills a TestStore with two records of most
 * kinds and runs the engine. It then rebuilds, from the recorded Create requests, the id the site
 * gave each legacy id, and checks the create order and every linking member against those ids.
 * Rebuilding works because the site names the nth create on a path "path-n", and the test counts
 * creates per path the same way. Dispose closes the listener, which ends the loop, and disposes
 * the store.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity.SimpleLaw;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Inject.SimpleLaw;

namespace UniversalMigrator.Tests.Inject.SimpleLaw;

/// <summary>
/// The SimpleLaw loader with every include on, against a local site that answers like the service:
/// an access token signs in, then the store's records are created in the engine's phase order, each
/// later record naming the ids the site gave the records it links to. The current user's path and
/// the create and filter path segments are texts not in this repository (`SimpleLawKeys`,
/// `simplelaw.API.Model.Activity`); the site answers them under the names their stand-ins give.
/// Contact and matter custom values and task-related contacts and matters have includes but no
/// agent.
/// </summary>
public sealed class InjectSimpleLawTests : IDisposable
{
	/// <summary>
	/// The store the test seeds and the engine then reads from; after the run it is read again for
	/// the ids the site gave.
	/// </summary>
	private readonly TestStore Store = new();
	/// <summary>
	/// The local site. Closing it in Dispose is what stops AnswerAsync.
	/// </summary>
	private readonly HttpListener Listener = new();
	/// <summary>
	/// "localhost:port", shared by the listener prefix and both shard host names so the engine
	/// talks only to this listener.
	/// </summary>
	private readonly string HostName;
	/// <summary>
	/// Every request in arrival order. AnswerAsync appends under lock(Requests), and the test reads
	/// it only after RunAsync has returned.
	/// </summary>
	private readonly List<(string Method, string Path, JsonNode? Body)> Requests = [];
	/// <summary>
	/// Creates so far per path segment, so the nth Create on a path answers id "segment-n". It is
	/// only changed inside the lock.
	/// </summary>
	private readonly Dictionary<string, int> Counts = [];

	public InjectSimpleLawTests()
	{
		// Starting a TcpListener on port 0 lets the system pick a free port, so parallel test
		// classes do not collide.
		var Port = new TcpListener(IPAddress.Loopback, 0).With(x => x.Start());
		// For example "localhost:51234".
		HostName = $"localhost:{((IPEndPoint)Port.LocalEndpoint).Port}";
		// The port is released here so HttpListener can bind it next.
		Port.Stop();
		// HttpListener needs its prefix to end with a slash.
		Listener.Prefixes.Add($"http://{HostName}/");
		Listener.Start();
		// Not awaited: the loop serves requests for the life of the test and ends when Dispose
		// closes the listener.
		_ = Task.Run(AnswerAsync);
	}

	public void Dispose()
	{
		Listener.Close();
		Store.Dispose();
	}

	/// <summary>
	/// Answers the current user; a create with a new id of its path (contacts-1, contacts-2, ...), an
	/// update and a filter by id with the id asked for, a page of a listing with nothing. Every request is kept.
	/// </summary>
	private async Task AnswerAsync()
	{
		// Requests are served one at a time, since each is answered before the next
		// GetContextAsync.
		while (Listener.IsListening)
		{
			var Context = await Listener.GetContextAsync();
			var Request = Context.Request;
			// The whole body is read first, because the Endpoint7 and Get cases below match on its
			// raw text as well as on the parsed node.
			var Text = await new StreamReader(Request.InputStream).ReadToEndAsync();
			// An empty body is recorded as null instead of being handed to the parser.
			var Body = Text.Length == 0 ? null : JsonNode.Parse(Text);
			var Path = Request.Url!.AbsolutePath;
			string Answer;
			// The request log and the per-path counter change together under one lock.
			lock (Requests)
			{
				Requests.Add((Request.HttpMethod, Path, Body));
				// Only paths of the form /api/v1/{segment}/{action} are served; others get the
				// NotFound error body. Case order matters. The current-user action comes first. A
				// Create bumps the counter, so the second POST to /api/v1/contacts/Create answers
				// Data with Id "contacts-2". The Endpoint7 case comes before the generic Get, so
				// only its first page lists the two codes. A Get echoes the first "Id" found in
				// the body inside a one-element Data array, or answers an empty array when the
				// body has none, which ends listings. A PATCH echoes the path's last segment as
				// the id.
				Answer = (Request.HttpMethod, Regex.Match(Path, "^/api/v1/([^/]+)/([^/]+)$")) switch
				{
					(_, { Success: false }) => """{"Error":{"Type":"NotFound","Message":"No such path"}}""",
					("POST", var x) when x.Groups[2].Value == "GetCurrentUserFragment" => """{"Id":"u1","FirstName":"Ann","LastName":"Lee","TimeZone":"UTC","Email":"ann@firm.test","Mobile":"","UserId":"alee"}""",
					("POST", var x) when x.Groups[2].Value == "Create" => Data(x.Groups[1].Value, $"{x.Groups[1].Value}-{Counts[x.Groups[1].Value] = Counts.GetValueOrDefault(x.Groups[1].Value) + 1}"),
					// The first page of the UTBMS codes lists two; a filter by id finds that record; any
					// other page of a listing is empty.
					("POST", var x) when x.Groups[1].Value == "Endpoint7" && Text.Contains("\"Skip\":0") => """{"Data":[{"Id":"utbms-1","Type":null,"Code":"L110","Name":"Fact Investigation","Remarks":null},{"Id":"utbms-2","Type":null,"Code":"E101","Name":"Copying","Remarks":null}]}""",
					("POST", var x) when x.Groups[2].Value == "Get" => Regex.Match(Text, "\"Id\":\"([^\"]*)\"") is { Success: true } Id ? $"{{\"Data\":[{{{Required.GetValueOrDefault(x.Groups[1].Value)}\"Id\":\"{Id.Groups[1].Value}\"}}]}}" : """{"Data":[]}""",
					("PATCH", var x) => Data(x.Groups[1].Value, x.Groups[2].Value),
					_ => """{"Error":{"Type":"NotFound","Message":"No such path"}}""",
				};
			}
			// A listing stops asking once a page comes back empty and may drop the pages still open.
			try
			{
				// No status code is set, so every answer, the NotFound error body included, goes
				// out with HttpListenerResponse's default 200; errors show only in the JSON.
				await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Answer));
				Context.Response.Close();
			}
			catch (HttpListenerException)
			{
			}
		}
	}

	/// <summary>
	/// The members that the service's practice area, task and time entry records always carry.
	/// </summary>
	private static readonly Dictionary<string, string> Required = new()
	{
		["Endpoint3"] = "\"LookType\":null,\"PracticeType\":null,\"Remarks\":null,\"ServiceName\":null,\"SubPractices\":null,\"SubSubPracticeCode\":null,",
		["Endpoint4"] = "\"FromTimeUtc\":null,\"ToTimeUtc\":null,\"ForEntityId\":null,\"WithEntityId\":null,\"Subject\":null,\"Description\":null,",
		["Endpoint5"] = "\"UtbmsActivityId\":null,\"UtbmsTaskCodeId\":null,\"RateType\":null,\"Hours\":0,\"Minutes\":0,\"Rate\":0,",
	};

	/// <summary>
	/// Wraps a single record as {"Data":{...}}, putting the path's Required members before the Id.
	/// Each Required text ends in a comma so the Id follows directly. For example,
	/// Data("Endpoint5", "Endpoint5-1") gives the Endpoint5 members and then "Id":"Endpoint5-1". A
	/// path with no entry adds nothing but the Id.
	/// </summary>
	private static string Data(string Path, string Id) => $"{{\"Data\":{{{Required.GetValueOrDefault(Path)}\"Id\":\"{Id}\"}}}}";

	/// <summary>
	/// Builds a packet with the given filler and stores the frame that Create returns for it as the
	/// row's original.
	/// </summary>
	private static Frame<T> Row<T>(Action<T> Fill) where T : Packet, new()
	{
		var Packet = new T();
		Fill(Packet);
		return new Frame<T> { Original = Packet }.Create()!;
	}

	[Fact]
	public async Task Inject_EveryKind_InThePhaseOrderWithTheIdsTheSiteGave()
	{
		// Seeding happens in its own context, disposed before the run, so the engine reads only
		// saved rows.
		using (var Context = Store.Connect())
		{
			await Context.EnsureCreatedAsync();
			// Two records of most kinds, with each pair linked differently so a swapped id fails a
			// check. Parents mix contacts and matters, and one participant is a user. Time entry
			// ta-1 runs 26.5 hours to test the hour split. tag1 carries code L110, the first code
			// the site lists, while tag2 has only a subject equal to the second code's name.
			Context.AddRange(
				Row<UserPacket>(x => { x.Id = "u1"; x.FirstName = "Ann"; x.LastName = "Lee"; x.Email = "ann@firm.test"; }),
				Row<UserPacket>(x => { x.Id = "u2"; x.FirstName = "Bo"; x.LastName = "Kim"; x.Email = "bo@firm.test"; }),
				Row<PracticeAreaPacket>(x => { x.Id = "pa1"; x.Subject = "Family"; }),
				Row<PracticeAreaPacket>(x => { x.Id = "pa2"; x.Subject = "Estate"; }),
				Row<ContactCategoryPacket>(x => { x.Id = "cc1"; x.Subject = "Client"; }),
				Row<ContactCategoryPacket>(x => { x.Id = "cc2"; x.Subject = "Court"; }),
				Row<ContactPacket>(x => { x.Id = "c1"; x.Kind = ContactPacketKind.Person; x.FirstName = "Ann"; x.LastName = "Ruiz"; }),
				Row<ContactPacket>(x => { x.Id = "c2"; x.Kind = ContactPacketKind.Business; x.FullName = "Bolt Inc"; }),
				Row<ContactCategoryParticipatingEntityPacket>(x => { x.Id = "ccp1"; x.ContactCategory.Id = "cc1"; x.Participant.Type = MigrationDbContextTables.ContactPacket; x.Participant.Id = "c1"; }),
				Row<ContactCategoryParticipatingEntityPacket>(x => { x.Id = "ccp2"; x.ContactCategory.Id = "cc2"; x.Participant.Type = MigrationDbContextTables.ContactPacket; x.Participant.Id = "c2"; }),
				Row<EmailAddressPacket>(x => { x.Id = "e1"; x.Parent = PolymorphicIds.FromContact("c1"); x.Value = "ann@ruiz.test"; }),
				Row<EmailAddressPacket>(x => { x.Id = "e2"; x.Parent = PolymorphicIds.FromContact("c2"); x.Value = "info@bolt.test"; }),
				Row<PhoneAddressPacket>(x => { x.Id = "p1"; x.Parent = PolymorphicIds.FromContact("c1"); x.PhoneNumber = "555-0101"; x.Kind = PhoneAddressPacketKind.Mobile; }),
				Row<PhoneAddressPacket>(x => { x.Id = "p2"; x.Parent = PolymorphicIds.FromContact("c2"); x.PhoneNumber = "555-0102"; x.Kind = PhoneAddressPacketKind.Fax; }),
				Row<PostalAddressPacket>(x => { x.Id = "a1"; x.Parent = PolymorphicIds.FromContact("c1"); x.Street1 = "1 Main St"; x.City = "Austin"; }),
				Row<PostalAddressPacket>(x => { x.Id = "a2"; x.Parent = PolymorphicIds.FromContact("c2"); x.Street1 = "2 Elm St"; x.City = "Dallas"; }),
				Row<MatterPacket>(x => { x.Id = "m1"; x.ReferenceCode = "M-1"; x.Subject = "Divorce"; x.ClientContact.Id = "c1"; x.PracticeArea.Id = "pa1"; x.Status = PacketStatus.Active; }),
				Row<MatterPacket>(x => { x.Id = "m2"; x.ReferenceCode = "M-2"; x.Subject = "Will"; x.ClientContact.Id = "c2"; x.PracticeArea.Id = "pa2"; x.Status = PacketStatus.Archived; }),
				Row<MatterParticipatingEntityPacket>(x => { x.Id = "mp1"; x.Matter.Id = "m1"; x.Participant.Type = MigrationDbContextTables.ContactPacket; x.Participant.Id = "c2"; x.Participant.Role = "Opposing"; }),
				Row<MatterParticipatingEntityPacket>(x => { x.Id = "mp2"; x.Matter.Id = "m2"; x.Participant.Type = MigrationDbContextTables.UserPacket; x.Participant.Id = "u2"; x.Participant.Role = "Attorney"; }),
				Row<NotePacket>(x => { x.Id = "n1"; x.Parent = PolymorphicIds.FromContact("c1"); x.Description = TextMember.FromText("Called"); }),
				Row<NotePacket>(x => { x.Id = "n2"; x.Parent = PolymorphicIds.FromContact("c2"); x.Description = TextMember.FromText("Wrote"); }),
				Row<NotePacket>(x => { x.Id = "n3"; x.Parent = PolymorphicIds.From("m1", MigrationDbContextTables.MatterPacket); x.Description = TextMember.FromText("Filed"); }),
				Row<NotePacket>(x => { x.Id = "n4"; x.Parent = PolymorphicIds.From("m2", MigrationDbContextTables.MatterPacket); x.Description = TextMember.FromText("Signed"); }),
				Row<CalendarEntryCategoryPacket>(x => { x.Id = "k1"; x.Subject = "Hearing"; }),
				Row<CalendarEntryCategoryPacket>(x => { x.Id = "k2"; x.Subject = "Meeting"; }),
				Row<CalendarEntryPacket>(x => { x.Id = "ce1"; x.Subject = "Trial"; x.Date.From = new DateTimeOffset(2024, 5, 1, 9, 0, 0, TimeSpan.Zero); }),
				Row<CalendarEntryPacket>(x => { x.Id = "ce2"; x.Subject = "Intake"; x.Date.From = new DateTimeOffset(2024, 5, 2, 9, 0, 0, TimeSpan.Zero); }),
				Row<CalendarEntryCategoryParticipatingEntityPacket>(x => { x.Id = "kp1"; x.CalendarEntryCategory.Id = "k1"; x.Participant.Type = MigrationDbContextTables.CalendarEntryPacket; x.Participant.Id = "ce1"; }),
				Row<CalendarEntryCategoryParticipatingEntityPacket>(x => { x.Id = "kp2"; x.CalendarEntryCategory.Id = "k2"; x.Participant.Type = MigrationDbContextTables.CalendarEntryPacket; x.Participant.Id = "ce2"; }),
				Row<CalendarEntryParticipatingEntityPacket>(x => { x.Id = "cp1"; x.CalendarEntry.Id = "ce1"; x.Participant.Type = MigrationDbContextTables.ContactPacket; x.Participant.Id = "c1"; }),
				Row<CalendarEntryParticipatingEntityPacket>(x => { x.Id = "cp2"; x.CalendarEntry.Id = "ce2"; x.Participant.Type = MigrationDbContextTables.UserPacket; x.Participant.Id = "u1"; }),
				Row<CalendarEntryRelatedEntityPacket>(x => { x.Id = "cr1"; x.CalendarEntry.Id = "ce1"; x.RelatedTo = PolymorphicIds.From("m1", MigrationDbContextTables.MatterPacket); }),
				Row<CalendarEntryRelatedEntityPacket>(x => { x.Id = "cr2"; x.CalendarEntry.Id = "ce2"; x.RelatedTo = PolymorphicIds.FromContact("c2"); }),
				Row<TaskEntryPacket>(x => { x.Id = "t1"; x.Subject = "File motion"; }),
				Row<TaskEntryPacket>(x => { x.Id = "t2"; x.Subject = "Call client"; }),
				Row<TaskEntryCategoryPacket>(x => { x.Id = "tc1"; x.Subject = "Filing"; }),
				Row<TaskEntryCategoryPacket>(x => { x.Id = "tc2"; x.Subject = "Calls"; }),
				Row<TaskEntryCategoryParticipatingEntityPacket>(x => { x.Id = "tcp1"; x.TaskEntryCategory.Id = "tc1"; x.Participant.Type = MigrationDbContextTables.TaskEntryPacket; x.Participant.Id = "t1"; }),
				Row<TaskEntryCategoryParticipatingEntityPacket>(x => { x.Id = "tcp2"; x.TaskEntryCategory.Id = "tc2"; x.Participant.Type = MigrationDbContextTables.TaskEntryPacket; x.Participant.Id = "t2"; }),
				Row<CustomFieldDefinitionPacket>(x => { x.Id = "f1"; x.Subject = "Birth date"; x.Kind = CustomFieldDefinitionPacketKind.Date; x.Parent.Type = MigrationDbContextTables.ContactPacket; }),
				Row<CustomFieldDefinitionPacket>(x => { x.Id = "f2"; x.Subject = "Court"; x.Kind = CustomFieldDefinitionPacketKind.TextLine; x.Parent.Type = MigrationDbContextTables.MatterPacket; }),
				Row<TaskEntryAssignedToEntityPacket>(x => { x.Id = "ta1"; x.TaskEntry.Id = "t1"; x.AssignedTo = PolymorphicIds.FromUser("u1"); }),
				Row<TaskEntryAssignedToEntityPacket>(x => { x.Id = "ta2"; x.TaskEntry.Id = "t2"; x.AssignedTo = PolymorphicIds.FromContact("c2"); }),
				Row<ArInvoicePacket>(x => { x.Id = "i1"; x.ReferenceCode = "INV-1"; x.Total.Override = 300; x.Outstanding.Override = 100; }),
				Row<ArInvoicePacket>(x => { x.Id = "i2"; x.ReferenceCode = "INV-2"; x.Total.Override = 80; x.Outstanding.Override = 0; }),
				Row<ArInvoiceRelatedEntityPacket>(x => { x.Id = "ir1"; x.ArInvoice.Id = "i1"; x.RelatedTo = PolymorphicIds.From("m1", MigrationDbContextTables.MatterPacket); }),
				Row<ArInvoiceRelatedEntityPacket>(x => { x.Id = "ir2"; x.ArInvoice.Id = "i2"; x.RelatedTo = PolymorphicIds.FromContact("c2"); }),
				Row<TimeActivityTemplatePacket>(x => { x.Id = "tt1"; x.Subject = "Research"; }),
				Row<TimeActivityTemplatePacket>(x => { x.Id = "tt2"; x.Subject = "Drafting"; }),
				Row<ExpenseActivityTemplatePacket>(x => { x.Id = "et1"; x.Subject = "Filing fee"; }),
				Row<ExpenseActivityTemplatePacket>(x => { x.Id = "et2"; x.Subject = "Postage"; }),
				Row<TimeActivityPacket>(x => { x.Id = "ta-1"; x.Parent = PolymorphicIds.From("m1", MigrationDbContextTables.MatterPacket); x.User.Id = "u1"; x.TimeActivityTemplate.Id = "tt1"; x.Description = "Case law"; x.Duration = TimeSpan.FromHours(26.5); x.HourlyRate = 200; x.Total.Override = 300; }),
				Row<TimeActivityPacket>(x => { x.Id = "ta-2"; x.Parent = PolymorphicIds.FromContact("c2"); x.User.Id = "u2"; x.TimeActivityTemplate.Id = "tt2"; x.Description = "Letter"; x.HourlyRate = 100; x.Total.Override = 50; }),
				Row<ExpenseActivityPacket>(x => { x.Id = "ea-1"; x.Parent = PolymorphicIds.From("m1", MigrationDbContextTables.MatterPacket); x.User.Id = "u1"; x.ExpenseActivityTemplate.Id = "et1"; x.Description = "Court fee"; x.Total.Override = 45; }),
				Row<ExpenseActivityPacket>(x => { x.Id = "ea-2"; x.Parent = PolymorphicIds.FromContact("c2"); x.User.Id = "u2"; x.ExpenseActivityTemplate.Id = "et2"; x.Description = "Stamps"; x.Total.Override = 5; }),
				Row<ActivityTagPacket>(x => { x.Id = "tag1"; x.ReferenceCode = "L110"; x.Subject = "Investigation"; }),
				Row<ActivityTagPacket>(x => { x.Id = "tag2"; x.Subject = "Copying"; }),
				Row<ActivityTagRelatedEntityPacket>(x => { x.Id = "tr1"; x.ActivityTag.Id = "tag1"; x.RelatedTo = PolymorphicIds.From("ta-1", MigrationDbContextTables.TimeActivityPacket); }),
				Row<ActivityTagRelatedEntityPacket>(x => { x.Id = "tr2"; x.ActivityTag.Id = "tag2"; x.RelatedTo = PolymorphicIds.From("ea-1", MigrationDbContextTables.ExpenseActivityPacket); }),
				// A participant whose contact is not in the store: the loader names the missing link and goes on.
				Row<MatterParticipatingEntityPacket>(x => { x.Id = "mp3"; x.Matter.Id = "m1"; x.Participant.Type = MigrationDbContextTables.ContactPacket; x.Participant.Id = "c9"; x.Participant.Role = "Witness"; }));
			// Rows must be saved before RunAsync opens its own connection to the store.
			await Context.SaveChangesAsync();
		}
		// Both the shard host and the authentication host point at the local listener. The site
		// accepts any token, and Data_Insert turns on the creates.
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_Shard = new() { Enabled = true, Value = new Shard { Name = "local", HostName = $"http://{HostName}", AuthenticationHostName = $"http://{HostName}" } },
			Authorization_AccessTokens = new() { Enabled = true, Value = ["token"] },
			Data_Insert = new() { Enabled = true },
		});

		// When this returns, every request has been answered and logged, so Requests can be read
		// without the lock.
		await EngineRun.RunAsync(Options, Store, new RunLog());

		// The id the site gave each record it created, by the record's legacy id.
		var Given = new Dictionary<string, string>();
		// The kind of every Create in the order it arrived.
		var Creates = new List<string>();
		// The log is replayed in arrival order, so counting creates per kind here matches Counts
		// in AnswerAsync.
		foreach (var (Method, Path, Body) in Requests.Where(x => x.Path.EndsWith("/Create") && x.Path.Contains("GetCurrentUser") == false))
		{
			// The second-to-last segment: "/api/v1/contacts/Create" gives "contacts".
			var Kind = Path.Split('/')[^2];
			Creates.Add(Kind);
			// Only creates whose Content carries a LegacyId enter Given. If c1 was the first
			// contact created, Given["c1"] is "contacts-1".
			if ((string?)Body?["Content"]?["LegacyId"] is { } Legacy)
				Given[Legacy] = $"{Kind}-{Creates.Count(x => x == Kind)}";
		}
		// Reads a member of Content from the Index-th request to exactly this path, which is how
		// the updates to /api/v1/{kind}/{id} are checked. ElementAt throws if the path got fewer
		// requests.
		string? Sent(string Path, string Member, int Index = 0) => (string?)Requests.Where(x => x.Path == Path).ElementAt(Index).Body?["Content"]?[Member];
		// Single throws when a legacy id was sent in no create or in several, so every use also
		// checks it was created exactly once.
		JsonNode Created(string Legacy) => Requests.Single(x => (string?)x.Body?["Content"]?["LegacyId"] == Legacy).Body!["Content"]!;

		// Each kind is sent once all the kinds it links to are: users, then the lists, contacts,
		// matters, the links, and time and expense entries last. The participant whose contact is not
		// in the store is not sent.
		int First(string Kind) => Creates.IndexOf(Kind);
		// Both First and Last give -1 for a kind never created. A missing earlier kind therefore
		// passes its comparison, while a missing later kind fails it.
		int Last(string Kind) => Creates.LastIndexOf(Kind);
		// The chain runs attorneys, Endpoint3, contacts, matters, matterParticipants,
		// eventAttendees, Endpoint5. On failure the message prints the full create order.
		Assert.True(Last("attorneys") < First("Endpoint3") && Last("Endpoint3") < First("contacts") && Last("contacts") < First("matters") && Last("matters") < First("matterParticipants")
			&& Last("matterParticipants") < First("eventAttendees") && Last("eventAttendees") < First("Endpoint5"), string.Join(" ", Creates));
		// Sorted ordinally. The absent ids are the links that become updates or attendees, the
		// tags matched to the site's codes, and mp3, none of which has a create carrying its
		// legacy id.
		Assert.Equal(["a1", "a2", "c1", "c2", "cc1", "cc2", "ccp1", "ccp2", "ce1", "ce2", "e1", "e2", "ea-1", "ea-2", "et1", "et2", "f1", "f2", "i1", "i2", "k1", "k2", "m1", "m2", "mp1", "mp2",
			"n1", "n2", "n3", "n4", "p1", "p2", "pa1", "pa2", "t1", "t2", "ta-1", "ta-2", "tc1", "tc2", "tt1", "tt2", "u1", "u2"], Given.Keys.Order(StringComparer.Ordinal));

		// A contact is created, then given its stable user id; the store keeps the id the site gave.
		Assert.Equal(("Individual", "Ann Ruiz"), ((string?)Created("c1")["Type"], (string?)Created("c1")["Name"]));
		// The follow-up update sends a UserId made of the name's parts joined by dots, then a dot
		// and the legacy id. A business keeps its full name with its space.
		Assert.Equal("Ann.Ruiz.c1", Sent($"/api/v1/contacts/{Given["c1"]}", "UserId"));
		// The business's full name keeps its space and is followed only by a dot and the legacy
		// id.
		Assert.Equal("Bolt Inc.c2", Sent($"/api/v1/contacts/{Given["c2"]}", "UserId"));
		// After the run, each contact's Result.Id holds the site's id, ordered by legacy id.
		using (var Context = Store.Connect())
			Assert.Equal([("c1", Given["c1"]), ("c2", Given["c2"])], (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Result.Id)));

		// The links name the ids the site gave.
		string?[] Members(string Legacy, params string[] Names) => [.. Names.Select(x => (string?)Created(Legacy)[x])];
		// The practice area goes into Matter_ServiceType_Id, and status Active is sent as "Open".
		Assert.Equal([Given["c1"], Given["pa1"], "Open"], Members("m1", "Contact_Id", "Matter_ServiceType_Id", "Matter_Status"));
		// Status Archived is sent as "Closed".
		Assert.Equal([Given["c2"], Given["pa2"], "Closed"], Members("m2", "Contact_Id", "Matter_ServiceType_Id", "Matter_Status"));
		// mp2's participant is a user, so its ParticipantId is the id the site gave u2.
		Assert.Equal([Given["m1"], Given["c2"], Given["m2"], Given["u2"]], [.. Members("mp1", "MatterId", "ParticipantId"), .. Members("mp2", "MatterId", "ParticipantId")]);
		// The parent member's name depends on the parent kind: contact_id for a contact and
		// Matter_Id for a matter.
		Assert.Equal([Given["c1"], Given["c2"], Given["m1"], Given["m2"]], [(string?)Created("n1")["contact_id"], (string?)Created("n2")["contact_id"], (string?)Created("n3")["Matter_Id"], (string?)Created("n4")["Matter_Id"]]);
		Assert.Equal([Given["c1"], Given["cc1"], Given["c2"], Given["cc2"]], [.. Members("ccp1", "contact_id", "contact_category_id"), .. Members("ccp2", "contact_id", "contact_category_id")]);
		// Email, phone and postal addresses all send their parent as parentId.
		Assert.Equal([Given["c1"], Given["c1"], Given["c1"]], [.. new[] { "e1", "p1", "a1" }.Select(x => (string?)Created(x)["parentId"])]);
		// parentId is the matter's site id, activityTypeId the template's, and billingPersonId the
		// user's.
		Assert.Equal([Given["m1"], Given["tt1"], Given["u1"], Given["m1"], Given["et1"], Given["u1"]],
			[.. Members("ta-1", "parentId", "activityTypeId", "billingPersonId"), .. Members("ea-1", "parentId", "activityTypeId", "billingPersonId")]);
		// The same mapping with a contact as parent.
		Assert.Equal([Given["c2"], Given["tt2"], Given["u2"], Given["c2"], Given["et2"], Given["u2"]],
			[.. Members("ta-2", "parentId", "activityTypeId", "billingPersonId"), .. Members("ea-2", "parentId", "activityTypeId", "billingPersonId")]);
		// A time entry of a day or more sends all of its hours.
		Assert.Equal((26d, 30d), ((double)Created("ta-1")["hours"]!, (double)Created("ta-1")["minutes"]!));
		// Calendar entries' and tasks' attendees.
		Assert.Equal(new[] { $"{Given["ce1"]} {Given["c1"]}", $"{Given["ce2"]} {Given["u1"]}", $"{Given["t1"]} {Given["u1"]}", $"{Given["t2"]} {Given["c2"]}" }.Order(StringComparer.Ordinal),
			Requests.Where(x => x.Path == "/api/v1/eventAttendees/Create").Select(x => $"{x.Body!["Content"]!["ParentId"]} {x.Body!["Content"]!["AttendeeId"]}").Order(StringComparer.Ordinal));
		// Updates of the records the site made: invoices on their matter or client, calendar entries
		// with their type and the record they concern.
		Assert.Equal([Given["m1"], Given["c2"]], [Sent($"/api/v1/arInvoices/{Given["i1"]}", "MatterId"), Sent($"/api/v1/arInvoices/{Given["i2"]}", "ClientId")]);
		// Calendar category links are not created; they become an event_type_id update on the
		// entry, the first request to its path.
		Assert.Equal([Given["k1"], Given["k2"]], [Sent($"/api/v1/calendarEntries/{Given["ce1"]}", "event_type_id"), Sent($"/api/v1/calendarEntries/{Given["ce2"]}", "event_type_id")]);
		// Activity tags are the site's UTBMS codes, found by code or name; a time entry takes its
		// tag's code as its activity, an expense entry as its expense code.
		Assert.Equal(["utbms-1", "utbms-2"], [Sent($"/api/v1/Endpoint5/{Given["ta-1"]}", "utbmsActivityId"), Sent($"/api/v1/expenseActivities/{Given["ea-1"]}", "expenseUtbmsCodeId")]);
		// Task category links likewise become an EventTypeId update on the Endpoint4 record made
		// for each task.
		Assert.Equal([Given["tc1"], Given["tc2"]], [Sent($"/api/v1/Endpoint4/{Given["t1"]}", "EventTypeId"), Sent($"/api/v1/Endpoint4/{Given["t2"]}", "EventTypeId")]);
		// Index 1 reads the second update to each calendar entry, which carries the related record
		// after the category update at index 0.
		Assert.Equal([$"matter {Given["m1"]}", $"contact {Given["c2"]}"],
			[$"{Sent($"/api/v1/calendarEntries/{Given["ce1"]}", "parent_type", 1)} {Sent($"/api/v1/calendarEntries/{Given["ce1"]}", "parent_id", 1)}",
			$"{Sent($"/api/v1/calendarEntries/{Given["ce2"]}", "parent_type", 1)} {Sent($"/api/v1/calendarEntries/{Given["ce2"]}", "parent_id", 1)}"]);
	}
}
