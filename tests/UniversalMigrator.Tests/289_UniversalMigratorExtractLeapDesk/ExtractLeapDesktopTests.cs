using System.Collections.Immutable;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Storage;
using LeapDesktopOptions = UniversalMigrator.Extract.LeapDesktop.MigrationEngineOptions;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using TestStore = UniversalMigrator.Tests.Agents.TestStore;

namespace UniversalMigrator.Tests.Extract.LeapDesktop;

/// <summary>
/// The desktop service's extractor against a local site that answers like its REST services: the
/// client's shard names the site's hosts, the signed-in user is read from it, the invoices come
/// from its transaction search and invoice details, the bank accounts from its trust ledger offices
/// and the expense templates from its cost recovery templates. The engine's whole phase list runs
/// with every include on; the other kinds stay unserved, as their texts are not in this repository:
/// the SOAP services (users/staff, contacts, matters, documents, calendar, tasks, custom fields, rate
/// classes, which wait on the staff list), the conflict report's token swap, and the routes held in
/// the hidden table `a.ne` (activities, activity templates, anticipated disbursements); the matters'
/// ledgers wait on the conflict report's matter list. The site answers 404 to the routes it is not
/// given (document registers and packets, rate classes).
/// </summary>
public sealed class ExtractLeapDesktopTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly HttpListener Listener = new();
	private readonly string HostName;

	public ExtractLeapDesktopTests()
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
		if (Directory.Exists(Cache))
			Directory.Delete(Cache, true);
	}

	private static string Base64(string Text) => Convert.ToBase64String(Encoding.UTF8.GetBytes(Text));

	/// <summary>
	/// Three invoices of today: the first one's timesheet charges 100 and expenses 20 and 50 is
	/// received; the second is a reversal; the third charges 40 and an expense that is no number
	/// (left out).
	/// </summary>
	private static string Answer(string Path) => Path switch
	{
		"/login/UserInfo" => """{"UserId":"u1","FirmId":"f1","FirstName":"Ann","LastName":"Lee","Email":"ann@firm.test","UserType":"1"}""",
		"/accounting/EBS/Accounting/Transaction/Search" => $$$"""{"Office":{"Invoices":[{"TransactionGuid":"i1","Date":"{{{DateTime.Today:yyyy-MM-dd}}}"},{"TransactionGuid":"i2","Date":"{{{DateTime.Today:yyyy-MM-dd}}}"},{"TransactionGuid":"i3","Date":"{{{DateTime.Today:yyyy-MM-dd}}}"}]}}""",
		"/accounting/accounting/invoice/i1" => $$$"""
			{"TransactionNumber":"INV-1","Memo":"Lease","MatterGUID":"m1","DateDue":"2030-01-31","ReversedOrReversal":0,
			 "Receipts":[{"Amount":50}],"InvoiceXMLItems":{"TSHEET":"{{{Base64("<TSHEETS><TS><BILLCH>100</BILLCH><BILLEXP>20</BILLEXP></TS></TSHEETS>")}}}"}}
			""",
		"/accounting/accounting/invoice/i3" => $$$"""
			{"TransactionNumber":"INV-3","Memo":"Advice","MatterGUID":"m2","ReversedOrReversal":0,
			 "InvoiceXMLItems":{"TSHEET":"{{{Base64("<TSHEETS><TS><BILLCH>40</BILLCH><BILLEXP>n/a</BILLEXP></TS></TSHEETS>")}}}"}}
			""",
		"/accounting/accounting/invoice/i2" => """{"TransactionNumber":"INV-2","MatterGUID":"m1","ReversedOrReversal":1}""",
		// Each of the four flag pairs gets the same office: its accounts are taken once each.
		"/accounting/EBS/Accounting/TrustLedgerOffice" => """
			{"BankAccounts":[{"BankAccountGuid":"b1","AccountName":"Office account","AccountNumber":"111","NameFileAs":"Office","AccountUsage":0},
				{"BankAccountGuid":"b2","Deleted":true,"AccountName":"Trust account","AccountNumber":"222","NameFileAs":"Trust","AccountUsage":1}],"PaymentTypeList":[]}
			""",
		"/options/Cost_Recovery_Templ" => """
			[{"TaskCodeGUID":"t1","NameFileAs":"PHOTO","BillingDescription":"Photocopying","AmountEach":0.25},
			 {"TaskCodeGUID":"t2","NameFileAs":"POST","BillingDescription":"Postage","AmountEach":1.5,"Deleted":true}]
			""",
		_ => throw new InvalidOperationException(Path),
	};

	/// <summary>
	/// The document register, answered only for the test of one version: one entry whose file is a
	/// document of three versions.
	/// </summary>
	private readonly Dictionary<string, string> Registers = [];

	private const string DocumentId = "0a0b0c0d-0000-0000-0000-000000000001";

	/// <summary>
	/// The client's SOAP services, whose texts are not in this repository: the query service
	/// answers the document's versions (listed oldest first), the file service each version's
	/// bytes; every other call goes to the service as made.
	/// </summary>
	public class Soap : DispatchProxy
	{
		public object Base = null!;

		protected override object? Invoke(MethodInfo? Method, object?[]? Args) => Method!.Name switch
		{
			"QueryData" when $"{Args![2]}" == DocumentId => Task.FromResult<SyncData>(new XmlSyncData { SyncXml = """
				<Sync Type="Document"><Document><DocumentVersions><DocumentVersion><DocumentVersionId>dv1</DocumentVersionId><Type>docx</Type></DocumentVersion>
				<DocumentVersion><DocumentVersionId>dv2</DocumentVersionId><Type>docx</Type></DocumentVersion><DocumentVersion><DocumentVersionId>dv3</DocumentVersionId><Type>docx</Type></DocumentVersion></DocumentVersions></Document></Sync>
				""" }),
			"GetDocument" => Task.FromResult(new RemoteFileInfo { FileStream = new MemoryStream(Encoding.UTF8.GetBytes($"bytes of {((FileRequest)Args![0]!).RelativePath}")) }),
			_ => Method.Invoke(Base, Args),
		};
	}

	private async Task AnswerAsync()
	{
		while (Listener.IsListening)
		{
			var Context = await Listener.GetContextAsync();
			try
			{
				await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Registers.GetValueOrDefault(Context.Request.Url!.AbsolutePath) ?? Answer(Context.Request.Url!.AbsolutePath)));
			}
			catch (InvalidOperationException)
			{
				Context.Response.StatusCode = 404;
			}
			Context.Response.Close();
		}
	}

	/// <summary>
	/// A client signed in to a shard whose hosts are the local site. The sign-in itself (and the
	/// shard it picks) runs on texts that are not in this repository, so the client is made with the
	/// constructor that sign-in uses; its SOAP services stay unused.
	/// </summary>
	private ApiClient Connect()
	{
		var Shard = new Shard
		{
			Name = "Local",
			Host_Login = $"http://{HostName}/login",
			Host_Design = $"http://{HostName}/design",
			Host_ConflictReport = $"http://{HostName}/conflicts",
			Environments = ImmutableDictionary<string, ShardEnviroment>.Empty.Add("", new ShardEnviroment
			{
				Key = "",
				Host_Accounting = $"http://{HostName}/accounting",
				Host_Documents = $"http://{HostName}/documents",
				Host_Services = $"https://{HostName}/services",
				Host_Invoices = $"http://{HostName}/invoices",
				Host_Invoices_Options = $"http://{HostName}/options",
				Host_Reporting = $"http://{HostName}/reporting",
				Host_Reporting_Key = "key",
			}),
		};
		var Constructor = typeof(ApiClient).GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, [typeof(Application), typeof(ApiClientToken), typeof(AuthResponseJson)])!;
		var Client = (ApiClient)Constructor.Invoke([new Application { Key = "desktop", Shard = Shard }, new ApiClientToken { Token = "token-1" }, new AuthResponseJson { Access_Token = "token-1" }]);
		if (Registers.Count > 0)
		{
			StandIn<IQueryServiceAsync>(Client, "<QueryService>k__BackingField");
			StandIn<IFileServiceAsync>(Client, "<FileService>k__BackingField");
		}
		return Client;
	}

	private static void StandIn<T>(ApiClient Client, string Field)
	{
		var Service = typeof(ApiClient).GetField(Field, BindingFlags.Instance | BindingFlags.NonPublic)!;
		var Proxy = DispatchProxy.Create<T, Soap>();
		((Soap)(object)Proxy!).Base = Service.GetValue(Client)!;
		Service.SetValue(Client, Proxy);
	}

	private readonly string Cache = Path.Combine(Path.GetTempPath(), $"leap-{Guid.NewGuid():N}");

	private LeapDesktopOptions Options(bool Historical = true)
	{
		var Range = new DateRange { From = DateTimeOffset.Now.AddYears(-1), Till = DateTimeOffset.Now.AddDays(1) };
		return EngineRun.EveryInclude(new LeapDesktopOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [Connect()] },
			Include_Activities_DateRange = new() { Enabled = true, Value = Range },
			Include_ArInvoice_DateRange = new() { Enabled = true, Value = Range },
			Include_DocumentContent = new() { Enabled = true, Value = Cache },
			Include_DiagnosticContent_CachePath = new() { Enabled = true, Value = Cache },
		}) with { Include_DocumentFileVersion = new() { Latest = new() { Include = true }, Historical = new() { Include = Historical } } };
	}

	/// <summary>
	/// The SOAP services, the token swap (conflict report) and routes the site does not answer stay
	/// unserved: their texts are not in this repository.
	/// </summary>
	private Task ExtractAsync(LeapDesktopOptions Options) => EngineRun.RunAsync(Options, Store, new RunLog(), x => x is HttpRequestException or System.ServiceModel.CommunicationException
		|| x is InvalidOperationException && x.StackTrace?.Contains("ConflictReportEndpoint.GetPageAsync") == true);

	[Fact]
	public async Task Extract_EveryInclude_TotalsTheTimesheet_AndLeavesOutReversals()
	{
		await ExtractAsync(Options());

		using var Context = Store.Connect();
		var Invoices = (await Context.DbSet<ArInvoicePacket>().ToListAsync()).OrderBy(x => x.Final.ReferenceCode).ToList();
		Assert.Equal([("INV-1", "Lease", 120m, 70m), ("INV-3", "Advice", 40m, 40m)], Invoices.Select(x => (x.Final.ReferenceCode, x.Final.Description, x.Final.Total.Override, x.Final.Outstanding.Override)));
		var Related = (await Context.DbSet<ArInvoiceRelatedEntityPacket>().ToListAsync()).OrderBy(x => x.Final.RelatedTo.Id).ToList();
		Assert.Equal([(Invoices[0].Id, "m1"), (Invoices[1].Id, "m2")], Related.Select(x => (x.Final.ArInvoice.Id, x.Final.RelatedTo.Id)));

		// The bank accounts, of the kind their usage gives (a deleted one deleted), and the expense
		// templates with their rates.
		const string Balance = UniversalMigrator.Extract.LeapDesktop.Providers.CategoryFileInfoProvider.BalanceAccountType, Trust = UniversalMigrator.Extract.LeapDesktop.Providers.CategoryFileInfoProvider.TrustAccountType;
		Assert.Equal([$"b1 {Balance} 111 Office account Office {PacketStatus.Reference}", $"b2 {Trust} 222 Trust account Trust {PacketStatus.Deleted}"],
			(await Context.DbSet<GlBankAccountPacket>().ToListAsync()).Select(x => $"{x.Id} {x.Final.Kind} {x.Final.ReferenceCode} {x.Final.Subject} {x.Final.Description} {x.Final.Status}").Order());
		Assert.Equal([$"t1 PHOTO Photocopying 0.25 {PacketStatus.Active}", $"t2 POST Postage 1.5 {PacketStatus.Deleted}"],
			(await Context.DbSet<ExpenseActivityTemplatePacket>().ToListAsync()).Select(x => $"{x.Id} {x.Final.ReferenceCode} {x.Final.Subject} {x.Final.Unit.Rate} {x.Final.Status}").Order());
	}

	[Fact]
	public async Task Extract_LatestVersionOnly_KeepsTheNewest()
	{
		Registers["/accounting/DocsRegisters"] = """{"DocumentRegisters":[{"DocumentRegisterGUID":"r1"}]}""";
		Registers["/accounting/DocsRegisters('r1')"] = $$$"""
			{"DocumentRegister":{"DocumentRegisterId":"r1","FileDocumentId":"{{{DocumentId}}}","FileStoredType":1,"FileDocumentName":"Lease","FileExtension":"docx","Deleted":0}}
			""";

		await ExtractAsync(Options(Historical: false));

		// The file, and of its versions only the newest (the last listed), with its bytes.
		using var Context = Store.Connect();
		var DocumentFile = Assert.Single(await Context.DbSet<DocumentFilePacket>().ToListAsync());
		Assert.Equal(("Lease", "docx"), (DocumentFile.Final.File.Name, DocumentFile.Final.File.Extension));
		var Version = Assert.Single(await Context.DbSet<DocumentFileVersionPacket>().ToListAsync());
		Assert.Equal((DocumentFile.Id, 2L, "bytes of dv3.docx"), (Version.Final.DocumentFile.Id, Version.Final.DisplayOrder, File.ReadAllText(Version.Final.Content.FromPath)));
	}
}
