using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.LexWorkplace.Agents;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.LexWorkplace;
using UniversalMigrator.Connectivity.LexWorkplace.Requests;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using Module = UniversalMigrator.Extract.LexWorkplace;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Extract.LexWorkplace;

/// <summary>
/// The document tree of the LexWorkplace extractor against a local site: one matter whose root holds a
/// document and a folder with a second document, each document with one version. The document
/// requests go to the path of the document table (not in this repository) and are told apart by their
/// query fields; the matter list answers under the table's own name.
/// </summary>
public sealed class ExtractLexWorkplaceDocumentTreeTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly HttpListener Listener = new();
	private readonly string HostName;
	private readonly string Cache = Directory.CreateTempSubdirectory().FullName;

	public ExtractLexWorkplaceDocumentTreeTests()
	{
		var Port = new TcpListener(IPAddress.Loopback, 0).With(x => x.Start());
		HostName = $"localhost:{((IPEndPoint)Port.LocalEndpoint).Port}";
		Port.Stop();
		Listener.Prefixes.Add($"http://{HostName}/");
		Listener.Start();
		_ = Task.Run(AnswerAsync);
	}

	public void Dispose()
	{
		Listener.Close();
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	private async Task AnswerAsync()
	{
		while (Listener.IsListening)
		{
			var Context = await Listener.GetContextAsync();
			var Query = Context.Request.QueryString;
			var Path = Context.Request.Url!.AbsolutePath.Trim('/');
			var Body = Path switch
			{
				"me" => """{"mysql":{"user":[{"id":3,"type":"user","displayName":"Ann Lee"}]}}""",
				ApiPaths.MatterListPath => """{"mysql":[{"id":21,"name":"Lease","isDeleted":0,"dateOpened":"2024-01-02T00:00:00Z"}]}""",
				"group/container" => """{"mysql":{}}""",
				"blob/31" => "lease v2",
				"blob/32" => "signed",
				"" when Query[ApiFields.DocumentVersionIdField] is not null => $"{{\"mysql\":{{\"url\":\"http://{HostName}/blob/{Query[ApiFields.DocumentIdField]}\"}}}}",
				"" when Query[ApiFields.DocumentIdField] == "31" => """{"mysql":{"documentVersions":[{"documentId":31,"versionId":"a31","versionNumber":2,"createdAt":"2024-02-03T00:00:00Z"}]}}""",
				"" when Query[ApiFields.DocumentIdField] == "32" => """{"mysql":{"documentVersions":[{"documentId":32,"versionId":"a32","versionNumber":1,"comment":"signed copy"}]}}""",
				"" when Query[ApiFields.MatterIdField] == "21" && Query[ApiFields.FolderField] == "" =>
					"""{"mysql":{"directoryId":100,"directories":[{"id":101,"matterId":21,"name":"Contracts","path":"/"}],"files":[{"documentId":31,"fileName":"Lease.docx","createdBy":"Ann Lee"}]}}""",
				"" when Query[ApiFields.MatterIdField] == "21" && Query[ApiFields.FolderField] == "Contracts" =>
					"""{"mysql":{"directoryId":101,"files":[{"documentId":32,"fileName":"Signed.pdf","isDeleted":1}]}}""",
				"" => """{"mysql":{}}""",
				_ => """{"mysql":[]}""",
			};
			Context.Response.ContentType = "application/json";
			await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Body));
			Context.Response.Close();
		}
	}

	[Fact]
	public async Task Extract_DocumentTree_FilesInTheirFoldersWithTheirVersions()
	{
		var Host = ShardHosts.Create("http", HostName);
		var Shard = new Shard { Name = "local", WebHost = Host, ApiHost = Host, Cognito_ClientId = "", Cognito_Region = "", Cognito_UserPoolId = "" };
		var Client = await ApiClient.FromAccessTokenAsync(Shard, "t1");
		Assert.NotNull(Client);
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Authorization_ApiClients = new() { Enabled = true, Value = [Client] },
			Include_DocumentFolder = new() { Include = true },
			Include_DocumentFile = new() { Include = true },
			Include_DocumentFileVersion = new(new() { Include = true }, new() { Include = true }),
			Include_DocumentFileVersionNote = new() { Include = true },
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
		};

		using (var Setup = Store.Connect())
			await Setup.EnsureCreatedAsync();
		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.DocumentTreeAgent>()));

		Assert.Empty(Log.Entries.Where(x => x.Level >= global::Framework.LogLevel.Warning).Select(x => $"{x.Template} {x.Error}"));
		using var Context = Store.Connect();

		// The matter's root lies in its documents folder; a folder met in it adds its name to the path
		// of what lies in it. Both documents hang under the matter, the deleted one as a tombstone.
		var Folder = Assert.Single(await Context.DbSet<DocumentFolderPacket>().ToListAsync());
		Assert.Equal(("/Documents/Contracts/", "Matter,21"), (Folder.Final.Folder.RelativePath, Folder.Final.Parent.Id));
		Assert.Equal([("Document,31", PacketStatus.Activated, "Lease", "docx", "/Documents/", "Matter,21"), ("Document,32", PacketStatus.Tombstone, "Signed", "pdf", "/Documents/Contracts/", "Matter,21")],
			(await Context.DbSet<DocumentFilePacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Status, x.Final.File.Name, x.Final.File.Extension, x.Final.Folder.RelativePath, x.Final.Parent.Id)));

		// Each document's versions come from its own reply, each downloaded into the cache under the
		// document's name; a version's comment is its note.
		Assert.Equal([("DocumentVersionPacket,a31", "Document,31", 2L, "Lease", "lease v2"), ("DocumentVersionPacket,a32", "Document,32", 1L, "Signed", "signed")],
			(await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.DocumentFile.Id, x.Final.DisplayOrder, x.Final.File.Name, File.ReadAllText(x.Final.Content.FromPath))));
		var Note = Assert.Single(await Context.DbSet<NotePacket>().ToListAsync());
		Assert.Equal("DocumentVersionPacket,a32", Note.Final.Parent.Id);
	}
}
