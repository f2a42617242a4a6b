using System.Net;
using System.Net.Http;
using System.Text;
using Framework;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.Quickbooks;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Extract.Quickbooks;

namespace UniversalMigrator.Tests.Extract.Quickbooks;

/// <summary>
/// The accounting extractor through the engine with every include on, against a local host that
/// answers the service's query resource: through the client's own sender and, for the SDK's query
/// service (trust balances, unbilled time and expense, billed activities), through the shard's
/// address. Served: customers, vendors, employees and items.
/// Not served, for want of time (their queries get an empty answer): time activities, reimburse
/// charges, invoices, payments and attachments.
/// </summary>
public sealed class ExtractQuickbooksTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly HttpListener Listener = new();
	private readonly DirectoryInfo Cache = Directory.CreateTempSubdirectory("quickbooks-");
	private readonly int Port;

	public ExtractQuickbooksTests()
	{
		using (var Probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0))
		{
			Probe.Start();
			Port = ((IPEndPoint)Probe.LocalEndpoint).Port;
		}
		Listener.Prefixes.Add($"http://localhost:{Port}/");
		Listener.Start();
		_ = ServeAsync();
	}

	public void Dispose()
	{
		Listener.Close();
		Store.Dispose();
		Cache.Delete(true);
	}

	/// <summary>
	/// The first page of each kind that the test serves, by the name its query selects from.
	/// </summary>
	private static Dictionary<string, string> Pages { get; } = new(StringComparer.OrdinalIgnoreCase)
	{
		["Customer"] = """[{"Id":"1","DisplayName":"Ann Lee","GivenName":"Ann","FamilyName":"Lee","PrimaryEmailAddr":{"Address":"ann@firm.test"},"PrimaryPhone":{"FreeFormNumber":"(555) 010-2000"}},{"Id":"2","DisplayName":"Acme","CompanyName":"Acme Ltd"}]""",
		["Employee"] = """[{"Id":"5","DisplayName":"Bo Ray","GivenName":"Bo","FamilyName":"Ray","Active":true},{"Id":"6","DisplayName":"Cy Dee","GivenName":"Cy","FamilyName":"Dee","Active":false}]""",
		["Item"] = """[{"Id":"11","Name":"Consult","Sku":"C1","UnitPrice":150},{"Id":"12","Name":"Filing","Description":"Court filing"}]""",
		["Vendor"] = """[{"Id":"7","DisplayName":"Print Co","CompanyName":"Print Co"},{"Id":"8","DisplayName":"Dan Fox","GivenName":"Dan","FamilyName":"Fox"}]""",
	};

	/// <summary>
	/// Answers the first page of a served kind's query to the company's query resource; every other
	/// query (further pages, other kinds) gets an empty answer.
	/// </summary>
	private static string Answer(string Path, string Query)
		=> Path.Contains("4620") && Path.EndsWith("query") && Query.Contains("startposition 0 ") && Pages.FirstOrDefault(x => Query.Contains($"from {x.Key}", StringComparison.OrdinalIgnoreCase)) is { Key: not null } Page
			? $$$"""{"QueryResponse":{"{{{Page.Key}}}":{{{Page.Value}}},"startPosition":1,"maxResults":2}}"""
			: """{"QueryResponse":{}}""";

	/// <summary>
	/// The service's host, which the SDK's query service calls by its shard's address.
	/// </summary>
	private async Task ServeAsync()
	{
		while (Listener.IsListening)
		{
			HttpListenerContext Context;
			try
			{
				Context = await Listener.GetContextAsync();
			}
			catch (Exception) when (Listener.IsListening == false)
			{
				return;
			}
			var Bytes = Encoding.UTF8.GetBytes(Answer(Context.Request.Url!.AbsolutePath, Context.Request.QueryString["query"] ?? ""));
			Context.Response.ContentType = "application/json";
			await Context.Response.OutputStream.WriteAsync(Bytes);
			Context.Response.Close();
		}
	}

	/// <summary>
	/// The requests that the client sends itself, answered as the host answers.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Query = Request.Content is null ? "" : await Request.Content.ReadAsStringAsync(Token);
			return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Answer(Request.RequestUri!.AbsolutePath, Query), Encoding.UTF8, "application/json") };
		}
	}

	/// <summary>
	/// A client of one company on the test's host, with a token that needs no renewal.
	/// </summary>
	private sealed class Client(Shard Shard) : ApiClient(
		Shard,
		new Application { Name = "Test", Key = "key", Secret = "secret", Shard = Shard, RedirectUri = "http://localhost/" },
		"4620",
		new ApiClientToken { AccessToken = "token-1", AccessToken_ExpiresAt = DateTimeOffset.UtcNow.AddHours(1) },
		HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(new Service())),
		false);

	[Fact]
	public async Task Extract_CustomersVendorsEmployeesAndItems()
	{
		var Shard = new Shard { Name = "Test", AuthorizationUri = "http://localhost/", ApiHost = ShardHosts.Create("http", $"localhost:{Port}") };
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [new Client(Shard)] },
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache.FullName },
		});

		await EngineRun.RunAsync(Options, Store, new RunLog());

		using var Context = Store.Connect();
		var Contacts = (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		// A record without first, middle or last name is an organization under its company name.
		Assert.Equal([("1", ContactPacketKind.Person, "Ann Lee"), ("2", ContactPacketKind.Organization, "Acme Ltd"), ("7", ContactPacketKind.Organization, "Print Co"), ("8", ContactPacketKind.Person, "Dan Fox")],
			Contacts.Select(x => (x.Id, x.Final.Kind, x.Final.FullName)));
		Assert.Contains("ann@firm.test", await Context.DbSet<EmailAddressPacket>().Select(x => x.Final.Value).ToListAsync());
		var Phone = Assert.Single(await Context.DbSet<PhoneAddressPacket>().ToListAsync());
		Assert.Equal(("1", AddressPacketLocation.Work), (Phone.Final.Parent.Id, Phone.Final.Location));
		// An item without a code or price is a template of code "" and no total.
		Assert.Equal([("11", "Consult", "C1", 150m), ("12", "Filing", "", 0m)],
			(await Context.DbSet<FeeActivityTemplatePacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject, x.Final.ReferenceCode, x.Final.Total.Override)));
		// An inactive employee is a deleted user.
		Assert.Equal([("5", "Bo", PacketStatus.Active), ("6", "Cy", PacketStatus.Deleted)],
			(await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.FirstName, x.Final.Status)));
	}
}
