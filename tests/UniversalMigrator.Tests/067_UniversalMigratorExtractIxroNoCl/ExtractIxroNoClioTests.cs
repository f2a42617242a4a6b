using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Http;
using CYNOVIA.Clio.Http.Uris;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.IxroNo.Clio;

namespace UniversalMigrator.Tests.Extract.IxroNoClio;

/// <summary>
/// The IxroNo export from Clio against an in-memory service that answers like the Clio API and a
/// local HTTP listener that serves the content behind each download link: a matter's client, its
/// root folder, the documents and folders under it are written through the engine's phase to a
/// folder tree on disk.
/// </summary>
public sealed class ExtractIxroNoClioTests : IDisposable
{
	private readonly TestStore Store = new();

	private readonly Service Clio = new();

	private readonly string Target = Directory.CreateTempSubdirectory().FullName;

	public void Dispose()
	{
		Store.Dispose();
		Clio.Dispose();
		Directory.Delete(Target, true);
	}

	private static string Entry(long Id, string Type, string Name, long? Parent, string More = "")
		=> $$"""{"id":{{Id}},"type":"{{Type}}","name":"{{Name}}","locked":false,"creator":{"id":1,"type":"ManageUser"},"parent":{{(Parent is { } P ? $$"""{"id":{{P}}}""" : "null")}},"matter":{"id":9},"contact":null,"document_category":null,"group":null,"created_at":"2024-01-02T03:04:05Z","updated_at":"2024-02-03T04:05:06Z","etag":"e{{Id}}"{{More}}}""";

	private static string Document(long Id, string Name, long Parent)
		=> Entry(Id, "Document", Name, Parent, $$""","latest_document_version":{"id":{{Id}}0,"document_id":{{Id}},"uuid":"u","put_url":"","fully_uploaded":true,"filename":"{{Name}}","size":5,"content_type":"text/plain"}""");

