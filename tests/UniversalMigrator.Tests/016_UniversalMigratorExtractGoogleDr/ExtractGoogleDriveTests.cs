using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity.Google;
using UniversalMigrator.Extract.GoogleDrive;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using GoogleOptions = UniversalMigrator.Extract.GoogleDrive.MigrationEngineOptions;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Extract.GoogleDrive;

/// <summary>
/// The drive extractor: the signed-in user's own drive, the organization's drives and the items
/// shared with the user walked folder by folder, every revision of a file downloaded into the
/// store's cache, and a Google document exported, against an in-memory service that answers like
/// the Drive API.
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
	/// My Drive holds Contracts (with the Google document Lease and the folder Drafts), Notes.txt,
	/// which has two revisions, and a shortcut to it. The organization's drive Team holds Plan.pdf,
	/// Archive holds Secret.pdf, which may not be downloaded; Shared.txt is shared by Bob. A
	/// download starts an operation that is done at once and names the address of the bytes.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		public List<string> Downloads { get; } = [];

		// The people come as Drive's user replies do, with a permission id rather than an id.
		private const string Ann = """{"permissionId":"p1","displayName":"Ann Lee","emailAddress":"ann@firm.test"}""";
		private const string Bob = """{"permissionId":"p2","displayName":"Bob Ray","emailAddress":"bob@firm.test"}""";

		private static readonly Dictionary<string, string> Children = new()
		{
			["ROOT"] = $$$"""
				{"id":"F1","name":"Contracts","mimeType":"application/vnd.google-apps.folder","capabilities":{"canListChildren":true}},
				{"id":"N1","name":"Notes.txt","fileExtension":"txt","mimeType":"text/plain","modifiedTime":"2024-03-02T10:00:00Z","capabilities":{"canDownload":true,"canReadRevisions":true},"lastModifyingUser":{{{Ann}}}},
				{"id":"S1","name":"Notes link","mimeType":"application/vnd.google-apps.shortcut","shortcutDetails":{"targetId":"N1","targetMimeType":"text/plain"},"capabilities":{}}
				""",
			["F1"] = """
				{"id":"D1","name":"Lease","mimeType":"application/vnd.google-apps.document","version":"7","modifiedTime":"2024-03-05T10:00:00Z","capabilities":{"canDownload":true,"canReadRevisions":false}},
				{"id":"F2","name":"Drafts","mimeType":"application/vnd.google-apps.folder","capabilities":{"canListChildren":true}}
				""",
			["TD1"] = """
				{"id":"P1","name":"Plan.pdf","fileExtension":"pdf","mimeType":"application/pdf","version":"3","modifiedTime":"2024-04-01T10:00:00Z","capabilities":{"canDownload":true,"canReadRevisions":false}}
				""",
			["TD2"] = """
				{"id":"X1","name":"Secret.pdf","fileExtension":"pdf","mimeType":"application/pdf","capabilities":{"canDownload":false}}
				""",
		};

		private static readonly Dictionary<string, string> Drives = new()
		{
			["TD1"] = """{"id":"TD1","name":"Team","capabilities":{"canListChildren":true}}""",
			["TD2"] = """{"id":"TD2","name":"Archive","capabilities":{"canListChildren":true}}""",
		};

		private static readonly Dictionary<string, string> Contents = new() { ["N1/rv1"] = "one", ["N1/rv2"] = "two", ["D1/"] = "doc", ["P1/"] = "plan", ["SH1/"] = "shared" };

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
			if (Path == "/drive/v3/drives")
				return Json($$"""{"drives":[{{string.Join(",", Drives.Values)}}]}""");
			if (Path.StartsWith("/drive/v3/drives/"))
				return Json(Drives[Path["/drive/v3/drives/".Length..]]);
			if (Path == "/drive/v3/files" && System.Uri.UnescapeDataString(Uri.Query).Contains("sharedWithMe"))
				return Json($$$"""
					{"files":[{"id":"SH1","name":"Shared.txt","fileExtension":"txt","mimeType":"text/plain","version":"1","modifiedTime":"2024-05-01T10:00:00Z","sharingUser":{{{Bob}}},"capabilities":{"canDownload":true,"canReadRevisions":false}},
					 {"id":"SH2","name":"Inside.txt","mimeType":"text/plain","parents":["Z9"],"capabilities":{"canDownload":true}}]}
					""");
			if (Path == "/drive/v3/files")
			{
				// The query's argument names come from a text table that is not in this repository,
				// so the search is found by its text alone.
				var Parent = Regex.Match(System.Uri.UnescapeDataString(Uri.Query), "'([^']*)' in parents").Groups[1].Value;
				return Json($$"""{"files":[{{Children.GetValueOrDefault(Parent, "")}}]}""");
			}
			if (Path == "/drive/v3/files/N1/revisions")
				return Json($$"""{"revisions":[{"id":"rv2","modifiedTime":"2024-03-02T10:00:00Z","lastModifyingUser":{{Ann}}},{"id":"rv1","modifiedTime":"2024-03-01T10:00:00Z","lastModifyingUser":{{Bob}}}]}""");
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

	private GoogleOptions Options(ApiClient Client) => EngineRun.EveryInclude(new GoogleOptions
	{
		Authorization_ApiClients = new() { Enabled = true, Value = [Client] },
		Include_Content = new() { Enabled = true, Value = [new Include_Content_FromMyDrive(), new Include_Content_FromOrganizationDrives(), new Include_Content_FromShares()] },
		Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
	});

	[Fact]
	public async Task Extract_Drives_MakesTheDrivesFoldersDocumentsShortcutsAndRevisionsWithContent()
	{
		var Service = new Service();

		await EngineRun.RunAsync(Options(new Client(Service)), Store, new RunLog());

		using var Context = Store.Connect();
		async Task<List<Frame<T>>> Rows<T>() where T : Packet, new() => [.. (await Context.DbSet<T>().ToListAsync()).OrderBy(x => x.Id, StringComparer.Ordinal)];
		// My drive and the shared items are virtual drives; the organization's drives are named.
		Assert.Equal(["Archive", "My Drive", "Shared with me", "Team"], (await Rows<DocumentDrivePacket>()).Select(x => x.Final.Subject).Order());
		// A drive's root has no path of its own, so only the folders below it become folders.
		Assert.Equal(["/Contracts/", "/Contracts/Drafts/"], (await Rows<DocumentFolderPacket>()).Select(x => x.Final.Folder.RelativePath));
		// A Google document is named by the format it is exported to; a shared item sits in a
		// folder named by the one who shared it, and one shared inside a folder is passed over.
		var Files = (await Rows<DocumentFilePacket>()).ToDictionary(x => x.Final.File.Name);
		Assert.Equal([("Lease", "/Contracts/", "docx"), ("Notes", "/", "txt"), ("Notes link", "/", ""), ("Plan", "/", "pdf"), ("Secret", "/", "pdf"), ("Shared", "/Bob Ray,bob@firm.test/", "txt")],
			Files.Values.Select(x => (x.Final.File.Name, x.Final.Folder.RelativePath, x.Final.File.Extension)).OrderBy(x => x.Name, StringComparer.Ordinal));
		Assert.Equal((Files["Notes link"].Id, Files["Notes"].Id, MigrationDbContextTables.DocumentFilePacket), (await Rows<DocumentShortcutPacket>()).Select(x => (x.Id, x.Final.Target.Id, x.Final.Target.Type)).Single());
		// The revisions are counted from one, oldest first; a file without revisions gives its
		// current version, numbered by its own version; one that may not be downloaded gives an
		// error instead.
		var Versions = await Rows<DocumentFileVersionPacket>();
		Assert.Equal([(Files["Lease"].Id, 7L, "doc"), (Files["Notes"].Id, 1L, "one"), (Files["Notes"].Id, 2L, "two"), (Files["Plan"].Id, 3L, "plan"), (Files["Shared"].Id, 1L, "shared")],
			Versions.Select(x => (x.Final.DocumentFile.Id, x.Final.DisplayOrder ?? -1, File.ReadAllText(x.Final.Content.FromPath))).OrderBy(x => x.Item1, StringComparer.Ordinal).ThenBy(x => x.Item2));
		Assert.All(Versions, x => Assert.StartsWith(Cache, x.Final.Content.FromPath));
		Assert.Contains("D1/ application/vnd.openxmlformats-officedocument.wordprocessingml.document", Service.Downloads);
		Assert.Contains("Secret.pdf", Assert.Single(await Context.DbSet<ErrorPacket>().ToListAsync()).Final.Subject);
		// The people who changed or shared a file or revision are users.
		Assert.Equal([("Ann Lee", "ann@firm.test"), ("Bob Ray", "bob@firm.test")], (await Rows<UserPacket>()).Select(x => (x.Final.FullName, x.Final.Email)));
	}
}
