using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.Pelvato;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using Module = UniversalMigrator.Extract.Pelvato;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Extract.Pelvato;

/// <summary>
/// The Pelvato extractor with every include on, against a local site that answers the lists whose
/// paths are in this repository: the firm's staff list, the matter types and their configurations,
/// the matters with each matter's own record, the matters' participating clients, the time
/// activities, the invoices with their totals and PDFs, the payments and the transactions. The other
/// lists answer empty: the contacts, notes, calendar entries, tasks, activity codes, expense
/// activities, bank accounts and documents go through paths and GraphQL queries whose text is not in
/// this repository (371's `Strings`, `Queries`, `GraphqlUris`, `ExpenseActivityUris`,
/// `BankAccountUris`), so their records, the activity tags' links and the transactions' bank
/// accounts stay unserved.
/// </summary>
public sealed class ExtractPelvatoTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly HttpListener Listener = new();
	private readonly string HostName;
	private readonly string Cache = Directory.CreateTempSubdirectory("extract-pelvato-").FullName;

	public ExtractPelvatoTests()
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

	private const string Staff = """
		{"firmName":"Firm","currentUsers":{"u1":{"userId":"u1","personId":"p1"}},
		 "people":{
		  "p1":{"id":"p1","name":"Ann Lee","firstName":"Ann","lastName":"Lee","initials":"AL","email":"ann@firm.test","phoneAreaCode":"02","phoneNumber":"5550","isFormerStaff":false},
		  "p2":{"id":"p2","name":"Bob Roe","firstName":"Bob","lastName":"Roe","initials":"BR","isFormerStaff":true}}}
		""";

	/// <summary>
	/// The lists whose paths are in this repository, by path and query (the firm id and the sync
	/// marker follow the path's own query text): a first page, after which the page from the last
	/// record's sync marker is empty; each matter's own record; and the invoices' PDF links. The
	/// second matter's type carries a location that no matter type has. Participant 3 (the harmless
	/// mistake) is on a matter that is not listed.
	/// </summary>
	private static readonly Dictionary<string, string> Lists = new()
	{
		["/billing/matter-typesF1/all"] = """
			[{"id":"t1","matterTypeId":"t1","name":"Leasing","description":"Leases"},{"id":"t2","matterTypeId":"t2","name":"Sales","description":"Sales of land"}]
			""",
		["/firm/matter-type-configurationsF1/all"] = """
			[{"matterTypeId":"t1","items":[{"id":"r1","name":"Tenant"}]},{"matterTypeId":"t2","items":[{"id":"r2","name":"Buyer"}]}]
			""",
		["/matter/matters/paged?withdata=falseF1/since/"] = """
			[{"MatterId":"m1","matterNumber":"M-1","description":"Lease","status":6,"clientCustomerIds":["c1"],"matterTypeId":"t1","attorneyResponsibleId":"p1","$sbSyncValue":"s1"},
			 {"MatterId":"m2","matterNumber":"M-2","description":"Sale","status":8,"clientCustomerIds":["c2","c1"],"matterTypeId":"t2_QLD","originatingAttorneyId":"p2","$sbSyncValue":"s2"}]
			""",
		["/mattersF1/m1"] = """{"id":"m1","openedDate":"2024-01-10T00:00:00+00:00"}""",
		["/mattersF1/m2"] = """{"id":"m2","openedDate":"2024-02-01T00:00:00+00:00","closedDate":"2024-06-01T00:00:00+00:00"}""",
		["/matter/matters/participating-clients/paged?withdata=false&unlisted=trueF1/since/"] = """
			[{"key":"k1","matterId":"m1","roleId":"r1","entityId":"c1","$sbSyncValue":"s1"},{"key":"k2","matterId":"m2","roleId":"r2","entityId":"c2","$sbSyncValue":"s2"},
			 {"key":"k3","matterId":"m9","roleId":"r3","entityId":"c3","$sbSyncValue":"s3"}]
			""",
		["/time-activitiesF1/since/"] = """
			[{"feeId":"f1","matterId":"m1","invoiceId":"i1","feeDate":20240305,"duration":90,"feeType":1,"rate":20000,"feeEarnerStaffId":"p1","description":"Drafting","isBillable":true,"$sbSyncValue":"s1"},
			 {"feeId":"f2","matterId":"m2","feeDate":20240306,"duration":30,"feeType":1,"rate":20000,"waived":true,"feeEarnerStaffId":"p2","description":"Call","$sbSyncValue":"s2"},
			 {"feeId":"f3","matterId":"m2","feeDate":20240307,"feeType":0,"rate":5000,"feeEarnerStaffId":"p2","description":"Filing","notes":"Fixed","$sbSyncValue":"s3"}]
			""",
		["/firm/invoices/paged?versions=1&line_items=1&get_pdfs=falseF1/since/"] = """
			[{"InvoiceId":"i1","matterId":"m1","invoicePdfVersionId":"v1","currentVersion":{"invoiceNumber":101,"invoiceTitle":"Lease","invoiceTitleLine2":"work","description":"March",
			  "status":8,"issuedDate":20240310,"dueDate":20240410,"matterId":"m1","debtors":[{"id":"c1"}]},"$sbSyncValue":"s1"},
			 {"InvoiceId":"i2","matterId":"m2","invoicePdfVersionId":"v2","currentVersion":{"invoiceNumber":102,"invoiceTitle":"Sale","description":"April",
			  "status":6,"issuedDate":20240311,"dueDate":20240411,"matterId":"m2","debtors":[{"id":"c2"},{"id":"c1"}]},"$sbSyncValue":"s2"}]
			""",
		["/billing/invoices/totalsF1/since/"] = """
			[{"invoiceId":"i1","total":30000,"unpaid":10000,"$sbSyncValue":"s1"},{"invoiceId":"i2","total":5000,"unpaid":0,"$sbSyncValue":"s2"}]
			""",
		["/paymentsF1/since/"] = """
			[{"PaymentId":"y1","source":"Cheque","reference":"R1","note":"First","reason":"Part","effectiveDate":20240320,"totalAmount":20000,"userId":"p1","invoices":[{"invoiceId":"i1","amount":20000}],"$sbSyncValue":"s1"},
			 {"PaymentId":"y2","source":"Card","reference":"R2","note":"Second","reason":"Full","effectiveDate":20240321,"totalAmount":5000,"userId":"p2","invoices":[{"invoiceId":"i2","amount":5000}],"$sbSyncValue":"s2"}]
			""",
		["/transactions/cloudF1/since/"] = """
			[{"id":"x1","bankAccountId":"b1","matterId":"m1","amount":20000,"description":"Deposit","reference":"T1","note":"From client","source":"Deposit","userId":"p1","effectiveDate":20240320,"$sbSyncValue":"s1"},
			 {"id":"x2","bankAccountId":"b1","matterId":"m2","amount":-5000,"description":"Transfer","reference":"T2","note":"To office","source":"Transfer","userId":"p2","effectiveDate":20240321,"$sbSyncValue":"s2"}]
			""",
		["/invoices/versions/statementF1/v1/pdf"] = """{"presignedUrl":"http://HOST/files/v1.pdf"}""",
		["/invoices/statementF1/i1"] = """{"presignedUrl":"http://HOST/files/i1.pdf"}""",
		["/invoices/statementF1/i2"] = """{"presignedUrl":"http://HOST/files/i2.pdf"}""",
	};

	/// <summary>
	/// The documents, answered only for the test of one version: their list, versions (GraphQL) and
	/// download paths are texts not in this repository (371's `Strings`, `GraphqlUris`), so they are
	/// answered at the names that stand in for them. Matter m1 holds one file of three versions,
	/// listed out of order.
	/// </summary>
	private readonly Dictionary<string, string> Documents = [];

	private async Task AnswerAsync()
	{
		while (Listener.IsListening)
		{
			var Context = await Listener.GetContextAsync();
			_ = Task.Run(() => AnswerAsync(Context));
		}
	}

	/// <summary>
	/// The staff list, the lists above and the PDFs that their links name; any other list (whose
	/// path or query is a text not in this repository) is empty.
	/// </summary>
	private async Task AnswerAsync(HttpListenerContext Context)
	{
		var Url = Context.Request.Url!;
		var Query = await new StreamReader(Context.Request.InputStream).ReadToEndAsync();
		var Body = Url.AbsolutePath.StartsWith("/files/") ? $"%PDF {Url.Segments[^1]}" : Url.AbsolutePath == "/UsersF1/all" ? Staff
			: (Lists.GetValueOrDefault(Url.PathAndQuery) ?? Documents.GetValueOrDefault(Query.Contains("\"DocumentVersionsOperation\"") ? $"{Url.AbsolutePath} DocumentVersionsOperation" : Url.PathAndQuery))?.Replace("HOST", HostName)
			?? (Context.Request.HttpMethod == "GET" ? "[]" : "{}");
		Context.Response.ContentType = Url.AbsolutePath.StartsWith("/files/") ? "application/pdf" : "application/json";
		await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Body));
		Context.Response.Close();
	}

	[Fact]
	public async Task Extract_EveryKind_FromTheListsServed()
	{
		var Shard = new Shard { WebHost = ShardHosts.Create("http", HostName) };
		var Token = new ApiClientToken { AccessToken = "t1", UserId = "u1", FirmId = "F1", DeviceId = "", RefreshToken = "", Expires_At = null };
		var Client = await ApiClient.FromSessionTokenAsync(Shard, Token);
		Assert.NotNull(Client);
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [Client] },
			Include_DocumentContent = new() { Enabled = true, Value = Cache },
		});

		await EngineRun.RunAsync(Options, Store, new RunLog());

		using var Context = Store.Connect();
		async Task<List<string>> Rows<T>(Func<Frame<T>, string> Of) where T : Packet, new() => [.. (await Context.DbSet<T>().ToListAsync()).Select(Of).Order(StringComparer.Ordinal)];
		// The signed-in user's person and a former member of staff become users, the former one
		// archived.
		var Users = (await Context.DbSet<UserPacket>().ToListAsync()).Select(x => x.Original).OrderBy(x => x.Id).ToList();
		Assert.Equal([("p1", "AL", "Ann Lee", "02-5550", PacketStatus.Active), ("p2", "BR", "Bob Roe", "", PacketStatus.Archive)],
			Users.Select(x => (x.Id, x.ReferenceCode, x.FullName, x.Phone, x.Status)));
		// Matter types are practice areas; a matter under a type with a location that no type has
		// takes the type without it. A new matter is pending, a closed one closed, each with the
		// dates of its own record and under its first client.
		Assert.Equal(["t1 Leasing Leases", "t2 Sales Sales of land"], await Rows<PracticeAreaPacket>(x => $"{x.Id} {x.Final.Subject} {x.Final.Description}"));
		Assert.Equal([$"m1 M-1 Lease c1 t1 {PacketStatus.Pending} 2024-01-10 ", $"m2 M-2 Sale c2 t2 {PacketStatus.Closed} 2024-02-01 2024-06-01"],
			await Rows<MatterPacket>(x => $"{x.Id} {x.Final.ReferenceCode} {x.Final.Description} {x.Final.ClientContact.Id} {x.Final.PracticeArea.Id} {x.Final.Status} {x.Final.Date_Opened:yyyy-MM-dd} {x.Final.Date_Closed:yyyy-MM-dd}"));
		// The matters' clients with the role names of their matter type's configuration (the client
		// on a matter not listed keeps its role id) and the matters' staff.
		Assert.Equal(["k1 m1 mm_cnt_Contact c1 Tenant", "k2 m2 mm_cnt_Contact c2 Buyer", "k3 m9 mm_cnt_Contact c3 r3", "m1,ResponsibleAttorney m1 mm_usr_User p1 ResponsibleAttorney",
			"m2,OriginatingAttorney m2 mm_usr_User p2 OriginatingAttorney"],
			await Rows<MatterParticipatingEntityPacket>(x => $"{x.Id} {x.Final.Matter.Id} {x.Final.Participant.Type} {x.Final.Participant.Id} {x.Final.Participant.Role}"));
		// Time on its matter, invoice and user, priced by the hour (waived time at nought); a fixed
		// fee at its rate.
		Assert.Equal(["f1 Drafting 2024-03-05 01:30:00 200 300 m1 i1 p1", "f2 Call 2024-03-06 00:30:00 200 0 m2  p2"],
			await Rows<TimeActivityPacket>(x => $"{x.Id} {x.Final.Description} {x.Final.Date:yyyy-MM-dd} {x.Final.Duration} {x.Final.HourlyRate:0.##} {x.Final.Total.Override:0.##} {x.Final.Parent.Id} {x.Final.ArInvoice.Id} {x.Final.User.Id}"));
		Assert.Equal(["f3 Filing|Fixed 2024-03-07 50 m2 p2"],
			await Rows<FeeActivityPacket>(x => $"{x.Id} {x.Final.Description.Replace(Environment.NewLine, "|")} {x.Final.Date:yyyy-MM-dd} {x.Final.Total.Override:0.##} {x.Final.Parent.Id} {x.Final.User.Id}"));
		// Invoices with their totals, debtors and matters; payments with their allocations.
		Assert.Equal([$"i1 101 Lease work {PacketStatus.Unknown} 2024-03-10 2024-04-10 300 100", $"i2 102 Sale {PacketStatus.Invoiced} 2024-03-11 2024-04-11 50 0"],
			await Rows<ArInvoicePacket>(x => $"{x.Id} {x.Final.ReferenceCode} {x.Final.Subject} {x.Final.Status} {x.Final.Issued.At:yyyy-MM-dd} {x.Final.Due.At:yyyy-MM-dd} {x.Final.Total.Override:0.##} {x.Final.Outstanding.Override:0.##}"));
		Assert.Equal(["i1 i1 m1", "i1,c1 i1 c1", "i2 i2 m2", "i2,c1 i2 c1", "i2,c2 i2 c2"], await Rows<ArInvoiceRelatedEntityPacket>(x => $"{x.Id} {x.Final.ArInvoice.Id} {x.Final.RelatedTo.Id}"));
		Assert.Equal(["y1 Cheque R1 First Part 2024-03-20 200 p1", "y2 Card R2 Second Full 2024-03-21 50 p2"],
			await Rows<ArPaymentPacket>(x => $"{x.Id} {x.Final.Kind} {x.Final.ReferenceCode} {x.Final.Subject} {x.Final.Description} {x.Final.Date:yyyy-MM-dd} {x.Final.Amount:0.##} {x.Final.Created.By.Id}"));
		Assert.Equal(["y1,i1 y1 i1 200", "y2,i2 y2 i2 50"], await Rows<ArPaymentAllocationPacket>(x => $"{x.Id} {x.Final.ArInvoicePayment.Id} {x.Final.ArInvoice.Id} {x.Final.Amount:0.##}"));
		// Transactions: in no known trust account (the bank accounts are unserved), so excluded with
		// the warning; and each as an unmapped record of its source.
		Assert.Equal([$"x1 Deposit Deposit From client 200 m1 b1 {PacketStatus.Excluded} True", $"x2 Transfer Transfer To office -50 m2 b1 {PacketStatus.Excluded} True"],
			await Rows<GlActivityPacket>(x => $"{x.Id} {x.Final.Kind} {x.Final.Subject} {x.Final.Description} {x.Final.Amount:0.##} {x.Final.Parent.Id} {x.Final.GlBankAccount.Id} {x.Final.Status} {x.Comment.IsNotBlank()}"));
		Assert.Equal(["x1 Deposit", "x2 Transfer"], await Rows<UnmappedEntityPacket>(x => $"{x.Id} {x.Final.Kind}"));
		// The current invoice's PDF version and every invoice's statement, under their matters, with
		// the bytes downloaded through their links.
		Assert.Equal(["FormerObject,i1 Invoice101ForCurrentPelvatoActivity Pdf m1", "FormerObject,i2 Invoice102ForPaidInFullPelvatoActivity Pdf m2", "Invoice,i1 InvoiceNumber101InvoiceStatusCurrentPdf LowercasePdf m1"],
			await Rows<DocumentFilePacket>(x => $"{x.Id} {x.Final.File.Name} {x.Final.File.Extension} {x.Final.Parent.Id}"));
		Assert.Equal(["FormerObject,i1 %PDF i1.pdf", "FormerObject,i2 %PDF i2.pdf", "Invoice,i1 %PDF v1.pdf"],
			await Rows<DocumentFileVersionPacket>(x => $"{x.Final.DocumentFile.Id} {File.ReadAllText(x.Final.Content.FromPath)}"));
	}

	[Fact]
	public async Task Extract_LatestVersionOnly_KeepsTheNewest()
	{
		Documents["/DocumentsAreaF1PathSeparatorm1PathSeparator"] = """{"files":[{"id":"d1","name":"Lease","fileExtension":".docx","ownerId":"u1"}]}""";
		Documents["/DocumentsAreaF1PathSeparatorm2PathSeparator"] = "{}";
		Documents["/GraphqlUri DocumentVersionsOperation"] = """
			{"data":{"data":{"versions":[{"documentVersionId":"v2","versionNumber":2,"isUploaded":true},{"documentVersionId":"v3","versionNumber":3,"isUploaded":true},{"documentVersionId":"v1","versionNumber":1,"isUploaded":true}]}}}
			""";
		foreach (var Version in new[] { "v1", "v2", "v3" })
			Documents[$"/DocumentFilesAreaF1PathSeparatorm1PathSeparatord1DocumentVersionSegment{Version}"] = $$"""{"downloadUrl":"http://HOST/files/d1-{{Version}}"}""";
		var Client = await ApiClient.FromSessionTokenAsync(new Shard { WebHost = ShardHosts.Create("http", HostName) },
			new ApiClientToken { AccessToken = "t1", UserId = "u1", FirmId = "F1", DeviceId = "", RefreshToken = "", Expires_At = null });
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [Client!] },
			Include_DocumentContent = new() { Enabled = true, Value = Cache },
		}) with { Include_DocumentFileVersion = new() { Latest = new() { Include = true }, Historical = new() { Include = false } } };

		await EngineRun.RunAsync(Options, Store, new RunLog());

		// The file, and of its versions only the newest, with its bytes.
		using var Context = Store.Connect();
		var DocumentFile = Assert.Single(await Context.DbSet<DocumentFilePacket>().ToListAsync(), x => x.Final.File.Name == "Lease");
		Assert.Equal(("docx", "m1"), (DocumentFile.Final.File.Extension, DocumentFile.Final.Parent.Id));
		Assert.Equal([(3L, "%PDF d1-v3")], (await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).Where(x => x.Final.DocumentFile.Id == DocumentFile.Id)
			.Select(x => (x.Final.DisplayOrder, File.ReadAllText(x.Final.Content.FromPath))));
	}
}
