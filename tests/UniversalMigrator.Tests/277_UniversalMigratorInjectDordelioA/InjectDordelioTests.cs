/*
 * Runs the injector with every include on against a local HttpListener that answers like the
 * service, then checks the requests it received and what each store record keeps. The constructor
 * binds a free loopback port and starts AnswerAsync in the background. That loop serves GETs from
 * Listings and logs every other request in Sent under a new id "~n", adding the answer to the
 * matching listing. The test seeds the store, runs the engine once under a decimal-comma culture
 * and reads every packet kind back. Each "~n" is turned into the store id that kept it, so the
 * assertions compare stable names.
 */
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity.Dordelio;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using DordelioOptions = UniversalMigrator.Inject.Dordelio.MigrationEngineOptions;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Inject.Dordelio;

/// <summary>
/// The Dordelio injector, every include on, through its engine's phases against a local site that
/// answers like the service. Many of the service's paths are texts that are not in this repository
/// (258's Constants give their own names, e.g. "MattersBasePathPracticeAreasUri"): the site answers
/// them under those names. The connectivity's field check (258, JsonFields) refuses the commands whose
/// keys are not in the model's field list: users, case statuses, calendar categories, contacts,
/// related contacts, cases, their client links, calendar entries and their links, task assignees,
/// expenses, folders and document uploads. So the store hands contacts, cases, two calendar entries
/// and two tasks as written already (the site's ids "site-…"), one of each being left to show the
/// refusal; the records that hang on them are then sent under those ids.
/// </summary>
public sealed class InjectDordelioTests : IDisposable
{
	/// <summary>
	/// One store serves the seeding, the engine run and the final reads, each through its own
	/// context from Connect; Dispose releases it after the listener is closed.
	/// </summary>
	private readonly TestStore Store = new();
	/// <summary>
	/// The local site. It starts in the constructor, and closing it in Dispose makes IsListening
	/// false, which ends the loop in AnswerAsync.
	/// </summary>
	private readonly HttpListener Listener = new();
	/// <summary>
	/// Holds "localhost:port" with no scheme, so the same text builds both the listener prefix and
	/// the shard's ApiHostName.
	/// </summary>
	private readonly string HostName;
	/// <summary>
	/// Every non-GET request in arrival order, with its parsed body and the id the site answered
	/// with. The count is taken before each add, so the entry at index i always holds id "~(i+1)".
	/// The ordering assertion relies on that to compare an id's number with the position of the
	/// request that names it.
	/// </summary>
	private readonly List<(string Method, string Path, JsonObject Body, string Id)> Sent = [];

	/// <summary>
	/// Starts the local site before any test code runs, so Connect can point a client at HostName.
	/// </summary>
	public InjectDordelioTests()
	{
		// Port 0 lets the system choose a free loopback port; the TcpListener is started through
		// With only so its LocalEndpoint carries that port number.
		var Port = new TcpListener(IPAddress.Loopback, 0).With(x => x.Start());
		HostName = $"localhost:{((IPEndPoint)Port.LocalEndpoint).Port}";
		// Stopped again so the HttpListener can bind the same port.
		Port.Stop();
		// HttpListener prefixes must end with a slash; this one catches every path on the host.
		Listener.Prefixes.Add($"http://{HostName}/");
		Listener.Start();
		// Runs the answer loop in the background for the test's lifetime; the task is not awaited.
		_ = Task.Run(AnswerAsync);
	}

	public void Dispose()
	{
		// The listener is closed first, so no answer is given after the store goes away.
		Listener.Close();
		Store.Dispose();
	}

	/// <summary>
	/// Every answered record carries this time as its creation, modification and user dates.
	/// </summary>
	private const string Day = "2024-01-02T00:00:00";

	/// <summary>
	/// A record as the site gives it back: every id member of the service's records under the id
	/// that the site makes, and the members that its records require.
	/// </summary>
	private static JsonObject Record(string Id, string Title) => new()
	{
		["userName"] = Id, ["attributes"] = new JsonArray(), ["userCreateDate"] = Day, ["userLastModifiedDate"] = Day, ["enabled"] = true, ["userStatus"] = "CONFIRMED",
		["caseTypeId"] = Id, ["caseStatusId"] = Id, ["categoryId"] = Id, ["customAttributeId"] = Id, ["customAttributeOptionId"] = Id, ["contactId"] = Id, ["caseId"] = Id,
		["noteId"] = Id, ["taskId"] = Id, ["resourceId"] = Id, ["eventId"] = Id, ["roleId"] = Id, ["staffId"] = Id, ["taskAssigneeId"] = Id, ["noteReplyId"] = Id,
		["contactConnectionId"] = Id, ["contactEmailId"] = Id, ["contactAddressId"] = Id, ["contactNumberId"] = Id, ["contactWebAddressId"] = Id, ["attendeeId"] = Id,
		["customAttributeValueId"] = Id, ["caseExpenseId"] = Id,
		["title"] = Title, ["description"] = "", ["category"] = "Open", ["position"] = 1, ["status"] = "", ["parentId"] = "", ["parentType"] = "",
		["dateCreated"] = Day, ["dateModified"] = Day,
	};

