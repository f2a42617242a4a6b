using System.Net;
using System.Net.Http;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Connectivity.Zoho;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Zoho.WorkDrive.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using ApiClientInfoAgent = UniversalMigrator.Common.Zoho.Agents.ApiClientInfoAgent;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using ZohoLocalizer = UniversalMigrator.Extract.Zoho.WorkDrive.Localizer;
using ZohoOptions = UniversalMigrator.Extract.Zoho.WorkDrive.MigrationEngineOptions;

namespace UniversalMigrator.Tests.Extract.Zoho.WorkDrive;

/// <summary>
/// The WorkDrive extractor: the team's users, and its folders and files with their versions,
/// against an in-memory service that answers like WorkDrive.
/// </summary>
public sealed class ExtractZohoWorkDriveTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Cache = Directory.CreateTempSubdirectory("extract-zoho-").FullName;

	public void Dispose()
	{
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// Answers each listing by its path (paging arguments ignored) and serves the file's bytes.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		public Dictionary<string, string> Listings { get; } = new()
		{
			["users/me"] = """{"data":{"id":"U1","type":"users","attributes":{"display_name":"Ann Lee","email_id":"ann@example.com"}}}""",
			["users/U1/teams/"] = """{"data":[{"id":"T1","type":"teams","attributes":{"name":"Legal"}}]}""",
			["teams/T1/folders/"] = """{"data":[{"id":"F1","type":"teamfolders","attributes":{"name":"Cases"}}]}""",
			["folders/F1/files/"] = """{"data":[{"id":"D1","type":"files","attributes":{"name":"Lease.pdf","extn":"pdf","is_folder":false,"creator":"Z1","created_time_in_millisecond":1700000000000}}]}""",
			["files/D1/versions/"] = """{"data":[{"id":"V1","type":"versions","attributes":{"version_number":1,"version_id":11,"resource_id":"D1","created_by":"Z1","created_time_in_milliseconds":1700000000000}}]}""",
		};

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Uri = Request.RequestUri!;
			if (Uri.Host == "download.test")
				return Uri.AbsolutePath == "/v1/workdrive/download/D1" ? Reply(new ByteArrayContent(Encoding.UTF8.GetBytes("lease"))) : new HttpResponseMessage(HttpStatusCode.NotFound);

			var Path = Uri.GetLeftPart(UriPartial.Path)["https://workdrive.test/api/v1/".Length..];
			var Body = Listings.Where(x => Path.StartsWith(x.Key, StringComparison.Ordinal)).Select(x => x.Value).FirstOrDefault() ?? """{"data":[]}""";
			return Reply(new StringContent(Body, Encoding.UTF8, "application/json"));
		}

		private static HttpResponseMessage Reply(HttpContent Content) => new(HttpStatusCode.OK) { Content = Content };
	}

	private sealed class Client(Service Service) : ApiClient(
		new Application { Shard = new Shard { Name = "Test", Host_Accounts = "accounts.test", Host_Download = "download.test" } },
		new ApiClientToken { Api_Domain = "https://workdrive.test/api/v1/", Token_Type = "Bearer", Access_Token = "token-1", Refresh_Token = "refresh-1", Scope = "", Expires_At = DateTimeOffset.Now.AddHours(1) },
		HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(Service)),
		false);

	private ZohoOptions Options(Service Service) => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Authorization_ApiClients = new() { Enabled = true, Value = [new Client(Service)] },
		Include_User = new() { Include = true },
		Include_DocumentFolder = new() { Include = true },
		Include_DocumentFile = new() { Include = true },
		Include_DocumentFileVersion = new() { Latest = new() { Include = true } },
		Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
	};

	private Task<List<object>> ExtractAsync(ZohoOptions Options) => EngineRun.RunAsync(Options, new ZohoLocalizer(), Store, new RunLog(),
		IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
		IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
		IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
		IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<UserAgent>(), IMigrationEngineActions.InvokeAgent<DocumentFileAgent>()));

	[Fact]
	public async Task Extract_TheTeam_MakesItsUsersWithTheirStatus()
	{
		var Service = new Service();
		Service.Listings["teams/T1/users/"] = """
			{"data":[
			{"id":"M1","attributes":{"zuid":"Z1","display_name":"Ann Lee","email_id":"ann@example.com","status":"confirmed"}},
			{"id":"M2","attributes":{"zuid":"Z2","display_name":"Bob Ray","status":"INVITED"}},
			{"id":"M3","attributes":{"zuid":"Z3","display_name":"Cy Dow","status":"DECLINED"}},
			{"id":"M4","attributes":{"zuid":"Z4","display_name":"Di Fox","status":"DEACTIVATED"}},
			{"id":"M5","attributes":{"zuid":"Z5","display_name":"Ed Gil"}}]}
			""";

		await ExtractAsync(Options(Service));

		using var Context = Store.Connect();
		var Users = (await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.FirstName, x.Final.LastName, x.Final.Status));
		// Status text is matched in any case; a missing status counts as an invitation.
		Assert.Equal([("Z1", "Ann", "Lee", PacketStatus.Active), ("Z2", "Bob", "Ray", PacketStatus.Prospective), ("Z3", "Cy", "Dow", PacketStatus.Deleted), ("Z4", "Di", "Fox", PacketStatus.Archived), ("Z5", "Ed", "Gil", PacketStatus.Prospective)], Users);
	}

	[Fact]
	public async Task Extract_TheTeamFolders_MakesFoldersAndFilesWithTheirContent()
	{
		await ExtractAsync(Options(new Service()));

		using var Context = Store.Connect();
		Assert.Equal(["/Legal/", "/Legal/TeamFolders/Cases/"], await Context.DbSet<DocumentFolderPacket>().Select(x => x.Final.Folder.RelativePath).OrderBy(x => x).ToListAsync());
		var File = Assert.Single(await Context.DbSet<DocumentFilePacket>().ToListAsync());
		Assert.Equal(("D1", "Lease", "pdf", "/Legal/TeamFolders/Cases/"), (File.Id, File.Final.File.Name, File.Final.File.Extension, File.Final.Folder.RelativePath));
		// The version hangs under its file, and its content is the downloaded bytes.
		var Version = Assert.Single(await Context.DbSet<DocumentFileVersionPacket>().ToListAsync());
		Assert.Equal(("V1", "D1"), (Version.Id, Version.Final.DocumentFile.Id));
		Assert.Equal("lease", System.IO.File.ReadAllText(Version.Final.Content.FromPath));
	}
}
