using System.Net;
using System.Net.Http;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.ClioGrow.Agents;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.ClioGrow;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.ClioGrow;

namespace UniversalMigrator.Tests.Extract.ClioGrow;

/// <summary>
/// The ClioGrow matter timeline: a matter's notes, calendar entries, text messages, e-mails and tasks
/// become the store's notes, calendar entries, communications and tasks with their links.
/// </summary>
public sealed class ExtractClioGrowTimelineTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	/// <summary>
	/// The timeline route is a text that is not in this repository, so the matter's timeline comes
	/// down the matter's own route (its slug), as the contact's does in ExtractClioGrowTests.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		private const string Timeline = """
			"Past_Timeline":[
			{"Id":1,"Display_Type":"Note","Obj":{"Id":500,"Subject":"Call","Body":"Called back","Noteable_Id":20,"Noteable_Type":"Matter","Updated_At":{"Iso":"2024-03-05T10:00:00Z"}}},
			{"Id":2,"Display_Type":"Calendar","Obj":{"Id":2,"Entry":{"Id":700,"Subject":"Hearing","Description":"Court","Start_Date":"2024-04-01T09:00:00Z","End_Date":"2024-04-01T10:00:00Z",
			  "Matter":{"Id":20,"DisplayNumber":"00020"},
			  "Participants":[{"Id":1,"Is_Contact":true,"Client":{"Id":10,"Name":"Cy Dow"},"Status":"Accepted"},{"Id":2,"Is_Contact":false,"User":{"Id":1,"Name":"Ann Lee"}},{"Id":null,"Is_Contact":true,"Client":{"Id":11}}]}}},
			{"Id":3,"Display_Type":"Text_Message","Obj":{"Id":800,"Body":"On my way","Deliver_At":"2024-03-06T10:00:00Z","Is_Outgoing":true,
			  "Communication":{"Id":90,"Matter":{"Id":20,"DisplayNumber":"00020"}},
			  "Sender_User":{"Id":1,"Name":"Ann Lee"},"Recipient_Contacts":[{"Id":10,"Name":"Cy Dow"}],"Recipient_ContactPhoneNumbers":[{"Name":"Cy Dow","PhoneNumber":"555-0100"}]}},
			{"Id":4,"Display_Type":"Email","Obj":{"Id":900,"Subject":"Lease","Body":"See attached","Send_Time":"2024-03-07T10:00:00Z","Sender_Clients":[{"Id":10}],"Recipient_Users":[{"Id":1}]}},
			{"Id":5,"Display_Type":"Task","Obj":{"Id":600,"Name":"File","Description":"File motion","Due_Date_Iso":"2024-03-08T00:00:00","Matters":[{"Id":20,"DisplayNumber":"00020"}],"Assignee":{"User":{"AsAssigned":{"Id":1,"Name":"Ann Lee"}}}}},
			{"Id":6,"Display_Type":"Task","Obj":{"Id":601,"Name":"Call client","Description":"Call back","Due_Date_Iso":"2024-03-09T00:00:00","Status":{"Id":"completed"},"Assignee":{"Team":{"Id":3,"Name":"Intake"}}}}]
			""";

		private static readonly Dictionary<string, string> Pages = new()
		{
			["/users/current"] = """{"User":{"Id":1,"Full_Name":"Ann Lee","First_Name":"Ann","Last_Name":"Lee","Email":"ann@lee.test"}}""",
			["/users"] = """{"Account":{"Users":[{"Id":1,"Full_Name":"Ann Lee","First_Name":"Ann","Last_Name":"Lee","Email":"ann@lee.test"}]}}""",
			["/1"] = """{"Contacts":[],"Matters":[{"Id":20,"Slug":"m-20"}]}""",
			["/m-20"] = $$$"""{"Matter":{"Id":20,"Slug":"m-20","Full_Name":"Dow estate"},{{{Timeline}}}}""",
		};

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Body = Pages.GetValueOrDefault(Request.RequestUri!.AbsolutePath, "{}");
			return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Body, Encoding.UTF8, "application/json") };
		}
	}

	[Fact]
	public async Task Extract_AMattersTimeline_MakesNotesCalendarEntriesCommunicationsAndTasks()
	{
		var Client = new ApiClient(new Shard { WebHost = ShardHosts.CreateHttps("grow.test") }, new ApiClientToken { SessionCookie = "session-1" }, new HttpClient(new Service()).SendUsingHttpClient());
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [Client] },
			Include_MatterNote = new() { Include = true },
			Include_Communication = new() { Include = true },
			Include_CommunicationParticipatingUser = new() { Include = true },
			Include_CommunicationParticipatingContact = new() { Include = true },
			Include_CommunicationParticipatingPhoneNumber = new() { Include = true },
			Include_CommunicationRelatedMatter = new() { Include = true },
			Include_CalendarEntry = new() { Include = true },
			Include_CalendarEntryRelatedMatter = new() { Include = true },
			Include_CalendarEntryParticipatingContact = new() { Include = true },
			Include_CalendarEntryParticipatingUser = new() { Include = true },
			Include_TaskEntry = new() { Include = true },
			Include_TaskEntryAssignedToUser = new() { Include = true },
			Include_TaskEntryRelatedMatter = new() { Include = true },
		};

		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<Module.Agents.ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.MatterTimelineEntryAgent>()));

		Assert.Empty(Log.Entries.Where(x => x.Level >= global::Framework.LogLevel.Warning).Select(x => $"{x.Template} {x.Error}"));
		using var Context = Store.Connect();

		// The note keeps its subject and text and hangs under its matter.
		var Note = Assert.Single(await Context.DbSet<NotePacket>().ToListAsync());
		Assert.Equal(("500", "Call", "Called back", "20", MigrationDbContextTables.MatterPacket), (Note.Id, Note.Final.Subject, Note.Final.Description.Text, Note.Final.Parent.Id, Note.Final.Parent.Type));

		// The calendar entry is keyed by its own entry, linked to its matter; an attendee without an
		// id of its own is dropped.
		var Calendar = Assert.Single(await Context.DbSet<CalendarEntryPacket>().ToListAsync());
		Assert.Equal(("700", "Hearing", "Court", new DateTime(2024, 4, 1, 10, 0, 0)), (Calendar.Id, Calendar.Final.Subject, Calendar.Final.Description.Text, Calendar.Final.Date.Till?.UtcDateTime));
		var CalendarMatter = Assert.Single(await Context.DbSet<CalendarEntryRelatedEntityPacket>().ToListAsync());
		Assert.Equal(("700", "20"), (CalendarMatter.Final.CalendarEntry.Id, CalendarMatter.Final.RelatedTo.Id));
		var Attendees = (await Context.DbSet<CalendarEntryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.CalendarEntry.Id, x.Final.Participant.Type, x.Final.Participant.Id, x.Final.Stage)).OrderBy(x => x.Type);
		Assert.Equal([("700", MigrationDbContextTables.ContactPacket, "10", (CalendarEntryParticipatingPacketStage?)CalendarEntryParticipatingPacketStage.Accepted), ("700", MigrationDbContextTables.UserPacket, "1", null)], Attendees);

		// The text message and the e-mail are communications; the message's thread is its
		// conversation and it is linked to the thread's matter.
		var Communications = (await Context.DbSet<CommunicationPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Kind, x.Final.Subject, x.Final.Body.Text, x.Final.ConversationId));
		Assert.Equal([("800", CommunicationPacketKind.TextMessage, "", "On my way", "90"), ("900", CommunicationPacketKind.Email, "Lease", "See attached", "")], Communications);
		var People = (await Context.DbSet<CommunicationParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Communication.Id, x.Final.Role, x.Final.Participant.Type, x.Final.Participant.Id)).OrderBy(x => x);
		Assert.Equal([
			("800", CommunicationParticipatingPacketRole.From, MigrationDbContextTables.UserPacket, "1"),
			("800", CommunicationParticipatingPacketRole.To, MigrationDbContextTables.ContactPacket, "10"),
			("900", CommunicationParticipatingPacketRole.From, MigrationDbContextTables.ContactPacket, "10"),
			("900", CommunicationParticipatingPacketRole.To, MigrationDbContextTables.UserPacket, "1")], People);
		var Phone = Assert.Single(await Context.DbSet<CommunicationParticipatingPhoneNumberPacket>().ToListAsync());
		Assert.Equal(("800", CommunicationParticipatingPacketRole.To, "555-0100"), (Phone.Final.Communication.Id, Phone.Final.Role, Phone.Final.Participant.PhoneNumber));
		var CommunicationMatter = Assert.Single(await Context.DbSet<CommunicationRelatedEntityPacket>().ToListAsync());
		Assert.Equal(("800", "20"), (CommunicationMatter.Final.Communication.Id, CommunicationMatter.Final.RelatedTo.Id));

		// A task with a matter gives only its link to the matter (and its assignee); a task without
		// one is a task of its own, complete by its status. A team has no table: its assignment is
		// not saved.
		var Task = Assert.Single(await Context.DbSet<TaskEntryPacket>().ToListAsync());
		Assert.Equal(("601", "Call client", TaskEntryPacketStage.Complete, new DateTime(2024, 3, 9)), (Task.Id, Task.Final.Subject, Task.Final.Stage, Task.Final.Due.At?.UtcDateTime));
		var TaskMatter = Assert.Single(await Context.DbSet<TaskEntryRelatedEntityPacket>().ToListAsync());
		Assert.Equal(("600", "20", MigrationDbContextTables.MatterPacket), (TaskMatter.Final.TaskEntry.Id, TaskMatter.Final.RelatedTo.Id, TaskMatter.Final.RelatedTo.Type));
		var Assigned = Assert.Single(await Context.DbSet<TaskEntryAssignedToEntityPacket>().ToListAsync());
		Assert.Equal(("600", "1", MigrationDbContextTables.UserPacket), (Assigned.Final.TaskEntry.Id, Assigned.Final.AssignedTo.Id, Assigned.Final.AssignedTo.Type));
	}
}
