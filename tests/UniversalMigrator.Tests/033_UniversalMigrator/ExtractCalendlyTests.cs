using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity.Calendly;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Calendly;

namespace UniversalMigrator.Tests.Extract.Calendly;

/// <summary>
/// The Calendly extractor against an in-memory service: the given client is read for its user, then
/// the users and their groups, the event types with their questions, the scheduled events with
/// their invitees' answers, and the routing forms with their questions and submissions are
/// extracted through the engine's own phases into the store.
/// </summary>
public sealed class ExtractCalendlyTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	/// <summary>
	/// Answers each resource by its path; a list answers its items on page 1 and nothing after.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		private const string Ann = """{"id":1,"uuid":"U1","name":"Ann Lee","email":"ann@calendly.test","user_group_relationships":{"r":{"member":{"group_uuid":"G1","relationship_id":7}}}}""";

		private static readonly Dictionary<string, string> Resources = new()
		{
			["/api/users/me"] = Ann,
			["/api/users?page=1"] = $$"""{"results":[{{Ann}},{"id":2,"uuid":"U2","name":"Bob Ray","email":"bob@calendly.test"}]}""",
			["/api/groups?page=1"] = """{"collection":[{"uuid":"G1","name":"Partners"},{"uuid":"G2","name":"Staff"}]}""",
			["/api/event_categories?page=1"] = """{"results":[{"event_types":[{"id":11,"owner_id":1},{"id":12,"owner_id":2}]}]}""",
			["/api/users/1/event_categories/11"] = """
				{"id":11,"name":"Consult","description":"First meeting","booking_url":"https://calendly.test/ann/consult",
				 "custom_fields":[{"id":101,"name":"Topic","format":"choices_one","enabled":true,"required":true,"answer_choices":["Wills","Trusts","Wills"]}]}
				""",
			["/api/users/2/event_categories/12"] = """{"id":12,"name":"Follow-up","custom_fields":[{"id":102,"name":"Notes","format":"text","enabled":true}]}""",
			["/api/scheduled_events?page=1"] = """
				{"results":[{"date":"2024-03-01","events":[
				 {"uuid":"E1","name":"Consult","location":"Office","start_time":"2024-03-01T10:00:00Z","end_time":"2024-03-01T11:00:00Z",
				  "event_type":{"id":11,"custom_fields":[{"id":101,"name":"Topic"}]},
				  "page_members":[{"uuid":"U1"}],
				  "invitee":{"id":90,"name":"Cy Dow","email":"cy@dow.test","event_fields":[{"name":"Topic","values":["Trusts"]}]}},
				 {"uuid":"E2","name":"Consult","cancelled":true,"event_type":{"id":11}}]}]}
				""",
			["/api/routing_forms?page=1"] = """{"collection":[{"id":21,"name":"Intake"},{"id":22,"name":"Referral"}]}""",
			["/api/routing_forms/21"] = """
				{"id":21,"name":"Intake","description":"New clients","last_editor_uuid":"U1","edited_at":"2024-02-01T00:00:00Z",
				 "fields":[{"uuid":"Q1","label":"Need","kind":"choices_one","position":1,"required":true,"options":{"selectable_options":[{"value":"Will"},{"value":"Trust"}]}}]}
				""",
			["/api/routing_forms/22"] = """{"id":22,"name":"Referral","fields":[{"uuid":"Q2","label":"Source","kind":"string","position":1}]}""",
			// The first submission booked the scheduled event E1; the others booked nothing.
			["/api/routing_forms/21/form_instances?page=1"] = """
				{"collection":[{"id":31,"booked":true,"created_at":"2024-02-28T00:00:00Z","questions_and_answers":[{"uuid":"Q1","question":"Need","answers":["Trust"]}]},
				 {"id":32,"booked":false,"created_at":"2024-02-29T00:00:00Z","questions_and_answers":[{"uuid":"Q1","question":"Need","answers":["Will"]}]}]}
				""",
			["/api/routing_forms/21/form_instances/31"] = """{"id":31,"event":{"uuid":"E1","name":"Consult"}}""",
			["/api/routing_forms/22/form_instances?page=1"] = """{"collection":[{"id":33,"booked":false,"created_at":"2024-03-02T00:00:00Z","questions_and_answers":[{"uuid":"Q2","question":"Source","answers":["A friend"]}]}]}""",
		};

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Body = Resources.GetValueOrDefault(Request.RequestUri!.PathAndQuery, "{}");
			return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Body, Encoding.UTF8, "application/json") };
		}
	}

	/// <summary>
	/// The client is made only by its own sign-in, which sends through a client of its own; it is
	/// made here as that sign-in makes it, over the in-memory service.
	/// </summary>
	private static ApiClient Connect()
	{
		var Shard = new Shard { Name = "Test", HostName = "https://calendly.test/api/" };
		object[] Arguments = [Shard, new ApiClientToken { SessionId = "session-1" }, new HttpClient(new Service()).SendUsingHttpClient()];
		return (ApiClient)Activator.CreateInstance(typeof(ApiClient), BindingFlags.Instance | BindingFlags.NonPublic, null, Arguments, null)!;
	}

	[Fact]
	public async Task Extract_Everything()
	{
		await EngineRun.RunAsync(EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [Connect()] },
		}), Store, new RunLog());

		using var Context = Store.Connect();
		Assert.Equal([("U1", "Ann", "Lee"), ("U2", "Bob", "Ray")], (await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.FirstName, x.Final.LastName)));
		Assert.Equal([("G1", "Partners"), ("G2", "Staff")], (await Context.DbSet<UserCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		Assert.Equal([("G1", "U1")], (await Context.DbSet<UserCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.UserCategory.Id, x.Final.Participant.Id)));

		// The event types and routing forms are categories; a single-choice question is a pick
		// list, with one preset per distinct answer; the static data adds the tracking fields.
		Assert.Equal([("11", "Consult"), ("12", "Follow-up"), ("21", "Intake"), ("22", "Referral")], (await Context.DbSet<CalendarEntryCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		string Tracking(string Name) => Frame.AggregateId(MigrationDbContextTables.CalendarEntryPacket, Name);
		string[] TrackingFields = [Module.Agents.UtmTable.UtmCampaign, Module.Agents.UtmTable.UtmContent, Module.Agents.UtmTable.UtmMedium, Module.Agents.UtmTable.UtmSource, Module.Agents.UtmTable.UtmTerm, Module.Agents.UtmTable.UtmUrl];
		Assert.Equal(new[] { ("101", "Topic", MigrationDbContextTables.CustomFieldPresetPacket), ("102", "Notes", CustomFieldDefinitionPacketKind.TextArea), ("Q1", "Need", MigrationDbContextTables.CustomFieldPresetPacket), ("Q2", "Source", CustomFieldDefinitionPacketKind.TextLine) }
			.Concat(TrackingFields.Select(x => (Tracking(x), x, CustomFieldDefinitionPacketKind.TextLine))).Order(),
			(await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject, x.Final.Kind)).Order());
		Assert.Equal([("101", "Trusts"), ("101", "Wills"), ("Q1", "Trust"), ("Q1", "Will")], (await Context.DbSet<CustomFieldPresetPacket>().ToListAsync()).Select(x => (x.Final.CustomFieldDefinition.Id, x.Final.Subject)).Order());

		// A cancelled event is kept, archived; a submission that booked nothing is a prospective
		// entry of its form; the invitee's answer is matched to its question by name.
		Assert.Equal([("32", PacketStatus.Prospective), ("33", PacketStatus.Prospective), ("E1", PacketStatus.Active), ("E2", PacketStatus.Archived)], (await Context.DbSet<CalendarEntryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Status)).Order());
		Assert.Equal([("11", "E1"), ("11", "E2"), ("21", "32"), ("21", "E1"), ("22", "33")], (await Context.DbSet<CalendarEntryCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.CalendarEntryCategory.Id, x.Final.Participant.Id)).Order());
		Assert.Equal([("E1", "U1")], (await Context.DbSet<CalendarEntryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.CalendarEntry.Id, x.Final.Participant.Id)));
		Assert.Equal([("E1", "cy@dow.test")], (await Context.DbSet<CalendarEntryParticipatingEmailAddressPacket>().ToListAsync()).Select(x => (x.Final.CalendarEntry.Id, x.Final.Participant.Email)));
		// The submissions' answers and the form's name as its tracking address.
		Assert.Equal(new[] { ("32", "Q1", "Will"), ("32", Tracking(Module.Agents.UtmTable.UtmUrl), "Intake"), ("33", "Q2", "A friend"), ("33", Tracking(Module.Agents.UtmTable.UtmUrl), "Referral"),
			("E1", "101", "Trusts"), ("E1", "Q1", "Trust"), ("E1", Tracking(Module.Agents.UtmTable.UtmUrl), "Intake") }.Order(),
			(await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.CustomFieldDefinition.Id, x.Final.Value)).Order());
	}
}
