using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity.Harvest;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Harvest;

namespace UniversalMigrator.Tests.Extract.Harvest;

/// <summary>
/// The Harvest extractor, as its engine joins its agents with every include on, against an
/// in-memory service: users, roles, clients, their people, projects, invoices, time and expense
/// entries. Project members (user assignments), and with them the members' links and rate classes,
/// stay unserved: the service's page answer (226's ResponseJson) has no list that holds them.
/// </summary>
public sealed class ExtractHarvestTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	private const string User = """
		"first_name":"Ann","last_name":"Lee","email":"ann@harvest.test","telephone":null,"timezone":"UTC","is_contractor":false,
		"default_hourly_rate":null,"cost_rate":null,"roles":[],"access_roles":[],"avatar_url":null
		""";

	private const string TimeEntry = """
		"task_assignment":{"id":1},"hours":2,"hours_without_timer":2,"rounded_hours":2,"timer_started_at":null,"is_running":false,
		"billable_rate":150,"cost_rate":null,"billable":true,"project":{"id":30},"user":{"id":1}
		""";

	/// <summary>
	/// Most resource paths and the page's query names are hidden text that is not in this
	/// repository, so those lists ask the API host with only the page number and size ("1", "1000")
	/// after it; one answer holds all of them. Later pages are empty.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Body = Request.RequestUri!.GetLeftPart(UriPartial.Path) switch
			{
				"https://id.harvest.test/" => $$$"""{"accounts":[],"user":{"id":1,{{{User}}}}}""",
				"https://harvest.test11000/" => $$$"""
					{"users":[{"id":1,"is_active":true,{{{User}}}},{"id":2,"is_active":false,{{{User.Replace("Ann", "Bob").Replace("ann@", "bob@")}}}}],
					 "roles":[{"id":60,"name":"Partners","is_active":true,"user_ids":[1]},{"id":61,"name":"Staff","is_active":true,"user_ids":[1,2]}],
					 "contacts":[{"id":70,"first_name":"Cy","last_name":"Dow","email":"cy@lee.test","phone_office":"555-0100","phone_mobile":null,"fax":null,"title":"CFO","client":{"id":20},"is_active":true},
					             {"id":71,"first_name":"Di","last_name":"Fox","email":null,"phone_office":null,"phone_mobile":null,"fax":null,"title":null,"client":null,"is_active":true}],
					 "projects":[{"id":30,"name":"Lee v. Ray","code":"P-30","client":{"id":20},"is_active":true},{"id":31,"name":"Roe estate","code":"P-31","client":{"id":21},"is_active":false}],
					 "time_entries":[
					  {"id":40,"notes":"Drafting","invoice":{"id":50},{{{TimeEntry}}}},
					  {"id":41,"notes":"Filing","invoice":{"id":51},{{{TimeEntry}}}},
					  {"id":42,"notes":"Calls",{{{TimeEntry}}}}]}
					""",
				"https://harvest.test/company11000" => """{"clients":[{"id":20,"name":"Lee Holdings","is_active":true},{"id":21,"name":"Roe Trust","is_active":true}]}""",
				"https://harvest.test/expense_categories11000" => """{"expense_categories":[{"id":80,"name":"Mileage","unit_name":"mile","unit_price":0.5},{"id":81,"name":"Filing","unit_name":"fee","unit_price":null}]}""",
				// Expense 91 names a category that is not listed: it keeps the default unit.
				"https://harvest.test/expenses11000" => """
					{"expenses":[{"id":90,"notes":"Drive","units":10,"total_cost":5,"spent_date":"2024-03-01T00:00:00Z","receipt":null,"billable":true,"expense_category":{"id":80},"project":{"id":30},"user":{"id":1},"invoice":{"id":50},"is_active":true},
					             {"id":91,"notes":"Court fee","units":1,"total_cost":40,"spent_date":"2024-03-02T00:00:00Z","receipt":null,"billable":true,"expense_category":{"id":89},"project":{"id":31},"user":{"id":2},"is_active":true}]}
					""",
				"https://harvest.test/invoices11000" => """
					{"invoices":[{"id":50,"number":"1001","state":"open","amount":300,"due_amount":300,"client":{"id":20}},
					             {"id":51,"number":"1002","state":"draft","amount":300,"due_amount":300,"client":{"id":20}},
					             {"id":52,"number":"1003","state":"paid","amount":40,"due_amount":0,"client":{"id":21}}]}
					""",
				_ => "{}",
			};
			return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Body, Encoding.UTF8, "application/json") };
		}
	}

	/// <summary>
	/// The client builds its own sender; it is swapped for one over the in-memory service.
	/// </summary>
	private static ApiClient Connect()
	{
		var Client = new ApiClient(new Shard { Name = "Test", ApiHostName = "harvest.test", AuthHostName = "id.harvest.test" }, "token-1");
		typeof(ApiClient).GetField("<Sender>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic)!.SetValue(Client, new HttpClient(new Service()).SendUsingHttpClient());
		return Client;
	}

	[Fact]
	public async Task Extract_EveryInclude()
	{
		await EngineRun.RunAsync(EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [Connect()] },
		}), Store, new RunLog());

		using var Context = Store.Connect();
		// An inactive user is kept, archived.
		Assert.Equal([("1", "Ann Lee", PacketStatus.Active), ("2", "Bob Lee", PacketStatus.Archived)], (await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.FullName, x.Final.Status)));
		Assert.Equal([("60", "Partners"), ("61", "Staff")], (await Context.DbSet<UserCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		Assert.Equal([("60", "1"), ("61", "1"), ("61", "2")], (await Context.DbSet<UserCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.UserCategory.Id, x.Final.Participant.Id)).Order());

		// A client is a company contact, and the client of its project's matter; a client's person
		// works for it, a person with no client has no employer.
		var ClientId = Frame.PrefixId("Company", 20);
		Assert.Equal([(ClientId, "Lee Holdings", ContactPacketKind.Company), (Frame.PrefixId("Company", 21), "Roe Trust", ContactPacketKind.Company),
			(Frame.PrefixId("Person", 70), "Cy Dow", ContactPacketKind.Person), (Frame.PrefixId("Person", 71), "Di Fox", ContactPacketKind.Person)],
			(await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, $"{x.Final.FullName}{x.Final.FirstName} {x.Final.LastName}".Trim(), x.Final.Kind)));
		Assert.Equal([(ClientId, Frame.PrefixId("Person", 70), "CFO")], (await Context.DbSet<ContactRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Child.Id, x.Final.Child.Role)));
		Assert.Equal(["cy@lee.test"], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => x.Final.Value));
		Assert.Equal([("30", "Lee v. Ray", ClientId), ("31", "Roe estate", Frame.PrefixId("Company", 21))], (await Context.DbSet<MatterPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject, x.Final.ClientContact.Id)));

		// A draft invoice is left out, and its time counts as unbilled: only the time on the open
		// invoice is billed time.
		Assert.Equal([("50", "1001"), ("52", "1003")], (await Context.DbSet<ArInvoicePacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode)).Order());
		Assert.Equal([("40", "50", 300m), ("41", "", 300m), ("42", "", 300m)], (await Context.DbSet<TimeActivityPacket>().ToListAsync()).Select(x => (x.Id, x.Final.ArInvoice.Id, x.Final.Total.Override)).Order());
		Assert.Equal([("90", "50", "mile", "30"), ("91", "", "", "31")], (await Context.DbSet<ExpenseActivityPacket>().ToListAsync()).Select(x => (x.Id, x.Final.ArInvoice.Id, x.Final.Unit.Kind, x.Final.Parent.Id)).Order());
	}
}
