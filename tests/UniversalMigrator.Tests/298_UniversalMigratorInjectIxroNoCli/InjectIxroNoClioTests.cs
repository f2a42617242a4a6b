using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Http;
using CYNOVIA.Clio.Http.Uris;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Inject.IxroNo.Clio;

namespace UniversalMigrator.Tests.Inject.IxroNoClio;

/// <summary>
/// The IxroNo import into Clio through the engine's phases, against an in-memory service that
/// answers like the Clio API and a local HTTP listener that takes the uploaded content: a folder
/// tree on disk is read into the store, its folders become folders of the matter and its files
/// documents in them.
/// </summary>
public sealed class InjectIxroNoClioTests : IDisposable
{
	private readonly TestStore Store = new();

	private readonly Service Clio = new();

	private readonly string Source = Directory.CreateTempSubdirectory().FullName;

	public void Dispose()
	{
		Store.Dispose();
		Clio.Dispose();
		Directory.Delete(Source, true);
	}

	private static string Entry(long Id, string Type, string Name, long Parent, string More = "")
		=> $$"""{"id":{{Id}},"type":"{{Type}}","name":"{{Name}}","locked":false,"creator":{"id":1,"type":"ManageUser"},"parent":{"id":{{Parent}}},"matter":{"id":9},"contact":null,"document_category":null,"group":null,"external_properties":[],"created_at":"2024-01-02T03:04:05Z","updated_at":"2024-02-03T04:05:06Z","etag":"e{{Id}}"{{More}}}""";

