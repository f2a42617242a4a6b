using System.Collections.Concurrent;
using System.Net;
using System.Net.Http;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity.Vimeo;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Vimeo;

namespace UniversalMigrator.Tests.Extract.Vimeo;

/// <summary>
/// The Vimeo extractor against an in-memory service: each client's signed-in user is a contact and
/// a matter, its projects are folders and its videos documents with a version per download.
/// </summary>
public sealed class ExtractVimeoTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Cache = Directory.CreateTempSubdirectory("extract-vimeo-").FullName;

	public void Dispose()
	{
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// The page parameters' names are hidden text that is not in this repository, so each listing
	/// answers its items the first time it is asked and nothing after.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		private readonly ConcurrentDictionary<string, int> Asked = new();

		private static readonly Dictionary<string, string> Listings = new()
		{
			["/users/7/projects"] = """
				{"data":[{"folder":{"uri":"/users/7/projects/70","name":"Clips","created_time":"2024-03-01T10:00:00Z","modified_time":"2024-03-02T10:00:00Z"}},
				 {"folder":{"uri":"/users/7/projects/71","name":"Raw"}}]}
				""",
			["/users/7/projects/70/items"] = """
				{"data":[
				 {"video":{"uri":"/videos/700","name":"Intro","description":"First cut","duration":90,"link":"https://vimeo.test/700",
				  "download":[
				   {"quality":"hd","rendition":"1080p","type":"video/mp4","width":1920,"height":1080,"fps":30,"size":20,"link":"https://files.test/700-hd.mp4","created_time":"2024-03-01T10:00:00Z"},
				   {"quality":"sd","rendition":"360p","type":"video/mp4","width":640,"height":360,"fps":30,"size":10,"link":"https://files.test/700-sd.mp4","created_time":"2024-03-01T10:00:00Z"}]}},
				 {"video":{"uri":"/videos/701","name":"Private","duration":5,"download":[]}}]}
				""",
			["/users/8/projects"] = """{"data":[{"folder":{"uri":"/users/8/projects/80","name":"Ads"}}]}""",
			["/users/8/projects/80/items"] = """
				{"data":[{"video":{"uri":"/videos/800","name":"Spot","description":"","duration":30,
				 "download":[{"quality":"sd","rendition":"540p","type":"video/mp4","width":960,"height":540,"fps":25,"size":5,"link":"https://files.test/800","created_time":"2024-03-03T10:00:00Z"}]}}]}
				""",
		};

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Uri = Request.RequestUri!;
			if (Uri.Host == "files.test")
				return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Uri.AbsolutePath) };

			// Each client's token signs in its own user.
			var Body = Uri.AbsolutePath == "/me"
				? Request.Headers.Authorization?.Parameter == "token-1"
					? """{"uri":"/users/7","name":"Ann Lee","email":"ann@vimeo.test","link":"https://vimeo.test/ann"}"""
					: """{"uri":"/users/8","name":"Bob Ray","email":"bob@vimeo.test"}"""
				: Asked.AddOrUpdate(Uri.AbsolutePath, 1, (_, x) => x + 1) == 1 ? Listings.GetValueOrDefault(Uri.AbsolutePath, """{"data":[]}""") : """{"data":[]}""";
			return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Body, Encoding.UTF8, "application/json") };
		}
	}

	/// <summary>
	/// A client that sends through the in-memory service, made as the client's own sign-in makes it.
	/// </summary>
	private sealed class TestClient(string Token, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender)
		: ApiClient(null!, new Shard { Name = "Test", ApiHost = "vimeo.test", AppHost = "app.vimeo.test" }, ApiClientTokens.FromAccessToken(Token), Sender, Sender, false, null!);

	[Fact]
	public async Task Extract_UsersProjectsAndVideos()
	{
		var Sender = new HttpClient(new Service()).SendUsingHttpClient();
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [new TestClient("token-1", Sender), new TestClient("token-2", Sender)] },
			Include_DocumentContent = new() { Enabled = true, Value = Cache },
		});

		await EngineRun.RunAsync(Options, Store, new RunLog());

		using var Context = Store.Connect();
		// Each client's user is a contact with its address and a matter of its own.
		Assert.Equal([("7", "Ann", "Lee"), ("8", "Bob", "Ray")], (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.FirstName, x.Final.LastName)));
		Assert.Equal([("ann@vimeo.test", "7"), ("bob@vimeo.test", "8")], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Value, x.Final.Parent.Id)).Order());
		Assert.Equal([("7", "Ann Lee", "7"), ("8", "Bob Ray", "8")], (await Context.DbSet<MatterPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject, x.Final.ClientContact.Id)));
		Assert.Equal([("70", "/Clips/", "7"), ("71", "/Raw/", "7"), ("80", "/Ads/", "8")], (await Context.DbSet<DocumentFolderPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Folder.RelativePath, x.Final.Parent.Id)));

		// A video without downloads (the mistake) keeps its document, marked deleted; the others' extension is the largest download's,
		// by its type where its link names none.
		var Files = (await Context.DbSet<DocumentFilePacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Folder.RelativePath, x.Final.File.Name, x.Final.File.Extension, x.Final.Status, x.Final.Parent.Id));
		Assert.Equal([("700", "/Clips/", "Intro", "mp4", PacketStatus.Active, "7"), ("701", "/Clips/", "Private", "", PacketStatus.Deleted, "7"), ("800", "/Ads/", "Spot", "mp4", PacketStatus.Active, "8")], Files);
		Assert.Equal([("700", "First cut")], (await Context.DbSet<NotePacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Description.Text)));

		// Every download is a version, smallest first, with its bytes in the cache and its size and rate as field values.
		var Versions = (await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).OrderBy(x => x.Final.DocumentFile.Id).ThenBy(x => x.Final.DisplayOrder).ToList();
		Assert.Equal([("700", 0L, "/700-sd.mp4"), ("700", 1L, "/700-hd.mp4"), ("800", 0L, "/800")], Versions.Select(x => (x.Final.DocumentFile.Id, x.Final.DisplayOrder ?? -1, File.ReadAllText(x.Final.Content.FromPath))));
		var Values = await Context.DbSet<CustomFieldValuePacket>().ToListAsync();
		Assert.Equal(["00:00:05", "00:00:30", "00:01:30"], Values.Where(x => x.Final.Parent.Type == MigrationDbContextTables.DocumentFilePacket).Select(x => x.Final.Value).Order());
		Assert.Equal(["1080", "360", "540"], Values.Where(x => x.Final.CustomFieldDefinition.Id.EndsWith(CustomFieldDefinitionPacketNames.Height)).Select(x => x.Final.Value).Order());
		Assert.Equal(7, (await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync()).Count);
	}
}
