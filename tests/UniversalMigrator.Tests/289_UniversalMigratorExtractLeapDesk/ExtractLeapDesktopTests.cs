using System.Collections.Immutable;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.LeapDesktop.Agents;
using UniversalMigrator.Storage;
using LeapDesktopLocalizer = UniversalMigrator.Extract.LeapDesktop.Localizer;
using LeapDesktopOptions = UniversalMigrator.Extract.LeapDesktop.MigrationEngineOptions;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using TestStore = UniversalMigrator.Tests.Agents.TestStore;

namespace UniversalMigrator.Tests.Extract.LeapDesktop;

/// <summary>
/// The desktop service's extractor against a local site that answers like its REST services: the
/// client's shard names the site's hosts, the signed-in user is read from it, and the invoices come
/// from its transaction search and invoice details.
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
	}

	private static string Base64(string Text) => Convert.ToBase64String(Encoding.UTF8.GetBytes(Text));

	/// <summary>
	/// Two invoices of today: the first one's timesheet charges 100 and expenses 20 and 50 is
	/// received; the second is a reversal.
	/// </summary>
	private static string Answer(string Path) => Path switch
	{
		"/login/UserInfo" => """{"UserId":"u1","FirmId":"f1","FirstName":"Ann","LastName":"Lee","Email":"ann@firm.test","UserType":"1"}""",
		"/accounting/EBS/Accounting/Transaction/Search" => $$$"""{"Office":{"Invoices":[{"TransactionGuid":"i1","Date":"{{{DateTime.Today:yyyy-MM-dd}}}"},{"TransactionGuid":"i2","Date":"{{{DateTime.Today:yyyy-MM-dd}}}"}]}}""",
		"/accounting/accounting/invoice/i1" => $$$"""
			{"TransactionNumber":"INV-1","Memo":"Lease","MatterGUID":"m1","DateDue":"2030-01-31","ReversedOrReversal":0,
			 "Receipts":[{"Amount":50}],"InvoiceXMLItems":{"TSHEET":"{{{Base64("<TSHEETS><TS><BILLCH>100</BILLCH><BILLEXP>20</BILLEXP></TS></TSHEETS>")}}}"}}
			""",
		"/accounting/accounting/invoice/i2" => """{"TransactionNumber":"INV-2","MatterGUID":"m1","ReversedOrReversal":1}""",
		_ => throw new InvalidOperationException(Path),
	};

	private async Task AnswerAsync()
	{
		while (Listener.IsListening)
		{
			var Context = await Listener.GetContextAsync();
			try
			{
				await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Answer(Context.Request.Url!.AbsolutePath)));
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
		return (ApiClient)Constructor.Invoke([new Application { Key = "desktop", Shard = Shard }, new ApiClientToken { Token = "token-1" }, new AuthResponseJson { Access_Token = "token-1" }]);
	}

	[Fact]
	public async Task Extract_TheInvoices_TotalsTheTimesheet_AndLeavesOutReversals()
	{
		var Options = new LeapDesktopOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [Connect()] },
			Include_ArInvoice = new() { Include = true },
			Include_ArInvoiceRelatedMatter = new() { Include = true },
		};

		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new LeapDesktopLocalizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<InvoiceAgent>()));

		Assert.Empty(Log.Entries.Where(x => x.Level >= global::Framework.LogLevel.Warning).Select(x => $"{x.Template} {x.Error}"));
		using var Context = Store.Connect();
		var Invoice = Assert.Single(await Context.DbSet<ArInvoicePacket>().ToListAsync());
		Assert.Equal(("INV-1", "Lease", 120m, 70m), (Invoice.Final.ReferenceCode, Invoice.Final.Description, Invoice.Final.Total.Override, Invoice.Final.Outstanding.Override));
		var Related = Assert.Single(await Context.DbSet<ArInvoiceRelatedEntityPacket>().ToListAsync());
		Assert.Equal((Invoice.Id, "m1"), (Related.Final.ArInvoice.Id, Related.Final.RelatedTo.Id));
	}
}