	[Fact]
	public async Task Inject_FoldersAndTheirFiles()
	{
		foreach (var (Folder, Name, Text) in new[] { ("Letters", "Lease.txt", "lease"), ("Wills", "Will.txt", "will"), ("Letters", "Copy.txt", "copy") })
		{
			Directory.CreateDirectory(Path.Combine(Source, Folder));
			File.WriteAllText(Path.Combine(Source, Folder, Name), Text);
			File.SetLastWriteTimeUtc(Path.Combine(Source, Folder, Name), new DateTime(2024, 2, 3, 4, 5, 6, DateTimeKind.Utc));
		}
		var CopyHash = Convert.ToHexString(System.Security.Cryptography.SHA1.HashData("copy"u8));
		string Version(long Id, string Name, bool Uploaded = false) => $$""","latest_document_version":{"id":{{Id}}0,"document_id":{{Id}},"uuid":"u{{Id}}","put_url":"","multiparts":[{"part_number":1,"put_url":"http://{{Clio.HostName}}/u{{Id}}","put_headers":[]}],"fully_uploaded":{{(Uploaded ? "true" : "false")}},"filename":"{{Name}}","size":5,"content_type":"text/plain"}""";
		Clio.Answer = (Key, Body) => Key switch
		{
			"GET /api/v4/matters" => """{"id":9,"display_number":"00009","description":"Dow estate","status":"Open","folder":{"id":30},"etag":"m9"}""",
			// Letters is in the matter already: it is found, not made.
			"GET /api/v4/folders" when Body.Contains("parent_id:30") && Body.Contains("query:Wills") == false => "[" + Entry(31, "Folder", "Letters", 30) + "]",
			"POST /api/v4/folders" when Body.Contains("name:Wills") => Entry(32, "Folder", "Wills", 30),
			"PATCH /api/v4/folders" when Body.Contains("id:31,") => Entry(31, "Folder", "Letters", 30),
			"PATCH /api/v4/folders" when Body.Contains("id:32,") => Entry(32, "Folder", "Wills", 30),
			// The harmless mistake: Copy.txt's content is in its folder already (put there before),
			// so that document stands for it and nothing is uploaded.
			"GET /api/v4/documents" when Body.Contains($"parent_id:31,external_property_name:SHA1,external_property_value:{CopyHash}") => "[" + Entry(52, "Document", "Copy.txt", 31, Version(52, "Copy.txt", true)) + "]",
			"POST /api/v4/documents" when Body.Contains("name:Lease.txt") => Entry(50, "Document", "Lease.txt", 31, Version(50, "Lease.txt")),
			"POST /api/v4/documents" when Body.Contains("name:Will.txt") => Entry(51, "Document", "Will.txt", 32, Version(51, "Will.txt")),
			"PATCH /api/v4/documents" when Body.Contains("id:50,") => Entry(50, "Document", "Lease.txt", 31, Version(50, "Lease.txt", true)),
			"PATCH /api/v4/documents" when Body.Contains("id:51,") => Entry(51, "Document", "Will.txt", 32, Version(51, "Will.txt", true)),
			"PATCH /api/v4/documents" when Body.Contains("id:52,") => Entry(52, "Document", "Copy.txt", 31, Version(52, "Copy.txt", true)),
			_ => null,
		};

		await EngineRun.RunAsync(EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [Clio.Connect()] },
			Original_Path = Source,
			Destination_MatterId = "9",
			FileOptions = new() { Include = true },
			FolderOptions = new() { Include = true },
		}), Store, new RunLog());

		// The folders' phase first: Wills is made under the matter's root folder, then both folders
		// get their dates, which reach Clio as an empty change (the request leaves out its
		// external properties).
		var Writes = Clio.Requests.Where(x => x.StartsWith("GET") == false).ToList();
		Assert.Equal(["PATCH /api/v4/folders {id:31,data:{}}", "PATCH /api/v4/folders {id:32,data:{}}", "POST /api/v4/folders {data:{parent:{id:30,type:Folder},name:Wills}}"], Writes[..3].Order(StringComparer.Ordinal));
		Assert.True(Writes.IndexOf("POST /api/v4/folders {data:{parent:{id:30,type:Folder},name:Wills}}") < Writes.IndexOf("PATCH /api/v4/folders {id:32,data:{}}"));
		// Then each document: made in the folder that Clio gave, its upload finished under the
		// id and uuid that Clio gave, its received date set again where Clio's answer lacks it;
		// the copy is only dated. (The dates and content hash meant as external properties are
		// left out of these requests too.)
		const string At = "received_at:2024-02-03T04:05:06+00:00";
		List<string> Of(string Name, long Id) => [.. Writes[3..].Where(x => x.Contains($"name:{Name}") || x.Contains($"{{id:{Id},"))];
		Assert.Equal([$"POST /api/v4/documents {{data:{{parent:{{id:31,type:Folder}},name:Lease.txt,multiparts:[{{part_number:1,content_length:5}}]}}}}", $"PATCH /api/v4/documents {{id:50,data:{{{At},fully_uploaded:true,uuid:u50}}}}", $"PATCH /api/v4/documents {{id:50,data:{{{At}}}}}"], Of("Lease.txt", 50));
		Assert.Equal([$"POST /api/v4/documents {{data:{{parent:{{id:32,type:Folder}},name:Will.txt,multiparts:[{{part_number:1,content_length:4}}]}}}}", $"PATCH /api/v4/documents {{id:51,data:{{{At},fully_uploaded:true,uuid:u51}}}}", $"PATCH /api/v4/documents {{id:51,data:{{{At}}}}}"], Of("Will.txt", 51));
		Assert.Equal([$"PATCH /api/v4/documents {{id:52,data:{{{At}}}}}"], Of("Copy.txt", 52));
		Assert.Equal(7, Writes[3..].Count);
		Assert.Equal(new Dictionary<string, string> { ["/u50"] = "lease", ["/u51"] = "will" }, Clio.Uploaded);

		// The store: each folder, file and version under the matter, with the id that Clio gave.
		using var Context = Store.Connect();
		var Matter = await Context.DbSet<MatterPacket>().SingleAsync();
		Assert.Equal(("9", "9"), (Matter.Id, Matter.Result.Id));
		Assert.Equal(["9:/Letters/ 9 31", "9:/Wills/ 9 32"], (await Context.DbSet<DocumentFolderPacket>().ToListAsync()).Select(x => $"{x.Id} {x.Final.Parent.Id} {x.Result.Id}").Order());
		Assert.Equal(["9:/Letters/Copy.txt/ /Letters/ 52", "9:/Letters/Lease.txt/ /Letters/ 50", "9:/Wills/Will.txt/ /Wills/ 51"], (await Context.DbSet<DocumentFilePacket>().ToListAsync()).Select(x => $"{x.Id} {x.Final.Folder.RelativePath} {x.Result.Id}").Order());
		Assert.Equal(["9:/Letters/Copy.txt/ 520", "9:/Letters/Lease.txt/ 500", "9:/Wills/Will.txt/ 510"], (await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).Select(x => $"{x.Final.DocumentFile.Id} {x.Result.Id}").Order());
	}

	/// <summary>
	/// Answers the current user, and each request by its method, path and body as the test gives
	/// (an empty listing otherwise), and takes uploads on a local listener.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		private readonly string CachePath = Path.Combine(Path.GetTempPath(), $"ixrono-clio-{Guid.NewGuid():N}.sqlite");

		private readonly HttpListener Listener = new();

		public string HostName { get; }

		public Func<string, string, string?> Answer { get; set; } = (_, _) => null;

		public List<string> Requests { get; } = [];

		public Dictionary<string, string> Uploaded { get; } = [];

		public Service()
		{
			var Port = new TcpListener(IPAddress.Loopback, 0).With(x => x.Start());
			HostName = $"localhost:{((IPEndPoint)Port.LocalEndpoint).Port}";
			Port.Stop();
			Listener.Prefixes.Add($"http://{HostName}/");
			Listener.Start();
			_ = Task.Run(TakeUploadsAsync);
		}

		private async Task TakeUploadsAsync()
		{
			while (Listener.IsListening)
			{
				var Context = await Listener.GetContextAsync();
				var Body = new StreamReader(Context.Request.InputStream).ReadToEnd();
				lock (Uploaded)
					Uploaded[Context.Request.Url!.AbsolutePath] = Body;
				Context.Response.Close();
			}
		}

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Path = Request.RequestUri!.AbsolutePath.Replace(".json", "");
			var Body = Request.Content is null ? "" : await Request.Content.ReadAsStringAsync(Token);
			var Key = $"{Request.Method} {Path.TrimEnd("0123456789".ToCharArray()).TrimEnd('/')}";
			// The body without its field list, e.g. {parent_id:30,query:Letters}.
			if (Body.Length > 0 && System.Text.Json.Nodes.JsonNode.Parse(Body) is System.Text.Json.Nodes.JsonObject Json && Json.Remove("fields"))
				Body = string.Concat(Json.ToJsonString(new() { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }).Where(x => x != '"'));
			lock (Requests)
				Requests.Add($"{Key} {Body}");
			if (Path == "/api/v4/users/who_am_i")
				return Reply("""{"data":{"id":1,"first_name":"Ann","last_name":"Lee","name":"Ann Lee","email":"ann@firm.test","enabled":true,"account_owner":true,"initials":"AL"}}""", Request);
			if (Answer(Key, Body) is { } Item)
				return Reply("""{"data":""" + Item + "}", Request);
			return Reply("""{"data":[],"meta":{"records":0,"paging":{}}}""", Request);
		}

		private static HttpResponseMessage Reply(string Body, HttpRequestMessage Request) => new(HttpStatusCode.OK) { Content = new StringContent(Body, Encoding.UTF8, "application/json"), RequestMessage = Request };

		public CachedApiClient Connect()
		{
			var Context = new StorageContext(new DbContextOptionsBuilder<StorageContext>().UseSqlite($"Data Source={CachePath}").Options);
			Context.Database.EnsureCreated();
			return new CachedApiClient(new ApiClient(Shards.AU, new AppAccessTokenHandler(new AppAccessToken { AccessToken = "secret" }), new HttpClient(this, false).SendUsingHttpClient()), Context, EnableCaching: true);
		}

		protected override void Dispose(bool Disposing)
		{
			base.Dispose(Disposing);
			Listener.Close();
			Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
			File.Delete(CachePath);
		}
	}
}
