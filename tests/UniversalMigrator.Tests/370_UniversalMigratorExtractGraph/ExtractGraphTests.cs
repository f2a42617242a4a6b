using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using Microsoft.EntityFrameworkCore;
using Microsoft.Graph;
using Microsoft.Kiota.Abstractions.Authentication;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.Graph.Agents;
using UniversalMigrator.Connectivity.Graph;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Graph;
using UniversalMigrator.Extract.Graph.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using GraphLocalizer = UniversalMigrator.Extract.Graph.Localizer;
using GraphOptions = UniversalMigrator.Extract.Graph.MigrationEngineOptions;

namespace UniversalMigrator.Tests.Extract.Graph;

/// <summary>
/// The Microsoft Graph extractor: the directory's users, groups, memberships and service principals,
/// the walk of the drives it is given, and the lookup of a site from its address, against a local
/// service that answers like Graph.
/// </summary>
public sealed class ExtractGraphTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	/// <summary>
	/// Answers each GET by its path (a later page by its skip token too); anything else is not found,
	/// with Graph's error body. It keeps the paths asked for.
	/// </summary>
	private sealed class Service : IDisposable
	{
		private readonly HttpListener Listener = new();

		public string Uri { get; }

		public Dictionary<string, string> Answers { get; } = new()
		{
			["/v1.0/me"] = """{"id":"u1","displayName":"Ann Lee","userPrincipalName":"ann@firm.test"}""",
			["/v1.0/organization"] = """{"value":[{"id":"org1","displayName":"Firm"}]}""",
		};

		public List<string> Calls { get; } = [];

		public Service()
		{
			var Port = new TcpListener(IPAddress.Loopback, 0);
			Port.Start();
			Uri = $"http://localhost:{((IPEndPoint)Port.LocalEndpoint).Port}/";
			Port.Stop();
			Listener.Prefixes.Add(Uri);
			Listener.Start();
			_ = Task.Run(AnswerAsync);
		}

		public void Dispose() => Listener.Close();

		private async Task AnswerAsync()
		{
			while (Listener.IsListening)
			{
				var Context = await Listener.GetContextAsync();
				var Url = Context.Request.Url!;
				var Path = System.Uri.UnescapeDataString(Url.AbsolutePath);
				var SkipToken = System.Web.HttpUtility.ParseQueryString(Url.Query)["$skiptoken"];
				var Call = SkipToken is null ? Path : $"{Path}?$skiptoken={SkipToken}";
				lock (Calls)
					Calls.Add(Call);

				var Found = Answers.TryGetValue(Call, out var Body);
				Context.Response.StatusCode = Found ? 200 : 404;
				Context.Response.ContentType = "application/json";
				await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Found ? Body! : """{"error":{"code":"itemNotFound","message":"The resource could not be found."}}"""));
				Context.Response.Close();
			}
		}
	}

	/// <summary>
	/// The client's constructor is private: the test builds it as a browser sign-in does, with a Graph
	/// client that sends to the local service.
	/// </summary>
	private static ApiClient Connect(Service Service)
	{
		var Client = new GraphServiceClient(new HttpClient(), new AnonymousAuthenticationProvider(), $"{Service.Uri}v1.0");
		return (ApiClient)typeof(ApiClient).GetConstructors(BindingFlags.NonPublic | BindingFlags.Instance).Single().Invoke([Shards.Default, null, null, Client]);
	}

	private Task<List<object>> ExtractAsync(GraphOptions Options, params IMigrationEngineAction[] Agents) => EngineRun.RunAsync(Options, new GraphLocalizer(), Store, new RunLog(),
		IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
		IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
		IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
		IMigrationEnginePhases.Create(Agents));

	private GraphOptions Options(Service Service) => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Authorization_ApiClients = new() { Enabled = true, Value = [Connect(Service)] },
	};

	/// <summary>
	/// The job with every include on: the directory's users (over two pages), groups, memberships and
	/// service principals, and the walk of two drives (with a third that is not found) given in
	/// Include_Content. The document kinds (folders, files, versions, their custom fields and notes)
	/// stay unserved: the document agent's conversion yields no packet, so the walk's requests are
	/// what the test checks of them.
	/// </summary>
	[Fact]
	public async Task Extract_EveryInclude_MakesTheDirectoryAndWalksTheDrives()
	{
		using var Service = new Service
		{
			Answers =
			{
				// A user without a name or mail takes empty ones.
				["/v1.0/users?$skiptoken=2"] = """{"value":[{"id":"u2","accountEnabled":false}]}""",
				["/v1.0/groups"] = """{"value":[{"id":"g1","displayName":"Partners","description":"All partners"},{"id":"g2","displayName":"Staff"}]}""",
				["/v1.0/servicePrincipals"] = """
					{"value":[{"id":"sp1","appDisplayName":"Backup App","displayName":"backup","memberOf":[{"@odata.type":"#microsoft.graph.group","id":"g2"}]},
					{"id":"sp2","appDisplayName":"Mail App","displayName":"mail"}]}
					""",
				["/v1.0/sites/s1"] = """{"id":"s1","name":"team","displayName":"Team"}""",
			},
		};
		Service.Answers["/v1.0/users"] = $$"""
			{"value":[{"id":"u1","displayName":"Ann Lee","givenName":"Ann","surname":"Lee","mail":"ann@firm.test","accountEnabled":true,
			"memberOf":[{"@odata.type":"#microsoft.graph.group","id":"g1"},{"@odata.type":"#microsoft.graph.group","id":"g2"}]}],
			"@odata.nextLink":"{{Service.Uri}}v1.0/users?$skiptoken=2"}
			""";
		// Each drive: its site and list, a folder holding a file, and a file with two versions.
		foreach (var Drive in new[] { "d1", "d2" })
		{
			Service.Answers[$"/v1.0/drives/{Drive}"] = $$$"""{"id":"{{{Drive}}}","name":"Documents {{{Drive}}}"}""";
			Service.Answers[$"/v1.0/drives/{Drive}/root"] = $$$"""{"id":"root","sharepointIds":{"siteId":"s1","listId":"l{{{Drive}}}"}}""";
			Service.Answers[$"/v1.0/sites/s1/lists/l{Drive}"] = $$$"""{"id":"l{{{Drive}}}","name":"Documents"}""";
			Service.Answers[$"/v1.0/sites/s1/lists/l{Drive}/columns"] = """{"value":[{"id":"c1","name":"Client"}]}""";
			Service.Answers[$"/v1.0/drives/{Drive}/items/root/children"] = $$$"""
				{"value":[{"id":"{{{Drive}}}-fo","name":"Leases","folder":{"childCount":1}},{"id":"{{{Drive}}}-f1","name":"will.docx","file":{}}]}
				""";
			Service.Answers[$"/v1.0/drives/{Drive}/items/{Drive}-fo/children"] = $$$"""{"value":[{"id":"{{{Drive}}}-f2","name":"lease.docx","file":{}}]}""";
			Service.Answers[$"/v1.0/drives/{Drive}/items/{Drive}-f1/versions"] = """{"value":[{"id":"2.0"},{"id":"1.0"}]}""";
		}

		var Options = EngineRun.EveryInclude(new GraphOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [Connect(Service)] },
			// The mistake: a drive that is not found, which the walk passes over.
			Include_Content = new() { Enabled = true, Value = [new Include_Drives_ById { Drive_Id = "d1" }, new Include_Drives_ById { Drive_Id = "gone" }, new Include_Drives_ById { Drive_Id = "d2" }] },
		});
		await EngineRun.RunAsync(Options, Store, new RunLog());

		using var Context = Store.Connect();
		// The listing follows the next page; a disabled account is archived; a service principal is
		// named by its application.
		var Users = (await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.FullName, x.Final.Email, x.Final.Status));
		Assert.Equal([("sp1", "Backup App", "", PacketStatus.Active), ("sp2", "Mail App", "", PacketStatus.Active), ("u1", "Ann Lee", "ann@firm.test", PacketStatus.Active), ("u2", "", "", PacketStatus.Archived)], Users);
		Assert.Equal([("g1", "Partners", "All partners"), ("g2", "Staff", "")], (await Context.DbSet<UserCategoryPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject, x.Final.Description)));
		// One membership for each group a user or service principal belongs to.
		var Memberships = (await Context.DbSet<UserCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Participant.Id, x.Final.UserCategory.Id)).OrderBy(x => x);
		Assert.Equal([("sp1", "g2"), ("u1", "g1"), ("u1", "g2")], Memberships);

		// The walk: each drive (looked up as found and again as walked), its site (once), its list
		// and the list's columns, its root and folder, the folder's and each file's list item, and
		// each file's versions; the drive that is not found is asked for once.
		string[] Walk(string Drive) =>
		[
			$"/v1.0/drives/{Drive}", $"/v1.0/drives/{Drive}", $"/v1.0/drives/{Drive}/root", $"/v1.0/sites/s1/lists/l{Drive}", $"/v1.0/sites/s1/lists/l{Drive}/columns",
			$"/v1.0/drives/{Drive}/items/root/children", $"/v1.0/drives/{Drive}/items/{Drive}-fo/children", $"/v1.0/drives/{Drive}/items/{Drive}-fo/listItem",
			$"/v1.0/drives/{Drive}/items/{Drive}-f1/listItem", $"/v1.0/drives/{Drive}/items/{Drive}-f1/versions", $"/v1.0/drives/{Drive}/items/{Drive}-f2/listItem", $"/v1.0/drives/{Drive}/items/{Drive}-f2/versions",
		];
		Assert.Equal([.. Walk("d1").Concat(Walk("d2")).Append("/v1.0/drives/gone").Append("/v1.0/sites/s1").Order(StringComparer.Ordinal)],
			Service.Calls.Where(x => x.StartsWith("/v1.0/drives/") || x.StartsWith("/v1.0/sites/")).Order(StringComparer.Ordinal));
	}

	[Fact]
	public async Task ReturnSites_FromAnAddress_TriesTheLongestSitePathFirstAndStopsAtTheFirstThatResolves()
	{
		using var Service = new Service { Answers = { ["/v1.0/sites/firm.sharepoint.com:/sites/team"] = """{"id":"site-team","name":"team","displayName":"Team"}""" } };

		var Results = await ExtractAsync(Options(Service) with
		{
			Return_Sites_FromSiteId = new() { Include = true },
			Return_Sites_FromSiteId_Filter = new() { Enabled = true, Value = "https://firm.sharepoint.com/sites/team/Docs" },
		}, IMigrationEngineActions.InvokeAgent<Return_Sites_FromSiteId_Agent>());

		var Result = Assert.Single(Results.OfType<Return_Sites_FromSiteId_Results>());
		Assert.Null(Result.Error);
		Assert.Equal(["site-team"], Result.Success!.Value.Select(x => x.Id));
		// The address as given, then the host with ever shorter paths, until one is found.
		Assert.Equal(
			["/v1.0/sites/https://firm.sharepoint.com/sites/team/Docs", "/v1.0/sites/firm.sharepoint.com:/sites/team/Docs", "/v1.0/sites/firm.sharepoint.com:/sites/team"],
			Service.Calls.Where(x => x.StartsWith("/v1.0/sites/")));
	}

	[Fact]
	public async Task ReturnSites_WhenNoAddressResolves_GiveTheLastErrorAndNoSites()
	{
		using var Service = new Service();

		var Results = await ExtractAsync(Options(Service) with
		{
			Return_Sites_FromSiteId = new() { Include = true },
			Return_Sites_FromSiteId_Filter = new() { Enabled = true, Value = "https://firm.sharepoint.com/sites/gone" },
		}, IMigrationEngineActions.InvokeAgent<Return_Sites_FromSiteId_Agent>());

		var Result = Assert.Single(Results.OfType<Return_Sites_FromSiteId_Results>());
		Assert.Null(Result.Success);
		Assert.NotNull(Result.Error);
		Assert.Equal("/v1.0/sites/firm.sharepoint.com", Service.Calls.Last());
	}
}
