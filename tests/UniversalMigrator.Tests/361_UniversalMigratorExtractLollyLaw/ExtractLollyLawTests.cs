using System.Collections.Immutable;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.LollyLaw;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.LollyLaw;

namespace UniversalMigrator.Tests.Extract.LollyLaw;

/// <summary>
/// The LollyLaw extractor, as its engine joins its agents with every include on, against an
/// in-memory service: the signed-in client's account with its activity and expense categories, the
/// users, the contacts (each read in full), the matters and the activities (time, fixed fees,
/// expenses, events); rows stand in for the groups, case types, tasks and invoices. Unserved: a
/// contact's relations and communications and an invoice's printed copy, whose routes are hidden
/// text around an id.
/// </summary>
public sealed class ExtractLollyLawTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	/// <summary>
	/// The routes of most listings are hidden text that is not in this repository, so requests are
	/// told apart by what is left: the signed-in user's account at the root, the user listing by its
	/// named page keys, a listing's first page by its first query value (later pages are empty), the
	/// matter listing by its third (status) key, a contact by its id as the path.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Url = Request.RequestUri!;
			var Query = Url.Query.TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries);
			var FirstPage = Query.FirstOrDefault()?.EndsWith("=0") ?? false;
			var Body = (Url.AbsolutePath, Query.Length) switch
			{
				("/", 0) => """{"Data":{"User":{"Id":1,"FirstName":"Ann","LastName":"Lee","Status":"Active"},"AccountPreference":{"ActivityTypeList":["Call","Meeting"],"ExpenseCategories":["Filing","Travel"]}}}""",
				("/", _) when Query[0].StartsWith("Page=") => FirstPage
					? """{"Data":[{"Id":1,"FirstName":"Ann","LastName":"Lee","Status":"Active"},{"Id":2,"FirstName":"Bob","LastName":"Ray","Status":"Suspended"}]}"""
					: """{"Data":[]}""",
				("/", 3) => FirstPage
					? """{"Data":[{"Id":20,"Name":"M-20","Title":"Dow visa","Status":"Open","MatterContacts":[{"Contact":{"Id":10},"IsClient":true}]},{"Id":21,"Name":"M-21","Title":"Old filing","Status":"Close"}]}"""
					: """{"Data":[]}""",
				("/", _) => FirstPage ? """{"Data":[{"Id":10},{"Id":11}]}""" : """{"Data":[]}""",
				("/10", _) => """{"Data":{"Id":10,"Person":true,"FirstName":"Cy","LastName":"Dow","Company":"Dow LLC"}}""",
				("/11", _) => """{"Data":{"Id":11,"Person":false,"Company":"Roe Inc","FirstName":"Al"}}""",
				("/activity/query", _) => FirstPage
					? """
						{"Data":[
						 {"Id":30,"Type":"time","Title":"Call","Duration":5400000,"Rate":100,"Total":150,"Status":"Open","Matter":{"Id":20},"User":{"Id":1}},
						 {"Id":31,"Type":"event","Title":"Hearing","StartTime":"2024-03-01T09:00:00Z","Duration":3600000,"Matter":{"Id":20}},
						 {"Id":32,"Type":"time","Title":"Letter","Duration":1800000,"Rate":200,"Total":100,"Status":"Open","Matter":{"Id":21},"User":{"Id":2}},
						 {"Id":33,"Type":"time","TypeSecondary":"fixed_fee","Title":"Filing package","Total":500,"Status":"Open","Matter":{"Id":20},"User":{"Id":1}},
						 {"Id":34,"Type":"expense","Title":"Courier","Amount":25,"ExpenseCategory":"Travel","Status":"Open","Matter":{"Id":20},"User":{"Id":1}},
						 {"Id":35,"Type":"expense","Title":"Filing fee","Amount":460,"ExpenseCategory":"Filing","Status":"Open","Matter":{"Id":21},"User":{"Id":2}},
						 {"Id":36,"Type":"event","Title":"Interview","StartTime":"2024-04-02T10:00:00Z","Duration":1800000,"Matter":{"Id":21}}]}
						"""
					: """{"Data":[]}""",
				_ => null,
			};
			// Any other route (an invoice's printed copy, whose route is hidden text) is not found.
			return new HttpResponseMessage(Body is null ? HttpStatusCode.NotFound : HttpStatusCode.OK) { Content = new StringContent(Body ?? "{}", Encoding.UTF8, "application/json") };
		}
	}

	/// <summary>
	/// Rows in place of the lists whose routes are hidden text and whose answers the service's
	/// shapes above cannot tell apart: groups, case types, tasks and invoices.
	/// </summary>
	private static IAsyncEnumerable<T> Rows<T>(string Json) => ApiClientSerializer.Instance.Deserialize<ImmutableArray<T>>(Json).ToAsyncEnumerable();

	private sealed class Groups : global::UniversalMigrator.Common.LollyLaw.GroupApiQuery
	{
		// A group without a name is kept as "(missing)".
		protected override IAsyncEnumerable<GroupJson> GetValuesAsync(CancellationToken Token) => Rows<GroupJson>("""[{"Id":3,"Name":"Lawyers"},{"Id":4}]""");
	}

	private sealed class CaseTypes : global::UniversalMigrator.Common.LollyLaw.CaseTypeApiQuery
	{
		protected override IAsyncEnumerable<CaseTypeJson> GetValuesAsync(CancellationToken Token) => Rows<CaseTypeJson>("""[{"Id":5,"Name":"Visa","Description":"Work visas"},{"Id":6,"Name":"Asylum"}]""");
	}

	private sealed class Tasks : global::UniversalMigrator.Common.LollyLaw.TaskEntryApiQuery
	{
		protected override IAsyncEnumerable<TaskEntryJson> GetValuesAsync(CancellationToken Token) => Rows<TaskEntryJson>("""
			[{"Id":40,"Name":"Send forms","Status":"Done","Matter":{"Id":20},"AssignedToUser":{"Id":1}},
			 {"Id":41,"Name":"Call client","Status":"to_do","Contact":{"Id":10},"AssignedToUser":{"Id":2}}]
			""");
	}

	private sealed class Invoices : global::UniversalMigrator.Common.LollyLaw.InvoiceApiQuery
	{
		protected override IAsyncEnumerable<InvoiceJson> GetValuesAsync(CancellationToken Token) => Rows<InvoiceJson>("""
			[{"Id":60,"InvoiceNo":1001,"Status":"awaiting_payment","BillTotal":150,"AmountDue":150,"Contact":{"Id":10},"Details":[{"Matter":{"Id":20}}]},
			 {"Id":61,"InvoiceNo":1002,"Status":"Paid","BillTotal":90,"AmountDue":0,"Details":[{"Matter":{"Id":21}}]}]
			""");
	}

	/// <summary>
	/// A client over the in-memory service, made the way the access-token sign-in makes one once the
	/// service accepts the token.
	/// </summary>
	private static ApiClient Connect()
	{
		var Shard = new Shard { ApiHost = ShardHosts.CreateHttps("api.lollylaw.test"), WebHost = ShardHosts.CreateHttps("app.lollylaw.test") };
		var Sender = new HttpClient(new Service()).SendUsingHttpClient();
		return (ApiClient)typeof(ApiClient).GetMethod("FromSessionToken", BindingFlags.Static | BindingFlags.NonPublic)!.Invoke(null, [Sender, Sender, Shard, ApiClientTokens.FromValue("token-1")])!;
	}

	/// <summary>
	/// A contact's relations and communications are asked for on routes that are hidden text around
	/// the contact's id, which the service's shapes above cannot tell from the contact itself: they
	/// stay unserved, and their readers fail on the contact's answer.
	/// </summary>
	private static bool Unserved(Exception Error) => Error is System.Text.Json.JsonException && Error.StackTrace is { } Trace
		&& (Trace.Contains(nameof(ContactRelationEndpoint)) || Trace.Contains(nameof(CommunicationEndpoint)));

	[Fact]
	public async Task Extract_EveryInclude()
	{
		var Cache = Directory.CreateTempSubdirectory("lolly-cache-").FullName;
		try
		{
			await EngineRun.RunAsync(EngineRun.EveryInclude(new Module.MigrationEngineOptions
			{
				Authorization_ApiClients = new() { Enabled = true, Value = [Connect()] },
				Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
			}), Store, new RunLog(), Unserved, new Groups { ApiClients = null! }, new CaseTypes { ApiClients = null! }, new Tasks { ApiClients = null! }, new Invoices { ApiClients = null! });
		}
		finally
		{
			Directory.Delete(Cache, true);
		}

		using var Context = Store.Connect();
		string User(long Id) => Frame.PrefixId(MigrationDbContextTables.UserPacket, Id);
		string Contact(long Id) => Frame.PrefixId(MigrationDbContextTables.ContactPacket, Id);
		string Matter(long Id) => Frame.PrefixId(MigrationDbContextTables.MatterPacket, Id);

		// A suspended user is inactive.
		Assert.Equal([(User(1), "Ann", PacketStatus.Active), (User(2), "Bob", PacketStatus.Inactive)], (await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.FirstName, x.Final.Status)));

		// A person is named by its name parts; an organization by its company alone.
		var Contacts = (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Kind, x.Final.FullName, x.Final.FirstName));
		Assert.Equal([(Contact(10), ContactPacketKind.Person, "Cy Dow", "Cy"), (Contact(11), ContactPacketKind.Organization, "Roe Inc", "")], Contacts);

		// A closed matter is inactive; its only client is its client contact, not a participant.
		var Matters = (await Context.DbSet<MatterPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject, x.Final.Status, x.Final.ClientContact.Id));
		Assert.Equal([(Matter(20), "Dow visa", PacketStatus.Active, Contact(10)), (Matter(21), "Old filing", PacketStatus.Inactive, Frame.PrefixId(MigrationDbContextTables.ContactPacket, (long?)null))], Matters);
		Assert.Empty(await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync());

		// A time activity is a time entry on its matter, a fixed-fee one a fee; an expense is an
		// expense activity; an event is a calendar entry.
		Assert.Equal([("Call", TimeSpan.FromMinutes(90), Matter(20), User(1)), ("Letter", TimeSpan.FromMinutes(30), Matter(21), User(2))],
			(await Context.DbSet<TimeActivityPacket>().ToListAsync()).Select(x => (x.Final.Subject, x.Final.Duration, x.Final.Parent.Id, x.Final.User.Id)).Order());
		Assert.Equal([("Filing package", 500m, Matter(20))], (await Context.DbSet<FeeActivityPacket>().ToListAsync()).Select(x => (x.Final.Subject, x.Final.Total.Override, x.Final.Parent.Id)));
		Assert.Equal([("Courier", 25m, Matter(20)), ("Filing fee", 460m, Matter(21))], (await Context.DbSet<ExpenseActivityPacket>().ToListAsync()).Select(x => (x.Final.Subject, x.Final.Total.Override, x.Final.Parent.Id)).Order());
		Assert.Equal(["Hearing", "Interview"], (await Context.DbSet<CalendarEntryPacket>().ToListAsync()).Select(x => x.Final.Subject).Order());
		// Only calendar entries get related and participating records; time, fee and expense activities none.
		var Entries = (await Context.DbSet<CalendarEntryPacket>().ToListAsync()).Select(x => x.Id).Order().ToList();
		Assert.Equal(Entries, (await Context.DbSet<CalendarEntryRelatedEntityPacket>().ToListAsync()).Select(x => x.Final.CalendarEntry.Id).Distinct().Order());
		Assert.All(await Context.DbSet<CalendarEntryParticipatingEntityPacket>().ToListAsync(), x => Assert.Contains(x.Final.CalendarEntry.Id, Entries));

		// The rows handed in place of hidden lists: groups (a nameless one is "(missing)"), case
		// types, tasks with their assignees and links, invoices with their parties.
		Assert.Equal([(Frame.PrefixId(MigrationDbContextTables.UserCategoryPacket, 3), "Lawyers"), (Frame.PrefixId(MigrationDbContextTables.UserCategoryPacket, 4), "(missing)")],
			(await Context.DbSet<UserCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		Assert.Equal(["Asylum", "Visa"], (await Context.DbSet<PracticeAreaPacket>().ToListAsync()).Select(x => x.Final.Subject).Order());
		Assert.Equal(["Call", "Meeting"], (await Context.DbSet<TimeActivityTemplatePacket>().ToListAsync()).Select(x => x.Final.Subject).Order());
		Assert.Equal(["Filing", "Travel"], (await Context.DbSet<ExpenseActivityTemplatePacket>().ToListAsync()).Select(x => x.Final.Subject).Order());
		string Task(long Id) => Frame.PrefixId(MigrationDbContextTables.TaskEntryPacket, Id);
		Assert.Equal([(Task(40), "Send forms", TaskEntryPacketStage.Completed), (Task(41), "Call client", TaskEntryPacketStage.Incomplete)],
			(await Context.DbSet<TaskEntryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject, x.Final.Stage)).Order());
		Assert.Equal([(Task(40), User(1)), (Task(41), User(2))], (await Context.DbSet<TaskEntryAssignedToEntityPacket>().ToListAsync()).Select(x => (x.Final.TaskEntry.Id, x.Final.AssignedTo.Id)).Order());
		Assert.Equal([(Task(40), Matter(20)), (Task(41), Contact(10))], (await Context.DbSet<TaskEntryRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.TaskEntry.Id, x.Final.RelatedTo.Id)).Order());
		string Invoice(long Id) => Frame.PrefixId(MigrationDbContextTables.ArInvoicePacket, Id);
		Assert.Equal([(Invoice(60), "1001", 150m), (Invoice(61), "1002", 90m)], (await Context.DbSet<ArInvoicePacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Total.Override)).Order());
		Assert.Equal([(Invoice(60), Contact(10)), (Invoice(60), Matter(20)), (Invoice(61), Matter(21))], (await Context.DbSet<ArInvoiceRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.ArInvoice.Id, x.Final.RelatedTo.Id)).Order());
		Assert.Equal(["Invoice #1001", "Invoice #1001", "Invoice #1002"], (await Context.DbSet<DocumentFilePacket>().ToListAsync()).Select(x => x.Final.File.Name).Order());
	}
}
