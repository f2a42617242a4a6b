using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity.LeanLaw;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Extract.LeanLaw;

namespace UniversalMigrator.Tests.Extract.LeanLaw;

/// <summary>
/// The LeanLaw extractor, every include on, against a local site that answers like the service: a
/// client signed in with a session token finds its user, and the engine's agents read the users,
/// practice areas, contacts, matters, snippets, fee templates, time, expense and fee entries and
/// invoices into the store. The service's own paths (107 <c>Quotes</c>: the user, matter, practice
/// area, snippet, template, time and invoice lists) are texts not in this repository; the site
/// answers them under the names that the path table gives them here, in place of the hidden paths.
/// </summary>
public sealed class ExtractLeanLawTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly HttpListener Listener = new();
	private readonly string HostName;

	public ExtractLeanLawTests()
	{
		var Port = new TcpListener(IPAddress.Loopback, 0).With(x => x.Start());
		HostName = $"localhost:{((IPEndPoint)Port.LocalEndpoint).Port}";
		Port.Stop();
		Listener.Prefixes.Add($"http://{HostName}/");
		Listener.Start();
		_ = Task.Run(ListenAsync);
	}

	public void Dispose()
	{
		Listener.Close();
		Store.Dispose();
	}

	/// <summary>
	/// The client always speaks https; the test's client hands its requests to the local site as
	/// plain http.
	/// </summary>
	private sealed class PlainHttp() : DelegatingHandler(new SocketsHttpHandler())
	{
		protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			Request.RequestUri = new UriBuilder(Request.RequestUri!) { Scheme = Uri.UriSchemeHttp }.Uri;
			return base.SendAsync(Request, Token);
		}
	}

	/// <summary>
	/// The invoice state's other fields, each of which the state's JSON must carry.
	/// </summary>
	private const string State = "\"Emailed\":false,\"Printed\":false,\"Closed\":false,\"Review\":false,\"Approved\":false,\"Open\":true,\"Overdue\":false,\"State\":\"open\"";

	/// <summary>
	/// Each listing by its path; a paged listing gives its items on its first page (page or skip 0)
	/// and none after. The contact "c2" is listed both as orphaned and not (the harmless mistake:
	/// the contact list keeps it once).
	/// </summary>
	private static readonly Dictionary<string, string> Site = new()
	{
		["Me"] = """{"Id":"u1"}""",
		["Users"] = """{"Accounts":[{"Id":"u1","First":"Ann","Last":"Lee","Email":"ann@firm.test","Initials":"AL","Rates":{"Standard":250}},{"Id":"u2","First":"Bob","Last":"Ray","Email":"bob@firm.test","Disabled":true,"Rates":{"Standard":150}}]}""",
		["PracticeAreas"] = """{"MatterTags":[{"Id":"p1","Label":"Family"},{"Id":"p2","Label":"Estates"}]}""",
		["v1/contacts?isOrphaned=True"] = """{"Clients":[{"Id":"c2","Name":"Acme"}]}""",
		["v1/contacts?isOrphaned=False"] = """{"Clients":[{"Id":"c1","Name":"Ann Lee"},{"Id":"c2","Name":"Acme"},{"Id":"c3","Name":"Zed Corp"}]}""",
		["v1/contacts/c1"] = """{"Id":"c1","Name":"Ann Lee","Notes":"Met at the fair","Contact":{"First":"Ann","Last":"Lee","CompanyName":"Lee & Co","Title":"Owner","Email":"ann@lee.test","Phone":"555-0101","Address":{"Address":"1 Main St","City":"Springfield","State":"IL","Zip":"62701","Country":"US"}}}""",
		["v1/contacts/c2"] = """{"Id":"c2","Contact":{"CompanyName":"Acme Ltd","Fax":"555-0199"}}""",
		["v1/contacts/c3"] = """{"Id":"c3","Name":"Zed Corp"}""",
		["Matters?Status=True&Page=0"] = """{"Items":[{"Id":"m2","Name":"Old estate"}]}""",
		["Matters?Status=False&Page=0"] = """{"Items":[{"Id":"m1","Name":"Divorce"}]}""",
		["Matterm1"] = """{"Id":"m1","Reference":"M-1","Name":"Divorce","Description":"Lee divorce","Active":true,"Client":{"Id":"c1"},"MatterTag":{"Id":"p1"},"Users":[{"Id":"u1","Originating":true},{"Id":"u2","Primary":true}],"Custom":{"ReferralSource":"Web","Instructions":"Monthly","Adverse":"Tom Lee","OpposingCounsel":"Sue Fox","RelatedAdverse":"-","RelatedClients":"-"}}""",
		["Matterm2"] = """{"Id":"m2","Reference":"M-2","Name":"Old estate","Description":"Acme estate","Active":false,"Client":{"Id":"c2"},"MatterTag":{"Id":"p2"},"Custom":{"ReferralSource":"","Instructions":"","Adverse":"","OpposingCounsel":"","RelatedAdverse":"","RelatedClients":""}}""",
		["TextSnippets"] = """{"Tasks":[{"Id":"s1","ShortCode":"call","Label":"Phone call"},{"Id":"s2","ShortCode":"mtg","Label":"Meeting"}]}""",
		["FeeActivityTemplates"] = """{"Charges":[{"Id":"ft1","Label":"Filing fee"},{"Id":"ft2","Label":"Courier"}]}""",
		["TimeActivities?Page=0"] = """{"Entries":[{"Id":"t1","Account":{"Id":"u1"},"Matter":{"Id":"m1"},"Invoice":{"Id":"i1"},"Description":"Call","BilledHours":1.5,"Rate":{"Amount":200},"Cost":{"Amount":300}},{"Id":"t2","Account":{"Id":"u2"},"Matter":{"Id":"m2"},"Invoice":{"Id":"i2"},"Description":"Draft","BilledHours":2,"Rate":{"Amount":100},"Cost":{"Amount":200}}]}""",
		["v1/expenseactivities?skip=0"] = """{"Expenses":[{"Id":"e1","account":{"Id":"u1"},"matter":{"Id":"m1"},"description":"Copies","amount":12.5},{"Id":"e2","account":{"Id":"u2"},"matter":{"Id":"m2"},"invoice":{"Id":"i2"},"description":"Travel","amount":40}]}""",
		["v1/feeactivities?skip=0"] = """{"Charges":[{"Id":"f1","account":{"Id":"u1"},"matter":{"Id":"m1"},"description":"Court fee","amount":75},{"Id":"f2","account":{"Id":"u2"},"matter":{"Id":"m2"},"invoice":{"Id":"i2"},"description":"Search fee","amount":20}]}""",
		["Invoices"] = $$$"""{"Invoices":[{"Id":"i1","Reference":"INV-1","client":{"Id":"c1"},"matter":{"Id":"m1"},"matters":[{"Id":"m1"},{"Id":"m2"}],"state":{"Draft":false,"Balance":100,{{{State}}}},"totals":{"billed_amount":300}},{"Id":"i2","Reference":"INV-2","client":{"Id":"c2"},"matter":{"Id":"m2"},"state":{"Draft":true,"Balance":0,{{{State}}}},"totals":{"billed_amount":260}}]}""",
	};

	/// <summary>
	/// Takes the requests as they come, answering each on its own, since the agents' page walks ask
	/// for many pages at once.
	/// </summary>
	private async Task ListenAsync()
	{
		while (Listener.IsListening)
		{
			var Context = await Listener.GetContextAsync();
			_ = Task.Run(() => AnswerAsync(Context));
		}
	}

	/// <summary>
	/// Answers a request by its path and the query values that tell its listing and page apart; a
	/// request that the site does not know is a 404, which fails the run.
	/// </summary>
	private static async Task AnswerAsync(HttpListenerContext Context)
	{
		var Query = Context.Request.QueryString;
		var Key = Context.Request.Url!.AbsolutePath.TrimStart('/')
			+ (Query["isOrphaned"] is { } Orphan ? $"?isOrphaned={Orphan}" : "")
			+ (Query["Status"] is { } Status ? $"?Status={Status}" : "")
			+ (Query["Page"] is { } Page ? $"{(Query["Status"] is null ? "?" : "&")}Page={Page}" : "")
			+ (Query["skip"] is { } Skip ? $"?skip={Skip}" : "");
		var Paged = Query["Page"] is not null || Query["skip"] is not null;
		var Body = Site.GetValueOrDefault(Key) ?? (Paged ? "{}" : null);
		Context.Response.StatusCode = Body is null ? 404 : 200;
		await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Body ?? ""));
		Context.Response.Close();
	}

	[Fact]
	public async Task Extract_EveryKind_ThroughTheEngine()
	{
		// The host setting ends in a slash, as the path table's texts here carry none of their own.
		var Sender = HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(new PlainHttp()));
		var Client = ApiClient.FromSessionToken(Sender, Sender, new Shard { Name = "local", HostName = $"{HostName}/" }, ApiClientTokens.FromValue("token"));
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [Client] },
		});

		await EngineRun.RunAsync(Options, Store, new RunLog());

		using var Context = Store.Connect();
		async Task<List<Frame<T>>> All<T>() where T : Packet, new() => await Context.DbSet<T>().ToListAsync();
		// A disabled user is deleted; each user joins the default rate class at its standard rate.
		Assert.Equal([("u1", "Ann", "Lee", "AL", PacketStatus.Active), ("u2", "Bob", "Ray", "", PacketStatus.Deleted)], (await All<UserPacket>()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.FirstName, x.Final.LastName, x.Final.ReferenceCode, x.Final.Status)));
		Assert.Equal([("u1", 250m), ("u2", 150m)], (await All<RateClassParticipatingEntityPacket>()).Select(x => (x.Final.Participant.Id, x.Final.HourlyRate)).Order());
		Assert.Equal([("p1", "Family"), ("p2", "Estates")], (await All<PracticeAreaPacket>()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject)));

		// Without a first, middle or last name the contact is a company named by its company name,
		// else by its own name; the contact listed twice comes once.
		Assert.Equal([("c1", ContactPacketKind.Person, "Lee & Co", "Ann", "Lee"), ("c2", ContactPacketKind.Company, "Acme Ltd", "", ""), ("c3", ContactPacketKind.Company, "Zed Corp", "", "")], (await All<ContactPacket>()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Kind, x.Final.FullName, x.Final.FirstName, x.Final.LastName)));
		Assert.Equal([("ann@lee.test", "c1")], (await All<EmailAddressPacket>()).Select(x => (x.Final.Value, x.Final.Parent.Id)));
		Assert.Equal([("555-0101", "c1"), ("555-0199", "c2")], (await All<PhoneAddressPacket>()).Select(x => (x.Final.PhoneNumber, x.Final.Parent.Id)).Order());
		Assert.Equal([("Springfield", "62701", "c1")], (await All<PostalAddressPacket>()).Select(x => (x.Final.City, x.Final.PostalCode, x.Final.Parent.Id)));
		Assert.Equal([("Met at the fair", "c1")], (await All<NotePacket>()).Select(x => (x.Final.Description.Text, x.Final.Parent.Id)));
		var Values = await All<CustomFieldValuePacket>();
		Assert.Equal([("c1", "Lee & Co"), ("c1", "Owner")], Values.Where(x => x.Final.Parent.Type == MigrationDbContextTables.ContactPacket).Select(x => (x.Final.Parent.Id, x.Final.Value)).Order());

		// Each matter links its client and practice area; the originating and primary users take part.
		Assert.Equal([("m1", "M-1", "Divorce", "c1", "p1", PacketStatus.Active), ("m2", "M-2", "Old estate", "c2", "p2", PacketStatus.Inactive)], (await All<MatterPacket>()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Subject, x.Final.ClientContact.Id, x.Final.PracticeArea.Id, x.Final.Status)));
		Assert.Equal(["-", "-", "Monthly", "Sue Fox", "Tom Lee", "Web"], Values.Where(x => x.Final.Parent.Type == MigrationDbContextTables.MatterPacket).Select(x => x.Final.Value).Order());
		Assert.Equal([("m1", "u1", CustomFieldDefinitionPacketNames.OriginatingAttorney), ("m1", "u2", CustomFieldDefinitionPacketNames.ResponsibleAttorney)], (await All<MatterParticipatingEntityPacket>()).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id, x.Final.Participant.Role)).Order());

		Assert.Equal([("s1", "call", "Phone call"), ("s2", "mtg", "Meeting")], (await All<TextSnippetPacket>()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Description)));
		Assert.Equal([("ft1", "Filing fee"), ("ft2", "Courier")], (await All<FeeActivityTemplatePacket>()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject)));

		// Each entry links its matter, user and invoice; an expense or fee without an invoice is unbilled.
		Assert.Equal([("t1", "m1", "u1", "i1", TimeSpan.FromHours(1.5), 200m, 300m), ("t2", "m2", "u2", "i2", TimeSpan.FromHours(2), 100m, 200m)], (await All<TimeActivityPacket>()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Parent.Id, x.Final.User.Id, x.Final.ArInvoice.Id, x.Final.Duration, x.Final.HourlyRate, x.Final.Total.Override)));
		Assert.Equal([("e1", "m1", "u1", "", 12.5m), ("e2", "m2", "u2", "i2", 40m)], (await All<ExpenseActivityPacket>()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Parent.Id, x.Final.User.Id, x.Final.ArInvoice.Id, x.Final.Total.Override)));
		Assert.Equal([("f1", "m1", "u1", "", 75m), ("f2", "m2", "u2", "i2", 20m)], (await All<FeeActivityPacket>()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Parent.Id, x.Final.User.Id, x.Final.ArInvoice.Id, x.Final.Total.Override)));

		// A draft invoice stays a draft; each invoice links its client and its matters once each.
		Assert.Equal([("i1", "INV-1", PacketStatus.Valid, 100m, 300m), ("i2", "INV-2", PacketStatus.Draft, 0m, 260m)], (await All<ArInvoicePacket>()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Status, x.Final.Outstanding.Override, x.Final.Total.Override)));
		Assert.Equal([("i1", "c1"), ("i1", "m1"), ("i1", "m2"), ("i2", "c2"), ("i2", "m2")], (await All<ArInvoiceRelatedEntityPacket>()).Select(x => (x.Final.ArInvoice.Id, x.Final.RelatedTo.Id)).Order());
	}
}