	/// <summary>
	/// What the site has before the run, by the end of the path that lists it: its users (one
	/// known by e-mail, one by user name), practice areas, case statuses (with the default ones of
	/// open and closed cases), calendar categories, custom fields and user roles.
	/// </summary>
	private readonly Dictionary<string, JsonObject[]> Listings = new()
	{
		["UsersUri"] = [Record("ann.site", "").With(x => x["attributes"] = new JsonArray(new JsonObject { ["name"] = "Email", ["value"] = "ann@firm.test" })), Record("bo.firm.test", "")],
		["PracticeAreasUri"] = [Record("site-family", "Family")],
		["MatterStageUri"] = [Record("site-intake", "Intake"), Record("site-trial", "Trial"), Record("site-open", "Open"), Record("site-closed", "Closed")],
		["/entry/categories"] = [Record("site-court", "Court"), Record("site-meeting", "Meeting")],
		["/definitions"] = [Record("site-referral", "").With(x => { x["attributeLabel"] = "Referral"; x["attributeResource"] = "Contact"; x["attributeType"] = "TextLine"; })],
		["UserRolesUri"] = [Record("site-attorney", "Attorney")],
	};

	/// <summary>
	/// Answers from the listings; a posted record gets the next id ("~1", "~2" …) and joins the
	/// listing of its path, under the first text that it sends.
	/// </summary>
	private async Task AnswerAsync()
	{
		// Handles one request at a time: the next context is awaited only after the previous
		// response is closed.
		while (Listener.IsListening)
		{
			var Context = await Listener.GetContextAsync();
			var Request = Context.Request;
			// The body is read whole; for a GET it is empty and never parsed.
			var Body = new StreamReader(Request.InputStream).ReadToEnd();
			// Only the path is used for routing; the query string plays no part.
			var Path = Request.Url!.AbsolutePath;
			// The listing is the first key the path ends with, so "/AccessBasePathUserRolesUri"
			// falls to "UserRolesUri" and a posted role joins the roles. It is null when no key
			// matches: a GET then answers an empty array, and a posted record joins no listing.
			var Listing = Listings.Keys.FirstOrDefault(Path.EndsWith);
			JsonNode Data;
			// Ids are drawn from Sent's count and listings are replaced only inside this lock, so
			// an id and its answered record stay paired.
			lock (Sent)
			{
				// The current-user path always answers with a copy of the first user of UsersUri,
				// whatever the method.
				if (Path.EndsWith("/CurrentUserUri"))
					Data = Listings["UsersUri"][0].DeepClone();
				else if (Request.HttpMethod == "GET")
					Data = new JsonArray([.. Listings.GetValueOrDefault(Listing ?? "", []).Select(x => x.DeepClone())]);
				else
				{
					// Any method other than GET is treated as a write whose body is a JSON object.
					var Sending = JsonNode.Parse(Body)!.AsObject();
					// Ids count from one: the third write is answered with "~3".
					var Id = $"~{Sent.Count + 1}";
					Sent.Add((Request.HttpMethod, Path, Sending, Id));
					// The answered record is titled by the first member whose value is a plain
					// JSON value: its text if that value is a string, else empty. For
					// {"Client_TitleField_Name":"Paralegal"} the title is "Paralegal"; a body
					// whose first plain value is a number, or that has none, gives an empty title.
					Data = Record(Id, Sending.Select(x => x.Value).OfType<JsonValue>().Select(x => x.TryGetValue<string>(out var Text) ? Text : null).FirstOrDefault() ?? "");
					// Appending to the listing lets a later GET of that path list the new record
					// beside the site's own.
					if (Listing is not null)
						Listings[Listing] = [.. Listings[Listing], Data.AsObject()];
				}
			}
			// Every answer is wrapped as {"data": …}: an array for listings and an object
			// otherwise.
			await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(new JsonObject { ["data"] = Data }.ToJsonString()));
			// Closing the response sends it and frees the context before the next request is
			// awaited.
			Context.Response.Close();
		}
	}

	/// <summary>
	/// A client on the local site, made the way the access-token sign-in makes one once the service
	/// accepts the token.
	/// </summary>
	private ApiClient Connect()
	{
		// The shard points at the listener's host; PlainHttp turns the client's https requests
		// into http ones.
		var Shard = new Shard { Name = "local", ApiHostName = $"{HostName}/" };
		// The token's expiry is the largest DateTimeOffset, later than any moment of the run.
		var Token = new ApiClientToken { AccessToken = "token-1", UserId = "u1", FirmId = "f1", DeviceId = "d1", RefreshToken = "r1", Expires_At = DateTimeOffset.MaxValue };
		// The client's sender sends through PlainHttp over a new SocketsHttpHandler, made into a
		// sender by SendUsingHttpClient.
		var Sender = new HttpClient(new PlainHttp()).SendUsingHttpClient();
		// FromSessionToken is non-public and static, so it is found and called by reflection. If
		// it is not found, GetMethod gives null and the null-forgiving call throws a
		// NullReferenceException here.
		return (ApiClient)typeof(ApiClient).GetMethod("FromSessionToken", BindingFlags.Static | BindingFlags.NonPublic)!.Invoke(null, [Shard, Token, Sender])!;
	}

	/// <summary>
	/// The client addresses its shard over https only: this sends its requests to the local site over
	/// plain http.
	/// </summary>
	private sealed class PlainHttp() : DelegatingHandler(new SocketsHttpHandler())
	{
		protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			// UriBuilder keeps the host, port, path and query and changes only the scheme, so the
			// request reaches the listener's http prefix.
			Request.RequestUri = new UriBuilder(Request.RequestUri!) { Scheme = Uri.UriSchemeHttp }.Uri;
			return base.SendAsync(Request, Token);
		}
	}

	/// <summary>
	/// Wraps a packet as a frame's Original and returns what Create makes of it; every seed row is
	/// built this way.
	/// </summary>
	private static Frame<TPacket> Row<TPacket>(TPacket Packet) where TPacket : Packet, new() => new Frame<TPacket> { Original = Packet }.Create();

	/// <summary>
	/// A record that the store holds as written already, under the site's id: a stand-in for one that
	/// the field check refuses, so that what hangs on it is sent.
	/// </summary>
	private static Frame<TPacket> Written<TPacket>(TPacket Packet, string Id) where TPacket : Packet, new() => Row(Packet).With(x => x.Result.Id = Id);

	/// <summary>
	/// These pair a store id with its table as a PolymorphicId, the form that Parent, RelatedTo and
	/// AssignedTo take. The id need not exist in the store, as the address linked to "c9" shows.
	/// </summary>
	private static PolymorphicId Contact(string Id) => PolymorphicIds.From(Id, MigrationDbContextTables.ContactPacket);

	private static PolymorphicId Matter(string Id) => PolymorphicIds.From(Id, MigrationDbContextTables.MatterPacket);

	private static PolymorphicId User(string Id) => PolymorphicIds.From(Id, MigrationDbContextTables.UserPacket);

	/// <summary>
	/// Reads one packet kind ordered by Id in the query, which fixes the order of that kind's part
	/// in the final list of results.
	/// </summary>
	private static async Task<List<Frame>> Read<TPacket>(MigrationDbContext Context) where TPacket : Packet, new()
		=> [.. await Context.DbSet<TPacket>().OrderBy(x => x.Id).ToListAsync()];

	[Fact]
	public async Task Inject_EveryKind_WritesEachRecordWithTheIdsTheSiteGave()
	{
		// A fixed UTC instant for notes, tasks, expenses and calendar entries; the notes'
		// DateCreated comes out as "2024-03-01T09:00:00.0000000".
		var At = new DateTimeOffset(2024, 3, 1, 9, 0, 0, TimeSpan.Zero);
		using (var Context = Store.Connect())
		{
			// Creates the store's schema before the first rows are added.
			await Context.EnsureCreatedAsync();
			// Seeds every kind the injector writes. Some lookup values match what the site lists
			// by name and others do not. Three contacts, two cases, two calendar entries and two
			// tasks enter through Written under "site-" ids, and the addresses, notes, values and
			// links that hang on them name those records by store id.
			Context.AddRange(
				Row(new UserPacket { Id = "u1", Email = "ann@firm.test", FirstName = "Ann", LastName = "Lee" }),
				Row(new UserPacket { Id = "u2", Email = "bo@firm.test", FirstName = "Bo", LastName = "Ray" }),
				Row(new UserPacket { Id = "u3", Email = "cy@firm.test", FirstName = "Cy", LastName = "Ng" }),
				Row(new PracticeAreaPacket { Id = "pa1", Subject = "Family" }),
				Row(new PracticeAreaPacket { Id = "pa2", Subject = "Probate" }),
				Row(new MatterStagePacket { Id = "st1", Subject = "Intake" }),
				Row(new MatterStagePacket { Id = "st2", Subject = "Trial" }),
				Row(new MatterStagePacket { Id = "st3", Subject = "Appeal" }),
				Row(new CalendarEntryCategoryPacket { Id = "cc1", Subject = "Court" }),
				Row(new CalendarEntryCategoryPacket { Id = "cc2", Subject = "Meeting" }),
				Row(new CalendarEntryCategoryPacket { Id = "cc3", Subject = "Deadline" }),
				Row(new CustomFieldDefinitionPacket { Id = "f1", Subject = "Referral", Kind = CustomFieldDefinitionPacketKind.TextLine, Parent = { Type = MigrationDbContextTables.ContactPacket } }),
				Row(new CustomFieldDefinitionPacket { Id = "f2", Subject = "Judge", Kind = CustomFieldDefinitionPacketKind.TextLine, Parent = { Type = MigrationDbContextTables.MatterPacket } }),
				Row(new CustomFieldDefinitionPacket { Id = "f3", Subject = "Source", Kind = MigrationDbContextTables.CustomFieldPresetPacket, Parent = { Type = MigrationDbContextTables.ContactPacket } }),
				Row(new CustomFieldDefinitionPacket { Id = "f4", Subject = "Fee", Kind = CustomFieldDefinitionPacketKind.Number, Parent = { Type = MigrationDbContextTables.MatterPacket } }),
				Row(new CustomFieldPresetPacket { Id = "o1", Subject = "Web", CustomFieldDefinition = { Id = "f3" } }),
				Row(new CustomFieldPresetPacket { Id = "o2", Subject = "Print", CustomFieldDefinition = { Id = "f3" } }),
				Written(new ContactPacket { Id = "c1", Kind = ContactPacketKind.Person, FirstName = "Cy", LastName = "Dow" }, "site-c1"),
				Written(new ContactPacket { Id = "c2", Kind = ContactPacketKind.Organization, FullName = "Dow Ltd" }, "site-c2"),
				Written(new ContactPacket { Id = "c3", Kind = ContactPacketKind.Person, FirstName = "Di", LastName = "Roe" }, "site-c3"),
				Row(new ContactPacket { Id = "c4", Kind = ContactPacketKind.Person, FirstName = "Eve", LastName = "Fox" }),
				Row(new ContactRelatedEntityPacket { Id = "r1", Parent = { Id = "c2", Type = MigrationDbContextTables.ContactPacket, Kind = ContactRelatedEntityPacketKind.Employer }, Child = { Id = "c1", Type = MigrationDbContextTables.ContactPacket, Kind = ContactRelatedEntityPacketKind.Employee } }),
				Row(new ContactRelatedEntityPacket { Id = "r2", Parent = { Id = "c2", Type = MigrationDbContextTables.ContactPacket, Kind = ContactRelatedEntityPacketKind.Employer }, Child = { Id = "c3", Type = MigrationDbContextTables.ContactPacket, Kind = ContactRelatedEntityPacketKind.Employee } }),
				Row(new EmailAddressPacket { Id = "e1", Value = "cy@dow.test", Location = AddressPacketLocation.Home, Parent = Contact("c1") }),
				Row(new EmailAddressPacket { Id = "e2", Value = "info@dow.test", Location = AddressPacketLocation.Work, Parent = Contact("c2") }),
				// A link to a contact that the store has not: this address alone fails.
				Row(new EmailAddressPacket { Id = "e3", Value = "nobody@dow.test", Parent = Contact("c9") }),
				Row(new PhoneAddressPacket { Id = "t1", PhoneNumber = "555-0101", Location = AddressPacketLocation.Mobile, Parent = Contact("c1") }),
				Row(new PhoneAddressPacket { Id = "t2", PhoneNumber = "555-0102", Kind = PhoneAddressPacketKind.Fax, Parent = Contact("c2") }),
				Row(new PostalAddressPacket { Id = "a1", Street1 = "1 Main St", City = "Perth", PostalCode = "6000", Location = AddressPacketLocation.Home, Parent = Contact("c1") }),
				Row(new PostalAddressPacket { Id = "a2", Street1 = "9 High St", City = "Perth", PostalCode = "6001", Location = AddressPacketLocation.Work, Parent = Contact("c2") }),
				Row(new WebAddressPacket { Id = "w1", Value = "cy.test", Parent = Contact("c1") }),
				Row(new WebAddressPacket { Id = "w2", Value = "dow.test", Location = AddressPacketLocation.Work, Parent = Contact("c2") }),
				Row(new SocialAddressPacket { Id = "s1", Alias = "cydow", Platform = "Skype", Parent = Contact("c1") }),
				Row(new SocialAddressPacket { Id = "s2", Alias = "dowltd", Parent = Contact("c2") }),
				Row(new CustomFieldValuePacket { Id = "v1", Value = "Web", CustomFieldDefinition = { Id = "f1" }, Parent = Contact("c1") }),
				Row(new CustomFieldValuePacket { Id = "v2", Value = "o2", CustomFieldDefinition = { Id = "f3" }, Parent = Contact("c2") }),
				Written(new MatterPacket { Id = "m1", Subject = "Lease", Status = PacketStatus.Active, ClientContact = { Id = "c1" }, PracticeArea = { Id = "pa1" }, MatterStage = { Id = "st1" } }, "site-m1"),
				Written(new MatterPacket { Id = "m2", Subject = "Estate", Status = PacketStatus.Closed, ClientContact = { Id = "c2" }, PracticeArea = { Id = "pa2" } }, "site-m2"),
				Row(new MatterPacket { Id = "m3", Subject = "Will", Status = PacketStatus.Closed, ClientContact = { Id = "c3" }, PracticeArea = { Id = "pa2" } }),
				Row(new CustomFieldValuePacket { Id = "v3", Value = "Hale", CustomFieldDefinition = { Id = "f2" }, Parent = Matter("m1") }),
				Row(new CustomFieldValuePacket { Id = "v4", Value = "Moss", CustomFieldDefinition = { Id = "f2" }, Parent = Matter("m2") }),
				Row(new CustomFieldValuePacket { Id = "v5", Value = "12.5", CustomFieldDefinition = { Id = "f4" }, Parent = Matter("m1") }),
				Row(new MatterParticipatingEntityPacket { Id = "mc1", Matter = { Id = "m1" }, Participant = { Id = "c3", Type = MigrationDbContextTables.ContactPacket, Role = "Witness" } }),
				Row(new MatterParticipatingEntityPacket { Id = "mc2", Matter = { Id = "m2" }, Participant = { Id = "c1", Type = MigrationDbContextTables.ContactPacket, Role = "Executor" } }),
				Row(new MatterParticipatingEntityPacket { Id = "mu1", Matter = { Id = "m1" }, Participant = { Id = "u1", Type = MigrationDbContextTables.UserPacket, Role = "Attorney" } }),
				Row(new MatterParticipatingEntityPacket { Id = "mu2", Matter = { Id = "m2" }, Participant = { Id = "u2", Type = MigrationDbContextTables.UserPacket, Role = "Paralegal" } }),
				Row(new NotePacket { Id = "n1", Subject = "Called", Description = "Left a message".FromText(), Date = At, Parent = Contact("c1") }),
				Row(new NotePacket { Id = "n2", Subject = "Met", Description = "Signed".FromText(), Date = At, Parent = Contact("c2") }),
				Row(new NotePacket { Id = "n3", Subject = "Filed", Description = "Lodged".FromText(), Date = At, Parent = Matter("m1") }),
				Row(new NotePacket { Id = "n4", Subject = "Closed", Description = "Done".FromText(), Date = At, Parent = Matter("m2") }),
				Row(new NotePacket { Id = "n5", Subject = "Seen", Parent = PolymorphicIds.From("n3", MigrationDbContextTables.NotePacket) }),
				Row(new NotePacket { Id = "n6", Subject = "Agreed", Parent = PolymorphicIds.From("n4", MigrationDbContextTables.NotePacket) }),
				Written(new TaskEntryPacket { Id = "k1", Subject = "File lease", Due = { At = At } }, "site-k1"),
				Written(new TaskEntryPacket { Id = "k2", Subject = "Close estate", Stage = TaskEntryPacketStage.Completed, Due = { At = At } }, "site-k2"),
				Row(new TaskEntryPacket { Id = "k3", Subject = "Sign will", Due = { At = At } }),
				Row(new TaskEntryRelatedEntityPacket { Id = "km3", TaskEntry = { Id = "k3" }, RelatedTo = Matter("m2") }),
				Row(new TaskEntryRelatedEntityPacket { Id = "km1", TaskEntry = { Id = "k1" }, RelatedTo = Matter("m1") }),
				Row(new TaskEntryRelatedEntityPacket { Id = "km2", TaskEntry = { Id = "k2" }, RelatedTo = Matter("m2") }),
				Row(new TaskEntryAssignedToEntityPacket { Id = "ku1", TaskEntry = { Id = "k1" }, AssignedTo = User("u1") }),
				Row(new TaskEntryAssignedToEntityPacket { Id = "ku2", TaskEntry = { Id = "k2" }, AssignedTo = User("u2") }),
				Written(new CalendarEntryPacket { Id = "ce1", Subject = "Hearing", Date = { From = At, Till = At.AddHours(1) }, Location = "Court 3" }, "site-ce1"),
				Written(new CalendarEntryPacket { Id = "ce2", Subject = "Meeting", Date = { From = At.AddDays(1), Till = At.AddDays(1).AddHours(1) } }, "site-ce2"),
				Row(new CalendarEntryPacket { Id = "ce3", Subject = "Mention", Date = { From = At.AddDays(2), Till = At.AddDays(2).AddHours(1) } }),
				Row(new CalendarEntryRelatedEntityPacket { Id = "cm3", CalendarEntry = { Id = "ce3" }, RelatedTo = Matter("m1") }),
				Row(new CalendarEntryRelatedEntityPacket { Id = "cm1", CalendarEntry = { Id = "ce1" }, RelatedTo = Matter("m1") }),
				Row(new CalendarEntryRelatedEntityPacket { Id = "cm2", CalendarEntry = { Id = "ce2" }, RelatedTo = Matter("m2") }),
				Row(new CalendarEntryCategoryParticipatingEntityPacket { Id = "ck1", CalendarEntryCategory = { Id = "cc1" }, Participant = { Id = "ce1", Type = MigrationDbContextTables.CalendarEntryPacket } }),
				Row(new CalendarEntryCategoryParticipatingEntityPacket { Id = "ck2", CalendarEntryCategory = { Id = "cc2" }, Participant = { Id = "ce2", Type = MigrationDbContextTables.CalendarEntryPacket } }),
				Row(new CalendarEntryParticipatingEntityPacket { Id = "cp1", CalendarEntry = { Id = "ce1" }, Participant = { Id = "c1", Type = MigrationDbContextTables.ContactPacket } }),
				Row(new CalendarEntryParticipatingEntityPacket { Id = "cp2", CalendarEntry = { Id = "ce2" }, Participant = { Id = "c3", Type = MigrationDbContextTables.ContactPacket } }),
				Row(new CalendarEntryParticipatingEntityPacket { Id = "cu1", CalendarEntry = { Id = "ce1" }, Participant = { Id = "u1", Type = MigrationDbContextTables.UserPacket } }),
				Row(new CalendarEntryParticipatingEntityPacket { Id = "cu2", CalendarEntry = { Id = "ce2" }, Participant = { Id = "u2", Type = MigrationDbContextTables.UserPacket } }),
				Row(new ExpenseActivityPacket { Id = "ea1", Subject = "Stamps", Total = { Override = 12m }, Date = At, User = { Id = "u1" }, Parent = Matter("m1") }),
				Row(new ExpenseActivityPacket { Id = "ea2", Subject = "Copies", Total = { Override = 3m }, Date = At, User = { Id = "u2" }, Parent = Matter("m2") }),
				Row(new DocumentFolderPacket { Id = "fo1", Parent = Matter("m1"), Folder = { RelativePath = "/Pleadings/" } }),
				Row(new DocumentFolderPacket { Id = "fo2", Parent = Matter("m2"), Folder = { RelativePath = "/Wills/Drafts/" } }),
				Row(new DocumentFilePacket { Id = "df1", Parent = Matter("m1"), Folder = { RelativePath = "/Pleadings/" }, File = { Name = "lease", Extension = "txt" } }),
				Row(new DocumentFilePacket { Id = "df2", Parent = Matter("m2"), Folder = { RelativePath = "/" }, File = { Name = "will", Extension = "txt" } }),
				Row(new DocumentFileVersionPacket { Id = "dv1", DocumentFile = { Id = "df1" }, Content = { FromText = "the lease" } }),
				Row(new DocumentFileVersionPacket { Id = "dv2", DocumentFile = { Id = "df2" }, Content = { FromText = "the will" } }));
			// Saved in one call, so the engine sees the whole seed.
			await Context.SaveChangesAsync();
		}

		// On a machine whose culture writes numbers with a decimal comma.
		var Culture = System.Globalization.CultureInfo.CurrentCulture;
		// With de-DE current, a number formatted by culture would read "12,5"; the request for
		// value v5 is expected to carry "12.5".
		System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.GetCultureInfo("de-DE");
		// The finally restores the previous culture even when the run throws, so later code on
		// this thread does not inherit it.
		try
		{
			// EveryInclude turns on the engine's includes; only the API client list, with the
			// single client from Connect, and insertion are set here.
			await EngineRun.RunAsync(EngineRun.EveryInclude(new DordelioOptions
			{
				Authorization_ApiClients = new() { Enabled = true, Value = [Connect()] },
				Data_Insert = new() { Enabled = true },
			}), Store, new RunLog());
		}
		finally { System.Globalization.CultureInfo.CurrentCulture = Culture; }

		// A fresh context, so the checks read what the run saved rather than entities the seeding
		// context tracked.
		using var Check = Store.Connect();
		// The kinds are listed in the same order as the expected results of the last assertion,
		// each kind sorted by Id.
		List<Frame> Records = [
			.. await Read<UserPacket>(Check), .. await Read<PracticeAreaPacket>(Check), .. await Read<MatterStagePacket>(Check),
			.. await Read<CalendarEntryCategoryPacket>(Check), .. await Read<CustomFieldDefinitionPacket>(Check), .. await Read<CustomFieldPresetPacket>(Check),
			.. await Read<ContactPacket>(Check), .. await Read<EmailAddressPacket>(Check), .. await Read<PhoneAddressPacket>(Check),
			.. await Read<PostalAddressPacket>(Check), .. await Read<WebAddressPacket>(Check), .. await Read<SocialAddressPacket>(Check),
			.. await Read<ContactRelatedEntityPacket>(Check), .. await Read<CustomFieldValuePacket>(Check), .. await Read<MatterPacket>(Check),
			.. await Read<MatterParticipatingEntityPacket>(Check), .. await Read<NotePacket>(Check), .. await Read<TaskEntryPacket>(Check),
			.. await Read<TaskEntryAssignedToEntityPacket>(Check), .. await Read<CalendarEntryPacket>(Check), .. await Read<CalendarEntryCategoryParticipatingEntityPacket>(Check),
			.. await Read<CalendarEntryParticipatingEntityPacket>(Check), .. await Read<ExpenseActivityPacket>(Check), .. await Read<DocumentFolderPacket>(Check),
			.. await Read<DocumentFilePacket>(Check), .. await Read<DocumentFileVersionPacket>(Check)];

		// The site's ids by the store's records that hold them (a custom field's by its field id);
		// an id that no record holds (a user role) by the first text that made it.
		var Names = Records.Select(x => (x.Id, Result: x.Result.Id.StartsWith('{') ? $"{JsonNode.Parse(x.Result.Id)!["CustomField_Id"]}" : x.Result.Id))
			.Where(x => x.Result.StartsWith('~')).ToDictionary(x => x.Result, x => x.Id);
		// Names already holds the ids that records kept, a custom field's taken from the
		// "CustomField_Id" member of its JSON result. A write that no record kept, such as the
		// posted user role, is named by its body's first plain value in brackets, e.g.
		// "(Paralegal)". TryAdd leaves record names in place, and First throws on a body with no
		// plain value.
		foreach (var Request in Sent)
			Names.TryAdd(Request.Id, $"({Request.Body.Select(x => x.Value).OfType<JsonValue>().First()})");
		// Replaces every "~n" in a text by its name. An id absent from Names throws
		// KeyNotFoundException, so every id that a request names must be one the site answered.
		string Named(string Text) => Regex.Replace(Text, "~[0-9]+", x => Names[x.Value]);

		// Each request names only ids that the site gave before it.
		Assert.Empty(Sent.Where((x, i) => Regex.Matches($"{x.Path} {x.Body.ToJsonString()}", "~[0-9]+").Any(y => int.Parse(y.Value[1..]) > i)));
		// Every request, with the record that keeps the id the site gave. Not sent: what the
		// site has (users found by e-mail and by user name, a practice area, case statuses,
		// calendar categories and a custom field found by name; an existing user role).
		Assert.Equal([
			"""POST /AccessBasePathCasesUrisite-m1AccessUri {"username":"ann.site","userRoleId":"site-attorney"} => mu1""",
			"""POST /AccessBasePathCasesUrisite-m2AccessUri {"username":"bo.firm.test","userRoleId":"(Paralegal)"} => mu2""",
			"""POST /AccessBasePathUserRolesUri {"Client_TitleField_Name":"Paralegal"} => (Paralegal)""",
			"""POST /ConversationsBasePathContactsUrisite-c1NoteUri {"DateCreated":"2024-03-01T09:00:00.0000000","message":"Called\nLeft a message","parentType":"Contact"} => n1""",
			"""POST /ConversationsBasePathContactsUrisite-c2NoteUri {"DateCreated":"2024-03-01T09:00:00.0000000","message":"Met\nSigned","parentType":"Contact"} => n2""",
			"""POST /ConversationsBasePathContactsUrisite-m1NoteUri {"DateCreated":"2024-03-01T09:00:00.0000000","message":"Filed\nLodged","parentType":"Matter"} => n3""",
			"""POST /ConversationsBasePathContactsUrisite-m2NoteUri {"DateCreated":"2024-03-01T09:00:00.0000000","message":"Closed\nDone","parentType":"Matter"} => n4""",
			"""POST /ConversationsBasePathNotesUrin3ConversationMessagesUri {"Message":"Seen"} => n5""",
			"""POST /ConversationsBasePathNotesUrin4ConversationMessagesUri {"Message":"Agreed"} => n6""",
			"""POST /MattersBasePathPracticeAreasUri {"Title":"Probate"} => pa2""",
			"""POST /TasksBasePathContactsUrisite-m2TasksUri {"Dordelio_ParentTypeField_Name":"Matter","Client_TitleField_Name":"Sign will","Client_DescriptionField_Name":"","Client_StatusField_Name":"Completed"} => k3""",
			"""POST /contact/contact/site-c1/email_addresses {"Value":"cy@dow.test","Label":"Residence"} => e1""",
			"""POST /contact/contact/site-c1/phone_numbers {"Number":"555-0101","Extension":"","Label":"Mobile_Cell Tollfree","Type":"phone_number"} => t1""",
			"""POST /contact/contact/site-c1/postal_addresses {"Label":"Residence","StreetAddress":"1 Main St","City":"Perth","State":"","ZipCode":"6000","Country":""} => a1""",
			"""POST /contact/contact/site-c1/web_addresses {"value":"cy.test","label":"WorkAddress"} => w1""",
			"""POST /contact/contact/site-c1/web_addresses {"value":"cydow","label":"WorkAddress Skype"} => s1""",
			"""POST /contact/contact/site-c2/email_addresses {"Value":"info@dow.test","Label":"WorkAddress"} => e2""",
			"""POST /contact/contact/site-c2/phone_numbers {"Number":"555-0102","Extension":"","Label":"WorkAddress FaxKindPhysical","Type":"fax_number"} => t2""",
			"""POST /contact/contact/site-c2/postal_addresses {"Label":"WorkAddress","StreetAddress":"9 High St","City":"Perth","State":"","ZipCode":"6001","Country":""} => a2""",
			"""POST /contact/contact/site-c2/web_addresses {"value":"dow.test","label":"WorkAddress"} => w2""",
			"""POST /contact/contact/site-c2/web_addresses {"value":"dowltd","label":"WorkAddress"} => s2""",
			"""POST /field/definition/f3/preset {"CustomFieldPreset":"Print"} => o2""",
			"""POST /field/definition/f3/preset {"CustomFieldPreset":"Web"} => o1""",
			"""POST /field/definitions {"subject":"Fee","parentType":"Matter","fieldType":"Number"} => f4""",
			"""POST /field/definitions {"subject":"Judge","parentType":"Matter","fieldType":"TextLine"} => f2""",
			"""POST /field/definitions {"subject":"Source","parentType":"Contact","fieldType":"Picklist"} => f3""",
			"""POST /field/site-c1/value {"CustomFieldValue":"site-referral","value":"Web"} => v1""",
			"""POST /field/site-c2/value {"CustomFieldValue":"f3","value":"o2"} => v2""",
			"""POST /field/site-m1/value {"CustomFieldValue":"f2","value":"Hale"} => v3""",
			"""POST /field/site-m1/value {"CustomFieldValue":"f4","value":"12.5"} => v5""",
			"""POST /field/site-m2/value {"CustomFieldValue":"f2","value":"Moss"} => v4"""],
			Sent.Select(x => Named($"{x.Method} {x.Path} {x.Body.ToJsonString(Plain)} => {x.Id}")).Order(StringComparer.Ordinal));
		// What each record keeps: the id of what the site had, "sent" (the request above), or the
		// start of its error; the documents keep nothing, their uploads being refused.
		Assert.Equal([
			"u1 ann.site", "u2 bo.firm.test", "u3 Key 'Dordelio_Users_Name_Field_Name'", "pa1 site-family", "pa2 sent", "st1 site-intake", "st2 site-trial", "st3 Key 'title'",
			"cc1 site-court", "cc2 site-meeting", "cc3 Key 'TitlePersistentData'", "f1 site-referral", "f2 sent", "f3 sent", "f4 sent", "o1 sent", "o2 sent",
			"c1 site-c1", "c2 site-c2", "c3 site-c3", "c4 Key 'ContactType' was 'Person'",
			"e1 sent", "e2 sent", "e3 No final c9 has been assigned to column Final_Parent_Id", "t1 sent", "t2 sent", "a1 sent", "a2 sent", "w1 sent", "w2 sent", "s1 sent", "s2 sent",
			"r1 Key 'PrimaryContactRelationship'", "r2 Key 'PrimaryContactRelationship'", "v1 sent", "v2 sent", "v3 sent", "v4 sent", "v5 sent", "m1 site-m1", "m2 site-m2", "m3 Key 'CaseTypeId'",
			"mc1 Key 'caseId'", "mc2 Key 'caseId'", "mu1 sent", "mu2 sent", "n1 sent", "n2 sent", "n3 sent", "n4 sent", "n5 sent", "n6 sent",
			"k1 site-k1", "k2 site-k2", "k3 sent", "ku1 Key 'UserAssigned'", "ku2 Key 'UserAssigned'",
			"ce1 site-ce1", "ce2 site-ce2", "ce3 Key 'TitlePersistentData'", "ck1 Key 'CategoryIdPersistentData'", "ck2 Key 'CategoryIdPersistentData'",
			"cp1 Key 'AttendeeTypePersistentData'", "cp2 Key 'AttendeeTypePersistentData'", "cu1 Key 'AttendeeTypePersistentData'", "cu2 Key 'AttendeeTypePersistentData'",
			"ea1 Key 'ExpenseActivity_Description'", "ea2 Key 'ExpenseActivity_Description'", "fo1 Key 'Name'", "fo2 Key 'Name'", "df1 ", "df2 ", "dv1 Key 'Name'", "dv2 Key 'Name'"],
			Records.Select(x => $"{x.Id} {(x.Error.Subject.IsNotBlank() ? x.Error.Subject.Split('\n')[0].Split(" but must")[0].Split(" must be one of")[0] : x.Result.Id.StartsWith('{') ? Names.ContainsValue(x.Id) ? "sent" : $"{JsonNode.Parse(x.Result.Id)!["CustomField_Id"]}" : x.Result.Id.StartsWith('~') ? "sent" : x.Result.Id)}"));
	}

	/// <summary>
	/// The relaxed encoder leaves characters such as '&lt;', '&amp;' and non-ASCII letters
	/// unescaped, so the expected request texts show sent values as written. Control characters
	/// such as the newline in note messages are still escaped as \n.
	/// </summary>
	private static readonly JsonSerializerOptions Plain = new() { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
}
