/*
 * Runs the WorkDrive extract engine against a fake HTTP handler and checks the users, folders,
 * files, versions and notes it stores. Service answers every listing from a fixed map keyed by the
 * start of its path, falling back to an empty data list. It serves a version's bytes as text
 * naming the file and query. Client plugs that handler into ApiClient with a token whose domain is
 * the fake base. The test enables that client and a temporary cache folder, runs the engine once,
 * then reads each packet set ordered by id and compares the final values.
 */
using System.Net;
using System.Net.Http;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity.Zoho;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Zoho.WorkDrive;

namespace UniversalMigrator.Tests.Extract.Zoho.WorkDrive;

/// <summary>
/// The WorkDrive extractor against an in-memory service that answers like WorkDrive: the teams'
/// members are users; teams, their members, team folders, private folders and sub-folders are
/// folders; files with their versions (bytes downloaded) and comments with their replies.
/// </summary>
public sealed class ExtractZohoWorkDriveTests : IDisposable
{
	private readonly TestStore Store = new();
	/// <summary>
	/// A new temporary folder for each test instance holds the downloaded content; each version's
	/// Content.FromPath points into it.
	/// </summary>
	private readonly string Cache = Directory.CreateTempSubdirectory("extract-zoho-").FullName;

	public void Dispose()
	{
		Store.Dispose();
		// Deleted recursively, since the run fills it with downloaded files.
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// Answers each listing by the start of its path, and a version's bytes by file and version
	/// number. The client joins a paged listing's arguments to the path with separators that are
	/// texts not in this repository (empty in ApiClient.AbsoluteUri), so they are ignored.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		/// <summary>
		/// No key begins another, so at most one entry matches any path and the dictionary's order
		/// does not matter. The trailing slashes keep one id from matching a longer id with the
		/// same start.
		/// </summary>
		private static readonly Dictionary<string, string> Listings = new()
		{
			["users/me"] = """{"data":{"id":"U1","type":"users","attributes":{"display_name":"Ann Lee","email_id":"ann@example.com"}}}""",
			["users/U1/teams/"] = """
				{"data":[{"id":"T1","attributes":{"name":"Legal","description":"The legal team","created_by_zuid":"Z1","created_time_in_millisecond":1700000000000}},
				 {"id":"T2","attributes":{"name":"Sales"}}]}
				""",
			// Ann is in both teams: one user.
			["teams/T1/users/"] = """
				{"data":[{"id":"M1","attributes":{"zuid":"Z1","display_name":"Ann Lee","email_id":"ann@example.com","status":"confirmed"}},
				 {"id":"M2","attributes":{"zuid":"Z2","display_name":"Bob Ray","email_id":"bob@example.com","status":"INVITED"}}]}
				""",
			["teams/T2/users/"] = """{"data":[{"id":"M3","attributes":{"zuid":"Z1","display_name":"Ann Lee","email_id":"ann@example.com","status":"confirmed"}}]}""",
			["users/M1/folders/"] = """{"data":[{"id":"P3","type":"privatespace"}]}""",
			["teams/T1/folders/"] = """{"data":[{"id":"F1","attributes":{"name":"Cases","description":"Case files","created_by_zuid":"Z2"}}]}""",
			["teams/T2/folders/"] = """{"data":[{"id":"F2","attributes":{"name":"Leads"}}]}""",
			["users/U1/folders/"] = """{"data":[{"id":"P1"},{"id":"P2"}]}""",
			["folders/F1/files/"] = """
				{"data":[{"id":"S1","attributes":{"name":"Drafts","is_folder":true}},
				 {"id":"D1","attributes":{"name":"Lease.pdf","extn":"pdf","is_folder":false,"creator":"Z1","created_time_in_millisecond":1700000000000}}]}
				""",
			["folders/S1/files/"] = """{"data":[{"id":"D2","attributes":{"name":"Memo","extn":"docx","is_folder":false,"creator":"Z2"}}]}""",
			["folders/P1/files/"] = """{"data":[{"id":"D3","attributes":{"name":"Notes.txt","extn":"txt","is_folder":false}}]}""",
			["files/D1/versions/"] = """
				{"data":[{"id":"V2","attributes":{"version_number":2,"version_id":12,"resource_id":"D1","created_by":"Z2","notes":"Signed copy"}},
				 {"id":"V1","attributes":{"version_number":1,"version_id":11,"resource_id":"D1","created_by":"Z1"}}]}
				""",
			["files/D2/versions/"] = """{"data":[{"id":"V3","attributes":{"version_number":1,"version_id":13,"resource_id":"D2"}}]}""",
			["files/D3/versions/"] = """{"data":[{"id":"V4","attributes":{"version_number":1,"version_id":14,"resource_id":"D3"}}]}""",
			// The second comment has no text (the mistake): it makes no note.
			["files/D1/comments/"] = """
				{"data":[{"id":"C1","attributes":{"resource_id":"D1","comment_html":"<p>Checked</p>","commented_by_zuid":"Z2",
				  "children":[{"comment_id":"R1","parent_comment_id":"C1","comment_html":"<p>Thanks</p>","commented_by_zuid":"Z1"},
				   {"comment_id":"R2","parent_comment_id":"C1","comment_html":"<p>Filed</p>","commented_by_zuid":"Z2"}]}},
				 {"id":"C2","attributes":{"resource_id":"D1","comment_html":""}}]}
				""",
		};

		/// <summary>
		/// Download requests are told apart by host. The reply is the path after the download
		/// prefix plus the query, so file D1 at version 2 gives "D1 ?version=2", which the version
		/// check reads back from the cache.
		/// </summary>
		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Uri = Request.RequestUri!;
			if (Uri.Host == "download.test")
				return Reply(new StringContent($"{Uri.AbsolutePath["/v1/workdrive/download/".Length..]} {Uri.Query}"));

			// GetLeftPart(Path) drops the query, and cutting the base address leaves the path in
			// the form the map's keys use.
			var Path = Uri.GetLeftPart(UriPartial.Path)["https://workdrive.test/api/v1/".Length..];
			// Listings not in the map, such as the files of F2 or the folders of M2, get an empty
			// data list, so the extractor finds nothing more there.
			var Body = Listings.Where(x => Path.StartsWith(x.Key, StringComparison.Ordinal)).Select(x => x.Value).FirstOrDefault() ?? """{"data":[]}""";
			return Reply(new StringContent(Body, Encoding.UTF8, "application/json"));
		}

