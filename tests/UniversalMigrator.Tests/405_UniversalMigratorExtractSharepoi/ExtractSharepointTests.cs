using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity.Sharepoint;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Extract.Sharepoint;

namespace UniversalMigrator.Tests.Extract.Sharepoint;

/// <summary>
/// The site extractor with every include on: its users with their profiles, and the chosen document
/// library walked folder by folder with each file's current and earlier versions downloaded, against
/// a local site that answers from the test's data.
/// </summary>
public sealed class ExtractSharepointTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Cache = Directory.CreateTempSubdirectory("extract-sharepoint-").FullName;
	private readonly Service Host = new();

	public void Dispose()
	{
		Host.Dispose();
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	private const string Site = "/sites/firm/Shared Documents";

	/// <summary>
	/// A site of three users (Ann, who has a profile, and a claim group and Bob, who have none) and
	/// two libraries; the first, which gives its one field twice, holds a folder with a lease, an
	/// empty folder and a note with two versions; a user's profile that the site refuses. Records
	/// which folders were listed.
	/// </summary>
	private sealed class Service : IDisposable
	{
		private readonly HttpListener Listener = new();

		public string Uri { get; }

		public List<string> Listed { get; } = [];

		public Service()
		{
			var Port = new TcpListener(IPAddress.Loopback, 0);
			Port.Start();
			Uri = $"http://localhost:{((IPEndPoint)Port.LocalEndpoint).Port}/sites/firm/_api/";
			Port.Stop();
			Listener.Prefixes.Add(Uri[..^"sites/firm/_api/".Length]);
			Listener.Start();
			_ = Task.Run(AnswerAsync);
		}

		public void Dispose() => Listener.Close();

		private async Task AnswerAsync()
		{
			while (Listener.IsListening)
			{
				var Context = await Listener.GetContextAsync();
				var Content = new StreamReader(Context.Request.InputStream).ReadToEnd();
				using var Response = Answer(Context.Request.HttpMethod, Context.Request.Url!, Content);
				Context.Response.StatusCode = (int)Response.StatusCode;
				Context.Response.ContentType = Response.Content.Headers.ContentType?.ToString();
				await Context.Response.OutputStream.WriteAsync(await Response.Content.ReadAsByteArrayAsync());
				Context.Response.Close();
			}
		}

		private static string Row(string Id, string Type, string Parent, string Name, string Items = "0", string Folders = "0") =>
			$$"""{"UniqueId":"{{Id}}","ContentType":"{{Type}}","FileDirRef":"{{Parent}}","FileRef":"{{Parent}}/{{Name}}","FileLeafRef.Name":"{{Name.Split('.')[0]}}","FileLeafRef.Suffix":"{{(Name.Contains('.') ? Name.Split('.')[1] : "")}}","ItemChildCount":"{{Items}}","FolderChildCount":"{{Folders}}","Author.Id":"1","Editor.Id":"1","Created.":"2024-03-01T10:00:00Z","Modified.":"2024-03-02T10:00:00Z"}""";

		private HttpResponseMessage Answer(string Method, Uri Url, string Content)
		{
			var Path = System.Uri.UnescapeDataString(Url.AbsolutePath)["/sites/firm/_api/".Length..];
			if (Path == "web/lists(guid'L1')/RenderListDataAsStream")
			{
				var Folder = (string)JsonNode.Parse(Content)!["query"]!["FolderServerRelativeUrl"]!;
				lock (Listed) Listed.Add(Folder);
				var Rows = Folder switch
				{
					Site => [Row("D1", "Folder", Site, "Contracts", Items: "1"), Row("D2", "Folder", Site, "Empty"), Row("N1", "File", Site, "Notes.txt")],
					Site + "/Contracts" => new[] { Row("L9", "File", Site + "/Contracts", "Lease.pdf") },
					_ => [],
				};
				return Json($$"""{"Row":[{{string.Join(",", Rows)}}]}""");
			}
			return Path switch
			{
				"web/currentuser" => Json("""{"Id":1,"LoginName":"i:0#.f|membership|ann@firm.test","Title":"Ann Lee","Email":"ann@firm.test","PrincipalType":1}"""),
				"web/siteusers" => Json("""{"value":[{"Id":1,"LoginName":"i:0#.f|membership|ann@firm.test","Title":"Ann Lee","Email":"ann@firm.test","PrincipalType":1},{"Id":5,"LoginName":"c:0(.s|true","Title":"c:0(.s|true","PrincipalType":4},{"Id":7,"LoginName":"i:0#.f|membership|bob@firm.test","Title":"Bob Ray","Email":"bob@firm.test","PrincipalType":1}]}"""),
				"SP.UserProfiles.PeopleManager/GetPropertiesFor(accountName=@v)" when Url.Query.Contains("ann%40firm.test") || Url.Query.Contains("ann@firm.test") =>
					Json("""{"DisplayName":"Ann M. Lee","Email":"ann@firm.test","UserProfileProperties":[{"Key":"FirstName","Value":"Ann"},{"Key":"LastName","Value":"Lee"},{"Key":"WorkPhone","Value":"555-0100"}]}"""),
				"SP.UserProfiles.PeopleManager/GetPropertiesFor(accountName=@v)" => new HttpResponseMessage(HttpStatusCode.NotFound) { Content = new StringContent("""{"error":{"message":"User not found"}}""") },
				"web/lists" => Json($$$"""{"value":[{"Id":"L1","Title":"Documents","RootFolder":{"ServerRelativeUrl":"{{{Site}}}"}},{"Id":"L2","Title":"Private","RootFolder":{"ServerRelativeUrl":"/sites/firm/Private"}}]}"""),
				"web/lists(guid'L1')/fields" => Json("""{"value":[{"Id":"f1","EntityPropertyName":"Title","FieldTypeKind":2},{"Id":"f1","EntityPropertyName":"Title","FieldTypeKind":2}]}"""),
				"contextinfo" => Json("""{"FormDigestValue":"digest","FormDigestTimeoutSeconds":1800}"""),
				"web/lists(guid'L1')/items(N1)/versions" => Json("""{"value":[{"VersionId":512,"VersionLabel":"1.0","IsCurrentVersion":false,"Author":{"LookupId":1}},{"VersionId":1024,"VersionLabel":"2.0","IsCurrentVersion":true,"Author":{"LookupId":1}}]}"""),
				"web/lists(guid'L1')/items(L9)/versions" => Json("""{"value":[{"VersionId":512,"VersionLabel":"1.0","IsCurrentVersion":true}]}"""),
				"web/lists(guid'L1')/items(N1)/file/$value" => Bytes("notes v2"),
				"web/lists(guid'L1')/items(N1)/file/versions(512)/$value" => Bytes("notes v1"),
				"web/lists(guid'L1')/items(L9)/file/$value" => Bytes("lease"),
				_ => new HttpResponseMessage(HttpStatusCode.NotFound) { Content = new StringContent("{}") },
			};
		}

		private static HttpResponseMessage Json(string Body) => new(HttpStatusCode.OK) { Content = new StringContent(Body, Encoding.UTF8, "application/json") };

		private static HttpResponseMessage Bytes(string Body) => new(HttpStatusCode.OK) { Content = new ByteArrayContent(Encoding.UTF8.GetBytes(Body)) };
	}

	/// <summary>
	/// A signed-in client of the local site.
	/// </summary>
	private sealed class Client(string Uri) : ApiClient(
		new Shard { Name = "firm", Uri = Uri },
		ApiClientTokens.Create("fed", "rtfa"),
		HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient()));

	[Fact]
	public async Task Extract_TheChosenLibrary_MakesItsFoldersFilesAndVersionsAndTheSiteUsers()
	{
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [new Client(Host.Uri)] },
			Authorization_Scope_Lists = new() { Enabled = true, Value = ["L1"] },
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
		});

		await EngineRun.RunAsync(Options, Store, new RunLog());

		// The empty folder is not listed again, and the other library not at all.
		Assert.Equal([Site, Site + "/Contracts"], Host.Listed);

		using var Context = Store.Connect();
		async Task<List<string>> Rows<T>(Func<Frame<T>, string> Of) where T : Packet, new() => [.. (await Context.DbSet<T>().ToListAsync()).Select(Of).Order(StringComparer.Ordinal)];
		Assert.Equal(["D1 /sites/firm/Shared Documents/Contracts/ 1", "D2 /sites/firm/Shared Documents/Empty/ 1"], await Rows<DocumentFolderPacket>(x => $"{x.Id} {x.Final.Folder.RelativePath} {x.Final.Created.By.Id}"));
		Assert.Equal(["L9 /sites/firm/Shared Documents/Contracts/ Lease.pdf", "N1 /sites/firm/Shared Documents/ Notes.txt"],
			await Rows<DocumentFilePacket>(x => $"{x.Id} {x.Final.Folder.RelativePath} {x.Final.File.Name}.{x.Final.File.Extension}"));
		// Each chosen version of a file, current and earlier, is downloaded.
		Assert.Equal(["L9 1.0 lease", "N1 1.0 notes v1", "N1 2.0 notes v2"],
			await Rows<DocumentFileVersionPacket>(x => $"{x.Final.DocumentFile.Id} {x.Final.ReferenceCode} {File.ReadAllText(x.Final.Content.FromPath)}"));

		// Ann takes her names and phone from her profile; the claim group, named by its login and
		// refused a profile, is kept inactive; Bob, refused a profile, has no phone (not his e-mail).
		Assert.Equal(["1 Ann Lee Ann M. Lee True 555-0100", "5   c:0(.s|true False ", "7   Bob Ray True "],
			await Rows<UserPacket>(x => $"{x.Id} {x.Final.FirstName} {x.Final.LastName} {x.Final.FullName} {x.Final.Status != PacketStatus.Inactive} {x.Final.Phone}"));
	}
}
