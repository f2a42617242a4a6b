using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Keap.Agents;
using UniversalMigrator.Connectivity.Keap;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Keap;

namespace UniversalMigrator.Tests.Extract.Keap;

/// <summary>
/// The Keap extractor, as its engine joins its agents with every include on, against a stand-in for
/// the API host on the client's own sender: the contacts (whose path "/v1/contacts" is in the
/// repository) with their phones, emails, addresses, websites and companies; the users, which the
/// sign-in reads too. The other lists' paths, and every list's query names, are in a text table that
/// is not in this repository (`022_UniversalMigrator/src/a/p.cs` gives empty text), so each of those
/// lists asks the API host with only the page's skip and take ("0", "1000") after it, one address for
/// all: that address answers the users, and the notes, opportunities, pipeline stages and tasks are
/// handed as rows in place of their caches. A browser sign-in has no application here (their keys
/// are not in this repository) and gives no client.
/// </summary>
public sealed class ExtractKeapTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	private sealed class Host : HttpMessageHandler
	{
		public List<string> Requests { get; } = [];

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Address = Request.RequestUri!.GetLeftPart(UriPartial.Path);
			lock (Requests)
				Requests.Add(Address);
			var Body = Address switch
			{
				// The signed-in account, read at the current user's (hidden, here empty) path.
				"https://keap.test/" => """{"sub":"s1","email":"ann@keap.test"}""",
				"https://keap.test01000/" => """
					{"users":[
					  {"id":1,"given_name":"Ann","family_name":"Lee","email_address":"ann@keap.test","status":"Active"},
					  {"id":2,"given_name":"Bob","family_name":"Ray","email_address":"bob@keap.test","status":"Inactive"}]}
					""",
				// Contact 11 works for no company: it makes no employer link.
				"https://keap.test/v1/contacts01000" => """
					{"contacts":[
					  {"id":10,"given_name":"Cy","family_name":"Dow","company":{"id":20},"website":"https://dow.test",
					   "email_addresses":[{"email":"cy@dow.test","field":"EMAIL1"}],
					   "phone_numbers":[{"number":"555-0101","field":"PHONE1"}],
					   "addresses":[{"line1":"1 Main St","locality":"Austin","region":"TX","zip_code":"78701","zip_four":"0001","country_code":"USA","field":"BILLING"}]},
					  {"id":11,"given_name":"Di","middle_name":"A","family_name":"Fox",
					   "email_addresses":[{"email":"di@fox.test","field":"EMAIL2"}]}]}
					""",
				_ => "{}",
			};
			return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Body, Encoding.UTF8, "application/json") };
		}
	}

	/// <summary>
	/// Rows handed in place of a list whose path is hidden.
	/// </summary>
	private sealed class Rows<T>(string Json) : JsonCache<T> where T : class
	{
		protected override IAsyncEnumerable<T> GetValuesAsync() => ConfiguredJsonSerializers.Default.Deserialize<T[]>(Json)!.ToAsyncEnumerable();
	}

	[Fact]
	public async Task Extract_UsersContactsNotesMattersStagesAndTasks()
	{
		var Host = new Host();
		// The client builds its own sender; it is swapped for one over the stand-in host.
		var Client = new ApiClient(new Shard { ApiHostName = "keap.test" }, "token-1");
		typeof(ApiClient).GetField("<Sender>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic)!.SetValue(Client, new HttpClient(Host).SendUsingHttpClient());
		var Log = new RunLog();
		Rows<T> Cache<T>(string Json) where T : class => new(Json) { ApiClients = new(), Logger = Log };

		await EngineRun.RunAsync(EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [Client] },
		}), Store, Log,
			Cache<NoteJson>("""[{"id":30,"contact_id":10,"user_id":1,"title":"Call","body":"Called back"},{"id":31,"contact_id":11,"user_id":2,"title":"Mail","body":"Sent forms","last_updated_by":{"id":1}}]"""),
			// Opportunity 41 names no user and no next action: it makes no responsible attorney and no task.
			Cache<OpportunityJson>("""
				[{"id":40,"opportunity_title":"Lee v. Ray","contact":{"id":10},"stage":{"id":5},"user":{"id":1},"next_action_notes":"File the answer"},
				 {"id":41,"opportunity_title":"Fox estate","contact":{"id":11},"stage":{"id":6},"next_action_notes":" "}]
				"""),
			Cache<StageJson>("""[{"stage_id":5,"stage_name":"Open"},{"stage_id":6,"stage_name":"Won"}]"""),
			Cache<TaskEntryJson>("""
				[{"id":50,"title":"Sign","type":"Call","completed":true,"contact":{"id":10},"user_id":1,"due_date":"2024-03-01T09:00:00Z"},
				 {"id":51,"title":"Review","type":"Email","contact":{"id":11},"user_id":2},
				 {"id":60,"title":"Meeting","type":"Appointment","contact":{"id":10},"user_id":1,"due_date":"2024-03-02T09:00:00Z","completion_date":"2024-03-02T10:00:00Z"},
				 {"id":61,"title":"Hearing","type":"Appointment","contact":{"id":11},"user_id":2}]
				"""));

		// Each list asks a second page (skip 1000), which answers empty.
		Assert.Equal(["https://keap.test/", "https://keap.test/v1/contacts01000", "https://keap.test/v1/contacts10001000", "https://keap.test01000/", "https://keap.test10001000/"], Host.Requests.Distinct().Order());
		using var Context = Store.Connect();
		// The sign-in's account is found among the users by its email; an inactive account is kept, marked deleted.
		Assert.Equal([("1", "Ann", PacketStatus.Active), ("2", "Bob", PacketStatus.Deleted)], (await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.FirstName, x.Final.Status)));

		// Contacts and companies share one id space, told apart by their prefixes.
		string C10 = Frame.PrefixId("C", 10), C11 = Frame.PrefixId("C", 11);
		Assert.Equal([(C10, "Cy Dow"), (C11, "Di A Fox")], (await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => (x.Id, x.Final.FullName)).Order());
		Assert.Equal([("cy@dow.test", C10), ("di@fox.test", C11)], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Value, x.Final.Parent.Id)).Order());
		Assert.Equal([("555-0101", C10)], (await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => (x.Final.PhoneNumber, x.Final.Parent.Id)));
		Assert.Equal([("Austin", "78701-0001", C10)], (await Context.DbSet<PostalAddressPacket>().ToListAsync()).Select(x => (x.Final.City, x.Final.PostalCode, x.Final.Parent.Id)));
		Assert.Equal([("https://dow.test", C10)], (await Context.DbSet<WebAddressPacket>().ToListAsync()).Select(x => (x.Final.Value, x.Final.Parent.Id)));
		Assert.Equal([(Frame.PrefixId("Comp", 20), C10)], (await Context.DbSet<ContactRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Child.Id)));
		Assert.Equal([("30", "Call", C10, "1"), ("31", "Mail", C11, "2")], (await Context.DbSet<NotePacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject, x.Final.Parent.Id, x.Final.Created.By.Id)).Order());

		// An opportunity is the matter of its contact at its stage; its next action becomes an open task on it.
		Assert.Equal([("5", "Open"), ("6", "Won")], (await Context.DbSet<MatterStagePacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		Assert.Equal([("40", "Lee v. Ray", C10, "5"), ("41", "Fox estate", C11, "6")], (await Context.DbSet<MatterPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject, x.Final.ClientContact.Id, x.Final.MatterStage.Id)).Order());
		Assert.Equal([("40", "1")], (await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id)));
		var NextAction = Frame.AggregateId("40", "Next Action");
		Assert.Equal([(NextAction, "", TaskEntryPacketStage.Incomplete), ("50", "Sign", TaskEntryPacketStage.Complete), ("51", "Review", TaskEntryPacketStage.Incomplete)],
			(await Context.DbSet<TaskEntryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject, x.Final.Stage)).OrderBy(x => x.Id));
		Assert.Equal([(NextAction, "40"), ("50", C10), ("51", C11)], (await Context.DbSet<TaskEntryRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.TaskEntry.Id, x.Final.RelatedTo.Id)).OrderBy(x => x.Item1));
		Assert.Equal([(NextAction, "1"), ("50", "1"), ("51", "2")], (await Context.DbSet<TaskEntryAssignedToEntityPacket>().ToListAsync()).Select(x => (x.Final.TaskEntry.Id, x.Final.AssignedTo.Id)).OrderBy(x => x.Item1));

		// Appointments are calendar entries with their contact and user, never tasks.
		Assert.Equal([("60", "Meeting"), ("61", "Hearing")], (await Context.DbSet<CalendarEntryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		Assert.Equal([("60", C10), ("61", C11)], (await Context.DbSet<CalendarEntryRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.CalendarEntry.Id, x.Final.RelatedTo.Id)).Order());
		Assert.Equal([("60", "1"), ("60", C10), ("61", "2"), ("61", C11)], (await Context.DbSet<CalendarEntryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.CalendarEntry.Id, x.Final.Participant.Id)).Order());
	}
}
