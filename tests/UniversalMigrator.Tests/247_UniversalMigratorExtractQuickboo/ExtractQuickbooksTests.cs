using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Framework;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.Quickbooks;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Extract.Quickbooks;

namespace UniversalMigrator.Tests.Extract.Quickbooks;

/// <summary>
/// The accounting extractor through the engine with every include on, against a local host that
/// answers the service's query resource: through the client's own sender and, for the SDK's query
/// service (trust balances, unbilled time and expense, billed activities), through the shard's
/// address. Served: customers (and their trust balances), vendors, employees, items, time
/// activities, reimburse charges, invoices (with their PDFs), payment methods, payments and
/// attachments.
/// </summary>
public sealed class ExtractQuickbooksTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly HttpListener Listener = new();
	private readonly DirectoryInfo Cache = Directory.CreateTempSubdirectory("quickbooks-");
	private readonly int Port;

	public ExtractQuickbooksTests()
	{
		using (var Probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0))
		{
			Probe.Start();
			Port = ((IPEndPoint)Probe.LocalEndpoint).Port;
		}
		Listener.Prefixes.Add($"http://localhost:{Port}/");
		Listener.Start();
		_ = ServeAsync();
	}

	public void Dispose()
	{
		Listener.Close();
		Store.Dispose();
		Cache.Delete(true);
	}

	/// <summary>
	/// The first page of each kind that the test serves, by the name its query selects from.
	/// </summary>
	private static Dictionary<string, string> Pages { get; } = new(StringComparer.OrdinalIgnoreCase)
	{
		["Customer"] = """[{"Id":"1","Balance":-250,"DisplayName":"Ann Lee","GivenName":"Ann","FamilyName":"Lee","PrimaryEmailAddr":{"Address":"ann@firm.test"},"PrimaryPhone":{"FreeFormNumber":"(555) 010-2000"}},{"Id":"2","DisplayName":"Acme","CompanyName":"Acme Ltd"}]""",
		["Employee"] = """[{"Id":"5","DisplayName":"Bo Ray","GivenName":"Bo","FamilyName":"Ray","Active":true},{"Id":"6","DisplayName":"Cy Dee","GivenName":"Cy","FamilyName":"Dee","Active":false}]""",
		["Item"] = """[{"Id":"11","Name":"Consult","Sku":"C1","UnitPrice":150},{"Id":"12","Name":"Filing","Description":"Court filing"}]""",
		["Vendor"] = """[{"Id":"7","DisplayName":"Print Co","CompanyName":"Print Co"},{"Id":"8","DisplayName":"Dan Fox","GivenName":"Dan","FamilyName":"Fox"}]""",
		// The first is billed on invoice 101, the second is not billed yet.
		["TimeActivity"] = """[{"Id":"21","TxnDate":"2024-03-01","CustomerRef":{"value":"1"},"ItemRef":{"value":"11"},"EmployeeRef":{"value":"5"},"Description":"Draft brief","Hours":1,"Minutes":30,"HourlyRate":100,"BillableStatus":"HasBeenBilled"},{"Id":"22","TxnDate":"2024-03-02","CustomerRef":{"value":"2"},"EmployeeRef":{"value":"6"},"Description":"Call","Hours":0,"Minutes":45,"HourlyRate":200,"BillableStatus":"Billable"}]""",
		["ReimburseCharge"] = """[{"Id":"31","TxnDate":"2024-03-03","CustomerRef":{"value":"1"},"Amount":40,"HasBeenInvoiced":true,"PrivateNote":"Courier"},{"Id":"32","TxnDate":"2024-03-04","CustomerRef":{"value":"2"},"Amount":12.5,"HasBeenInvoiced":false,"PrivateNote":"Copies"}]""",
		// Invoice 101 bills time 21, charge 31 and a fee of item 12; invoice 102's line links to a
		// time activity that does not exist, so it is billed as a fee.
		["Invoice"] = """[{"Id":"101","DocNumber":"1001","TxnDate":"2024-04-01","DueDate":"2024-05-01","CustomerRef":{"value":"1"},"TotalAmt":390,"HomeBalance":90,"PrivateNote":"April","CustomField":[{"DefinitionId":"1","Name":"PO","Type":"StringType","StringValue":"PO-7"}],"Line":[{"Id":"1","Amount":150,"DetailType":"SalesItemLineDetail","LinkedTxn":[{"TxnId":"21","TxnType":"TimeActivity"}],"SalesItemLineDetail":{"ItemRef":{"value":"11"}}},{"Id":"2","Amount":40,"DetailType":"SalesItemLineDetail","LinkedTxn":[{"TxnId":"31","TxnType":"ReimburseCharge"}],"SalesItemLineDetail":{}},{"Id":"3","Amount":200,"Description":"Filing","DetailType":"SalesItemLineDetail","SalesItemLineDetail":{"ItemRef":{"name":"Filing","value":"12"},"Qty":2,"UnitPrice":100,"ServiceDate":"2024-03-20"}},{"Amount":390,"DetailType":"SubTotalLineDetail"}]},{"Id":"102","DocNumber":"INV-2","TxnDate":"2024-04-02","CustomerRef":{"value":"2"},"TotalAmt":60,"HomeBalance":0,"Line":[{"Id":"1","Amount":60,"Description":"Advice","DetailType":"SalesItemLineDetail","LinkedTxn":[{"TxnId":"99","TxnType":"TimeActivity"}],"SalesItemLineDetail":{"ItemRef":{"value":"11"}}}]}]""",
		["PaymentMethod"] = """[{"Id":"41","Name":"Check","Type":"NON_CREDIT_CARD","Active":true},{"Id":"42","Name":"Visa","Type":"CREDIT_CARD","Active":true}]""",
		// The second payment names an unknown method, and one of its lines pays a credit memo.
		["Payment"] = """[{"Id":"201","TxnDate":"2024-04-10","PaymentRefNum":"CHK-1","PrivateNote":"First","TotalAmt":300,"PaymentMethodRef":{"value":"41"},"Line":[{"Amount":300,"LinkedTxn":[{"TxnId":"101","TxnType":"Invoice"}]}]},{"Id":"202","TxnDate":"2024-04-11","TotalAmt":60,"PaymentMethodRef":{"value":"49"},"Line":[{"Amount":50,"LinkedTxn":[{"TxnId":"102","TxnType":"Invoice"}]},{"Amount":10,"LinkedTxn":[{"TxnId":"301","TxnType":"CreditMemo"}]}]}]""",
		["Attachable"] = """[{"Id":"401","FileName":"receipt.pdf","ContentType":"application/pdf","Category":"Receipt","AttachableRef":[{"EntityRef":{"type":"Invoice","value":"101"}}]},{"Id":"402","FileName":"photo.jpg","ContentType":"image/jpeg","Category":"Image"}]""",
	};

	/// <summary>
	/// The bytes of an invoice's PDF.
	/// </summary>
	private static byte[] Pdf(string Id) => Encoding.UTF8.GetBytes($"%PDF-1.4 invoice {Id}");

	/// <summary>
	/// Answers the first page of a served kind's query to the company's query resource; every other
	/// query (further pages, other kinds) gets an empty answer.
	/// </summary>
	private static string Answer(string Path, string Query)
		=> Path.Contains("4620") && Path.EndsWith("query") && Query.Contains("startposition 1 ") && Regex.Match(Query, @"from (\w+)", RegexOptions.IgnoreCase) is { Success: true } From && Pages.TryGetValue(From.Groups[1].Value, out var Page)
			? $$$"""{"QueryResponse":{"{{{From.Groups[1].Value}}}":{{{Page}}},"startPosition":1,"maxResults":2}}"""
			: """{"QueryResponse":{}}""";

	/// <summary>
	/// The service's host, which the SDK's query service calls by its shard's address.
	/// </summary>
	private async Task ServeAsync()
	{
		while (Listener.IsListening)
		{
			HttpListenerContext Context;
			try
			{
				Context = await Listener.GetContextAsync();
			}
			catch (Exception) when (Listener.IsListening == false)
			{
				return;
			}
			var Bytes = Encoding.UTF8.GetBytes(Answer(Context.Request.Url!.AbsolutePath, Context.Request.QueryString["query"] ?? ""));
			Context.Response.ContentType = "application/json";
			await Context.Response.OutputStream.WriteAsync(Bytes);
			Context.Response.Close();
		}
	}

	/// <summary>
	/// The requests that the client sends itself, answered as the host answers.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Query = Request.Content is null ? "" : await Request.Content.ReadAsStringAsync(Token);
			if (Regex.Match(Request.RequestUri!.AbsolutePath, @"/realmID/4620/print/invoice/(\w+)/pdf$") is { Success: true } Print)
				return new HttpResponseMessage(HttpStatusCode.OK) { Content = new ByteArrayContent(Pdf(Print.Groups[1].Value)) };
			return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Answer(Request.RequestUri!.AbsolutePath, Query), Encoding.UTF8, "application/json") };
		}
	}

	/// <summary>
	/// A client of one company on the test's host, with a token that needs no renewal.
	/// </summary>
	private sealed class Client(Shard Shard) : ApiClient(
		Shard,
		new Application { Name = "Test", Key = "key", Secret = "secret", Shard = Shard, RedirectUri = "http://localhost/" },
		"4620",
		new ApiClientToken { AccessToken = "token-1", AccessToken_ExpiresAt = DateTimeOffset.UtcNow.AddHours(1) },
		HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(new Service())),
		false);

	[Fact]
	public async Task Extract_EveryInclude()
	{
		var Shard = new Shard { Name = "Test", AuthorizationUri = "http://localhost/", ApiHost = ShardHosts.Create("http", $"localhost:{Port}") };
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [new Client(Shard)] },
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache.FullName },
		});

		await EngineRun.RunAsync(Options, Store, new RunLog());

		using var Context = Store.Connect();
		var Contacts = (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		// A record without first, middle or last name is an organization under its company name.
		Assert.Equal([("1", ContactPacketKind.Person, "Ann Lee"), ("2", ContactPacketKind.Organization, "Acme Ltd"), ("7", ContactPacketKind.Organization, "Print Co"), ("8", ContactPacketKind.Person, "Dan Fox")],
			Contacts.Select(x => (x.Id, x.Final.Kind, x.Final.FullName)));
		Assert.Contains("ann@firm.test", await Context.DbSet<EmailAddressPacket>().Select(x => x.Final.Value).ToListAsync());
		var Phone = Assert.Single(await Context.DbSet<PhoneAddressPacket>().ToListAsync());
		Assert.Equal(("1", AddressPacketLocation.Work), (Phone.Final.Parent.Id, Phone.Final.Location));
		// An item without a code or price is a template of code "" and no total.
		Assert.Equal([("11", "Consult", "C1", 150m), ("12", "Filing", "", 0m)],
			(await Context.DbSet<FeeActivityTemplatePacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject, x.Final.ReferenceCode, x.Final.Total.Override)));
		// An inactive employee is a deleted user.
		Assert.Equal([("5", "Bo", PacketStatus.Active), ("6", "Cy", PacketStatus.Deleted)],
			(await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.FirstName, x.Final.Status)));
		async Task<List<Frame<T>>> All<T>() where T : Packet, new() => await Context.DbSet<T>().OrderBy(x => x.Id).ToListAsync();
		// A customer who owes less than nothing holds that much in trust.
		Assert.Equal([("1", 250m, "1")], (await All<GlActivityPacket>()).Select(x => (x.Id, x.Final.Amount, x.Final.Parent.Id)));
		// A billed entry is one per invoice line, at the line's amount; an unbilled one at hours times rate.
		Assert.Equal([("TimeActivity,21,Invoice,101,InvoiceLine,1", TimeSpan.FromMinutes(90), 150m, "1", "5", "101", "11"), ("TimeActivity,22", TimeSpan.FromMinutes(45), 150m, "2", "6", "", "")],
			(await All<TimeActivityPacket>()).Select(x => (x.Id, x.Final.Duration, x.Final.Total.Override, x.Final.Parent.Id, x.Final.User.Id, x.Final.ArInvoice.Id, x.Final.TimeActivityTemplate.Id)));
		Assert.Equal([("ReimburseCharge,31,Invoice,101,InvoiceLine,2", "Courier", 40m, "1", "101"), ("ReimburseCharge,32", "Copies", 12.5m, "2", "")],
			(await All<ExpenseActivityPacket>()).Select(x => (x.Id, x.Final.Description, x.Final.Total.Override, x.Final.Parent.Id, x.Final.ArInvoice.Id)));
		// A line linked to an unknown time activity is a fee of its own.
		Assert.Equal([("Invoice,101,InvoiceLine,3", 200m, 100m, 2m, "Filing", "12"), ("Invoice,102,InvoiceLine,1", 60m, 0m, 1m, "", "11")],
			(await All<FeeActivityPacket>()).Select(x => (x.Id, x.Final.Total.Override, x.Final.Unit.Rate, x.Final.Unit.Count, x.Final.Unit.Kind, x.Final.FeeActivityTemplate.Id)));
		// Only a numeric invoice number gives a display order.
		Assert.Equal([("101", "1001", 1001L, 390m, 90m), ("102", "INV-2", -1L, 60m, 0m)],
			(await All<ArInvoicePacket>()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.DisplayOrder ?? -1, x.Final.Total.Override, x.Final.Outstanding.Override)));
		// An invoice's customer is both its contact and its matter.
		Assert.Equal([("101", "1", MigrationDbContextTables.ContactPacket), ("101", "1", MigrationDbContextTables.MatterPacket), ("102", "2", MigrationDbContextTables.ContactPacket), ("102", "2", MigrationDbContextTables.MatterPacket)],
			(await All<ArInvoiceRelatedEntityPacket>()).Select(x => (x.Final.ArInvoice.Id, x.Final.RelatedTo.Id, x.Final.RelatedTo.Type)));
		var Value = Assert.Single(await All<CustomFieldValuePacket>());
		Assert.Equal(("101", "PO-7"), (Value.Final.Parent.Id, Value.Final.Value));
		// An invoice's PDF is a file (named by the first-commit literal, typed pdf) and its version. The
		// attachment agent converts nothing: the attachments give no file.
		Assert.Equal([("ArInvoicePacket,101", "DocumentFilePacket_1001", "pdf", "101"), ("ArInvoicePacket,102", "DocumentFilePacket_INV-2", "pdf", "102")],
			(await All<DocumentFilePacket>()).Select(x => (x.Id, x.Final.File.Name, x.Final.File.Extension, x.Final.Parent.Id)));
		Assert.Equal([("ArInvoicePacket,101", "%PDF-1.4 invoice 101"), ("ArInvoicePacket,102", "%PDF-1.4 invoice 102")],
			(await All<DocumentFileVersionPacket>()).Select(x => (x.Final.DocumentFile.Id, File.ReadAllText(x.Final.Content.FromPath))));
		// An unknown payment method gives no kind; a line paying a credit memo allocates nothing.
		Assert.Equal([("201", "Check", "CHK-1", 300m), ("202", "", "", 60m)], (await All<ArPaymentPacket>()).Select(x => (x.Id, x.Final.Kind, x.Final.ReferenceCode, x.Final.Amount)));
		Assert.Equal([("201", "101", 300m), ("202", "102", 50m)], (await All<ArPaymentAllocationPacket>()).Select(x => (x.Final.ArInvoicePayment.Id, x.Final.ArInvoice.Id, x.Final.Amount)));
		Assert.Empty(await All<ErrorPacket>());
	}
}
