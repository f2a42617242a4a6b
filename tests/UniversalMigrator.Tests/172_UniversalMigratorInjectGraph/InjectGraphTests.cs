using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using Microsoft.EntityFrameworkCore;
using Microsoft.Graph;
using Microsoft.Kiota.Abstractions.Authentication;
using UniversalMigrator.Common.Graph.Agents;
using UniversalMigrator.Connectivity.Graph;
using UniversalMigrator.Engine;
using UniversalMigrator.Inject.Graph.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using GraphLocalizer = UniversalMigrator.Inject.Graph.Localizer;
using GraphOptions = UniversalMigrator.Inject.Graph.MigrationEngineOptions;
using MatterAgent = UniversalMigrator.Inject.Graph.Agents.MatterAgent;

namespace UniversalMigrator.Tests.Inject.Graph;

/// <summary>
/// The Microsoft Graph injector: a store's matter found among the tenant's sites, its user created,
/// and its folder and document written into the site's library, against an in-memory service that
/// answers like Graph.
/// </summary>
public sealed class InjectGraphTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	/// <summary>
	/// Answers a call by "METHOD path" (an upload by the folder it goes into); anything else is not
	/// found, with Graph's error body. It keeps the calls made and their bodies.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		public Dictionary<string, string> Answers { get; } = new()
		{
			["GET /v1.0/me"] = """{"id":"a1","displayName":"Admin","userPrincipalName":"admin@firm.test"}""",
			["GET /v1.0/organization"] = """{"value":[{"id":"org1","displayName":"Firm"}]}""",
		};

		public List<(string Call, string Body)> Calls { get; } = [];

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Path = System.Uri.UnescapeDataString(Request.RequestUri!.AbsolutePath);
			var Call = $"{Request.Method} {Path}";
			var Body = Request.Content is null ? "" : await Request.Content.ReadAsStringAsync(Token);
			lock (Calls)
				Calls.Add((Call, Body));

			var Key = Call.Contains(":/Chunk-") ? Call[..Call.IndexOf(":/Chunk-")] + ":/Chunk" : Call;
			return Answers.TryGetValue(Key, out var Answer)
				? Json(Answer, HttpStatusCode.OK)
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

	/// <summary>
	/// Matter m1 (reference "lease-2024") with its folder "/Documents/Cases/" and "lease.pdf" in it,
	/// and the user Ann Lee.
	/// </summary>
	private async Task FillStoreAsync()
	{
		using var Context = Store.Connect();
		await Context.EnsureCreatedAsync();
		Context.AddRange(
			new Frame<UserPacket> { Original = new() { Id = "u1", FirstName = "Ann", LastName = "Lee", Email = "ann@firm.test" } }.Create(),
			new Frame<MatterPacket> { Original = new() { Id = "m1", ReferenceCode = "lease-2024", Subject = "Lease" } }.Create(),
			new Frame<DocumentFolderPacket> { Original = new() { Id = "f1", Parent = { Id = "m1", Type = MigrationDbContextTables.MatterPacket }, Folder = { RelativePath = "/Documents/Cases/" } } }.Create(),
			new Frame<DocumentFilePacket> { Original = new() { Id = "d1", Parent = { Id = "m1", Type = MigrationDbContextTables.MatterPacket }, Folder = { RelativePath = "/Documents/Cases/" }, File = { Name = "lease", Extension = "pdf" } } }.Create(),
			new Frame<DocumentFileVersionPacket> { Original = new() { Id = "v1", DocumentFile = { Id = "d1" }, Content = { FromText = "lease v1" } } }.Create());
		await Context.SaveChangesAsync();
	}

	private GraphOptions Options(Service Service) => new()
	{
		Project_Database = Store.Connection,
		Authorization_ApiClients = new() { Enabled = true, Value = [Connect(Service)] },
		Data_Insert = new() { Enabled = true },
		Include_User = new() { Include = true },
		Include_Matter = new() { Include = true },
		Include_DocumentFolder = new() { Include = true },
		Include_DocumentFile = new() { Include = true },
	};

	/// <summary>
	/// The injector's phases after the sign-in, in its order.
	/// </summary>
	private Task<List<object>> InjectAsync(GraphOptions Options) => EngineRun.RunAsync(Options, new GraphLocalizer(), Store, new RunLog(),
		IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
		IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
		IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<MatterAgent>(), IMigrationEngineActions.InvokeAgent<UserAgent>()),
		IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<DocumentFolderAgent>(), IMigrationEngineActions.InvokeAgent<DocumentFileAgent>()));

	[Fact]
	public async Task Inject_TheStore_FindsTheSiteCreatesTheUserAndWritesTheFolderAndTheDocument()
	{
		await FillStoreAsync();
		var Service = new Service
		{
			Answers =
			{
				["GET /v1.0/sites"] = """{"value":[{"id":"site1","name":"lease-2024","displayName":"Lease"},{"id":"site2","name":"other","displayName":"Other"}]}""",
				["GET /v1.0/users"] = """{"value":[]}""",
				["POST /v1.0/users"] = """{"id":"U1","displayName":"Ann Lee","mail":"ann@firm.test"}""",
				["GET /v1.0/sites/site1/drives"] = """{"value":[{"id":"drv1","name":"Documents"}]}""",
				["GET /v1.0/sites/site2/drives"] = """{"value":[{"id":"drv2","name":"Documents"}]}""",
				["GET /v1.0/drives/drv1/root"] = """{"id":"root1","name":"root","parentReference":{"driveId":"drv1"}}""",
				["GET /v1.0/drives/drv2/root"] = """{"id":"root2","name":"root","parentReference":{"driveId":"drv2"}}""",
				["POST /v1.0/drives/drv1/items/root1/children"] = """{"id":"fo1","name":"Cases","folder":{},"parentReference":{"driveId":"drv1"}}""",
				["PUT /v1.0/drives/drv1/items/fo1:/Chunk"] = """{"id":"i1","name":"Chunk.pdf","parentReference":{"driveId":"drv1","siteId":"site1"}}""",
				["GET /v1.0/drives/drv1/items/i1/versions"] = """{"value":[{"id":"1.0"}]}""",
				["PATCH /v1.0/drives/drv1/items/i1"] = """{"id":"i1","name":"lease.pdf","parentReference":{"driveId":"drv1","siteId":"site1"}}""",
			},
		};

		await InjectAsync(Options(Service));

		using var Context = Store.Connect();
		// The matter is the site whose name is its reference; the user is created, as none has its
		// address.
		Assert.Equal("site1", (await Context.DbSet<MatterPacket>().SingleAsync()).Result.Id);
		Assert.Equal("U1", (await Context.DbSet<UserPacket>().SingleAsync()).Result.Id);
		Assert.Contains("\"mail\":\"ann@firm.test\"", Assert.Single(Service.Calls, x => x.Call == "POST /v1.0/users").Body);
		// The folder's first segment picks the site's library, the rest is made in its root (by
		// the folder and by the document, each replacing what is there).
		Assert.All(Service.Calls.Where(x => x.Call == "POST /v1.0/drives/drv1/items/root1/children"), x => Assert.Contains("\"name\":\"Cases\"", x.Body));
		Assert.Equal("fo1", DriveItemResult.Parse((await Context.DbSet<DocumentFolderPacket>().SingleAsync()).Result.Id, null).Id);
		// The version goes up under a temporary name in that folder, then the file takes its name.
		var Upload = Assert.Single(Service.Calls, x => x.Call.StartsWith("PUT "));
		Assert.StartsWith("PUT /v1.0/drives/drv1/items/fo1:/Chunk-", Upload.Call);
		Assert.Equal("lease v1", Upload.Body);
		Assert.Contains("\"name\":\"lease.pdf\"", Assert.Single(Service.Calls, x => x.Call == "PATCH /v1.0/drives/drv1/items/i1").Body);
		var Document = await Context.DbSet<DocumentFilePacket>().SingleAsync();
		Assert.Equal(("i1", "drv1"), (DriveItemResult.Parse(Document.Result.Id, null).Id, DriveItemResult.Parse(Document.Result.Id, null).DriveId));
		Assert.Equal("1.0", DriveItemResult.Parse((await Context.DbSet<DocumentFileVersionPacket>().SingleAsync()).Result.Id, null).VersionId);
	}
}
