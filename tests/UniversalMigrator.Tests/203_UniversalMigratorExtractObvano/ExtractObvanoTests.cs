using System.Net;
using System.Net.Http;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.Obvano.Agents;
using UniversalMigrator.Connectivity.Obvano;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Obvano.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Extract.AmazonS3;
using ContactAgent = UniversalMigrator.Extract.Obvano.Agents.ContactAgent;
using MatterAgent = UniversalMigrator.Extract.Obvano.Agents.MatterAgent;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Extract.Obvano;

namespace UniversalMigrator.Tests.Extract.Obvano;

/// <summary>
/// The billing extractor: clients read one by one from the client list, their email addresses and
/// matters, and the unbilled time and expenses, through the engine's own phases against an
/// in-memory service.
/// </summary>
public sealed class ExtractObvanoTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	/// <summary>
	/// Two clients (the second closed), a matter and an email address of the first, and two unbilled
	/// entries: time on the matter, and an expense of the second client that names no matter.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Text = Request.RequestUri!.AbsolutePath switch
			{
				"/user" => """[{"Id":"u1","Name":"Ann Lee","Username":"ann","EmailAddress":"ann@firm.test","Enabled":true}]""",
				"/rest/contact-summary" => """[{"Id":"c1","Name":"Acme Ltd"},{"Id":"c2","Name":"Bob Stone","Closed":true}]""",
				"/rest/contact/c1" => """{"Id":"c1","Name":"Acme Ltd","ClientNumber":"100"}""",
				"/rest/contact/c2" => """{"Id":"c2","Name":"Bob Stone","ClientNumber":"200","Closed":true}""",
				"/rest/contact/matter/c1" => """[{"Id":"m1","Client":"c1","Name":"Lease","ReferenceId":7}]""",
				"/rest/contact/email-address/c1" => """[{"Id":"e1","ClientId":"c1","sName":"Office","sEmail":"info@acme.test","IsDefault":true}]""",
				"/unbilledactivity" => """[{"Id":"a1","Types":{"Type":10},"Hours":1.5,"Rate":200,"Total":300,"Description":"Review","User":{"Id":"u1"},"Client":{"Id":"c1"},"Matters":{"Id":"m1"}},{"Id":"a2","Types":{"Type":20},"Total":25,"Description":"Filing fee","User":{"Id":"u1"},"Client":{"Id":"c2"}}]""",
				_ => "[]",
			};
			return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Text, Encoding.UTF8, "application/json") };
		}
	}

	private static ApiClient Connect(Service Service)
	{
		var Sender = HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(Service));
		return ApiClient.FromSessionToken(Sender, Sender, new Shard { Name = "firm", HostName = "firm.obvano.test/" }, new AuthApiClientToken { AuthToken = "token-1" })!;
	}

	[Fact]
	public async Task Extract_Clients_MakesContactsWithTheirMattersEmailsAndUnbilledActivities()
	{
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [Connect(new Service())] },
			Include_Contact = new() { Include = true },
			Include_ContactEmailAddress = new() { Include = true },
			Include_Matter = new() { Include = true },
			Include_TimeActivity = new() { Unbilled = new() { Include = true } },
			Include_ExpenseActivity = new() { Unbilled = new() { Include = true } },
		};

		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<ContactAgent>(),
				IMigrationEngineActions.InvokeAgent<ContactEmailAddressAgent>(),
				IMigrationEngineActions.InvokeAgent<MatterAgent>(),
				IMigrationEngineActions.InvokeAgent<UnbilledActivityAgent>()));

		using var Context = Store.Connect();
		var Contacts = (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal([("c1", "Acme Ltd", PacketStatus.Active), ("c2", "Bob Stone", PacketStatus.Archived)], Contacts.Select(x => (x.Id, x.Final.FullName, x.Final.Status)));
		var Email = Assert.Single(await Context.DbSet<EmailAddressPacket>().ToListAsync());
		Assert.Equal(("info@acme.test", "c1"), (Email.Final.Value, Email.Final.Parent.Id));
		var Matter = Assert.Single(await Context.DbSet<MatterPacket>().ToListAsync());
		Assert.Equal(("m1", "7", "c1"), (Matter.Id, Matter.Final.ReferenceCode, Matter.Final.ClientContact.Id));
		// The time entry belongs to its matter; the expense, which names no matter, to its client.
		var Time = Assert.Single(await Context.DbSet<TimeActivityPacket>().ToListAsync());
		Assert.Equal(("a1", TimeSpan.FromMinutes(90), "m1", MigrationDbContextTables.MatterPacket), (Time.Id, Time.Final.Duration, Time.Final.Parent.Id, Time.Final.Parent.Type));
		var Expense = Assert.Single(await Context.DbSet<ExpenseActivityPacket>().ToListAsync());
		Assert.Equal(("a2", 25m, "c2", MigrationDbContextTables.ContactPacket), (Expense.Id, Expense.Final.Total.Override, Expense.Final.Parent.Id, Expense.Final.Parent.Type));
	}
}
