using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json.Nodes;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.Sharepoint.Agents;
using UniversalMigrator.Connectivity.Sharepoint;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Sharepoint.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Extract.AmazonS3;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Extract.Sharepoint;

namespace UniversalMigrator.Tests.Extract.Sharepoint;

/// <summary>
/// The site extractor: its users with their profiles, and the chosen document library walked folder
/// by folder with each file's chosen versions downloaded, through the engine's own phases against
/// an in-memory site.
/// </summary>
public sealed class ExtractSharepointTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Cache = Directory.CreateTempSubdirectory("extract-sharepoint-").FullName;

	public void Dispose()
	{
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	private const string Site = "/sites/firm/Shared Documents";

	/// <summary>
	/// A site of two users (Ann, who has a profile, and a claim group, which has none) and two
	/// libraries; the first holds a folder with a lease, an empty folder and a note with two
	/// versions. Records which folders were listed.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		public List<string> Listed { get; } = [];

		private static string Row(string Id, string Type, string Parent, string Name, string Items = "0", string Folders = "0") =>
			$$"""{"UniqueId":"{{Id}}","ContentType":"{{Type}}","FileDirRef":"{{Parent}}","FileRef":"{{Parent}}/{{Name}}","FileLeafRef.Name":"{{Name.Split('.')[0]}}","FileLeafRef.Suffix":"{{(Name.Contains('.') ? Name.Split('.')[1] : "")}}","ItemChildCount":"{{Items}}","FolderChildCount":"{{Folders}}","Author.Id":"1","Editor.Id":"1","Created.":"2024-03-01T10:00:00Z","Modified.":"2024-03-02T10:00:00Z"}""";

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Path = Uri.UnescapeDataString(Request.RequestUri!.AbsolutePath)["/sites/firm/_api/".Length..];
			if (Path == "web/lists(guid'L1')/RenderListDataAsStream")
			{
				var Folder = (string)JsonNode.Parse(await Request.Content!.ReadAsStringAsync(Token))!["query"]!["FolderServerRelativeUrl"]!;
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
				"web/siteusers" => Json("""{"value":[{"Id":1,"LoginName":"i:0#.f|membership|ann@firm.test","Title":"Ann Lee","Email":"ann@firm.test","PrincipalType":1},{"Id":5,"LoginName":"c:0(.s|true","Title":"c:0(.s|true","PrincipalType":4}]}"""),
				"SP.UserProfiles.PeopleManager/GetPropertiesFor(accountName=@v)" when Request.RequestUri.Query.Contains("ann%40firm.test") || Request.RequestUri.Query.Contains("ann@firm.test") =>
					Json("""{"DisplayName":"Ann M. Lee","Email":"ann@firm.test","UserProfileProperties":[{"Key":"FirstName","Value":"Ann"},{"Key":"LastName","Value":"Lee"},{"Key":"WorkPhone","Value":"555-0100"}]}"""),
				"SP.UserProfiles.PeopleManager/GetPropertiesFor(accountName=@v)" => new HttpResponseMessage(HttpStatusCode.NotFound) { Content = new StringContent("""{"error":{"message":"User not found"}}""") },
				"web/lists" => Json($$$"""{"value":[{"Id":"L1","Title":"Documents","RootFolder":{"ServerRelativeUrl":"{{{Site}}}"}},{"Id":"L2","Title":"Private","RootFolder":{"ServerRelativeUrl":"/sites/firm/Private"}}]}"""),
				"web/lists(guid'L1')/fields" => Json("""{"value":[{"Id":"f1","EntityPropertyName":"Title","FieldTypeKind":2}]}"""),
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
	/// A client of the site that sends through the in-memory service.
	/// </summary>
	private sealed class Client(HttpMessageHandler Handler) : ApiClient(
		new Shard { Name = "firm", Uri = "https://firm.sharepoint.test/sites/firm/_api/" },
		ApiClientTokens.Create("fed", "rtfa"),
		HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(Handler)));

	[Fact]
	public async Task Extract_TheChosenLibrary_MakesItsFoldersFilesAndLatestVersionsAndTheSiteUsers()
	{
		var Service = new Service();
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [new Client(Service)] },
			Authorization_Scope_Lists = new() { Enabled = true, Value = ["L1"] },
			Include_User = new() { Include = true },
			Include_DocumentFolder = new() { Include = true },
			Include_DocumentFile = new() { Include = true },
			Include_DocumentFileVersion = new() { Latest = new() { Include = true } },
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
		};

		var Results = await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ScopeResolverAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<UserAgent>(), IMigrationEngineActions.InvokeAgent<DocumentContentAgent>()));

		// The scope resolver offers both libraries and picks the chosen one.
		var Scope = Assert.Single(Results.OfType<ScopeResolverAgentResults>());
		Assert.Equal(["L1"], Scope.Values.Select(x => x.Id));
		Assert.Equal(["L1", "L2"], Scope.All.Select(x => x.Id).Order());
		// The empty folder is not listed again, and the other library not at all.
		Assert.Equal([Site, Site + "/Contracts"], Service.Listed);

		using var Context = Store.Connect();
		var Folders = (await Context.DbSet<DocumentFolderPacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal([("D1", "/sites/firm/Shared Documents/Contracts/"), ("D2", "/sites/firm/Shared Documents/Empty/")], Folders.Select(x => (x.Id, x.Final.Folder.RelativePath)));
		var Files = (await Context.DbSet<DocumentFilePacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal([("L9", "/sites/firm/Shared Documents/Contracts/", "Lease", "pdf"), ("N1", "/sites/firm/Shared Documents/", "Notes", "txt")], Files.Select(x => (x.Id, x.Final.Folder.RelativePath, x.Final.File.Name, x.Final.File.Extension)));
		// Only the current version of each file is kept and downloaded.
		var Versions = (await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).ToDictionary(x => x.Final.DocumentFile.Id);
		Assert.Equal(["L9", "N1"], Versions.Keys.Order());
		Assert.Equal("2.0", Versions["N1"].Final.ReferenceCode);
		Assert.Equal("notes v2", File.ReadAllText(Versions["N1"].Final.Content.FromPath));
		Assert.Equal("lease", File.ReadAllText(Versions["L9"].Final.Content.FromPath));

		// Ann takes her names from her profile; the claim group, named by its login, is kept inactive.
		var Users = (await Context.DbSet<UserPacket>().ToListAsync()).ToDictionary(x => x.Id);
		Assert.Equal(("Ann", "Lee", "Ann M. Lee", PacketStatus.Active), (Users["1"].Final.FirstName, Users["1"].Final.LastName, Users["1"].Final.FullName, Users["1"].Final.Status));
		Assert.Equal(PacketStatus.Inactive, Users["5"].Final.Status);
	}
}
