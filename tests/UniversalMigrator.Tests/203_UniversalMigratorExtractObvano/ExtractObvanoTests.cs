using System.Net;
using System.Net.Http;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity.Obvano;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Extract.Obvano;

namespace UniversalMigrator.Tests.Extract.Obvano;

/// <summary>
/// The billing extractor through the engine's own phases, every include on, against an in-memory
/// service: users and roles, practice areas, activity codes, client groups, clients read one by one
/// from the client list with their addresses and matters, the unbilled time and expenses, and the
/// statement and activity report documents with their bytes.
/// </summary>
public sealed class ExtractObvanoTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Cache = Directory.CreateTempSubdirectory("extract-obvano-").FullName;

	public void Dispose()
	{
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// Two of each kind: users with their roles, practice areas, activity codes (a fee and a cost),
	/// client groups, clients (the second closed) with their matters, email addresses, phone numbers
	/// and billing addresses, statements and unbilled entries: time on a matter, and an expense that
	/// names no matter (the mistake). Reports come back as base64 data naming what they are of.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		private int Statements;

		private static string Report(string Of) => $$"""{"Name":"report","Data":"{{Convert.ToBase64String(Encoding.UTF8.GetBytes(Of))}}"}""";

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Query = System.Web.HttpUtility.ParseQueryString(Request.RequestUri!.Query);
			var Text = Request.RequestUri!.AbsolutePath switch
			{
				"/user" => """[{"Id":"u1","Name":"Ann Lee","Username":"ann","EmailAddress":"ann@firm.test","Enabled":true,"UserRole":{"Id":1,"Name":"Partner"}},{"Id":"u2","Name":"Bob Ray","Username":"bob","Enabled":false,"UserRole":{"Id":2,"Name":"Clerk"}}]""",
				"/userrole" => """[{"Id":1,"Name":"Partner","Description":"Partners"},{"Id":2,"Name":"Clerk","Description":"Clerks"}]""",
				"/rest/practice-area" => """[{"Id":"p1","Name":"Property"},{"Id":"p2","Name":"Family"}]""",
				"/rest/activity-code" => """[{"Id":"k1","Code":"RV","CodeType":1,"Description":"Review"},{"Id":"k2","Code":"FF","CodeType":2,"Description":"Filing fee"}]""",
				"/rest/contact-category" => """[{"Id":"g1","GroupName":"Companies","Notes":"Firms"},{"Id":"g2","GroupName":"People"}]""",
				"/rest/contact-summary" => """[{"Id":"c1","Name":"Acme Ltd"},{"Id":"c2","Name":"Bob Stone","Closed":true}]""",
				"/rest/contact/c1" => """{"Id":"c1","Name":"Acme Ltd","ClientNumber":"100","Note":"Key client","AddressName":"Office","Address1":"1 Main St","Address2":"Austin","ClientGroup":{"Id":"g1"}}""",
				"/rest/contact/c2" => """{"Id":"c2","Name":"Bob Stone","ClientNumber":"200","Closed":true,"ClientGroup":{"Id":"g2"}}""",
				"/rest/contact/matter/c1" => """[{"Id":"m1","Client":"c1","Name":"Lease","ReferenceId":7}]""",
				"/rest/contact/matter/c2" => """[{"Id":"m2","Client":"c2","Name":"Divorce","ReferenceId":8}]""",
				"/rest/contact/email-address/c1" => """[{"Id":"e1","ClientId":"c1","sName":"Office","sEmail":"info@acme.test","IsDefault":true}]""",
				"/rest/contact/email-address/c2" => """[{"Id":"e2","ClientId":"c2","sName":"Home","sEmail":"bob@stone.test"}]""",
				"/rest/contact/phone-number/c1" => """[{"Id":"t1","ClientId":"c1","sName":"Office","sNumber":"555-0100"}]""",
				"/rest/contact/phone-number/c2" => """[{"Id":"t2","ClientId":"c2","sName":"Mobile","sNumber":"555-0200"}]""",
				"/rest/contact/billing-address/c1" => """[{"Id":"b1","Client":"c1","sName":"Accounts","sAddress1":"PO Box 1","sEmail":"ap@acme.test"}]""",
				"/rest/contact/billing-address/c2" => """[{"Id":"b2","Client":"c2","sName":"Home","sAddress1":"2 Elm St","sEmail":"bills@stone.test"}]""",
				"/unbilledactivity" => """[{"Id":"a1","Types":{"Type":10},"Hours":1.5,"Rate":200,"Total":300,"Description":"Review","User":{"Id":"u1"},"Client":{"Id":"c1"},"Matters":{"Id":"m1"}},{"Id":"a2","Types":{"Type":20},"Total":25,"Description":"Filing fee","User":{"Id":"u1"},"Client":{"Id":"c2"}}]""",
				"/rest/statement" => Interlocked.Increment(ref Statements) == 1
					? """{"List":[{"StatementId":"s1","ClientId":"c1","sInvoiceNumber":"INV-1","dtStatementDate":"2024-03-01"},{"StatementId":"s2","ClientId":"c2","sInvoiceNumber":"INV-2","dtStatementDate":"2024-03-02"}]}"""
					: """{"List":[]}""",
				"/rest/report/getstatementsasdataset" => $"[{Report($"statement {(await Request.Content!.ReadAsStringAsync(Token)).Trim('[', ']', '"')}")}]",
				"/rest/report/activity" => Report($"activity {Query["clientId"]}"),
				_ => "[]",
			};
			return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Text, Encoding.UTF8, "application/json") };
		}
	}

	private static ApiClient Connect(Service Service)
	{
		var Sender = HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(Service));
		return ApiClient.FromSessionToken(Sender, Sender, new Shard { Name = "firm", HostName = "firm.obvano.test" }, new AuthApiClientToken { AuthToken = "token-1" })!;
	}

	[Fact]
	public async Task Extract_UsersClientsMattersActivitiesAndStatements()
	{
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [Connect(new Service())] },
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
		});

		await EngineRun.RunAsync(Options, Store, new RunLog());

		using var Context = Store.Connect();
		async Task<List<Frame<T>>> Rows<T>() where T : Packet, new() => [.. (await Context.DbSet<T>().ToListAsync()).OrderBy(x => x.Id, StringComparer.Ordinal)];
		// Users, a disabled one deleted, each in the category of its role.
		Assert.Equal([("u1", "ann", PacketStatus.Active), ("u2", "bob", PacketStatus.Deleted)], (await Rows<UserPacket>()).Select(x => (x.Id, x.Final.UserName, x.Final.Status)));
		Assert.Equal([("1", "Partner"), ("2", "Clerk")], (await Rows<UserCategoryPacket>()).Select(x => (x.Id, x.Final.Subject)));
		Assert.Equal([("1", "u1"), ("2", "u2")], (await Rows<UserCategoryParticipatingEntityPacket>()).Select(x => (x.Final.UserCategory.Id, x.Final.Participant.Id)));
		Assert.Equal([("p1", "Property"), ("p2", "Family")], (await Rows<PracticeAreaPacket>()).Select(x => (x.Id, x.Final.Subject)));
		// A fee code is a time template and a cost code an expense template; both are text snippets.
		Assert.Equal([("k1", "RV")], (await Rows<TimeActivityTemplatePacket>()).Select(x => (x.Id, x.Final.ReferenceCode)));
		Assert.Equal([("k2", "FF")], (await Rows<ExpenseActivityTemplatePacket>()).Select(x => (x.Id, x.Final.ReferenceCode)));
		Assert.Equal(["k1", "k2"], (await Rows<TextSnippetPacket>()).Select(x => x.Id));

		// Clients, the closed one archived, in their groups, with their addresses, notes and matters.
		Assert.Equal([("c1", "Acme Ltd", PacketStatus.Active), ("c2", "Bob Stone", PacketStatus.Archived)], (await Rows<ContactPacket>()).Select(x => (x.Id, x.Final.FullName, x.Final.Status)));
		Assert.Equal([("g1", "Companies"), ("g2", "People")], (await Rows<ContactCategoryPacket>()).Select(x => (x.Id, x.Final.Subject)));
		Assert.Equal([("g1", "c1"), ("g2", "c2")], (await Rows<ContactCategoryParticipatingEntityPacket>()).Select(x => (x.Final.ContactCategory.Id, x.Final.Participant.Id)));
		Assert.Equal([("c1", "ap@acme.test"), ("c1", "info@acme.test"), ("c2", "bills@stone.test"), ("c2", "bob@stone.test")], (await Rows<EmailAddressPacket>()).Select(x => (x.Final.Parent.Id, x.Final.Value)));
		Assert.Equal([("c1", "555-0100"), ("c2", "555-0200")], (await Rows<PhoneAddressPacket>()).Select(x => (x.Final.Parent.Id, x.Final.PhoneNumber)));
		// A client with no address of its own gets none; its billing address stays.
		Assert.Equal([("c1", "1 Main St"), ("c1", "PO Box 1"), ("c2", "2 Elm St")],
			(await Rows<PostalAddressPacket>()).Select(x => (x.Final.Parent.Id, x.Final.Street1)).OrderBy(x => x.Id).ThenBy(x => x.Street1, StringComparer.Ordinal));
		Assert.Equal([("c1", "Key client")], (await Rows<NotePacket>()).Select(x => (x.Final.Parent.Id, x.Final.Description.Text)));
		Assert.Equal([("m1", "7", "c1"), ("m2", "8", "c2")], (await Rows<MatterPacket>()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.ClientContact.Id)));

		// The time entry belongs to its matter; the expense, which names no matter, to its client.
		Assert.Equal([("a1", TimeSpan.FromMinutes(90), "m1", MigrationDbContextTables.MatterPacket, "u1")],
			(await Rows<TimeActivityPacket>()).Select(x => (x.Id, x.Final.Duration, x.Final.Parent.Id, x.Final.Parent.Type, x.Final.User.Id)));
		Assert.Equal([("a2", 25m, "c2", MigrationDbContextTables.ContactPacket)], (await Rows<ExpenseActivityPacket>()).Select(x => (x.Id, x.Final.Total.Override, x.Final.Parent.Id, x.Final.Parent.Type)));

		// Each statement and each client's activity report is a document of its client, with the report's bytes.
		Assert.Equal([("Invoices,c1", "c1"), ("Invoices,c2", "c2"), ("invoice,s1", "c1"), ("invoice,s2", "c2")], (await Rows<DocumentFilePacket>()).Select(x => (x.Id, x.Final.Parent.Id)));
		Assert.Equal([("Invoices,c1", "activity c1"), ("Invoices,c2", "activity c2"), ("invoice,s1", "statement s1"), ("invoice,s2", "statement s2")],
			(await Rows<DocumentFileVersionPacket>()).Select(x => (x.Final.DocumentFile.Id, File.ReadAllText(x.Final.Content.FromPath))));
	}
}
