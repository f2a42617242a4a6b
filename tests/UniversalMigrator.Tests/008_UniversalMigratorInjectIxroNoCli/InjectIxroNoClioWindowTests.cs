/*
 * Runs one import end to end against a fake HTTP handler that keeps canned JSON answers keyed by
 * method and path. A matter row and the window's filter choices become engine options. The
 * authentication, info, content, folder and file phases then run in that order. The test checks
 * three things: the requests the handler recorded, the bytes its loopback listener received, and
 * the result ids the engine stored. Uploads go to a real HttpListener because the seeded document
 * answer points its upload part at that listener's host rather than at the API.
 */
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Http;
using CYNOVIA.Clio.Http.Uris;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using UniversalMigrator.Common.IxroNo.Wpf;
using UniversalMigrator.Inject.IxroNo.Wpf;
using Module = UniversalMigrator.Inject.IxroNo.Clio;
using WindowOptions = UniversalMigrator.Inject.IxroNo.Clio.Wpf.LoadProject.MigrationHandlerOptions;

namespace UniversalMigrator.Tests.Inject.IxroNoClio.Desktop;

/// <summary>
/// The desktop import into Clio: the folder and the destination matter chosen in the import window
/// and its file and folder filters become the engine's options, and the engine's phases make the
/// folder's subfolder and file in that matter (against the same in-memory Clio service as 298's test).
/// </summary>
public sealed class InjectIxroNoClioWindowTests : IDisposable
{
	/// <summary>
	/// Results database the engine writes packets into and the test reads back; its schema must
	/// exist before the run.
	/// </summary>
	private readonly TestStore Store = new();

	private readonly Service Clio = new();

	/// <summary>
	/// Temporary folder that plays the chosen source folder; Dispose deletes it recursively with
	/// everything written into it.
	/// </summary>
	private readonly string Source = Directory.CreateTempSubdirectory().FullName;

	public void Dispose()
	{
		// The store and handler are released before the folder is deleted, so no open handle is
		// left on it.
		Store.Dispose();
		Clio.Dispose();
		Directory.Delete(Source, true);
	}

	/// <summary>
	/// Builds one folder or document record with a fixed matter and a fixed creator; the etag is
	/// "e" plus the id. More is pasted just before the closing brace, so it must begin with a
	/// comma. For example, Entry(31, "Folder", "Letters", 30) gives record 31 whose parent is 30.
	/// </summary>
	private static string Entry(long Id, string Type, string Name, long Parent, string More = "")
		=> $$"""{"id":{{Id}},"type":"{{Type}}","name":"{{Name}}","locked":false,"creator":{"id":1,"type":"ManageUser"},"parent":{"id":{{Parent}}},"matter":{"id":9},"contact":null,"document_category":null,"group":null,"external_properties":[],"created_at":"2024-01-02T03:04:05Z","updated_at":"2024-02-03T04:05:06Z","etag":"e{{Id}}"{{More}}}""";

