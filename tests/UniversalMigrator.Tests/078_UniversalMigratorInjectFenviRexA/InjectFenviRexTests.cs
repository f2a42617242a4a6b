/*
 * Runs the injector end to end against a real HttpListener on a free loopback port: it seeds the
 * store with packets, runs the engine, and then checks the requests the service received and the
 * result ids written back. The service records every POST and PUT and answers with ids chosen from
 * text found in the request body, so each created record gets a known id that later links must
 * name. The test splits the recorded requests into phases by position and compares each phase as a
 * sorted set, because order within a phase is not fixed. It ends by checking that invoices and fee
 * entries get error descriptions.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using CYNOVIA.FenviRex;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Inject.FenviRex;

namespace UniversalMigrator.Tests.Inject.FenviRex;

/// <summary>
/// The FenviRex injector against a local service on localhost (the client builds its own HTTP
/// client, so no handler can be handed in): a store's users, contacts, matters with their notes and
/// participants, e-mails, tasks and unbilled entries are created in order, each link naming the ids
/// the service gave.
/// </summary>
public sealed class InjectFenviRexTests : IDisposable
{
	private readonly TestStore Store = new();
	/// <summary>
	/// The constructor starts the listener, so the endpoint is live before the test body runs.
	/// </summary>
	private readonly Service Server = new();

	public void Dispose()
	{
		Server.Dispose();
		Store.Dispose();
	}

	/// <summary>
	/// Answers a GET by its path with the given reply (an empty list if none), a PUT with the record
	/// it changed, and a POST with the record it made: its id is the one given for the first text of
	/// <see cref="Ids"/> that the body holds (e.g. a contact's name), else the next free one. Keeps
	/// the requests made.
	/// </summary>
	private sealed class Service : IDisposable
	{
		private readonly HttpListener Listener = new();

		/// <summary>
		/// The id for a POST whose body matches no known text; starting at 900 lets the test strip
		/// these ids with a pattern for three-digit numbers beginning with 9.
		/// </summary>
		private long Next = 900;

		public Service()
		{
			// Binding to port 0 lets the operating system pick a free loopback port, which is read
			// and then released for HttpListener, whose prefix needs an explicit port.
			var Port = new TcpListener(IPAddress.Loopback, 0).With(x => x.Start());
			Endpoint = $"http://localhost:{((IPEndPoint)Port.LocalEndpoint).Port}/api/";
			Port.Stop();
			Listener.Prefixes.Add(Endpoint);
			Listener.Start();
			// The answering loop runs in the background for the life of the service; the
			// constructor does not wait for it.
			_ = Task.Run(AnswerAsync);
		}

		public string Endpoint { get; }

		/// <summary>
		/// Canned GET replies keyed as "GET " plus the path after /api/, e.g. "GET rest/users".
		/// </summary>
		public Dictionary<string, string> Replies { get; } = [];

		/// <summary>
		/// Maps text found in a POST body to the id to answer with, so users, contacts, matters,
		/// tasks and e-mails get ids the test can predict.
		/// </summary>
		public Dictionary<string, long> Ids { get; } = [];

		/// <summary>
		/// One entry per POST or PUT: the method and the path segment after rest/, the raw body,
		/// and the id answered.
		/// </summary>
		public List<(string Request, string Body, long Id)> Made { get; } = [];

		private async Task AnswerAsync()
		{
			while (Listener.IsListening)
			{
				var Context = await Listener.GetContextAsync();
				// Strips the /api/ prefix, so /api/rest/users becomes rest/users; the unknown-GET
				// reply below drops "rest/" to name the list, giving {"users":[]}.
				var Path = Context.Request.Url!.AbsolutePath["/api/".Length..];
				var Reply = Replies.GetValueOrDefault($"GET {Path}") ?? $$"""{"{{Path[5..]}}":[]}""";
				if (Context.Request.HttpMethod is "POST" or "PUT")
				{
					using var Reader = new StreamReader(Context.Request.InputStream);
					var Body = await Reader.ReadToEndAsync();
					long Id;
					lock (Made)
					{
						// A PUT reuses the id in its path, so rest/tasks/51 gives 51. A POST takes
						// the id of the first Ids key its body contains, if that id is positive,
						// and otherwise the next counter value; a body holding "firstName":"Cy"
						// gets 21.
						Id = Context.Request.HttpMethod is "PUT" ? long.Parse(Path.Split('/')[2]) : Ids.FirstOrDefault(x => Body.Contains(x.Key)).Value is > 0 and var Known ? Known : Next++;
						// Records a name such as "POST participants", taking segment 1 of the path
						// after rest.
						Made.Add(($"{Context.Request.HttpMethod} {Path.Split('/')[1]}", Body, Id));
					}
					// Each record comes back under the name its type is listed by.
					var Node = Path.Split('/')[1] is "actioncreate" ? "actions" : Path.Split('/')[1];
					// Participants come back as a full contact and tasks with an empty
					// description; everything else carries only its id. A POST to rest/emails
					// answered with 61 gives {"emails":{"id":"61"}}.
					Reply = $$"""{"{{Node}}":{{(Node is "participants" ? Contact(Id) : Node is "tasks" ? $$"""{"id":"{{Id}}","description":""}""" : $$"""{"id":"{{Id}}"}""")}}}""";
				}
				// The reply is written and the response closed before the next request is taken,
				// so requests are served one at a time.
				await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Reply));
				Context.Response.Close();
			}
		}

		/// <summary>
		/// A contact with every field it must carry.
		/// </summary>
		private static string Contact(long Id) => "{" + string.Join(",", typeof(ContactJson).GetProperties().Where(x => x.GetCustomAttributes(typeof(System.Runtime.CompilerServices.RequiredMemberAttribute), false).Length > 0).Select(x => $"\"{char.ToLowerInvariant(x.Name[0])}{x.Name[1..]}\":\"\"")) + $",\"id\":\"{Id}\"}}";

		public void Dispose() => Listener.Close();
	}

	/// <summary>
	/// A single fixed time used for every dated packet.
	/// </summary>
	private static readonly DateTimeOffset Day = new(2024, 3, 1, 9, 0, 0, TimeSpan.Zero);

	[Fact]
	public async Task Inject_UsersContactsMattersAndTheirItems_InOrder_WithTheIdsGiven()
	{
		// Seeds and saves in a context of its own that is disposed before the run starts.
		using (var Context = Store.Connect())
		{
			// Two of each kind, so every phase below is checked with more than one request; fees
			// and invoices are included to show they are not sent.
			Context.AddRange(
				new Frame<UserPacket> { Original = new() { Id = "u1", FirstName = "Ann", LastName = "Lee", Email = "ann@firm.test" } }.Create(),
				new Frame<UserPacket> { Original = new() { Id = "u2", FirstName = "Bob", LastName = "Ray", Email = "bob@firm.test" } }.Create(),
				new Frame<PracticeAreaPacket> { Original = new() { Id = "pa1", Subject = "Family" } }.Create(),
				new Frame<PracticeAreaPacket> { Original = new() { Id = "pa2", Subject = "Estate" } }.Create(),
				new Frame<ContactPacket> { Original = new() { Id = "c1", Kind = ContactPacketKind.Person, FirstName = "Cy", LastName = "Dow" } }.Create(),
				new Frame<ContactPacket> { Original = new() { Id = "c2", Kind = ContactPacketKind.Organization, FullName = "Poe LLC" } }.Create(),
				// A person without a name is sent under a stand-in last name.
				new Frame<ContactPacket> { Original = new() { Id = "c3", Kind = ContactPacketKind.Person } }.Create(),
				new Frame<PostalAddressPacket> { Original = new() { Id = "a1", Street1 = "1 Main St", City = "Austin", Location = AddressPacketLocation.Work, Parent = PolymorphicIds.FromContact("c1") } }.Create(),
				new Frame<EmailAddressPacket> { Original = new() { Id = "e1", Value = "cy@dow.test", Parent = PolymorphicIds.FromContact("c1") } }.Create(),
				new Frame<PhoneAddressPacket> { Original = new() { Id = "p1", PhoneNumber = "555-0101", Location = AddressPacketLocation.Mobile, Parent = PolymorphicIds.FromContact("c2") } }.Create(),
				new Frame<NotePacket> { Original = new() { Id = "n1", Subject = "Cy's note", Parent = PolymorphicIds.FromContact("c1") } }.Create(),
				new Frame<NotePacket> { Original = new() { Id = "n2", Subject = "Poe's note", Parent = PolymorphicIds.FromContact("c2") } }.Create(),
				new Frame<MatterPacket> { Original = new() { Id = "m1", Subject = "Lease dispute", Status = PacketStatus.Active, ClientContact = { Id = "c1" }, PracticeArea = { Id = "pa1" } } }.Create(),
				new Frame<MatterPacket> { Original = new() { Id = "m2", Subject = "Will review", Status = PacketStatus.Archived, ClientContact = { Id = "c2" }, PracticeArea = { Id = "pa2" } } }.Create(),
				new Frame<NotePacket> { Original = new() { Id = "n3", Subject = "Lease note", Parent = PolymorphicIds.From("m1", MigrationDbContextTables.MatterPacket) } }.Create(),
				new Frame<NotePacket> { Original = new() { Id = "n4", Subject = "Will note", Parent = PolymorphicIds.From("m2", MigrationDbContextTables.MatterPacket) } }.Create(),
				new Frame<MatterParticipatingEntityPacket> { Original = new() { Id = "mp1", Matter = { Id = "m1" }, Participant = { Id = "c2", Type = MigrationDbContextTables.ContactPacket, Role = "Opposing Party" } } }.Create(),
				new Frame<MatterParticipatingEntityPacket> { Original = new() { Id = "mp2", Matter = { Id = "m2" }, Participant = { Id = "c1", Type = MigrationDbContextTables.ContactPacket, Role = "" } } }.Create(),
				new Frame<MatterParticipatingEntityPacket> { Original = new() { Id = "mp3", Matter = { Id = "m1" }, Participant = { Id = "u1", Type = MigrationDbContextTables.UserPacket, Role = CustomFieldDefinitionPacketNames.ResponsibleAttorney } } }.Create(),
				new Frame<MatterParticipatingEntityPacket> { Original = new() { Id = "mp4", Matter = { Id = "m2" }, Participant = { Id = "u2", Type = MigrationDbContextTables.UserPacket, Role = "Unspecified" } } }.Create(),
				new Frame<CommunicationPacket> { Original = new() { Id = "k1", Subject = "Hello Cy", Body = { Html = "<p>Hi</p>" }, Created = { At = Day } } }.Create(),
				new Frame<CommunicationPacket> { Original = new() { Id = "k2", Subject = "Will draft", Body = { Html = "<p>Draft</p>" }, Created = { At = Day } } }.Create(),
				new Frame<CommunicationParticipatingEntityPacket> { Original = new() { Id = "kp1", Communication = { Id = "k1" }, Role = CommunicationParticipatingPacketRole.From, Participant = { Id = "u1", Type = MigrationDbContextTables.UserPacket } } }.Create(),
				new Frame<CommunicationParticipatingEntityPacket> { Original = new() { Id = "kp2", Communication = { Id = "k1" }, Role = CommunicationParticipatingPacketRole.To, Participant = { Id = "c1", Type = MigrationDbContextTables.ContactPacket } } }.Create(),
				new Frame<CommunicationParticipatingEmailAddressPacket> { Original = new() { Id = "kp3", Communication = { Id = "k2" }, Role = CommunicationParticipatingPacketRole.To, Participant = { Email = "desk@poe.test", Name = "Desk" } } }.Create(),
				new Frame<CommunicationRelatedEntityPacket> { Original = new() { Id = "kr1", Communication = { Id = "k1" }, RelatedTo = PolymorphicIds.From("m1", MigrationDbContextTables.MatterPacket) } }.Create(),
				new Frame<CommunicationRelatedEntityPacket> { Original = new() { Id = "kr2", Communication = { Id = "k2" }, RelatedTo = PolymorphicIds.From("m2", MigrationDbContextTables.MatterPacket) } }.Create(),
				new Frame<TaskEntryPacket> { Original = new() { Id = "t1", Subject = "File lease", Due = { At = Day }, Created = { By = { Id = "u1", Type = MigrationDbContextTables.UserPacket } } } }.Create(),
				new Frame<TaskEntryPacket> { Original = new() { Id = "t2", Subject = "Send will", Stage = TaskEntryPacketStage.Complete, Completed = { At = Day } } }.Create(),
				new Frame<TaskEntryRelatedEntityPacket> { Original = new() { Id = "tr1", TaskEntry = { Id = "t1" }, RelatedTo = PolymorphicIds.From("m1", MigrationDbContextTables.MatterPacket) } }.Create(),
				new Frame<TaskEntryRelatedEntityPacket> { Original = new() { Id = "tr2", TaskEntry = { Id = "t2" }, RelatedTo = PolymorphicIds.From("m2", MigrationDbContextTables.MatterPacket) } }.Create(),
				new Frame<TaskEntryAssignedToEntityPacket> { Original = new() { Id = "ta1", TaskEntry = { Id = "t1" }, AssignedTo = { Id = "u1", Type = MigrationDbContextTables.UserPacket } } }.Create(),
				new Frame<TaskEntryAssignedToEntityPacket> { Original = new() { Id = "ta2", TaskEntry = { Id = "t2" }, AssignedTo = { Id = "u2", Type = MigrationDbContextTables.UserPacket } } }.Create(),
				new Frame<TimeActivityPacket> { Original = new() { Id = "ti1", Subject = "Drafting lease", Date = Day, Duration = TimeSpan.FromHours(1.5), HourlyRate = 200, Total = { Override = 300 }, IsBillable = true, Parent = PolymorphicIds.From("m1", MigrationDbContextTables.MatterPacket), User = { Id = "u1" } } }.Create(),
				new Frame<TimeActivityPacket> { Original = new() { Id = "ti2", Subject = "Reading will", Date = Day, Duration = TimeSpan.FromHours(0.5), HourlyRate = 100, Total = { Override = 50 }, IsBillable = true, Parent = PolymorphicIds.From("m2", MigrationDbContextTables.MatterPacket), User = { Id = "u2" } } }.Create(),
				new Frame<ExpenseActivityPacket> { Original = new() { Id = "x1", Subject = "Copies", Date = Day, Unit = { Count = 10, Rate = 1 }, Total = { Override = 10 }, IsBillable = true, Parent = PolymorphicIds.From("m1", MigrationDbContextTables.MatterPacket), User = { Id = "u1" } } }.Create(),
				new Frame<ExpenseActivityPacket> { Original = new() { Id = "x2", Subject = "Stamps", Date = Day, Unit = { Count = 3, Rate = 2 }, Total = { Override = 6 }, IsBillable = true, Parent = PolymorphicIds.From("m2", MigrationDbContextTables.MatterPacket), User = { Id = "u2" } } }.Create(),
				new Frame<FeeActivityPacket> { Original = new() { Id = "f1", Subject = "Flat fee", Date = Day, Total = { Override = 250 }, IsBillable = true, Parent = PolymorphicIds.From("m1", MigrationDbContextTables.MatterPacket), User = { Id = "u1" } } }.Create(),
				new Frame<FeeActivityPacket> { Original = new() { Id = "f2", Subject = "Review fee", Date = Day, Total = { Override = 150 }, IsBillable = true, Parent = PolymorphicIds.From("m2", MigrationDbContextTables.MatterPacket), User = { Id = "u2" } } }.Create(),
				new Frame<ArInvoicePacket> { Original = new() { Id = "i1", ReferenceCode = "INV-1" } }.Create(),
				new Frame<ArInvoicePacket> { Original = new() { Id = "i2", ReferenceCode = "INV-2" } }.Create(),
				new Frame<ArInvoiceRelatedEntityPacket> { Original = new() { Id = "ir1", ArInvoice = { Id = "i1" }, RelatedTo = PolymorphicIds.From("m1", MigrationDbContextTables.MatterPacket) } }.Create(),
				new Frame<ArInvoiceRelatedEntityPacket> { Original = new() { Id = "ir2", ArInvoice = { Id = "i2" }, RelatedTo = PolymorphicIds.From("m2", MigrationDbContextTables.MatterPacket) } }.Create());
			await Context.SaveChangesAsync();
		}
		// Fixes the ids by body text: users 11 and 12, contacts 21 to 23, matters 41 and 42, tasks
		// 51 and 52, e-mails 61 and 62; anything else counts up from 900. The nameless contact c3
		// is matched by the last name sent for it.
		foreach (var (Key, Id) in new[] { ("\"firstName\":\"Ann\"", 11), ("\"firstName\":\"Bob\"", 12), ("\"firstName\":\"Cy\"", 21), ("\"companyName\":\"Poe LLC\"", 22), ("\"lastName\":\"Unknown\"", 23),
			("Lease dispute", 41), ("Will review", 42), ("File lease", 51), ("Send will", 52), ("Hello Cy", 61), ("Will draft", 62) })
			Server.Ids[Key] = Id;
		// Two existing users whose participant links, 11 and 12, match the ids the users' POSTs
		// are given; only user 5 is marked current.
		Server.Replies["GET rest/users"] = """{"users":[{"id":"5","emailAddress":"ann@firm.test","isCurrent":"T","isActive":"T","hasAuthority":"T","links":{"participant":"11"}},{"id":"6","emailAddress":"bob@firm.test","isCurrent":"F","isActive":"T","hasAuthority":"T","links":{"participant":"12"}}]}""";
		// The practice areas match these action types by name: Family gives 31 and Estate gives
		// 32, as the matters' actionType links and the stored results show.
		Server.Replies["GET rest/actiontypes"] = """{"actiontypes":[{"id":"31","name":"Family","allowCloseWithOpenInvoice":"F","allowInlineCustomizing":"F","canCreate":"T"},{"id":"32","name":"Estate","allowCloseWithOpenInvoice":"F","allowInlineCustomizing":"F","canCreate":"T"}]}""";
		// Participant types by name: Client 7, Opposing_Party 8, Unspecified 9 and
		// Responsible_Lawyer 10. The participants' roles resolve to these, e.g. "Opposing Party"
		// to 8, and both the blank role and "Unspecified" to 9.
		Server.Replies["GET rest/participanttypes"] = "{\"participanttypes\":[" + string.Join(",", new[] { ("7", "Client"), ("8", "Opposing_Party"), ("9", "Unspecified"), ("10", "Responsible_Lawyer") }
			.Select(x => $$"""{"id":"{{x.Item1}}","name":"{{x.Item2}}","displayName":"{{x.Item2}}","description":"","isBaseParticipantType":"T","companyFlag":"F","taxNumberAlias":null}""")) + "]}";
		// FromTokenAsync builds the client on the local endpoint, so its own HTTP client talks to
		// the listener.
		var Client = await ApiClient.FromTokenAsync(new Application(), new ApiClientToken { Api_Endpoint = Server.Endpoint, OrgKey = "firm", Access_Token = "token-1" }, false);
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [Client!] },
			Data_Insert = new() { Enabled = true },
		});

		await EngineRun.RunAsync(Options, Store, new RunLog());

		// Each phase's requests (their order within a phase is free) with the ids they were given
		// and the links they name.
		var Made = Server.Made.Select(x => $"{x.Request} {x.Id} {Regex.Match(x.Body, "\"links\":\\{[^}]*\\}").Value.Replace("\"", "")}".Trim()).ToList();
		// (The ids the service counts up, from 900, for records nothing names are left out.)
		string[] Phase(int From, int Count) => [.. Made.Skip(From).Take(Count).Select(x => Regex.Replace(x, " 9[0-9][0-9]", "")).Order(StringComparer.Ordinal)];
		// 5 users and contacts, 4 matter requests, 12 items and 10 links add up to 31.
		Assert.Equal(31, Made.Count);
		// Users and contacts first (the nameless person under the stand-in last name).
		Assert.Equal(["POST participants 11", "POST participants 12", "POST participants 21", "POST participants 22", "POST participants 23"], Phase(0, 5));
		// Reads the name from each of the first five bodies; the body without a first or company
		// name gives an empty match and counts as "Unknown".
		Assert.Equal(["Ann", "Bob", "Cy", "Poe LLC", "Unknown"], Server.Made.Take(5).Select(x => Regex.Match(x.Body, "\"(firstName|companyName)\":\"([^\"]+)\"").Groups[2].Value is { Length: > 0 } Name ? Name : "Unknown").Order());
		// Id 21 is contact c1, so its work postal address goes out on the contact itself.
		Assert.Contains("\"physicalAddressLine1\":\"1 Main St\"", Server.Made.Single(x => x.Id == 21).Body);
		// Id 22 is contact c2, whose mobile number goes out as its sms field.
		Assert.Contains("\"sms\":\"555-0101\"", Server.Made.Single(x => x.Id == 22).Body);
		// Then the matters in their practice areas (an archived one active), each with its client.
		Assert.Equal(["POST actioncreate 41 links:{actionType:31}", "POST actioncreate 42 links:{actionType:32}",
			"POST actionparticipants links:{action:41,participant:21,participantType:7}", "POST actionparticipants links:{action:42,participant:22,participantType:7}"], Phase(5, 4));
		// m2 is archived in the store, yet every matter is created with status Active.
		Assert.All(Server.Made.Where(x => x.Request == "POST actioncreate"), x => Assert.Contains("\"status\":\"Active\"", x.Body));
		// Then what names the matters and contacts: notes, participants (by role: the blank one
		// unspecified, the responsible attorney as lawyer), e-mails and tasks (to the current user).
		Assert.Equal(["POST actionparticipants links:{action:41,participant:11,participantType:10}", "POST actionparticipants links:{action:41,participant:22,participantType:8}",
			"POST actionparticipants links:{action:42,participant:12,participantType:9}", "POST actionparticipants links:{action:42,participant:21,participantType:9}",
			"POST contactnotes links:{participant:21}", "POST contactnotes links:{participant:22}", "POST emails 61", "POST emails 62",
			"POST filenotes links:{action:41}", "POST filenotes links:{action:42}", "POST tasks 51 links:{assignee:5}", "POST tasks 52 links:{assignee:5}"],
			Phase(9, 12));
		// Last the links and the unbilled entries, by the ids the service gave.
		Assert.Equal(["POST disbursements links:{action:41,enteredByParticipant:11}", "POST disbursements links:{action:42,enteredByParticipant:12}",
			"POST emailassociations links:{action:41,email:61}", "POST emailassociations links:{action:42,email:62}",
			"POST timeentries links:{owner:11,action:41}", "POST timeentries links:{owner:12,action:42}",
			"PUT tasks 51 links:{action:41}", "PUT tasks 51 links:{assignee:5}", "PUT tasks 52 links:{action:42}", "PUT tasks 52 links:{assignee:6}"],
			Phase(21, 10));

		// The store keeps the ids given; invoices and fees are not sent ("not supported").
		using var Context2 = Store.Connect();
		// The result ids are the service's ids as text, e.g. c1 got 21 through its first-name key.
		Assert.Equal([("c1", "21"), ("c2", "22"), ("c3", "23")], (await Context2.DbSet<ContactPacket>().ToListAsync()).Select(x => (x.Id, x.Result.Id)).Order());
		Assert.Equal([("m1", "41"), ("m2", "42")], (await Context2.DbSet<MatterPacket>().ToListAsync()).Select(x => (x.Id, x.Result.Id)).Order());
		Assert.Equal([("u1", "11"), ("u2", "12")], (await Context2.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Result.Id)).Order());
		Assert.Equal([("pa1", "31"), ("pa2", "32")], (await Context2.DbSet<PracticeAreaPacket>().ToListAsync()).Select(x => (x.Id, x.Result.Id)).Order());
		// Invoices get an error description instead of a request; none of the 31 requests names
		// them.
		Assert.Equal(["i1", "i2"], (await Context2.DbSet<ArInvoicePacket>().ToListAsync()).Where(x => x.Error.Description.Contains("Invoice injection is not supported.")).Select(x => x.Id).Order());
		// Fees fail with an InvalidOperationException, whose full type name starts the
		// description.
		Assert.Equal(["f1", "f2"], (await Context2.DbSet<FeeActivityPacket>().ToListAsync()).Where(x => x.Error.Description.StartsWith($"{typeof(InvalidOperationException)}:")).Select(x => x.Id).Order());
	}
}
