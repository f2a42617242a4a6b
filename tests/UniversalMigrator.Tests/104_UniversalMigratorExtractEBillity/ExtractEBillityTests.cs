using System.IO.Compression;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using Autofac;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.EBillity.Agents;
using UniversalMigrator.Connectivity.EBillity;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.EBillity.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.EBillity;

namespace UniversalMigrator.Tests.Extract.EBillity;

/// <summary>
/// The eBillity extractor: the account's export is fetched from a local site that answers like the
/// service (the export page, its postback and the archive it links to), and its client and matter
/// tables come into the store.
/// </summary>
public sealed class ExtractEBillityTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly HttpListener Listener = new();
	private readonly string HostName;
	private readonly string Cache = Directory.CreateTempSubdirectory("extract-ebillity-").FullName;

	public ExtractEBillityTests()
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

	private static byte[] Export()
	{
		using var Stream = new MemoryStream();
		using (var Zip = new ZipArchive(Stream, ZipArchiveMode.Create))
		{
			foreach (var (Name, Text) in new[]
			{
				("02_client.csv", """
					Client_Id,CustomClient_Id,ClientType,FirstName,MiddleName,LastName,ClientName,AddressLine1,AddressLine2,City,State,CountryName,PostalCode,CreditLimit,CurrencyName,Email,Phone,Fax,Mobile,OpeningBalance,OpeningBal_Description,AccountManager,IsActive,InsertedDate,UpdatedDate
					20,C-20,Corporate,,,,Acme Ltd,,,,,,,,,info@acme.example,,,,,,,1,2024-01-02,2024-01-03
					"""),
				("08_matter.csv", """
					Project_Id,Client_Id,ClientName,ProjectCustom_Id,Name,Description,CreatedDate,ClosedDate,BillableType,Rate,OverTimeRate,FlatFeeAmount,ContingencyPercentage,OpeningBalance,OpeningBalanceDescription,InsertedDate,UpdatedDate
					30,20,Acme Ltd,M-30,Acme lease,Lease dispute,2024-01-02,,Hourly,200,0,0,,0,,2024-01-02,2024-01-03
					31,20,Acme Ltd,M-31,Acme audit,,2023-05-01,2023-12-31,Hourly,200,0,0,,0,,2023-05-01,2023-12-31
					"""),
			})
			{
				using var Writer = new StreamWriter(Zip.CreateEntry(Name).Open());
				Writer.Write(Text);
			}
		}
		return Stream.ToArray();
	}

	/// <summary>
	/// The export page carries its form state; its postback for the Excel button (with that state)
	/// links the archive.
	/// </summary>
	private async Task AnswerAsync()
	{
		while (Listener.IsListening)
		{
			var Context = await Listener.GetContextAsync();
			var Request = Context.Request;
			var Form = Request.HasEntityBody ? await new StreamReader(Request.InputStream).ReadToEndAsync() : "";
			var Body = (Request.HttpMethod, Request.Url!.AbsolutePath) switch
			{
				("GET", "/HRD/Export") => Encoding.UTF8.GetBytes("""<form><input type="hidden" name="__VIEWSTATE" value="state-1" /></form>"""),
				("POST", "/HRD/Export") when Form.Contains("__VIEWSTATE=state-1") && Form.Contains("btnDownloadExcel")
					=> Encoding.UTF8.GetBytes("""<a id="MainContentPlaceHolder_btnDownload" href="/HRD/Files/extract.zip">Download</a>"""),
				("GET", "/HRD/Files/extract.zip") => Export(),
				_ => Encoding.UTF8.GetBytes("<html></html>"),
			};
			await Context.Response.OutputStream.WriteAsync(Body);
			Context.Response.Close();
		}
	}

	/// <summary>
	/// The profile page's field names are text that is not in this repository, so a real run finds no
	/// signed-in person and no default client; the test hands the client info on in their place.
	/// The scheme that the service's paths put before the host is such text too, so the host setting
	/// carries it.
	/// </summary>
	[Fact]
	public async Task Extract_ExportedClientsAndMatters()
	{
		var Client = new ApiClient(new Shard { Name = "local", HostName = $"http://{HostName}", LoginUrl = $"http://{HostName}/" },
			new ApiClientToken { SessionId = "session-1" }, new HttpClient().SendUsingHttpClient(), HttpRequestMessageBuilders.Default);

		Module.MigrationEngineOptions Options = new()
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [Client] },
			Include_DiagnosticContent = new() { Enabled = true, Value = Cache },
			Include_Contact = new() { Include = true },
			Include_ContactEmailAddress = new() { Include = true },
			Include_Matter = new() { Include = true },
		};

		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, Log,
			x => x.RegisterInstance(new ApiClientInfoResults { ApiClients = [Client], DefaultClient = Client }),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<ClientAgent>(), IMigrationEngineActions.InvokeAgent<UniversalMigrator.Extract.EBillity.Agents.MatterAgent>()));

		Assert.Empty(Log.Entries.Where(x => x.Level >= global::Framework.LogLevel.Warning).Select(x => $"{x.Template} {x.Error}"));
		using var Context = Store.Connect();
		var ClientId = Frame.PrefixId(IdPrefixes.Client, 20);
		Assert.Equal([(ClientId, ContactPacketKind.Company, "Acme Ltd", "C-20")],
			(await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Kind, x.Final.FullName, x.Final.ReferenceCode)));
		Assert.Equal(["info@acme.example"], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => x.Final.Value));

		// A matter with a closed date is closed; both belong to the client through its prefixed id.
		var Matters = (await Context.DbSet<MatterPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject, x.Final.Status, x.Final.ClientContact.Id));
		Assert.Equal([("30", "Acme lease", PacketStatus.Open, ClientId), ("31", "Acme audit", PacketStatus.Closed, ClientId)], Matters);

		// The archive is kept, so the next run reads it instead of asking for a new export.
		Assert.True(File.Exists(Options.Include_DiagnosticContent.JoinPath(["extract.zip"])));
	}
}
