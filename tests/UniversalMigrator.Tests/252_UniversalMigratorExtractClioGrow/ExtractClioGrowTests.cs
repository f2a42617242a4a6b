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
using UniversalMigrator.Tests.Extract.AmazonS3;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.ClioGrow;

namespace UniversalMigrator.Tests.Extract.ClioGrow;

/// <summary>
/// The ClioGrow extractor against an in-memory service: the signed-in session's user is read, then
/// the account's users, the contacts and the matters (each listed by slug, then read in full) are
/// extracted through the engine's phases into the store.
/// </summary>
public sealed class ExtractClioGrowTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	/// <summary>
	/// The listing routes are hidden text that is not in this repository, so they all come down to
	/// the root (the stages and locations), the page number (the contact and matter slugs; one page)
	/// and the slug (one contact or matter); the users keep their own routes.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		private const string Contact = """
			"Type":"Person","Full_Name":"Cy Dow","First_Name":"Cy","Middle_Name":null,"Last_Name":"Dow","Prefix":null,
			"Created_At":{"Iso":"2024-03-01T10:00:00Z"},"Updated_At":{"Iso":"2024-03-02T10:00:00Z"},
			"Source_Id":null,"Status_Id":null,"Clio_Id":null,"Date_Of_Birth_Standard":null,"Referrer":null,
			"Companies":[],"Custom_Values":[],"Email_Addresses":[],"Addresses":[],"Tags":[]
			""";

		private const string Timeline = """
			"Past_Timeline":[
			{"Id":1,"Display_Type":"Note","Obj":{"Id":500,"Body":"Called back","Created_At":{"Iso":"2024-03-05T10:00:00Z"}}},
			{"Id":2,"Display_Type":"Task","Obj":{"Id":600,"Description":"Send letter","Created_At":{"Iso":"2024-03-06T10:00:00Z"},"Completed_On":{"Iso":"2024-03-07T10:00:00Z"},"Assigned_User_reminders":["1"],"Linked_contacts":[{"Id":"11"}]}}]
			""";

		private static readonly Dictionary<string, string> Pages = new()
		{
			["/users/current"] = """{"User":{"Id":1,"Full_Name":"Ann Lee","First_Name":"Ann","Last_Name":"Lee","Email":"ann@lee.test"}}""",
			["/users"] = """{"Account":{"Users":[{"Id":1,"Full_Name":"Ann Lee","First_Name":"Ann","Last_Name":"Lee","Email":"ann@lee.test"},{"Id":2,"Full_Name":"Bob Ray","First_Name":"Bob","Last_Name":"Ray","Email":"bob@lee.test","Deactivated":true}]}}""",
			["/"] = """{"Matter_Statuses":[{"Id":5,"Name":"New","Category":"Intake"},{"Id":6,"Name":"Retained","Category":"Hired"}],"Locations":[{"Id":7,"Name":"Austin"}]}""",
			["/1"] = """{"Contacts":[{"Id":10,"Slug":"c-10"},{"Id":11,"Slug":"c-11"}],"Matters":[{"Id":20,"Slug":"m-20"},{"Id":21,"Slug":"m-21"}]}""",
			// The contact's timeline comes down to the same route: a note and a task assigned to Ann and linked to Dow LLC.
			["/c-10"] = $$$"""{"Contact":{"Id":10,"Slug":"c-10",{{{Contact}}},"Phone_Numbers":[{"Id":100,"Name":"Mobile","Number":"555-0100"},{"Id":101,"Name":"Fax","Number":"555-0101"}]},{{{Timeline}}}}""",
			["/c-11"] = $$$"""{"Contact":{"Id":11,"Slug":"c-11",{{{Contact.Replace("\"Person\"", "\"Company\"").Replace("Cy Dow", "Dow LLC")}}},"Phone_Numbers":[]}}""",
			["/m-20"] = """{"Matter":{"Id":20,"Slug":"m-20","Full_Name":"Dow estate","Primary_Contact":{"Id":10},"Matter_Status":{"Id":6},"Location":{"Id":7}}}""",
			["/m-21"] = """{"Matter":{"Id":21,"Slug":"m-21","Full_Name":"Dow inquiry","Matter_Status":{"Id":5}}}""",
		};

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Body = Pages.GetValueOrDefault(Request.RequestUri!.AbsolutePath, "{}");
			return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Body, Encoding.UTF8, "application/json") };
		}
	}

	private Module.MigrationEngineOptions Options()
	{
		var Client = new ApiClient(new Shard { WebHost = ShardHosts.CreateHttps("grow.test") }, new ApiClientToken { SessionCookie = "session-1" }, new HttpClient(new Service()).SendUsingHttpClient());
		return new()
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [Client] },
			Include_User = new() { Include = true },
			Include_Contact = new() { Include = true },
			Include_ContactPhoneNumber = new() { Include = true },
			Include_Matter = new() { Include = true },
			Include_MatterCustomFieldValue = new() { Include = true },
			Include_ContactNote = new() { Include = true },
			Include_TaskEntry = new() { Include = true },
			Include_TaskEntryAssignedToUser = new() { Include = true },
			Include_TaskEntryRelatedContact = new() { Include = true },
		};
	}

	[Fact]
	public async Task Extract_UsersContactsAndMatters()
	{
		await EngineRun.RunAsync(Options(), new Module.Localizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<Module.Agents.ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.UserAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.ContactAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.ContactTimelineEntryAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterAgent>()));

		using var Context = Store.Connect();
		// A deactivated user is kept as deleted.
		Assert.Equal([("1", "Ann", PacketStatus.Active), ("2", "Bob", PacketStatus.Deleted)], (await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.FirstName, x.Final.Status)));

		// A person is a person, a company a company; a mobile number is a phone, a fax a fax.
		Assert.Equal([("10", ContactPacketKind.Person, "Cy Dow"), ("11", ContactPacketKind.Company, "Dow LLC")], (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Kind, x.Final.FullName)));
		Assert.Equal([("555-0100", PhoneAddressPacketKind.Phone, "10"), ("555-0101", PhoneAddressPacketKind.Fax, "10")], (await Context.DbSet<PhoneAddressPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Final.PhoneNumber, x.Final.Kind, x.Final.Parent.Id)));

		// A matter in a hired stage is active, one still in intake prospective.
		var Matters = (await Context.DbSet<MatterPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject, x.Final.Status, x.Final.MatterStage.Id));
		Assert.Equal([("20", "Dow estate", PacketStatus.Active, "6"), ("21", "Dow inquiry", PacketStatus.Prospective, "5")], Matters);
		var Location = Assert.Single(await Context.DbSet<CustomFieldValuePacket>().Where(x => x.Id == Frame.AggregateId("20", CustomFieldDefinitionPacketNames.Location)).ToListAsync());
		Assert.Equal("Austin", Location.Final.Value);

		// The contact's timeline: the note hangs under the contact; the task keeps its completion
		// and is assigned to a user and related to a contact.
		var Note = Assert.Single(await Context.DbSet<NotePacket>().ToListAsync());
		Assert.Equal(("500", "Called back", "10", MigrationDbContextTables.ContactPacket), (Note.Id, Note.Final.Description.Text, Note.Final.Parent.Id, Note.Final.Parent.Type));
		var TaskEntry = Assert.Single(await Context.DbSet<TaskEntryPacket>().ToListAsync());
		Assert.Equal(("600", "Send letter", new DateTime(2024, 3, 7, 10, 0, 0)), (TaskEntry.Id, TaskEntry.Final.Description.Text, TaskEntry.Final.Completed.At?.UtcDateTime));
		var Assigned = Assert.Single(await Context.DbSet<TaskEntryAssignedToEntityPacket>().ToListAsync());
		Assert.Equal(("600", "1", MigrationDbContextTables.UserPacket), (Assigned.Final.TaskEntry.Id, Assigned.Final.AssignedTo.Id, Assigned.Final.AssignedTo.Type));
		var Related = Assert.Single(await Context.DbSet<TaskEntryRelatedEntityPacket>().ToListAsync());
		Assert.Equal(("600", "11", MigrationDbContextTables.ContactPacket), (Related.Final.TaskEntry.Id, Related.Final.RelatedTo.Id, Related.Final.RelatedTo.Type));
	}
}
