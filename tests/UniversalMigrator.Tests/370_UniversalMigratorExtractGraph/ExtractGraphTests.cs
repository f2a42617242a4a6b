using System.Net;
using System.Net.Http;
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
/// and the lookup of a site from its address, against an in-memory service that answers like Graph.
/// </summary>
public sealed class ExtractGraphTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	/// <summary>
	/// Answers each GET by its path (a later page by its skip token too); anything else is not found,
	/// with Graph's error body. It keeps the paths asked for.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		public Dictionary<string, string> Answers { get; } = new()
		{
			["/v1.0/me"] = """{"id":"u1","displayName":"Ann Lee","userPrincipalName":"ann@firm.test"}""",
			["/v1.0/organization"] = """{"value":[{"id":"org1","displayName":"Firm"}]}""",
		};

		public List<string> Calls { get; } = [];

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Uri = Request.RequestUri!;
			var Path = System.Uri.UnescapeDataString(Uri.AbsolutePath);
			var SkipToken = System.Web.HttpUtility.ParseQueryString(Uri.Query)["$skiptoken"];
			var Call = SkipToken is null ? Path : $"{Path}?$skiptoken={SkipToken}";
			lock (Calls)
				Calls.Add(Call);

			return Answers.TryGetValue(Call, out var Body)
				? Json(Body, HttpStatusCode.OK)
				: Json("""{"error":{"code":"itemNotFound","message":"The resource could not be found."}}""", HttpStatusCode.NotFound);
		}

		private static HttpResponseMessage Json(string Body, HttpStatusCode Status) => new(Status) { Content = new StringContent(Body, Encoding.UTF8, "application/json") };
	}

	/// <summary>
	/// The client's constructor is private: the test builds it as a browser sign-in does, with a Graph
	/// client that sends to the in-memory service instead of the network.
	/// </summary>
	private static ApiClient Connect(Service Service)
	{
		var Client = new GraphServiceClient(new HttpClient(Service), new AnonymousAuthenticationProvider(), "https://graph.test/v1.0");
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

	[Fact]
	public async Task Extract_TheDirectory_MakesUsersGroupsMembershipsAndServicePrincipals()
	{
		var Service = new Service
		{
			Answers =
			{
				["/v1.0/users"] = """
					{"value":[{"id":"u1","displayName":"Ann Lee","givenName":"Ann","surname":"Lee","mail":"ann@firm.test","accountEnabled":true,
					"memberOf":[{"@odata.type":"#microsoft.graph.group","id":"g1"},{"@odata.type":"#microsoft.graph.group","id":"g2"}]}],
					"@odata.nextLink":"https://graph.test/v1.0/users?$skiptoken=2"}
					""",
				["/v1.0/users?$skiptoken=2"] = """{"value":[{"id":"u2","displayName":"Bob Ray","accountEnabled":false}]}""",
				["/v1.0/groups"] = """{"value":[{"id":"g1","displayName":"Partners","description":"All partners"},{"id":"g2","displayName":"Staff"}]}""",
				["/v1.0/servicePrincipals"] = """{"value":[{"id":"sp1","appDisplayName":"Backup App","displayName":"backup","memberOf":[{"@odata.type":"#microsoft.graph.group","id":"g2"}]}]}""",
			},
		};

		await ExtractAsync(Options(Service) with
		{
			Include_User = new() { Include = true },
			Include_UserCategory = new() { Include = true },
			Include_UserCategoryParticipatingUser = new() { Include = true },
		}, IMigrationEngineActions.InvokeAgent<UserAgent>(), IMigrationEngineActions.InvokeAgent<ServicePrincipalAgent>(), IMigrationEngineActions.InvokeAgent<UserCategoryAgent>());

		using var Context = Store.Connect();
		// The listing follows the next page; a disabled account is archived; a service principal is
		// named by its application.
		var Users = (await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.FullName, x.Final.Email, x.Final.Status));
		Assert.Equal([("sp1", "Backup App", "", PacketStatus.Active), ("u1", "Ann Lee", "ann@firm.test", PacketStatus.Active), ("u2", "Bob Ray", "", PacketStatus.Archived)], Users);
		Assert.Equal([("g1", "Partners", "All partners"), ("g2", "Staff", "")], (await Context.DbSet<UserCategoryPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject, x.Final.Description)));
		// One membership for each group a user or service principal belongs to.
		var Memberships = (await Context.DbSet<UserCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Participant.Id, x.Final.UserCategory.Id)).OrderBy(x => x);
		Assert.Equal([("sp1", "g2"), ("u1", "g1"), ("u1", "g2")], Memberships);
	}

	[Fact]
	public async Task ReturnSites_FromAnAddress_TriesTheLongestSitePathFirstAndStopsAtTheFirstThatResolves()
	{
		var Service = new Service { Answers = { ["/v1.0/sites/firm.sharepoint.com:/sites/team"] = """{"id":"site-team","name":"team","displayName":"Team"}""" } };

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
		var Service = new Service();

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
