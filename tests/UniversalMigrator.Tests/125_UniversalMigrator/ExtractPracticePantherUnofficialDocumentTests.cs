using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using Autofac;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.PracticePanther.Unofficial.Agents;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.PracticePanther.Unofficial.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.PracticePanther.Unofficial;

namespace UniversalMigrator.Tests.Extract.PracticePanther.Unofficial;

/// <summary>
/// The PracticePanther extractor that reads the site's own pages, through the engine's own phases:
/// the attachment list of a local site that answers like the service becomes document files of
/// their matters, whose content is downloaded into the cache path; an attachment whose file the
/// site does not give becomes an error record after its file. The agent nests each file's one
/// version in the file, so no versions are stored. The list's and the download's routes are texts
/// not in this repository; the shard gives the local site's own.
/// </summary>
public sealed class ExtractPracticePantherUnofficialDocumentTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Cache = Directory.CreateTempSubdirectory("extract-ppu-").FullName;
	private readonly HttpListener Listener = new();
	private readonly string HostName;
	private readonly List<string> Asked = [];

	public ExtractPracticePantherUnofficialDocumentTests()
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

	/// <summary>
	/// The attachment list holds two files of a matter; only the first one's content is there. The
	/// contact grid (read for attachments without a matter) is empty.
	/// </summary>
	private async Task AnswerAsync()
	{
		while (Listener.IsListening)
		{
			var Context = await Listener.GetContextAsync();
			lock (Asked)
				Asked.Add($"{Context.Request.HttpMethod} {Context.Request.Url!.AbsolutePath}");
			var Body = Context.Request.Url!.AbsolutePath switch
			{
				"/attachments" => """
					{"Data":[
					 {"Guid":"f1","Name":"Lease.pdf","Size":5,"Description":"Signed","CreatedDate":1714557600000,"LastModifiedDate":1714644000000,"CreatedBy":{"Guid":"u1"},"Project":{"Guid":"m1"}},
					 {"Guid":"f2","Name":"Gone.docx","Size":3,"CreatedDate":1714557600000,"LastModifiedDate":1714557600000,"Project":{"Guid":"m1"}}],
					 "Total":2}
					""",
				"/attachments/download/f1" => "lease",
				"/contact/gridList3" => """{"Data":[],"Total":0}""",
				_ => null,
			};
			Context.Response.StatusCode = Body is null ? 404 : 200;
			await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Body ?? ""));
			Context.Response.Close();
		}
	}

	/// <summary>
	/// The site's pages are reached over HTTPS; the local site answers plain HTTP.
	/// </summary>
	private sealed class OverHttp() : DelegatingHandler(new HttpClientHandler())
	{
		protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			Request.RequestUri = new UriBuilder(Request.RequestUri!) { Scheme = Uri.UriSchemeHttp }.Uri;
			return base.SendAsync(Request, Token);
		}
	}

	/// <summary>
	/// The module's engine, whose phases the test runs.
	/// </summary>
	private sealed class Engine : Module.MigrationEngine
	{
		public IMigrationEnginePhase[] Phases => [.. GetCustomMigrationEnginePhases()];
	}

	[Fact]
	public async Task Extract_TheAttachments_MakesAFilePerAttachmentWithItsContentInTheCache()
	{
		var Shard = new Shard { Name = "local", HostName = HostName, AttachmentListApi = "/attachments", AttachmentDownloadApi = "/attachments/download/" };
		var Client = new ApiClient(new HttpClient(new OverHttp()).SendUsingHttpClient(), Shard, "ann@firm.example");

		Module.MigrationEngineOptions Options = new()
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [Client] },
			Include_DocumentFile = new() { Include = true },
			Include_DocumentFileVersion_Latest = new() { Include = true },
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
		};

		// The sign-in phase takes the given client; the client information (whose path is a text
		// not in this repository) is put in place of its phase.
		var Phases = new Engine().Phases;
		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, Log,
			x => x.RegisterInstance(new ApiClientInfoResults { ApiClients = [Client], DefaultClient = Client }),
			[IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()), Phases[0], .. Phases[2..]]);

		// Only the count of the error records that the missing file added is logged as an error.
		Assert.Empty(Log.Entries.Where(x => x.Level >= global::Framework.LogLevel.Warning && !x.Template.Contains("Added")).Select(x => $"{x.Template} {x.Error}"));
		Assert.Contains("GET /attachments/download/f1", Asked);
		using var Context = Store.Connect();
		var Files = (await Context.DbSet<DocumentFilePacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal([("f1", "m1", "Lease", "pdf", "u1"), ("f2", "m1", "Gone", "docx", "")],
			Files.Select(x => (x.Id, x.Final.Parent.Id, x.Final.File.Name, x.Final.File.Extension, x.Final.Created.By.Id)));
		// The file was last changed when it was added; its description and size are kept among
		// its source fields.
		Assert.Equal((Files[0].Final.Created.At, "Signed", 5L), (Files[0].Final.Updated.At, Files[0].Final.GetProperty<string>("Description"), Files[0].Final.GetProperty<long>("Size")));
		Assert.Empty(await Context.DbSet<DocumentFileVersionPacket>().ToListAsync());
		var Cached = Assert.Single(Directory.GetFiles(Cache, "*", SearchOption.AllDirectories));
		Assert.Equal(("Lease.pdf", "lease"), (Path.GetFileName(Cached), File.ReadAllText(Cached)));
		var Error = Assert.Single(await Context.DbSet<ErrorPacket>().ToListAsync());
		Assert.Equal("Unable to locate original file for `Gone.docx` at `f2`.", Error.Final.Subject);
	}
}
