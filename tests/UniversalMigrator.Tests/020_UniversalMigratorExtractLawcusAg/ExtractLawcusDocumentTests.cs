using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.Json;
using Autofac;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.Lawcus.Agents;
using UniversalMigrator.Connectivity.Lawcus;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using LawcusLocalizer = UniversalMigrator.Extract.Lawcus.Localizer;
using LawcusOptions = UniversalMigrator.Extract.Lawcus.MigrationEngineOptions;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Extract.Lawcus;

/// <summary>
/// The Lawcus extractor's documents, through the engine's own extraction phase: the documents of
/// each matter, listed on a local site that answers like the service, whose content is downloaded
/// (through a download token), become document files named after the downloaded content, with the
/// title, size and note among their source fields. The agent makes no versions. A real run stops
/// before this at the client check (see <see cref="ExtractLawcusTests"/>); the test puts the checked
/// client in place of the engine's locked sign-in phases.
/// </summary>
public sealed class ExtractLawcusDocumentTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Cache = Directory.CreateTempSubdirectory("extract-lawcus-").FullName;
	private readonly HttpListener Listener = new();
	private readonly string HostName;

	public ExtractLawcusDocumentTests()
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
	/// A matter as the matter search gives it: every member that the record requires, null but for
	/// the id, uuid, name and status.
	/// </summary>
	private static string Matter(long Id, string Uuid)
	{
		var Values = typeof(MatterJson).GetProperties()
			.Where(x => x.GetCustomAttribute<System.Runtime.CompilerServices.RequiredMemberAttribute>() is not null)
			.ToDictionary(x => x.Name, x => (object?)null);
		Values["Id"] = Id;
		Values["Uuid"] = Uuid;
		Values["Name"] = "Lee v. Acme";
		Values["Status"] = Enum.GetNames<MatterJsonStatus>()[0];
		return JsonSerializer.Serialize(Values);
	}

	/// <summary>
	/// The first page of the matter search holds one matter; its documents are one file with a
	/// location and one without; the download token and the file's content answer their paths.
	/// Every other search is empty.
	/// </summary>
	private async Task AnswerAsync()
	{
		while (Listener.IsListening)
		{
			var Context = await Listener.GetContextAsync();
			var Skip = -1L;
			if (Context.Request.HttpMethod == "POST")
			{
				using var Request = await JsonDocument.ParseAsync(Context.Request.InputStream);
				Skip = Request.RootElement.TryGetProperty("pagination", out var Page) ? Page.GetProperty("skip").GetInt64() : -1;
			}
			var Body = (Context.Request.Url!.AbsolutePath, Skip) switch
			{
				("/v1/matters/search", 0) => $$"""{"List":[{{Matter(7, "m-7")}}],"Total":1}""",
				("/matters/m-7/documents/search", _) => """
					[
					{"id":31,"file_location":"files/31","title":"Lease.pdf","file_extension":"pdf","size":5,"note_id":12,"created_by":3,"created_at":"2024-01-02T03:04:05Z","modified_by":4,"modified_at":"2024-02-03T04:05:06Z"},
					{"id":32,"title":"Link only"}
					]
					""",
				("/api/integration/v6.3/document/content/donwload/token", _) => """{"token":"t-1"}""",
				("/api/integration/v6.3/document/content/download/files%2F31/token/t-1", _) => "lease",
				_ => """{"List":[],"Total":0}""",
			};
			await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Body));
			Context.Response.Close();
		}
	}

	/// <summary>
	/// Hands the client's https requests on to the local site over http.
	/// </summary>
	private sealed class ToLocalSite() : DelegatingHandler(new SocketsHttpHandler())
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
	private sealed class Engine : UniversalMigrator.Extract.Lawcus.MigrationEngine
	{
		public IMigrationEnginePhase[] Phases => [.. GetCustomMigrationEnginePhases()];
	}

	[Fact]
	public async Task Extract_TheDocuments_MakesAFilePerDownloadedDocument()
	{
		var Token = new ApiClientToken { User_Name = "ann@firm.example", Access_Token = "secret", Device_Token = "device", Teams = ["Firm"] };
		var Client = (ApiClient)Activator.CreateInstance(typeof(ApiClient), BindingFlags.NonPublic | BindingFlags.Instance, null,
			[new Shard { Name = "local", HostName = HostName }, Token, HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(new ToLocalSite()))], null)!;
		var Checked = new GetValidApiClientResults { All = [Client], Valid = [Client], DefaultClient = Client, DefaultScope = Client.Scopes["Firm"] };
		var Options = new LawcusOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Include_DocumentFile = new() { Include = true },
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
		};

		// The engine's first two phases sign in and check the clients; the checked client takes
		// their place.
		var Phases = new Engine().Phases;
		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new LawcusLocalizer(), Store, Log, x => x.RegisterInstance(Checked),
			[IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()), .. Phases[2..]]);

		Assert.Empty(Log.Entries.Where(x => x.Level >= global::Framework.LogLevel.Warning).Select(x => $"{x.Template} {x.Error}"));
		using var Context = Store.Connect();
		Assert.Empty(await Context.DbSet<ErrorPacket>().ToListAsync());
		// The document without a file location makes nothing; the other is named after its
		// downloaded content, its extension kept with a dot.
		var File = Assert.Single(await Context.DbSet<DocumentFilePacket>().ToListAsync());
		Assert.Equal(("31", ".pdf", "3", "4", new DateTimeOffset(2024, 2, 3, 4, 5, 6, TimeSpan.Zero)),
			(File.Id, File.Final.File.Extension, File.Final.Created.By.Id, File.Final.Updated.By.Id, File.Final.Updated.At));
		Assert.Equal(("Lease.pdf", 5L, "12"),
			(File.Final.GetProperty<string>("Title"), File.Final.GetProperty<long>("Size"), File.Final.GetProperty<string>("NoteID")));
		var Content = Path.Combine(Path.GetTempPath(), File.Final.File.Name);
		try
		{
			Assert.Equal("lease", System.IO.File.ReadAllText(Content));
		}
		finally
		{
			System.IO.File.Delete(Content);
		}
		Assert.Empty(await Context.DbSet<DocumentFileVersionPacket>().ToListAsync());
	}
}