		/// <summary>
		/// Every reply is 200, so no error path of the client is exercised here.
		/// </summary>
		private static HttpResponseMessage Reply(HttpContent Content) => new(HttpStatusCode.OK) { Content = Content };
	}

	/// <summary>
	/// Host_Download is the host Service treats as downloads, and Api_Domain is the base whose
	/// length Service cuts from listing paths; both must stay in step with Service.
	/// </summary>
	private sealed class Client() : ApiClient(
		new Application { Shard = new Shard { Name = "Test", Host_Accounts = "accounts.test", Host_Download = "download.test" } },
		new ApiClientToken { Api_Domain = "https://workdrive.test/api/v1/", Token_Type = "Bearer", Access_Token = "token-1", Refresh_Token = "refresh-1", Scope = "", Expires_At = DateTimeOffset.Now.AddHours(1) },
		HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(new Service())),
		false);

	[Fact]
	public async Task Extract_UsersFoldersFilesVersionsAndComments()
	{
		// Turns on every include, plus the fake client and the cache path, so content is
		// downloaded into Cache.
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [new Client()] },
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
		});

		await EngineRun.RunAsync(Options, Store, new RunLog());

		using var Context = Store.Connect();
		// Status text is matched in any case.
		var Users = (await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.FirstName, x.Final.LastName, x.Final.Email, x.Final.Status));
		// Ids are zuids, so the three memberships of Z1 make one user. Display names are split
		// into first and last names, "confirmed" becomes Active and "INVITED" becomes Prospective.
		Assert.Equal([("Z1", "Ann", "Lee", "ann@example.com", PacketStatus.Active), ("Z2", "Bob", "Ray", "bob@example.com", PacketStatus.Prospective)], Users);

		var Folders = (await Context.DbSet<DocumentFolderPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Folder.RelativePath));
		// Teams are top folders. Team folders sit under TeamFolders and members under TeamUsers by
		// email. The signed-in user's private folders fall under Private, a member's private space
		// (P3) nests under that member's path, and sub-folder S1 nests under F1.
		Assert.Equal([
			("F1", "/Legal/TeamFolders/Cases/"), ("F2", "/Sales/TeamFolders/Leads/"),
			("M1", "/Legal/TeamUsers/ann@example.com/"), ("M2", "/Legal/TeamUsers/bob@example.com/"), ("M3", "/Sales/TeamUsers/ann@example.com/"),
			("P1", "/Private/ann@example.com/PrivateFolder/"), ("P2", "/Private/ann@example.com/PrivateFolder/"), ("P3", "/Legal/TeamUsers/ann@example.com/PrivateFolder/"),
			("S1", "/Legal/TeamFolders/Cases/Drafts/"), ("T1", "/Legal/"), ("T2", "/Sales/")], Folders);

		var Files = (await Context.DbSet<DocumentFilePacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.File.Name, x.Final.File.Extension, x.Final.Folder.RelativePath, x.Final.Created.By.Id));
		// The extension is cut from the name. D3 has no creator, so its Created.By id is empty.
		Assert.Equal([("D1", "Lease", "pdf", "/Legal/TeamFolders/Cases/", "Z1"), ("D2", "Memo", "docx", "/Legal/TeamFolders/Cases/Drafts/", "Z2"), ("D3", "Notes", "txt", "/Private/ann@example.com/PrivateFolder/", "")], Files);

		// Each version hangs under its file, its content the bytes of that file's version.
		var Versions = (await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.DocumentFile.Id, x.Final.ReferenceCode, File.ReadAllText(x.Final.Content.FromPath)));
		// ReferenceCode is the version number. The cached text shows each download asked for that
		// file's own version: V2 of D1 reads "D1 ?version=2".
		Assert.Equal([("V1", "D1", "1", "D1 ?version=1"), ("V2", "D1", "2", "D1 ?version=2"), ("V3", "D2", "1", "D2 ?version=1"), ("V4", "D3", "1", "D3 ?version=1")], Versions);

		// Descriptions of teams, team folders and versions, comments and their replies are notes on what they tell of.
		var Notes = (await Context.DbSet<NotePacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Description.Text, x.Final.Parent.Id, x.Final.Parent.Type));
		// Comment HTML becomes plain text, and replies hang on their comment as notes. C2's empty
		// text makes no note, and T2, F2 and versions without notes make none either.
		Assert.Equal([
			("C1", "Checked", "D1", MigrationDbContextTables.DocumentFilePacket), ("F1", "Case files", "F1", MigrationDbContextTables.DocumentFolderPacket),
			("R1", "Thanks", "C1", MigrationDbContextTables.NotePacket), ("R2", "Filed", "C1", MigrationDbContextTables.NotePacket), ("T1", "The legal team", "T1", MigrationDbContextTables.DocumentFolderPacket),
			("V2", "Signed copy", "V2", MigrationDbContextTables.DocumentFileVersionPacket)], Notes);
	}
}
