using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Connectivity.Calendly;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Calendly;

namespace UniversalMigrator.Tests.Extract.Calendly;

/// <summary>
/// The Calendly extractor against an in-memory service: the given client is read for its user, then
/// the users, the event types with their questions and the scheduled events with their invitees'
/// answers are extracted through the engine's phases into the store.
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
			["/api/event_categories?page=1"] = """{"results":[{"event_types":[{"id":11,"owner_id":1}]}]}""",
			["/api/users/1/event_categories/11"] = """
				{"id":11,"name":"Consult","description":"First meeting","booking_url":"https://calendly.test/ann/consult",
				 "custom_fields":[{"id":101,"name":"Topic","format":"choices_one","enabled":true,"required":true,"answer_choices":["Wills","Trusts","Wills"]}]}
				""",
			["/api/scheduled_events?page=1"] = """
				{"results":[{"date":"2024-03-01","events":[
				 {"uuid":"E1","name":"Consult","location":"Office","start_time":"2024-03-01T10:00:00Z","end_time":"2024-03-01T11:00:00Z",
				  "event_type":{"id":11,"custom_fields":[{"id":101,"name":"Topic"}]},
				  "page_members":[{"uuid":"U1"}],
				  "invitee":{"id":90,"name":"Cy Dow","email":"cy@dow.test","event_fields":[{"name":"Topic","values":["Trusts"]}]}},
				 {"uuid":"E2","name":"Consult","cancelled":true,"event_type":{"id":11}}]}]}
				""",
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
	public async Task Extract_UsersEventTypesAndScheduledEvents()
	{
		Module.MigrationEngineOptions Options = new()
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [Connect()] },
			Include_User = new() { Include = true },
			Include_UserCategoryParticipatingUser = new() { Include = true },
			Include_CalendarEntryCategory = new() { Include = true },
			Include_CalendarEntryCustomFieldDefinition = new() { Include = true },
			Include_CalendarEntryCustomFieldPreset = new() { Include = true },
			Include_CalendarEntryCustomFieldValue = new() { Include = true },
			Include_CalendarEntry = new() { Include = true },
			Include_CalendarEntryParticipatingUser = new() { Include = true },
			Include_CalendarEntryParticipatingEmailAddress = new() { Include = true },
		};

		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(), _ => { },
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<Module.Agents.ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<Module.Agents.ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.UserAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.EventCategoryAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.EventAgent>()));

		using var Context = Store.Connect();
		Assert.Equal([("U1", "Ann", "Lee"), ("U2", "Bob", "Ray")], (await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.FirstName, x.Final.LastName)));
		Assert.Equal([("G1", "U1")], (await Context.DbSet<UserCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.UserCategory.Id, x.Final.Participant.Id)));

		// The event type's single-choice question is a pick list, with one preset per distinct answer.
		Assert.Equal([("11", "Consult")], (await Context.DbSet<CalendarEntryCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)));
		var Definition = Assert.Single(await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync());
		Assert.Equal(("101", "Topic", MigrationDbContextTables.CustomFieldPresetPacket), (Definition.Id, Definition.Final.Subject, Definition.Final.Kind));
		Assert.Equal(["Trusts", "Wills"], (await Context.DbSet<CustomFieldPresetPacket>().ToListAsync()).Select(x => x.Final.Subject).Order());

		// A cancelled event is kept, archived; the invitee's answer is matched to its question by name.
		Assert.Equal([("E1", PacketStatus.Active), ("E2", PacketStatus.Archived)], (await Context.DbSet<CalendarEntryPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Status)));
		Assert.Equal([("E1", "U1")], (await Context.DbSet<CalendarEntryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.CalendarEntry.Id, x.Final.Participant.Id)));
		Assert.Equal([("E1", "cy@dow.test")], (await Context.DbSet<CalendarEntryParticipatingEmailAddressPacket>().ToListAsync()).Select(x => (x.Final.CalendarEntry.Id, x.Final.Participant.Email)));
		var Value = Assert.Single(await Context.DbSet<CustomFieldValuePacket>().ToListAsync());
		Assert.Equal(("E1", "101", "Trusts"), (Value.Final.Parent.Id, Value.Final.CustomFieldDefinition.Id, Value.Final.Value));
	}
}
