using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.DropBox;
using UniversalMigrator.Connectivity.DropBox;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using DropBoxOptions = UniversalMigrator.Extract.DropBox.MigrationEngineOptions;

namespace UniversalMigrator.Tests.Extract.DropBox;

/// <summary>
/// The DropBox extractor through its engine's phases: a team's members and groups, the folders and
/// files listed page by page, every revision of a file downloaded into the store's cache, against
/// an in-memory service that answers like the DropBox API (nothing leaves the process).
/// </summary>
public sealed class ExtractDropBoxTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Cache = Directory.CreateTempSubdirectory("extract-dropbox-").FullName;

	public void Dispose()
	{
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// Answers the routes the extractor calls; a signed-in team admin also gets the team's members
	/// and groups. A revision without content answers 409, as the service does for a path it cannot
	/// download.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		public bool Admin { get; init; }

		public List<(string Path, string Rev, string Modified, string? Content)> Revisions { get; } = [];

		public List<(string Rev, string Path)> Downloads { get; } = [];

		public List<HttpRequestMessage> Listings { get; } = [];

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Body = Request.Content is null ? "" : await Request.Content.ReadAsStringAsync(Token);
			switch (Request.RequestUri!.AbsolutePath)
			{
				case "/2/team/token/get_authenticated_admin":
					return Admin
						? Json("""{"admin_profile":{"team_member_id":"dbmid:1","account_id":"dbid:ADMIN","email":"ann@firm.test","email_verified":true,"name":{"given_name":"Ann","surname":"Lee","display_name":"Ann Lee","abbreviated_name":"AL"},"root_folder_id":"100","groups":["g1"]}}""")
						: Json("""{"error_summary":"invalid_access_token/"}""", HttpStatusCode.BadRequest);
				case "/2/users/get_current_account":
					return Json("""{"account_id":"dbid:USER","email":"bob@home.test","email_verified":true,"name":{"given_name":"Bob","surname":"Ray","display_name":"Bob Ray","abbreviated_name":"BR"}}""");
				case "/2/team/members/list":
					return Json("""{"members":[{"profile":{"team_member_id":"dbmid:1","account_id":"dbid:ADMIN","email":"ann@firm.test","email_verified":true,"name":{"display_name":"Ann Lee"},"groups":["g1"]}},{"profile":{"team_member_id":"dbmid:2","account_id":"dbid:CAL","email":"cal@firm.test","email_verified":false,"disabled":true,"name":{"display_name":"Cal Fox"},"groups":["g1","g2","g1"]}}],"cursor":"m1","has_more":false}""");
				case "/2/team/groups/list":
					return Json("""{"groups":[{"group_id":"g1","group_name":"Partners"},{"group_id":"g2","group_name":"Staff"}],"cursor":"g","has_more":false}""");
				case "/2/files/list_folder":
					lock (Listings) Listings.Add(Request);
					return Json("""{"entries":[{".tag":"folder","id":"id:F1","name":"Contracts","path_lower":"/contracts","path_display":"/Contracts"},{".tag":"file","id":"id:A","name":"Lease.pdf","path_lower":"/contracts/lease.pdf","path_display":"/Contracts/Lease.pdf","rev":"r2","size":2}],"cursor":"c1","has_more":true}""");
				case "/2/files/list_folder/continue":
					return Json("""{"entries":[{".tag":"file","id":"id:B","name":"Notes.txt","path_lower":"/notes.txt","path_display":"/Notes.txt","rev":"n1","size":5}],"cursor":"c2","has_more":false}""");
				case "/2/files/list_revisions":
				{
					var Path = JsonDocument.Parse(Body).RootElement.GetProperty("path").GetString();
					// Newest first, as the service lists them.
					var Entries = Revisions.Where(x => x.Path == Path).OrderByDescending(x => x.Modified)
						.Select(x => $$"""{"name":"{{System.IO.Path.GetFileName(x.Path)}}","path_lower":"{{x.Path}}","rev":"{{x.Rev}}","server_modified":"{{x.Modified}}","size":{{x.Content?.Length ?? 5}}}""");
					return Json($$"""{"is_deleted":false,"entries":[{{string.Join(",", Entries)}}]}""");
				}
				case "/2/files/download":
				{
					var Argument = JsonDocument.Parse(Request.Headers.GetValues("Dropbox-API-Arg").Single()).RootElement;
					var (Path, Rev) = (Argument.GetProperty("path").GetString()!, Argument.GetProperty("rev").GetString()!);
					lock (Downloads) Downloads.Add((Rev, Path));
					var Content = Revisions.Single(x => x.Path == Path && x.Rev == Rev).Content;
					return Content is null
						? Json("""{"error_summary":"path/not_found/"}""", HttpStatusCode.Conflict)
						: new HttpResponseMessage(HttpStatusCode.OK) { Content = new ByteArrayContent(Encoding.UTF8.GetBytes(Content)) };
				}
			}
			return new HttpResponseMessage(HttpStatusCode.NotFound);
		}

		private static HttpResponseMessage Json(string Body, HttpStatusCode Status = HttpStatusCode.OK) => new(Status) { Content = new StringContent(Body, Encoding.UTF8, "application/json") };
	}

	/// <summary>
	/// The client's constructor is private: the test builds it as the sign-in does, with senders
	/// that answer from the in-memory service instead of the network.
	/// </summary>
	private static ApiClient Connect(Service Service)
	{
		var Sender = new HttpClient(Service).SendUsingHttpClient();
		var App = Applications.UniversalMigrator_User with { Shard = new() { Name = "TEST", ApiHost = "api.test", AuthHost = "auth.test", ContentHost = "content.test" } };
		var Token = new ApiClientToken { Access_Token = "token", Expires_At = DateTimeOffset.Now.AddDays(1) };
		return (ApiClient)typeof(ApiClient).GetConstructors(BindingFlags.NonPublic | BindingFlags.Instance).Single().Invoke([App.Shard, App, Token, null, Sender, Sender]);
	}

	private DropBoxOptions Options(ApiClient Client, bool Historical = true) => EngineRun.EveryInclude(new DropBoxOptions
	{
		Authorization_ApiClients = new() { Enabled = true, Value = [Client] },
		Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
	}) with
	{
		Include_DocumentFileVersion = new() { Latest = new() { Include = true }, Historical = new() { Include = Historical } },
	};

	private Task<List<object>> ExtractAsync(DropBoxOptions Options) => EngineRun.RunAsync(Options, Store, new RunLog());

	[Fact]
	public async Task Extract_ATeamAdmin_MakesTheMembersGroupsMembershipsFoldersDocumentsAndRevisionsWithContent()
	{
		// The mistake: the notes' only revision cannot be downloaded.
		var Service = new Service { Admin = true, Revisions = { ("/contracts/lease.pdf", "r1", "2024-03-01T10:00:00Z", "v1"), ("/contracts/lease.pdf", "r2", "2024-03-02T10:00:00Z", "v2"), ("/notes.txt", "n1", "2024-03-03T10:00:00Z", null) } };

		await ExtractAsync(Options(Connect(Service)));

		using var Context = Store.Connect();
		// A disabled member is archived even when its email is unverified as well.
		Assert.Equal([("dbid:ADMIN", PacketStatus.Active, "Ann Lee", "ann@firm.test"), ("dbid:CAL", PacketStatus.Archived, "Cal Fox", "cal@firm.test")],
			(await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Status, x.Final.FullName, x.Final.Email)));
		Assert.Equal([("g1", "Partners"), ("g2", "Staff")], (await Context.DbSet<UserCategoryPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject)));
		// A group repeated in a member's list gives one membership.
		Assert.Equal([("dbid:ADMIN", "g1"), ("dbid:CAL", "g1"), ("dbid:CAL", "g2")], (await Context.DbSet<UserCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Participant.Id, x.Final.UserCategory.Id)).OrderBy(x => x));
		// The files are listed as the admin, from the admin's root folder, page by page.
		var Listing = Assert.Single(Service.Listings);
		Assert.Equal("dbmid:1", Listing.Headers.GetValues("Dropbox-API-Select-User").Single());
		Assert.Contains("\"root\":\"100\"", Listing.Headers.GetValues("Dropbox-API-Path-Root").Single());
		Assert.Equal([("id:F1", "/Contracts/")], (await Context.DbSet<DocumentFolderPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Folder.RelativePath)));
		var Files = (await Context.DbSet<DocumentFilePacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal([("id:A", "/Contracts/", "Lease", "pdf"), ("id:B", "/", "Notes", "txt")], Files.Select(x => (x.Id, x.Final.Folder.RelativePath, x.Final.File.Name, x.Final.File.Extension)));
		// The revisions are numbered oldest first, each downloaded at its own rev; the one that
		// failed to download keeps its version, without content.
		var Versions = (await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).OrderBy(x => x.Final.DocumentFile.Id).ThenBy(x => x.Final.DisplayOrder).ToList();
		Assert.Equal([("id:A,r1", "id:A", "r1", 0L), ("id:A,r2", "id:A", "r2", 1L), ("id:B,n1", "id:B", "n1", 0L)], Versions.Select(x => (x.Id, x.Final.DocumentFile.Id, x.Final.ReferenceCode, x.Final.DisplayOrder ?? -1)));
		Assert.Equal(["v1", "v2"], Versions.Take(2).Select(x => File.ReadAllText(x.Final.Content.FromPath)));
		Assert.Equal("", Versions[2].Final.Content.FromPath);
	}

	/// <summary>
	/// A signed-in user who is no team admin is the only user made.
	/// </summary>
	[Fact]
	public async Task Extract_AnAccountOfItsOwn_MakesOnlyItsUser()
	{
		await ExtractAsync(Options(Connect(new Service())));

		using var Context = Store.Connect();
		Assert.Equal([("dbid:USER", "Bob Ray", "bob@home.test")], (await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Final.FullName, x.Final.Email)));
		Assert.Empty(await Context.DbSet<UserCategoryPacket>().ToListAsync());
	}

	[Fact]
	public async Task Extract_OnlyTheLatestVersion_DownloadsOnlyTheNewestRevision()
	{
		var Service = new Service { Revisions = { ("/contracts/lease.pdf", "r1", "2024-03-01T10:00:00Z", "v1"), ("/contracts/lease.pdf", "r2", "2024-03-02T10:00:00Z", "v2"), ("/notes.txt", "n1", "2024-03-03T10:00:00Z", "notes") } };

		await ExtractAsync(Options(Connect(Service), Historical: false));

		Assert.Equal([("/contracts/lease.pdf", "r2"), ("/notes.txt", "n1")], Service.Downloads.Select(x => (x.Path, x.Rev)).OrderBy(x => x.Path));
		using var Context = Store.Connect();
		Assert.Equal(["r2", "n1"], (await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).OrderBy(x => x.Final.DocumentFile.Id).Select(x => x.Final.ReferenceCode));
	}
}
