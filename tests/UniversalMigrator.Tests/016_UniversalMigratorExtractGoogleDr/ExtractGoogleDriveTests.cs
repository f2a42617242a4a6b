using System.Collections.Immutable;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Connectivity.Google;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.GoogleDrive;
using UniversalMigrator.Extract.GoogleDrive.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using ApiClientInfoAgent = UniversalMigrator.Common.Google.Agents.ApiClientInfoAgent;
using GoogleLocalizer = UniversalMigrator.Extract.GoogleDrive.Localizer;
using GoogleOptions = UniversalMigrator.Extract.GoogleDrive.MigrationEngineOptions;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Extract.GoogleDrive;

/// <summary>
/// The drive extractor: the signed-in user's own drive walked folder by folder, every revision of
/// a file downloaded into the store's cache, and a Google document exported, against an in-memory
/// service that answers like the Drive API.
/// </summary>
public sealed class ExtractGoogleDriveTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Cache = Directory.CreateTempSubdirectory("extract-google-").FullName;

	public void Dispose()
	{
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// My Drive holds Contracts (with the Google document Lease) and Notes.txt, which has two
	/// revisions. A download starts an operation that is done at once and names the address of the
	/// bytes.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		public List<string> Downloads { get; } = [];

		private static readonly Dictionary<string, string> Children = new()
		{
			["ROOT"] = """
				{"id":"F1","name":"Contracts","mimeType":"application/vnd.google-apps.folder","capabilities":{"canListChildren":true}},
				{"id":"N1","name":"Notes.txt","fileExtension":"txt","mimeType":"text/plain","modifiedTime":"2024-03-02T10:00:00Z","capabilities":{"canDownload":true,"canReadRevisions":true},"lastModifyingUser":{"id":"p1","displayName":"Ann Lee","emailAddress":"ann@firm.test"}}
				""",
			["F1"] = """
				{"id":"D1","name":"Lease","mimeType":"application/vnd.google-apps.document","version":"7","modifiedTime":"2024-03-05T10:00:00Z","capabilities":{"canDownload":true,"canReadRevisions":false}}
				""",
		};

		private static readonly Dictionary<string, string> Contents = new() { ["N1/rv1"] = "one", ["N1/rv2"] = "two", ["D1/"] = "doc" };

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Uri = Request.RequestUri!;
			var Query = System.Web.HttpUtility.ParseQueryString(Uri.Query);
			var Path = Uri.AbsolutePath;
			if (Uri.Host == "dl.test")
				return new HttpResponseMessage(HttpStatusCode.OK) { Content = new ByteArrayContent(Encoding.UTF8.GetBytes(Contents[Path[1..]])) };
			if (Path == "/drive/v3/about")
				return Json("""{"sub":"u1","email":"ann@firm.test","given_name":"Ann","family_name":"Lee","name":"Ann Lee"}""");
			if (Path == "/drive/v3/files/root")
				return Json("""{"id":"ROOT","name":"My Drive","mimeType":"application/vnd.google-apps.folder","capabilities":{"canListChildren":true}}""");
			if (Path == "/drive/v3/files")
			{
				// The query's argument names come from a text table that is not in this repository,
				// so the search is found by its text alone.
				var Parent = Regex.Match(System.Uri.UnescapeDataString(Uri.Query), "'([^']*)' in parents").Groups[1].Value;
				return Json($$"""{"files":[{{Children.GetValueOrDefault(Parent, "")}}]}""");
			}
			if (Path == "/drive/v3/files/N1/revisions")
				return Json("""{"revisions":[{"id":"rv2","modifiedTime":"2024-03-02T10:00:00Z"},{"id":"rv1","modifiedTime":"2024-03-01T10:00:00Z"}]}""");
			if (Request.Method == HttpMethod.Post && Path.StartsWith("/drive/v3/files/"))
			{
				var Key = $"{Path["/drive/v3/files/".Length..]}/{Query["revisionId"]}";
				lock (Downloads) Downloads.Add($"{Key} {Query["mimeType"]}".Trim());
				return Json($$$"""{"name":"op","done":true,"response":{"downloadUri":"https://dl.test/{{{Key}}}"}}""");
			}
			return new HttpResponseMessage(HttpStatusCode.NotFound);
		}

		private static HttpResponseMessage Json(string Body) => new(HttpStatusCode.OK) { Content = new StringContent(Body, Encoding.UTF8, "application/json") };
	}

	/// <summary>
	/// A client signed in with an access token, whose requests the in-memory service answers.
	/// </summary>
	private sealed class Client(HttpMessageHandler Service)
		: ApiClient(null!, Shards.Production, new() { Access_Token = "token" }, new HttpClient(Service).SendUsingHttpClient(), new HttpClient(Service).SendUsingHttpClient(), false, new());

	private GoogleOptions Options(ApiClient Client) => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Authorization_ApiClients = new() { Enabled = true, Value = [Client] },
		Include_Content = new() { Enabled = true, Value = ImmutableArray.Create<Include_Content>(new Include_Content_FromMyDrive()) },
		Include_User = new() { Include = true },
		Include_DocumentDrive = new() { Include = true },
		Include_DocumentFolder = new() { Include = true },
		Include_DocumentFile = new() { Include = true },
		Include_DocumentFileVersion = new() { Latest = new() { Include = true }, Historical = new() { Include = true } },
		Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
	};

	[Fact]
	public async Task Extract_MyDrive_MakesTheDriveFoldersDocumentsAndRevisionsWithContent()
	{
		var Service = new Service();

		await EngineRun.RunAsync(Options(new Client(Service)), new GoogleLocalizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<DocumentDriveAgent>(), IMigrationEngineActions.InvokeAgent<DocumentTreeAgent>()));

		using var Context = Store.Connect();
		Assert.Equal(["My Drive"], (await Context.DbSet<DocumentDrivePacket>().ToListAsync()).Select(x => x.Final.Subject));
		// The drive's root has no path of its own, so only Contracts becomes a folder.
		Assert.Equal(["/Contracts/"], (await Context.DbSet<DocumentFolderPacket>().ToListAsync()).Select(x => x.Final.Folder.RelativePath));
		// The Google document is named by the format it is exported to.
		var Files = (await Context.DbSet<DocumentFilePacket>().ToListAsync()).ToDictionary(x => x.Final.File.Name);
		Assert.Equal([("Lease", "/Contracts/", "docx"), ("Notes", "/", "txt")], Files.Values.Select(x => (x.Final.File.Name, x.Final.Folder.RelativePath, x.Final.File.Extension)).OrderBy(x => x.Name));
		// The revisions are counted from one, oldest first; the document without revisions gives
		// its current version, numbered by its own version.
		var Versions = await Context.DbSet<DocumentFileVersionPacket>().ToListAsync();
		Assert.Equal([(Files["Lease"].Id, 7L, "doc"), (Files["Notes"].Id, 1L, "one"), (Files["Notes"].Id, 2L, "two")], Versions.Select(x => (x.Final.DocumentFile.Id, x.Final.DisplayOrder ?? -1, File.ReadAllText(x.Final.Content.FromPath))).OrderBy(x => x.Item1).ThenBy(x => x.Item2));
		Assert.Contains("D1/ application/vnd.openxmlformats-officedocument.wordprocessingml.document", Service.Downloads);
		Assert.Equal([("Ann Lee", "ann@firm.test")], (await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Final.FullName, x.Final.Email)));
	}
}
