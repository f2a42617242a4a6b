using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Connectivity.Harvest;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Harvest;

namespace UniversalMigrator.Tests.Extract.Harvest;

/// <summary>
/// The Harvest extractor against an in-memory service: the given client is read for its user, then
/// the users, clients, projects, invoices and time entries are extracted through the engine's
/// phases into the store.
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
					{"users":[{"id":1,{{{User}}}},{"id":2,"is_active":false,{{{User.Replace("Ann", "Bob").Replace("ann@", "bob@")}}}}],
					 "projects":[{"id":30,"name":"Lee v. Ray","code":"P-30","client":{"id":20}}],
					 "time_entries":[
					  {"id":40,"notes":"Drafting","invoice":{"id":50},{{{TimeEntry}}}},
					  {"id":41,"notes":"Filing","invoice":{"id":51},{{{TimeEntry}}}},
					  {"id":42,"notes":"Calls",{{{TimeEntry}}}}]}
					""",
				"https://harvest.test/company11000" => """{"clients":[{"id":20,"name":"Lee Holdings"}]}""",
				"https://harvest.test/invoices11000" => """
					{"invoices":[{"id":50,"number":"1001","state":"open","amount":300,"due_amount":300,"client":{"id":20}},
					             {"id":51,"number":"1002","state":"draft","amount":300,"due_amount":300,"client":{"id":20}}]}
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
	public async Task Extract_UsersClientsProjectsInvoicesAndBilledTime()
	{
		Module.MigrationEngineOptions Options = new()
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [Connect()] },
			Include_User = new() { Include = true },
			Include_Contact = new() { Include = true },
			Include_Matter = new() { Include = true },
			Include_ArInvoice = new() { Include = true },
			Include_TimeActivity = new(Billed: new() { Include = true }),
		};

		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(), _ => { },
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<Module.Agents.ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<Module.Agents.ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.UserAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.CompanyContactAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.InvoiceAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.TimeActivityAgent>()));

		using var Context = Store.Connect();
		// An inactive user is kept, archived.
		Assert.Equal([("1", "Ann Lee", PacketStatus.Active), ("2", "Bob Lee", PacketStatus.Archived)], (await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.FullName, x.Final.Status)));

		// The client is a company contact, and the client of the project's matter.
		var ClientId = Frame.PrefixId("Company", 20);
		Assert.Equal([(ClientId, "Lee Holdings", ContactPacketKind.Company)], (await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => (x.Id, x.Final.FullName, x.Final.Kind)));
		Assert.Equal([("30", "Lee v. Ray", ClientId)], (await Context.DbSet<MatterPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject, x.Final.ClientContact.Id)));

		// A draft invoice is left out, and its time counts as unbilled: only the time on the open
		// invoice is billed time.
		Assert.Equal(["50"], (await Context.DbSet<ArInvoicePacket>().ToListAsync()).Select(x => x.Id));
		var Time = Assert.Single(await Context.DbSet<TimeActivityPacket>().ToListAsync());
		Assert.Equal(("40", "50", 300m), (Time.Id, Time.Final.ArInvoice.Id, Time.Final.Total.Override));
	}
}