	[Fact]
	public async Task Inject_TheChosenFolder_IntoTheChosenMatter()
	{
		// The context is disposed at once; only the created schema is needed, because the engine
		// later uses Store.Connection.
		using (var Created = Store.Connect())
			await Created.EnsureCreatedAsync();
		Directory.CreateDirectory(Path.Combine(Source, "Letters"));
		File.WriteAllText(Path.Combine(Source, "Letters", "Lease.txt"), "lease");
		// Matter 9 answers with root folder 30, which is why the folder POST checked below must
		// carry 30 as its parent.
		Clio.Items["GET /api/v4/matters/9"] = """{"id":9,"display_number":"00009","description":"Dow estate","status":"Open","folder":{"id":30},"etag":"m9"}""";
		// A create and an update of folders both answer with folder 31 under root 30, the id the
		// document create must then carry.
		Clio.Items["POST /api/v4/folders"] = Entry(31, "Folder", "Letters", 30);
		Clio.Items["PATCH /api/v4/folders"] = Entry(31, "Folder", "Letters", 30);
		// Document 50 in folder 31 has a single upload part whose put_url is the listener path
		// /u50, where the file's bytes land.
		Clio.Items["POST /api/v4/documents"] = Entry(50, "Document", "Lease.txt", 31, $$""","latest_document_version":{"id":500,"document_id":50,"uuid":"u50","put_url":"","multiparts":[{"part_number":1,"put_url":"http://{{Clio.HostName}}/u50","put_headers":[]}],"fully_uploaded":false,"filename":"Lease.txt","size":5,"content_type":"text/plain"}""");
		// The raw string opens with ",," and Replace turns it into one comma, which Entry needs;
		// this answer reports the version as fully uploaded.
		Clio.Items["PATCH /api/v4/documents"] = Entry(50, "Document", "Lease.txt", 31, """,,"latest_document_version":{"id":500,"document_id":50,"uuid":"u50","put_url":"","fully_uploaded":true,"filename":"Lease.txt","size":5,"content_type":"text/plain"}""".Replace(",,", ","));
		// The matter row that the load group listed carries the Clio matter id.
		var Matter = new MatterJsonView { Id = "9", Matter_Id = "9", Matter_DisplayNumber = "00009" };
		// Including both documents and folders lets the Letters subfolder and its file through the
		// window's filters.
		var Window = new CopyFolderOptions
		{
			Documents = new() { Include = true },
			Folders = new() { Include = true },
		};
		var Options = WindowOptions.ToOptions(null, Clio.Connect(), Source, Matter, Window);
		Options.Project_Database = Store.Connection;

		// The destination matter id comes from the matter row, and the one connection yields
		// exactly one API client.
		Assert.Equal("9", Options.Destination_MatterId);
		Assert.Single(Options.Authorization_ApiClients.Value);
		var Log = new RunLog();
		// Folder injection runs before file injection because the document create needs the folder
		// id that the folder create returned.
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.Extractors.DocumentContentAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.Injectors.DocumentFolderAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.Injectors.DocumentFileAgent>()));

		// The folder is made under the matter's root folder, the document in it with the file's content.
		Assert.Contains(Clio.Requests, x => x.StartsWith("POST /api/v4/folders") && x.Contains("Letters") && x.Contains("30"));
		// The "31" here is the folder id returned by the folder POST, so this also proves the
		// phases ran in order.
		Assert.Contains(Clio.Requests, x => x.StartsWith("POST /api/v4/documents") && x.Contains("Lease.txt") && x.Contains("31"));
		// The listener stores each upload under its URL path, so "/u50" is the part URL from the
		// seeded document answer.
		Assert.Equal("lease", Clio.Uploaded["/u50"]);
		using var Context = Store.Connect();
		// The stored results are the service's ids: folder 31 and document version 500, not
		// document 50.
		Assert.Equal("31", (await Context.DbSet<DocumentFolderPacket>().SingleAsync()).Result.Id);
		Assert.Equal("500", (await Context.DbSet<DocumentFileVersionPacket>().SingleAsync()).Result.Id);
	}

	/// <summary>
	/// Answers the current user, a listing by its path (empty unless given), a single record or a
	/// write by its method and path, and takes uploads on a local listener.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		/// <summary>
		/// A fresh file name per instance keeps tests from sharing a cache database; Dispose
		/// deletes it.
		/// </summary>
		private readonly string CachePath = Path.Combine(Path.GetTempPath(), $"ixrono-clio-{Guid.NewGuid():N}.sqlite");

		private readonly HttpListener Listener = new();

		public string HostName { get; }

		/// <summary>
		/// Keys are "METHOD path" with ".json" removed; values are bare records that SendAsync
		/// wraps in a data envelope.
		/// </summary>
		public Dictionary<string, string> Items { get; } = [];

		/// <summary>
		/// Every call is logged as its key, a space and its body, so tests can match on prefix and
		/// substring.
		/// </summary>
		public List<string> Requests { get; } = [];

		public Dictionary<string, string> Uploaded { get; } = [];

		public Service()
		{
			// Binding to port 0 makes the system pick a free loopback port, which is read and
			// released so the HttpListener can claim it.
			var Port = new TcpListener(IPAddress.Loopback, 0).With(x => x.Start());
			HostName = $"localhost:{((IPEndPoint)Port.LocalEndpoint).Port}";
			Port.Stop();
			Listener.Prefixes.Add($"http://{HostName}/");
			Listener.Start();
			// The upload loop runs in the background for the handler's whole life.
			_ = Task.Run(TakeUploadsAsync);
		}

		/// <summary>
		/// Each body is read whole and stored under its path, so a later upload to the same path
		/// replaces the earlier one. The lock guards against the test thread reading Uploaded. The
		/// loop stops once Dispose closes the listener.
		/// </summary>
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

		/// <summary>
		/// Strips ".json" so "GET /api/v4/matters/9.json" matches the key "GET /api/v4/matters/9".
		/// The current-user path always gets a fixed user. Any unseeded key gets an empty page with
		/// zero records, so listings find nothing.
		/// </summary>
		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Path = Request.RequestUri!.AbsolutePath.Replace(".json", "");
			var Body = Request.Content is null ? "" : await Request.Content.ReadAsStringAsync(Token);
			var Key = $"{Request.Method} {Path}";
			lock (Requests)
				Requests.Add($"{Key} {Body}");
			if (Path == "/api/v4/users/who_am_i")
				return Reply("""{"data":{"id":1,"first_name":"Ann","last_name":"Lee","name":"Ann Lee","email":"ann@firm.test","enabled":true,"account_owner":true,"initials":"AL"}}""", Request);
			if (Items.TryGetValue(Key, out var Item))
				return Reply("""{"data":""" + Item + "}", Request);
			return Reply("""{"data":[],"meta":{"records":0,"paging":{}}}""", Request);
		}

		private static HttpResponseMessage Reply(string Body, HttpRequestMessage Request) => new(HttpStatusCode.OK) { Content = new StringContent(Body, Encoding.UTF8, "application/json"), RequestMessage = Request };

		/// <summary>
		/// Each call opens a new cache context on the same file, creating its schema if needed,
		/// with caching switched on. The HttpClient is built with disposeHandler false, so
		/// disposing the client leaves this handler, which the test owns, alive.
		/// </summary>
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
			// Pooled SQLite connections can keep the cache file open, so the pools are cleared
			// before the file is deleted.
			Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
			File.Delete(CachePath);
		}
	}
}