	[Fact]
	public async Task Export_MattersFoldersAndDocuments()
	{
		Clio.Answers["/api/v4/matters?ids:[9]"] = """{"id":9,"display_number":"00009","description":"Dow estate","status":"Open","client":{"id":7},"folder":{"id":30},"etag":"m9"}""";
		Clio.Answers["/api/v4/matters?ids:[10]"] = """{"id":10,"display_number":"00010","description":"Poe will","status":"Open","client":{"id":8},"folder":{"id":40},"etag":"m10"}""";
		Clio.Answers["/api/v4/contacts?ids:[7]"] = """{"id":7,"type":"Person","name":"Cy Dow","etag":"c7"}""";
		Clio.Answers["/api/v4/contacts?ids:[8]"] = """{"id":8,"type":"Person","name":"Eve Poe","etag":"c8"}""";
		Clio.Answers["/api/v4/folders?ids:[30]"] = Entry(30, "Folder", "Root", null, ""","root":true""");
		Clio.Answers["/api/v4/folders?ids:[40]"] = Entry(40, "Folder", "Root", null, ""","root":true""");
		Clio.Answers["/api/v4/folders?parent_id:30"] = Entry(31, "Folder", "Letters", 30);
		Clio.Answers["/api/v4/folders?parent_id:40"] = Entry(41, "Folder", "Notes", 40);
		Clio.Answers["/api/v4/documents?parent_id:30"] = Document(50, "Lease.txt", 30);
		Clio.Answers["/api/v4/documents?parent_id:31"] = Document(51, "Reply.txt", 31);
		// Two names that differ only in case: each gets its id in front.
		Clio.Answers["/api/v4/documents?parent_id:40"] = Document(52, "Will.txt", 40) + "," + Document(53, "will.txt", 40);
		Clio.Files["50"] = "lease";
		Clio.Files["51"] = "reply";
		Clio.Files["52"] = "will 1";
		Clio.Files["53"] = "will 2";
		// The options offer no Include_ switch: the file and folder sections are their includes.
		// Every matter (Original_MatterIds_Include_All) is a choice in place of the list of ids.
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			ApiClient = Clio.Connect(),
			Original_MatterIds = ["9", "10"],
			Destination_Path = Target,
			Destination_Path_Files_HumanNames = true,
			Destination_Path_Folders_HumanNames = true,
			FileOptions = new() { Include = true },
			FolderOptions = new() { Include = true },
		});

		await EngineRun.RunAsync(Options, Store, new RunLog());

		// The client and the matter name the two top folders; a subfolder keeps its name, an empty
		// one is made too; a file takes the document's dates.
		var Dow = Path.Combine(Target, "Cy Dow", "00009 Dow estate");
		var Poe = Path.Combine(Target, "Eve Poe", "00010 Poe will");
		// (The document's data goes in streams named after the file, "Lease.txt:...", which here are
		// files beside it.)
		var Files = Directory.GetFiles(Target, "*", SearchOption.AllDirectories).Where(x => Path.GetFileName(x).Contains(':') == false).Order().ToList();
		Assert.Equal([Path.Combine(Dow, "Lease.txt"), Path.Combine(Dow, "Letters", "Reply.txt"), Path.Combine(Poe, "{52}Will.txt"), Path.Combine(Poe, "{53}will.txt")], Files);
		Assert.Equal(["lease", "reply", "will 1", "will 2"], Files.Select(File.ReadAllText));
		Assert.True(Directory.Exists(Path.Combine(Poe, "Notes")));
		Assert.Equal(new DateTime(2024, 2, 3, 4, 5, 6, DateTimeKind.Utc), File.GetLastWriteTimeUtc(Path.Combine(Dow, "Lease.txt")));
	}

	/// <summary>
	/// Answers a listing by its path, or by its path and the filter in its body ("parent_id:30")
	/// where the test gives one, and a download with a link to the local listener that serves the
	/// content the test put in place.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		private readonly string CachePath = Path.Combine(Path.GetTempPath(), $"ixrono-clio-{Guid.NewGuid():N}.sqlite");

		private readonly HttpListener Listener = new();

		private readonly string HostName;

		public Dictionary<string, string> Answers { get; } = [];

		public Dictionary<string, string> Files { get; } = [];

		public Service()
		{
			var Port = new TcpListener(IPAddress.Loopback, 0).With(x => x.Start());
			HostName = $"localhost:{((IPEndPoint)Port.LocalEndpoint).Port}";
			Port.Stop();
			Listener.Prefixes.Add($"http://{HostName}/");
			Listener.Start();
			_ = Task.Run(ServeFilesAsync);
		}

		private async Task ServeFilesAsync()
		{
			while (Listener.IsListening)
			{
				var Context = await Listener.GetContextAsync();
				var Bytes = Encoding.UTF8.GetBytes(Files[Context.Request.Url!.AbsolutePath.Trim('/')]);
				await Context.Response.OutputStream.WriteAsync(Bytes);
				Context.Response.Close();
			}
		}

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Path = Request.RequestUri!.AbsolutePath.Replace(".json", "");
			if (Path.EndsWith("/download"))
			{
				var Link = Reply("{}", Request);
				Link.Headers.Location = new Uri($"http://{HostName}/{Path.Split('/')[^2]}");
				return Link;
			}
			// The filter goes in the request's body, e.g. "parent_id": 30.
			var Body = Request.Content is null ? "" : await Request.Content.ReadAsStringAsync(Token);
			var Filter = string.Concat(Body.Where(x => !char.IsWhiteSpace(x) && x != '"'));
			var Key = Answers.Keys.FirstOrDefault(x => x.Split('?') is [var P, var Q] && P == Path && Filter.Contains(Q))
				?? (Filter.Contains("parent_id") ? null : Path);
			return Reply("""{"data":[""" + Answers.GetValueOrDefault(Key ?? "") + """],"meta":{"records":1,"paging":{}}}""", Request);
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
