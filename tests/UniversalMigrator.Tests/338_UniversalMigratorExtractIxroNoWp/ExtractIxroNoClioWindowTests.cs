using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Http;
using CYNOVIA.Clio.Http.Uris;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Engine;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using System.Collections.Immutable;
using UniversalMigrator.Common.IxroNo.Wpf;
using UniversalMigrator.Extract.IxroNo.Wpf;
using Module = UniversalMigrator.Extract.IxroNo.Clio;
using WindowOptions = UniversalMigrator.Extract.IxroNo.Clio.Wpf.LoadProject.MigrationHandlerOptions;

namespace UniversalMigrator.Tests.Extract.IxroNoClio.Desktop;

/// <summary>
/// The desktop export from Clio: the matters chosen in the export window and its destination folder
/// and subfolder become the engine's options, and the engine's phase writes the chosen matter's
/// folders and documents under that subfolder (against the same in-memory Clio service as 067's test).
/// </summary>
public sealed class ExtractIxroNoClioWindowTests : IDisposable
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
	public async Task Export_TheChosenMatter_IntoTheWindowsSubfolder()
	{
		Clio.Answers["/api/v4/matters"] = """{"id":9,"display_number":"00009","description":"Dow estate","status":"Open","client":{"id":7},"folder":{"id":30},"etag":"m9"}""";
		Clio.Answers["/api/v4/contacts"] = """{"id":7,"type":"Person","name":"Cy Dow","etag":"c7"}""";
		Clio.Answers["/api/v4/folders"] = Entry(30, "Folder", "Root", null, ""","root":true""");
		Clio.Answers["/api/v4/folders?parent_id:30"] = Entry(31, "Folder", "Letters", 30);
		Clio.Answers["/api/v4/documents?parent_id:30"] = Document(50, "Lease.txt", 30);
		Clio.Answers["/api/v4/documents?parent_id:31"] = Document(51, "Reply.txt", 31);
		Clio.Files["50"] = "lease";
		Clio.Files["51"] = "reply";
		// A matter chosen twice is exported once; a row without a matter id is left out.
		ImmutableArray<MatterJsonView> Chosen =
		[
			new MatterJsonView { Id = "9", Matter_Id = "9" },
			new MatterJsonView { Id = "9", Matter_Id = "9" },
			new MatterJsonView { Id = "", Matter_Id = "" },
		];
		var Window = new CopyFolderOptions
		{
			Documents = new() { Include = true },
			Folders = new() { Include = true },
			Import_Root_Subfolder = "Export",
		};
		var Options = WindowOptions.ToOptions(null, Clio.Connect(), Chosen, Target, Window)
			with { Destination_Path_Files_HumanNames = true, Destination_Path_Folders_HumanNames = true };

		Assert.Equal(new[] { "9" }, Options.Original_MatterIds.ToArray());
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.DocumentFileAgent>()));

		// Under the window's subfolder the client and the matter name the two top folders.
		var Matter = Path.Combine(Target, "Export", "Cy Dow", "00009 Dow estate");
		Assert.Equal("lease", File.ReadAllText(Path.Combine(Matter, "Lease.txt")));
		Assert.Equal("reply", File.ReadAllText(Path.Combine(Matter, "Letters", "Reply.txt")));
		Assert.Equal(new DateTime(2024, 2, 3, 4, 5, 6, DateTimeKind.Utc), File.GetLastWriteTimeUtc(Path.Combine(Matter, "Lease.txt")));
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
