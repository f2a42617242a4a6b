using System.Net;
using System.Net.Http;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.CasePeer.Agents;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.CasePeer;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.CasePeer.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Folder;
using CasePeerLocalizer = UniversalMigrator.Extract.CasePeer.Localizer;
using CasePeerOptions = UniversalMigrator.Extract.CasePeer.MigrationEngineOptions;
using TestStore = UniversalMigrator.Tests.Agents.TestStore;

namespace UniversalMigrator.Tests.Extract.CasePeer;

/// <summary>
/// The case-management extractor: a firm served from memory into the store, through the engine's own
/// phases.
/// </summary>
public sealed class ExtractCasePeerTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Cache = Directory.CreateTempSubdirectory("extract-casepeer-").FullName;

	public void Dispose()
	{
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// Answers like the service's list pages (one page each): one worker, one case of one client, a
	/// folder of the case holding a document with one earlier version; a download answers with the
	/// address of the file's bytes.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		private static string Page(params string[] Items) => $$$"""{"data":[{{{string.Join(",", Items)}}}],"links":{"next":null}}""";

		private static string Answer(Uri Uri)
		{
			var Query = System.Web.HttpUtility.ParseQueryString(Uri.Query);
			return (Uri.Host, Uri.AbsolutePath) switch
			{
				("blob.test", var Path) => Path[1..],
				(_, "/Case.Worker.CaseWorkerJson.json") => Page("""{"id":"w1","attributes":{"firstname":"Ann","lastname":"Lee","email":"ann@firm.example","is_active":true}}"""),
				(_, "/Case.CaseJson.json") => Page("""{"id":"c1","attributes":{"casename":"Smith v. Jones"},"relationships":{"caseclient":{"data":{"id":"k1"}}}}"""),
				(_, "/Client.ClientJson.json") => Page("""{"id":"k1","attributes":{"FirstName":"John","LastName":"Smith","Email":"john@smith.test"}}"""),
				(_, "/Case.DocumentFolder.CaseDocumentFolderJson.json") when Query["case_id__is"] == "c1" => Page("""{"id":"f1","attributes":{"docname":"Pleadings"},"relationships":{"case":{"data":{"id":"c1"}}}}"""),
				(_, "/Case.DocumentFile.CaseDocumentFileJson.json") when Query["folder_id__is"] == "f1" => Page(
					"""{"id":"d1","attributes":{"docname":"Complaint.pdf","download_status":"Completed"},"relationships":{"case":{"data":{"id":"c1"}},"uploader":{"data":{"id":"w1"}},"versions":{"data":[{"id":"v1"}]}}}"""),
				(_, "/Case.DocumentFile.CaseDocumentFileVersionJson/d1.json") => Page(
					"""{"id":"v1","attributes":{"doc_name":"Complaint draft.pdf"},"relationships":{"case_document":{"data":{"id":"d1"}},"uploaded_by":{"data":{"id":"w1"}}}}"""),
				(_, "/4/case_document_files/d1/download") => "https://blob.test/current",
				(_, "/4/case_document_files/d1/case_document_file_versions/v1/download") => "https://blob.test/draft",
				_ => Page(),
			};
		}

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Body = Answer(Request.RequestUri!);
			var Response = new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Body, Encoding.UTF8) };
			if (Request.RequestUri!.AbsolutePath.EndsWith("/download"))
				Response.Headers.Location = new Uri(Body);
			return Response;
		}
	}

	/// <summary>
	/// A client signed in with a token, sending through the in-memory service.
	/// </summary>
	private sealed class Client(HttpMessageHandler Handler) : ApiClient(null, new Shard { ApiHost = ShardHosts.Create("https", "casepeer.test") },
		new AuthorizationResponseJson { Access_Token = "token-1" }, HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(Handler)),
		HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(Handler)), false,
		new CaseWorkerJson { Id = "w1", Attributes = new() { FirstName = "Ann", LastName = "Lee" } }, new FirmJson { Id = "1", Attributes = new() { Name = "Firm" } });

	private CasePeerOptions Options() => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Authorization_ApiClients = new() { Enabled = true, Value = [new Client(new Service())] },
		Include_User = new() { Include = true },
		Include_Contact = new() { Include = true },
		Include_Matter = new() { Include = true },
		Include_DocumentFolder = new() { Include = true },
		Include_DocumentFile = new() { Include = true },
		Include_DocumentFileVersion = new(new() { Include = true }, new() { Include = true }),
		Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
	};

	[Fact]
	public async Task Extract_TheFirm_MakesUsersContactsMattersAndTheDocumentTree()
	{
		var Log = new RunLog();

		await EngineRun.RunAsync(Options(), new CasePeerLocalizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<CaseAgent>(),
				IMigrationEngineActions.InvokeAgent<CaseWorkerAgent>(),
				IMigrationEngineActions.InvokeAgent<ClientAgent>(),
				IMigrationEngineActions.InvokeAgent<DocumentTreeAgent>()));

		Assert.DoesNotContain(Log.Entries, x => x.Error is not null);
		using var Context = Store.Connect();
		var User = Assert.Single(await Context.DbSet<UserPacket>().ToListAsync());
		Assert.Equal(("Ann", "Lee", "ann@firm.example", PacketStatus.Active), (User.Final.FirstName, User.Final.LastName, User.Final.Email, User.Final.Status));
		var Client = Assert.Single(await Context.DbSet<ContactPacket>().ToListAsync());
		Assert.Equal(("John", "Smith"), (Client.Final.FirstName, Client.Final.LastName));
		var Matter = Assert.Single(await Context.DbSet<MatterPacket>().ToListAsync());
		Assert.Equal(("Smith v. Jones", Client.Id), (Matter.Final.Subject, Matter.Final.ClientContact.Id));

		// The folder and the document hang under the matter; the document sits in the folder.
		var Folder = Assert.Single(await Context.DbSet<DocumentFolderPacket>().ToListAsync());
		Assert.Equal(("/Pleadings/", Matter.Id), (Folder.Final.Folder.RelativePath, Folder.Final.Parent.Id));
		var Document = Assert.Single(await Context.DbSet<DocumentFilePacket>().ToListAsync());
		Assert.Equal(("Complaint", "pdf", "/Pleadings/", Matter.Id, User.Id), (Document.Final.File.Name, Document.Final.File.Extension, Document.Final.Folder.RelativePath, Document.Final.Parent.Id, Document.Final.Created.By.Id));

		// The earlier version comes first and the document's own content last, each downloaded.
		var Versions = (await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).OrderBy(x => x.Final.DisplayOrder).ToList();
		Assert.Equal([(1L, "Complaint draft", "draft"), (2L, "Complaint", "current")], Versions.Select(x => (x.Final.DisplayOrder.GetValueOrDefault(), x.Final.File.Name, File.ReadAllText(x.Final.Content.FromPath))));
		Assert.All(Versions, x => Assert.Equal(Document.Id, x.Final.DocumentFile.Id));
	}
}
