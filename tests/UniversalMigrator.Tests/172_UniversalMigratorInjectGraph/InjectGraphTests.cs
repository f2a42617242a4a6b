using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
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
using GraphOptions = UniversalMigrator.Inject.Graph.MigrationEngineOptions;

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
	/// Answers a call by "METHOD path" (an upload by the folder it goes into and its extension);
	/// anything else is not found, with Graph's error body. It keeps the calls made and their bodies,
	/// and holds its answer to a folder's creation briefly, as a real service takes its time.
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

			if (Call.EndsWith("/children"))
				await Task.Delay(200, Token);
			return Answers.TryGetValue(Key(Call), out var Answer)
				? Json(Answer, HttpStatusCode.OK)
				: Json("""{"error":{"code":"itemNotFound","message":"The resource could not be found."}}""", HttpStatusCode.NotFound);
		}

		public static string Key(string Call) => Regex.Replace(Call, @":/Chunk-.*(\.[a-z]+)(:/content)?$", ":/Chunk$1");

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
	/// Matters m1 (reference "lease-2024") and m2 (subject "Other"), each with a folder and a
	/// document in it, and m3 (subject "Lease", so in m1's site) with a document in m1's folder
	/// path; users Ann (new), Bob (already in the tenant) and one without an address (the harmless
	/// mistake: the agent passes over it).
	/// </summary>
	private async Task FillStoreAsync()
	{
		using var Context = Store.Connect();
		await Context.EnsureCreatedAsync();
		Context.AddRange(
			new Frame<UserPacket> { Original = new() { Id = "u1", FirstName = "Ann", LastName = "Lee", Email = "ann@firm.test" } }.Create(),
			new Frame<UserPacket> { Original = new() { Id = "u2", FirstName = "Bob", LastName = "Ray", Email = "bob@firm.test" } }.Create(),
			new Frame<UserPacket> { Original = new() { Id = "u3", FirstName = "Cy" } }.Create(),
			new Frame<MatterPacket> { Original = new() { Id = "m1", ReferenceCode = "lease-2024", Subject = "Lease" } }.Create(),
			new Frame<MatterPacket> { Original = new() { Id = "m2", Subject = "Other" } }.Create(),
			new Frame<MatterPacket> { Original = new() { Id = "m3", Subject = "Lease" } }.Create(),
			new Frame<DocumentFolderPacket> { Original = new() { Id = "f1", Parent = { Id = "m1", Type = MigrationDbContextTables.MatterPacket }, Folder = { RelativePath = "/Documents/Cases/" } } }.Create(),
			new Frame<DocumentFolderPacket> { Original = new() { Id = "f2", Parent = { Id = "m2", Type = MigrationDbContextTables.MatterPacket }, Folder = { RelativePath = "/Documents/Letters/" } } }.Create(),
			new Frame<DocumentFilePacket> { Original = new() { Id = "d1", Parent = { Id = "m1", Type = MigrationDbContextTables.MatterPacket }, Folder = { RelativePath = "/Documents/Cases/" }, File = { Name = "lease", Extension = "pdf" } } }.Create(),
			new Frame<DocumentFilePacket> { Original = new() { Id = "d2", Parent = { Id = "m2", Type = MigrationDbContextTables.MatterPacket }, Folder = { RelativePath = "/Documents/Letters/" }, File = { Name = "note", Extension = "txt" } } }.Create(),
			new Frame<DocumentFilePacket> { Original = new() { Id = "d3", Parent = { Id = "m3", Type = MigrationDbContextTables.MatterPacket }, Folder = { RelativePath = "/Documents/Cases/" }, File = { Name = "deed", Extension = "docx" } } }.Create(),
			new Frame<DocumentFileVersionPacket> { Original = new() { Id = "v1", DocumentFile = { Id = "d1" }, Content = { FromText = "lease v1" } } }.Create(),
			new Frame<DocumentFileVersionPacket> { Original = new() { Id = "v2", DocumentFile = { Id = "d2" }, Content = { FromText = "note v1" } } }.Create(),
			new Frame<DocumentFileVersionPacket> { Original = new() { Id = "v3", DocumentFile = { Id = "d3" }, Content = { FromText = "deed v1" } } }.Create());
		await Context.SaveChangesAsync();
	}

	private static GraphOptions Options(Service Service) => EngineRun.EveryInclude(new GraphOptions
	{
		Authorization_ApiClients = new() { Enabled = true, Value = [Connect(Service)] },
		Data_Insert = new() { Enabled = true },
	});

	[Fact]
	public async Task Inject_TheStore_FindsTheSitesCreatesTheUsersAndWritesTheFoldersAndTheDocuments()
	{
		await FillStoreAsync();
		var Service = new Service
		{
			Answers =
			{
				["GET /v1.0/sites"] = """{"value":[{"id":"site1","name":"lease-2024","displayName":"Lease"},{"id":"site2","name":"other","displayName":"Other"}]}""",
				["GET /v1.0/users"] = """{"value":[{"id":"U2","displayName":"Bob Ray","mail":"bob@firm.test"}]}""",
				["POST /v1.0/users"] = """{"id":"U1","displayName":"Ann Lee","mail":"ann@firm.test"}""",
				["GET /v1.0/sites/site1/drives"] = """{"value":[{"id":"drv1","name":"Documents"}]}""",
				["GET /v1.0/sites/site2/drives"] = """{"value":[{"id":"drv2","name":"Documents"}]}""",
				["GET /v1.0/drives/drv1/root"] = """{"id":"root1","name":"root","parentReference":{"driveId":"drv1"}}""",
				["GET /v1.0/drives/drv2/root"] = """{"id":"root2","name":"root","parentReference":{"driveId":"drv2"}}""",
				["POST /v1.0/drives/drv1/items/root1/children"] = """{"id":"fo1","name":"Cases","folder":{},"parentReference":{"driveId":"drv1"}}""",
				["POST /v1.0/drives/drv2/items/root2/children"] = """{"id":"fo2","name":"Letters","folder":{},"parentReference":{"driveId":"drv2"}}""",
				["PUT /v1.0/drives/drv1/items/fo1:/Chunk.pdf"] = """{"id":"i1","name":"Chunk.pdf","parentReference":{"driveId":"drv1","siteId":"site1"}}""",
				["PUT /v1.0/drives/drv1/items/fo1:/Chunk.docx"] = """{"id":"i3","name":"Chunk.docx","parentReference":{"driveId":"drv1","siteId":"site1"}}""",
				["PUT /v1.0/drives/drv2/items/fo2:/Chunk.txt"] = """{"id":"i2","name":"Chunk.txt","parentReference":{"driveId":"drv2","siteId":"site2"}}""",
				["GET /v1.0/drives/drv1/items/i1/versions"] = """{"value":[{"id":"1.0"}]}""",
				["GET /v1.0/drives/drv2/items/i2/versions"] = """{"value":[{"id":"2.0"}]}""",
				["GET /v1.0/drives/drv1/items/i3/versions"] = """{"value":[{"id":"3.0"}]}""",
				["PATCH /v1.0/drives/drv1/items/i1"] = """{"id":"i1","name":"lease.pdf","parentReference":{"driveId":"drv1","siteId":"site1"}}""",
				["PATCH /v1.0/drives/drv2/items/i2"] = """{"id":"i2","name":"note.txt","parentReference":{"driveId":"drv2","siteId":"site2"}}""",
				["PATCH /v1.0/drives/drv1/items/i3"] = """{"id":"i3","name":"deed.docx","parentReference":{"driveId":"drv1","siteId":"site1"}}""",
			},
		};

		await EngineRun.RunAsync(Options(Service), Store, new RunLog());

		using var Context = Store.Connect();
		// A matter is the site whose name is its reference, else whose display name is its subject.
		Assert.Equal([("m1", "site1"), ("m2", "site2"), ("m3", "site1")], (await Context.DbSet<MatterPacket>().OrderBy(x => x.Id).ToListAsync()).Select(x => (x.Id, x.Result.Id)));
		// Ann is created, Bob found by his address; the user without one is passed over.
		Assert.Equal([("u1", "U1"), ("u2", "U2"), ("u3", "")], (await Context.DbSet<UserPacket>().OrderBy(x => x.Id).ToListAsync()).Select(x => (x.Id, $"{x.Result.Id}")));
		Assert.Contains("\"mail\":\"ann@firm.test\"", Assert.Single(Service.Calls, x => x.Call == "POST /v1.0/users").Body);
		// A folder's first segment picks its site's library, the rest is made in its root, once
		// though a folder and two documents of two matters in concurrent groups need it at once.
		Assert.Equal([("f1", "fo1"), ("f2", "fo2")], (await Context.DbSet<DocumentFolderPacket>().OrderBy(x => x.Id).ToListAsync()).Select(x => (x.Id, DriveItemResult.Parse(x.Result.Id, null).Id)));
		Assert.Contains("\"name\":\"Cases\"", Assert.Single(Service.Calls, x => x.Call == "POST /v1.0/drives/drv1/items/root1/children").Body);
		Assert.Contains("\"name\":\"Letters\"", Assert.Single(Service.Calls, x => x.Call == "POST /v1.0/drives/drv2/items/root2/children").Body);
		// Each version goes up under a temporary name in its folder, then its version is read and
		// the file takes its name, in that order.
		foreach (var (Drive, Upload, Item, Name, Text) in new[] { ("drv1", "fo1:/Chunk.pdf", "i1", "lease.pdf", "lease v1"), ("drv2", "fo2:/Chunk.txt", "i2", "note.txt", "note v1"), ("drv1", "fo1:/Chunk.docx", "i3", "deed.docx", "deed v1") })
		{
			var Calls = Service.Calls.Where(x => Service.Key(x.Call) == $"PUT /v1.0/drives/{Drive}/items/{Upload}" || x.Call.Contains($"/items/{Item}")).ToList();
			Assert.Equal([$"PUT /v1.0/drives/{Drive}/items/{Upload}", $"GET /v1.0/drives/{Drive}/items/{Item}/versions", $"PATCH /v1.0/drives/{Drive}/items/{Item}"], Calls.Select(x => Service.Key(x.Call)));
			Assert.Equal(Text, Calls[0].Body);
			Assert.Contains($"\"name\":\"{Name}\"", Calls[2].Body);
		}
		Assert.Equal([("d1", "i1", "drv1"), ("d2", "i2", "drv2"), ("d3", "i3", "drv1")], (await Context.DbSet<DocumentFilePacket>().OrderBy(x => x.Id).ToListAsync()).Select(x => (x.Id, DriveItemResult.Parse(x.Result.Id, null).Id, DriveItemResult.Parse(x.Result.Id, null).DriveId)));
		Assert.Equal([("v1", "1.0"), ("v2", "2.0"), ("v3", "3.0")], (await Context.DbSet<DocumentFileVersionPacket>().OrderBy(x => x.Id).ToListAsync()).Select(x => (x.Id, DriveItemResult.Parse(x.Result.Id, null).VersionId)));
	}
}
