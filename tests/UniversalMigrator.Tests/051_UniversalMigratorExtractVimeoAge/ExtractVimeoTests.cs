using System.Collections.Concurrent;
using System.Net;
using System.Net.Http;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.Vimeo.Agents;
using UniversalMigrator.Connectivity.Vimeo;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Vimeo;

namespace UniversalMigrator.Tests.Extract.Vimeo;

/// <summary>
/// The Vimeo extractor against an in-memory service: the signed-in user is a contact and a matter,
/// its projects are folders and its videos documents whose largest download is the version kept.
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
			["/me"] = """{"uri":"/users/7","name":"Ann Lee","email":"ann@vimeo.test","link":"https://vimeo.test/ann"}""",
			["/users/7/projects"] = """{"data":[{"folder":{"uri":"/users/7/projects/70","name":"Clips","created_time":"2024-03-01T10:00:00Z","modified_time":"2024-03-02T10:00:00Z"}}]}""",
			["/users/7/projects/70/items"] = """
				{"data":[
				 {"video":{"uri":"/videos/700","name":"Intro","description":"First cut","duration":90,"link":"https://vimeo.test/700",
				  "download":[
				   {"quality":"hd","rendition":"1080p","type":"video/mp4","width":1920,"height":1080,"fps":30,"size":20,"link":"https://files.test/700-hd.mp4","created_time":"2024-03-01T10:00:00Z"},
				   {"quality":"sd","rendition":"360p","type":"video/mp4","width":640,"height":360,"fps":30,"size":10,"link":"https://files.test/700-sd.mp4","created_time":"2024-03-01T10:00:00Z"}]}},
				 {"video":{"uri":"/videos/701","name":"Private","duration":5,"download":[]}}]}
				""",
		};

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Uri = Request.RequestUri!;
			if (Uri.Host == "files.test")
				return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Uri.AbsolutePath) };

			var First = Asked.AddOrUpdate(Uri.AbsolutePath, 1, (_, x) => x + 1) == 1 || Uri.AbsolutePath == "/me";
			var Body = First ? Listings.GetValueOrDefault(Uri.AbsolutePath, """{"data":[]}""") : """{"data":[]}""";
			return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Body, Encoding.UTF8, "application/json") };
		}
	}

	/// <summary>
	/// A client that sends through the in-memory service, made as the client's own sign-in makes it.
	/// </summary>
	private sealed class TestClient(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender)
		: ApiClient(null!, new Shard { Name = "Test", ApiHost = "vimeo.test", AppHost = "app.vimeo.test" }, ApiClientTokens.FromAccessToken("token-1"), Sender, Sender, false, null!);

	[Fact]
	public async Task Extract_UserProjectsAndVideos()
	{
		Module.MigrationEngineOptions Options = new()
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [new TestClient(new HttpClient(new Service()).SendUsingHttpClient())] },
			Include_Contact = new() { Include = true },
			Include_Matter = new() { Include = true },
			Include_DocumentFolder = new() { Include = true },
			Include_DocumentFile = new() { Include = true },
			Include_DocumentFileNote = new() { Include = true },
			Include_DocumentFileVersion = new() { Latest = new() { Include = true } },
			Include_DocumentContent = new() { Enabled = true, Value = Cache },
		};

		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.DocumentFileAgent>()));

		using var Context = Store.Connect();
		Assert.Equal([("7", "Ann", "Lee")], (await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => (x.Id, x.Final.FirstName, x.Final.LastName)));
		Assert.Equal([("7", "Ann Lee", "7")], (await Context.DbSet<MatterPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject, x.Final.ClientContact.Id)));
		Assert.Equal([("70", "/Clips/", "7")], (await Context.DbSet<DocumentFolderPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Folder.RelativePath, x.Final.Parent.Id)));

		// A video without downloads keeps its document, marked deleted; the other's extension is the largest download's.
		var Files = (await Context.DbSet<DocumentFilePacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Folder.RelativePath, x.Final.File.Name, x.Final.File.Extension, x.Final.Status));
		Assert.Equal([("700", "/Clips/", "Intro", "mp4", PacketStatus.Active), ("701", "/Clips/", "Private", "", PacketStatus.Deleted)], Files);
		Assert.Equal([("700", "First cut")], (await Context.DbSet<NotePacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Description.Text)));

		// Only the latest (largest) download is kept, with its bytes in the cache.
		var Version = Assert.Single(await Context.DbSet<DocumentFileVersionPacket>().ToListAsync());
		Assert.Equal("700", Version.Final.DocumentFile.Id);
		Assert.Equal("/700-hd.mp4", File.ReadAllText(Version.Final.Content.FromPath));
	}
}
