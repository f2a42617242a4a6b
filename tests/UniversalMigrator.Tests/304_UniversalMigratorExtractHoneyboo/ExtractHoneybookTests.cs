using System.Net;
using System.Net.Http;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Honeybook.Caching;
using UniversalMigrator.Connectivity.Honeybook;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Honeybook;

namespace UniversalMigrator.Tests.Extract.Honeybook;

/// <summary>
/// The Honeybook extractor, every include on, through its engine's phase list, against an in-memory
/// stand-in for the service on the signed-in client's own sender: the company with its team,
/// project types and lead sources, the contacts with their notes, the projects (matters) with their
/// notes and the calendar, by the paths in this repository. The paths of the current user, the tags,
/// the tasks and the time entries are hidden text that is not in this repository: the stand-in
/// answers every request off those paths with the signed-in user, and the rows of the tags, tasks
/// and time entries are put in place of their queries.
/// </summary>
public sealed class ExtractHoneybookTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	private const string From = "2024-06-01";

	/// <summary>
	/// Answers the listings by their path and query (first page only, and the calendar from the
	/// start of the range); every other request under the service's paths gets an empty page.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		private static readonly Dictionary<string, string> Listings = new()
		{
			["/api/v2/companies/C1"] = """
				{"_id":"C1","Company_Name":"Lee Events",
				 "Owner":{"_id":"U1","Full_Name":"Ann Lee","Email":"ann@lee.test"},
				 "Team_Members":[{"_id":"U2","Full_Name":"Bob Ray","Email":"bob@lee.test"},{"_id":"U3","Full_Name":"Cat Day","Email":"cat@lee.test"}],
				 "Project_Types":[{"_id":"P1","Label":"Wedding"},{"_id":"P2","Label":"Party"}],
				 "Lead_Sources":[{"_id":"L1","Label":"Referral"},{"_id":"L2","Label":"Web"}]}
				""",
			// The mistake: the second contact leaves out its phone, e-mail and website.
			["/api/v2/contacts?is_project=false&per_page=20&page=1"] = """
				{"Items":[{"_id":"K1","First_Name":"Cy","Last_Name":"Dow","Email":"cy@dow.test","Phone_Number":"555-0100","Website_Url":"dow.test","Instagram":"cydow","Notes":"Prefers mail"},
				          {"_id":"K2","First_Name":"Di","Last_Name":"Fox","Twitter":"difox"}]}
				""",
			["/api/v2/notes?contact_id=K1"] = """
				[{"_id":"N1","Title":"Call","Text":"<p>Called back</p>","Created_At":"2024-03-01T10:00:00Z","Updated_At":"2024-03-01T10:00:00Z","Creator":{"_id":"U1"}}]
				""",
			["/api/v2/notes?contact_id=K2"] = """
				[{"_id":"N2","Title":"Visit","Text":"<p>Came in</p>","Created_At":"2024-03-02T10:00:00Z","Updated_At":"2024-03-02T10:00:00Z","Creator":{"_id":"U2"}}]
				""",
			// Project M2's event type is no project type, and it names no lead source.
			["/api/v2/projects?per_page=20&page=1"] = """
				{"Data":[
				 {"_id":"M1","Active_State":true,"Creator_Id":"U1","Tags":[{"_id":"T1"},{"_id":"T2"}],
				  "Event":{"_id":"E1","Event_Name":"Dow wedding","Event_Date":"2024-06-01","Event_Type":"Wedding","Lead_Source":"Referral","Event_Location":"Hall","Event_Budget":"5000"}},
				 {"_id":"M2","Active_State":false,"Event":{"_id":"E2","Event_Name":"Old party","Event_Type":"Gala"}}]}
				""",
			["/api/v2/notes?project_id=M1"] = """
				[{"_id":"N3","Title":"Menu","Text":"<p>Fish</p>","Created_At":"2024-04-01T10:00:00Z","Updated_At":"2024-04-01T10:00:00Z","Creator":{"_id":"U1"}}]
				""",
			["/api/v2/notes?project_id=M2"] = """
				[{"_id":"N4","Title":"Venue","Text":"<p>Booked</p>","Created_At":"2024-04-02T10:00:00Z","Updated_At":"2024-04-02T10:00:00Z","Creator":{"_id":"U2"}}]
				""",
		};

		private const string Calendar = """
			{"Calendar_Items":[
			 {"_id":"V1","Title":"Tasting","Date_Time_Start":"2024-06-03T10:00:00Z","Date_Time_End":"2024-06-03T11:00:00Z","Workspace_Id":"M1","Owner_Id":"U1","Location":"Hall","Description":"Menu","Comments":"Bring wine","Company_Notes":[{"_id":"X1","Title":"VIP"}]},
			 {"_id":"V2","Title":"Day off","All_Day":true,"Date_Time_Start":"2024-06-04T00:00:00Z","Date_Time_End":"2024-06-05T00:00:00Z","Owner_Id":"U2"}]}
			""";

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Uri = Request.RequestUri!;
			var Body = Listings.GetValueOrDefault(Uri.PathAndQuery)
				?? (Uri.AbsolutePath == "/api/v2/users/U1/calendar_items" ? (Uri.Query.StartsWith($"?from={From}") ? Calendar : "{}")
				: Uri.AbsolutePath.StartsWith("/api/v2/") ? (Uri.AbsolutePath.StartsWith("/api/v2/notes") ? "[]" : """{"Items":[],"Data":[]}""")
				: """{"_id":"U1","Default_Company_Id":"C1","Email":"ann@lee.test"}""");
			return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Body, Encoding.UTF8, "application/json") };
		}
	}

	private sealed class Tags : TagApiQuery
	{
		protected override async IAsyncEnumerable<TagJson> GetValuesAsync(CancellationToken Token)
		{
			yield return new() { Id = "T1", Tag_Name = "VIP", Created_At = new(2024, 1, 1, 0, 0, 0, TimeSpan.Zero), Updated_At = new(2024, 1, 2, 0, 0, 0, TimeSpan.Zero) };
			yield return new() { Id = "T2", Tag_Name = "Summer", Created_At = new(2024, 1, 3, 0, 0, 0, TimeSpan.Zero), Updated_At = new(2024, 1, 4, 0, 0, 0, TimeSpan.Zero) };
		}
	}

	private sealed class Tasks : TaskApiQuery
	{
		protected override async IAsyncEnumerable<TaskJson> GetValuesAsync(CancellationToken Token)
		{
			yield return new() { Id = "A1", Task_Name = "Order cake", Due_Date = new(2024, 5, 20), Due_Time = new(9, 30), Status = TaskEntryStage.completed, Project_Id = "M1", Assignee = new() { Id = "U2" }, Creator = new() { Id = "U1" } };
			// A task of no project and no assignee: its links are not written.
			yield return new() { Id = "A2", Task_Name = "Call florist", Status = TaskEntryStage.pending };
		}
	}

	private sealed class TimeEntries : TimeEntryApiQuery
	{
		protected override async IAsyncEnumerable<TimeEntryJson> GetValuesAsync(CancellationToken Token)
		{
			yield return new() { Id = "H1", Description = "Planning", Hours = 1.5m, Rate = 100, Billable = true, Completed_On = new(2024, 5, 1), Total_Amount = 150, Project_Id = "M1" };
			yield return new() { Id = "H2", Description = "Setup", Hours = 2, Rate = 50, Billable = false, Completed_On = new(2024, 5, 2), Total_Amount = 100, Project_Id = "M2", Invoiced_At = new(2024, 5, 3) };
		}
	}

	private Module.MigrationEngineOptions Options()
	{
		var Shard = new Shard { Name = "Test", ApiHostName = "honeybook.test", WebHostName = "app.honeybook.test" };
		var Token = new ApiClientToken { AuthorizationToken = "token-1", UserId = "U1", Fingerprint = ApiClientTokens.Fingerprint_Default, ApiVersion = "1" };
		return EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [ApiClient.FromAccessToken(new HttpClient(new Service()).SendUsingHttpClient(), Shard, Token)!] },
			Include_CalendarEntry_DateRange = new() { Enabled = true, Value = new() { From = DateTimeOffset.Parse($"{From}T00:00:00Z"), Till = DateTimeOffset.Parse("2024-07-01T00:00:00Z") } },
		});
	}

	[Fact]
	public async Task Extract_EveryInclude_CompanyContactsProjectsAndCalendar()
	{
		await EngineRun.RunAsync(Options(), Store, new RunLog(), new Tags { ApiClients = null! }, new Tasks { ApiClients = null! }, new TimeEntries { ApiClients = null! });

		using var Context = Store.Connect();
		// The team members, then the owner.
		Assert.Equal([("U1", "Ann", "Lee", "ann@lee.test"), ("U2", "Bob", "Ray", "bob@lee.test"), ("U3", "Cat", "Day", "cat@lee.test")],
			(await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.FirstName, x.Final.LastName, x.Final.Email)));
		Assert.Equal([("P1", "Wedding"), ("P2", "Party")], (await Context.DbSet<PracticeAreaPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject)));
		// The built-in definitions; the company's lead sources are the presets of the referral source.
		var Definitions = (await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync()).ToDictionary(x => x.Final.Subject, x => x.Id);
		Assert.Equal(["Budget", CustomFieldDefinitionPacketNames.Location, CustomFieldDefinitionPacketNames.Referral_Source], Definitions.Keys.Order());
		var Presets = (await Context.DbSet<CustomFieldPresetPacket>().ToListAsync()).OrderBy(x => x.Final.Subject).ToList();
		Assert.Equal([("Referral", Definitions[CustomFieldDefinitionPacketNames.Referral_Source]), ("Web", Definitions[CustomFieldDefinitionPacketNames.Referral_Source])], Presets.Select(x => (x.Final.Subject, x.Final.CustomFieldDefinition.Id)));

		// Missing fields make no address: each contact has only the addresses it gives.
		Assert.Equal([("K1", "Cy", "Dow"), ("K2", "Di", "Fox")], (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.FirstName, x.Final.LastName)));
		Assert.Equal([("555-0100", "K1")], (await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => (x.Final.PhoneNumber, x.Final.Parent.Id)));
		Assert.Equal([("cy@dow.test", "K1")], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Value, x.Final.Parent.Id)));
		Assert.Equal([("dow.test", "K1")], (await Context.DbSet<WebAddressPacket>().ToListAsync()).Select(x => (x.Final.Value, x.Final.Parent.Id)));
		Assert.Equal([("cydow", SocialAddressPacketPlatforms.Instagram, "K1"), ("difox", SocialAddressPacketPlatforms.X, "K2")],
			(await Context.DbSet<SocialAddressPacket>().ToListAsync()).OrderBy(x => x.Final.Alias).Select(x => (x.Final.Alias, x.Final.Platform, x.Final.Parent.Id)));
		// The contacts' and projects' notes, and a contact's own notes field. A note's creator is
		// written as a contact, though the service names a team member.
		Assert.Equal([("Venue", "Booked", "M2", MigrationDbContextTables.MatterPacket, "U2"), ("Call", "Called back", "K1", MigrationDbContextTables.ContactPacket, "U1"),
				("Visit", "Came in", "K2", MigrationDbContextTables.ContactPacket, "U2"), ("Menu", "Fish", "M1", MigrationDbContextTables.MatterPacket, "U1"), ("", "Prefers mail", "K1", MigrationDbContextTables.ContactPacket, "")],
			(await Context.DbSet<NotePacket>().ToListAsync()).OrderBy(x => x.Final.Description.Text).Select(x => (x.Final.Subject, x.Final.Description.Text, x.Final.Parent.Id, x.Final.Parent.Type, x.Final.Created.By.Id)));
		Assert.All((await Context.DbSet<NotePacket>().ToListAsync()).Where(x => x.Final.Subject != ""), x => Assert.Equal(MigrationDbContextTables.ContactPacket, x.Final.Created.By.Type));

		// An inactive project is closed; its event type names its practice area, none matching gives
		// none.
		Assert.Equal([("M1", "Dow wedding", PacketStatus.Active, "P1", "U1"), ("M2", "Old party", PacketStatus.Closed, "", "")],
			(await Context.DbSet<MatterPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject, x.Final.Status, x.Final.PracticeArea.Id ?? "", x.Final.Created.By.Id ?? "")));
		Assert.Equal([("T1", "VIP"), ("T2", "Summer")], (await Context.DbSet<TagPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject)));
		Assert.Equal([("T1", "M1"), ("T2", "M1")], (await Context.DbSet<TagRelatedEntityPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Final.Tag.Id, x.Final.RelatedTo.Id)));
		// The location, budget and referral source of the project that gives them; the referral source
		// of one that names none points at a preset made of the fallback, which is not written.
		var Values = (await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).OrderBy(x => x.Final.Parent.Id).ThenBy(x => x.Final.Value).ToList();
		Assert.Equal([("M1", "5000", Definitions["Budget"]), ("M1", "Hall", Definitions[CustomFieldDefinitionPacketNames.Location]), ("M1", Presets[0].Id, Definitions[CustomFieldDefinitionPacketNames.Referral_Source]), ("M2", Values[3].Final.Value, Definitions[CustomFieldDefinitionPacketNames.Referral_Source])],
			Values.Select(x => (x.Final.Parent.Id, x.Final.Value, x.Final.CustomFieldDefinition.Id)));
		Assert.DoesNotContain(Values[3].Final.Value, Presets.Select(x => x.Id));

		// The calendar: the entry's description joins its description, comments and note titles; an
		// entry of no project is linked to none.
		Assert.Equal([("V1", "Tasting", CalendarEntryPacketKind.Normal, "Menu\nBring wine\nVIP"), ("V2", "Day off", CalendarEntryPacketKind.AllDay, "")],
			(await Context.DbSet<CalendarEntryPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject, x.Final.Kind, x.Final.Description.Text.ReplaceLineEndings("\n"))));
		Assert.Equal([("V1", "M1")], (await Context.DbSet<CalendarEntryRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.CalendarEntry.Id, x.Final.RelatedTo.Id)));
		Assert.Equal([("V1", "U1"), ("V2", "U2")], (await Context.DbSet<CalendarEntryParticipatingEntityPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Final.CalendarEntry.Id, x.Final.Participant.Id)));

		// The tasks with their stage and due time; a task of no project or assignee has no links.
		Assert.Equal([("A1", "Order cake", TaskEntryPacketStage.Complete, new DateTime(2024, 5, 20, 9, 30, 0)), ("A2", "Call florist", TaskEntryPacketStage.Incomplete, (DateTime?)null)],
			(await Context.DbSet<TaskEntryPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject, x.Final.Stage, x.Final.Due.At?.DateTime)));
		Assert.Equal([("A1", "M1")], (await Context.DbSet<TaskEntryRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.TaskEntry.Id, x.Final.RelatedTo.Id)));
		Assert.Equal([("A1", "U2")], (await Context.DbSet<TaskEntryAssignedToEntityPacket>().ToListAsync()).Select(x => (x.Final.TaskEntry.Id, x.Final.AssignedTo.Id)));

		// The time entries under their projects; only an invoiced one names an invoice.
		var Times = (await Context.DbSet<TimeActivityPacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal([("H1", TimeSpan.FromMinutes(90), 100m, true, "M1", true), ("H2", TimeSpan.FromHours(2), 50m, false, "M2", false)],
			Times.Select(x => (x.Id, x.Final.Duration, x.Final.HourlyRate, x.Final.IsBillable, x.Final.Parent.Id, string.IsNullOrEmpty(x.Final.ArInvoice.Id))));
	}
}
