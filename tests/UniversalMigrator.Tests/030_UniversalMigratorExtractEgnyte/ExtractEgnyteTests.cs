using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Egnyte.Agents;
using UniversalMigrator.Connectivity.Egnyte;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Egnyte.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using EgnyteLocalizer = UniversalMigrator.Extract.Egnyte.Localizer;
using EgnyteOptions = UniversalMigrator.Extract.Egnyte.MigrationEngineOptions;

namespace UniversalMigrator.Tests.Extract.Egnyte;

/// <summary>
/// The Egnyte extractor: the domain's folders walked from the top, a project's root folder taken as
/// its matter, and each file's versions downloaded into the cache, against an in-memory service
/// that answers like Egnyte.
/// </summary>
public sealed class ExtractEgnyteTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Cache = Directory.CreateTempSubdirectory("extract-egnyte-").FullName;

	public void Dispose()
	{
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// The signed-in user 7, the only user; no metadata sections; the project "Lease" whose root
	/// folder is f1; the top holding f1, and f1 holding "lease.pdf" with one version. Listings answer
	/// an empty page past their first.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Uri = Request.RequestUri!;
			var Query = System.Web.HttpUtility.ParseQueryString(Uri.Query);
			JsonElement? Body = Request.Content is null ? null : JsonDocument.Parse(await Request.Content.ReadAsStringAsync(Token)).RootElement;
			var First = (Query["offset"] ?? (Body?.TryGetProperty("offset", out var Offset) == true ? Offset.GetString() : null) ?? "0") == "0";
			return Uri.AbsolutePath switch
			{
				"/pubapi/v2/system/info" => Json("""{"user":{"id":7},"session":{"csrfToken":"x1"}}"""),
				"/pubapi/v2/users/7" => Json("""{"id":7,"userName":"ann","email":"ann@example.com","firstName":"Ann","lastName":"Lee"}"""),
				"/pubapi/v2/users" => Json("""{"count":1,"results":[""" + (First ? """{"id":7,"userName":"ann"}""" : "") + "]}"),
				"/pubapi/v2/projects" => Json("""[{"id":"p1","rootFolderId":"f1","name":"Lease","customerName":"Ann Lee"}]"""),
				"/pubapi/v2/groups/custom_fields" => Json("[]"),
				"/api/v2/files/" when Body!.Value.GetProperty("path").GetString() == "/" => Json("""{"id":"root","type":"Folder","path":"/","contents":{"count":1,"totalFileCount":0,"totalFolderCount":1,"results":[""" + (First ? """{"id":"f1","type":"Folder","path":"/Shared/Lease","name":"Lease"}""" : "") + "]}}"),
				"/api/v2/files/" => Json("""{"id":"f1","type":"Folder","path":"/Shared/Lease","contents":{"count":1,"totalFileCount":1,"totalFolderCount":0,"results":[""" + (First ? """{"id":"d1","type":"File","path":"/Shared/Lease/lease.pdf","name":"lease.pdf","size":9}""" : "") + "]}}"),
				"/api/v2/files/d1/versions" => Json("""{"count":1,"results":[""" + (First ? """{"entryId":"v1","groupId":"d1","size":9,"createdAt":1704067200000,"createdBy":{"id":7}}""" : "") + "]}"),
				_ when Uri.AbsolutePath.StartsWith("/pubapi/v1/blob/") && Query["id"] == "v1" => new HttpResponseMessage(HttpStatusCode.OK) { Content = new ByteArrayContent(Encoding.UTF8.GetBytes("the lease")) },
				_ => new HttpResponseMessage(HttpStatusCode.NotFound),
			};
		}

		private static HttpResponseMessage Json(string Body) => new(HttpStatusCode.OK) { Content = new StringContent(Body, Encoding.UTF8, "application/json") };
	}

	/// <summary>
	/// A client over the service, made as the sign-in makes it once the session answers.
	/// </summary>
	private static ApiClient Client(Service Service)
	{
		var Sender = HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(Service));
		return (ApiClient)Activator.CreateInstance(typeof(ApiClient), BindingFlags.Instance | BindingFlags.NonPublic, null,
			[new Shard { Name = "test", HostName = "egnyte.test" }, new SessionApiClientToken { JSessionId = "s1", XsrfToken = "x1" }, Sender, Sender, false], null)!;
	}

	[Fact]
	public async Task Extract_TheDomain_TakesTheProjectFolderAsTheMatter_AndCachesTheVersions()
	{
		using (var Created = Store.Connect())
			await Created.EnsureCreatedAsync();
		var Egnyte = new Service();
		var Options = new EgnyteOptions
		{
			Project_Database = Store.Connection,
			Authorization_ApiClients = new() { Enabled = true, Value = [Client(Egnyte)] },
			Include_DocumentFolder = new() { Include = true },
			Include_DocumentFile = new() { Include = true },
			Include_DocumentFileVersion = new() { Latest = new() { Include = true }, Historical = new() { Include = true } },
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
		};

		await EngineRun.RunAsync(Options, new EgnyteLocalizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<DocumentFileAgent>()));

		using var Context = Store.Connect();
		// The project's root folder belongs to the project's matter and starts its paths afresh.
		var Folder = Assert.Single(await Context.DbSet<DocumentFolderPacket>().ToListAsync());
		Assert.Equal(("f1", "p1", MigrationDbContextTables.MatterPacket), (Folder.Id, Folder.Final.Parent.Id, Folder.Final.Parent.Type));
		var File = Assert.Single(await Context.DbSet<DocumentFilePacket>().ToListAsync());
		Assert.Equal(("lease", "pdf", "p1"), (File.Final.File.Name, File.Final.File.Extension, File.Final.Parent.Id));
		var Version = Assert.Single(await Context.DbSet<DocumentFileVersionPacket>().ToListAsync());
		Assert.Equal("d1", Version.Final.DocumentFile.Id);
		Assert.Equal("the lease", System.IO.File.ReadAllText(Version.Final.Content.FromPath));
	}
}
