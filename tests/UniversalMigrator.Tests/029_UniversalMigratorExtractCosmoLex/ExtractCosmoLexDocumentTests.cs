using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.CosmoLex.Agents;
using UniversalMigrator.Connectivity.CosmoLex;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.CosmoLex.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using CosmoLexLocalizer = UniversalMigrator.Extract.CosmoLex.Localizer;
using CosmoLexOptions = UniversalMigrator.Extract.CosmoLex.MigrationEngineOptions;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Extract.CosmoLex;

/// <summary>
/// The CosmoLex extractor's documents: the document tree, walked from its root on a local site
/// that answers like the service, becomes the folders and files of its matters, each file with its
/// latest version, whose content is downloaded (through a download token) into the cache path. The
/// paths of the tree's reads are texts not in this repository; each stands as its own name, and
/// the local site answers there.
/// </summary>
public sealed class ExtractCosmoLexDocumentTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Cache = Directory.CreateTempSubdirectory("extract-cosmolex-").FullName;
	private readonly HttpListener Listener = new();
	private readonly string HostName;

	public ExtractCosmoLexDocumentTests()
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

	private const string Ann = """{"id":7,"userName":"ann","firstName":"Ann","lastName":"Lee","fullName":"Ann Lee","emailAddress":"ann@firm.example","active":true,"userGlobalId":"g7"}""";

	/// <summary>
	/// The signed-in user and the first page of users (which the client check reads); the tree: the
	/// root container holds a matter's container, which holds a folder, which holds a file; the
	/// download token and the file's content answer their paths.
	/// </summary>
	private async Task AnswerAsync()
	{
		while (Listener.IsListening)
		{
			var Context = await Listener.GetContextAsync();
			var Path = Context.Request.Url!.AbsolutePath;
			var Body = Path switch
			{
				"/SQ/AWSCIDENTITYHEADER" or "/SQ/7" => Ann,
				"/SQ" when Context.Request.Headers["Range"]?.StartsWith("bookmark=0-0;") ?? false => $"[{Ann}]",
				"/Le/Leroot" => """{"id":"root","isContainer":true,"children":[{"id":"M","isContainer":true,"matterId":"m1","name":"Lee v. Acme"}]}""",
				"/Le/LeM" => """{"id":"M","isContainer":true,"matterId":"m1","name":"Lee v. Acme","children":[{"id":"F","isFolder":true,"matterId":"m1","name":"Pleadings"}]}""",
				"/Le/LeF" => """{"id":"F","isFolder":true,"matterId":"m1","name":"Pleadings","children":[{"id":"D","matterId":"m1","name":"Lease.pdf","bytes":5,"path":"/Pleadings/Lease.pdf","revision":"r2","modified":"2024-01-02T03:04:05"}]}""",
				"/Lc" => """{"token":"t1"}""",
				"/Lc/t1" => "lease",
				_ => "[]",
			};
			await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Body));
			Context.Response.Close();
		}
	}

	/// <summary>
	/// A client as the sign-in makes it, whose requests go to the local site over http.
	/// </summary>
	private sealed class LocalApiClient(Shard Shard) : ApiClient(Shard,
		new HttpClient(new ToLocalSite()).SendUsingHttpClient(),
		HttpRequestMessageBuilders.Default,
		new ApiClientToken { AccessToken = "access", RefreshToken = "refresh" });

	private sealed class ToLocalSite() : DelegatingHandler(new SocketsHttpHandler())
	{
		protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			Request.RequestUri = new UriBuilder(Request.RequestUri!) { Scheme = Uri.UriSchemeHttp }.Uri;
			return base.SendAsync(Request, Token);
		}
	}

	[Fact]
	public async Task Extract_TheDocumentTree_MakesTheMattersFoldersAndFilesWithTheirContent()
	{
		var Options = new CosmoLexOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [new LocalApiClient(new Shard { Name = "local", HostName = $"{HostName}/" })] },
			Include_DocumentFolder = new() { Include = true },
			Include_DocumentFile = new() { Include = true },
			Include_DocumentFileVersion = new() { Latest = new() { Include = true } },
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
		};

		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new CosmoLexLocalizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<DocumentContentAgent>()));

		Assert.Empty(Log.Entries.Where(x => x.Level >= global::Framework.LogLevel.Warning).Select(x => $"{x.Template} {x.Error}"));
		using var Context = Store.Connect();
		Assert.Empty(await Context.DbSet<ErrorPacket>().ToListAsync());
		// The containers make nothing; the folder and the file hang under the matter.
		var Folder = Assert.Single(await Context.DbSet<DocumentFolderPacket>().ToListAsync());
		Assert.Equal(("F", "m1", "/Pleadings/"), (Folder.Id, Folder.Final.Parent.Id, Folder.Final.Folder.RelativePath));
		var File = Assert.Single(await Context.DbSet<DocumentFilePacket>().ToListAsync());
		Assert.Equal(("D", "m1", "/Pleadings/", "Lease", "pdf"), (File.Id, File.Final.Parent.Id, File.Final.Folder.RelativePath, File.Final.File.Name, File.Final.File.Extension));
		var Version = Assert.Single(await Context.DbSet<DocumentFileVersionPacket>().ToListAsync());
		Assert.Equal(("D", "D", PacketStatus.Active), (Version.Id, Version.Final.DocumentFile.Id, Version.Final.Status));
		Assert.Equal("lease", System.IO.File.ReadAllText(Version.Final.Content.FromPath));
	}
}
