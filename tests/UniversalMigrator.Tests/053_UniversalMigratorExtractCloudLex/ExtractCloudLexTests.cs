using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.CloudLex;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Extract.CloudLex;

namespace UniversalMigrator.Tests.Extract.CloudLex;

/// <summary>
/// The CloudLex extractor against a local site that answers like the service: a signed-in client
/// finds its user, the firm's settings (roles, matter types and statuses, event labels, task
/// categories), its users, contacts, matters with their notes and parties, events, tasks and
/// document categories with their folders.
/// </summary>
public sealed class ExtractCloudLexTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly HttpListener Listener = new();
	private readonly string HostName;

	public ExtractCloudLexTests()
	{
		var Port = new TcpListener(IPAddress.Loopback, 0).With(x => x.Start());
		HostName = $"localhost:{((IPEndPoint)Port.LocalEndpoint).Port}";
		Port.Stop();
		Listener.Prefixes.Add($"http://{HostName}/");
		Listener.Start();
		_ = Task.Run(AnswerAsync);
	}

	public void Dispose()
	{
		Listener.Close();
		Store.Dispose();
	}

	private static readonly string Events = """
		[{"Event_Id":31,"Event_Name":"Hearing","Location":"Court 2","Start":1700000000,"End":1700003600,"Label_Id":1,"Matter":{"Id":21},
		  "Assigned_To":[{"Id":7}],"Associated_Parties":[{"associated_party_id":1,"Associated_Party_Contact_Id":11}]},
		 {"Event_Id":32,"Event_Name":"Call","All_Day":1,"Start":1700086400,"End":1700172800,"Label_Id":2,"Is_Deleted":1}]
		""";

	/// <summary>
	/// 1001 events in 2010, more than one request of 1000 gives.
	/// </summary>
	private static readonly string[] ManyEvents = [.. Enumerable.Range(1000, 1001).Select(x => $$"""{"Event_Id":{{x}},"Event_Name":"Visit","Start":{{1262304000 + x}}}""")];

	/// <summary>
	/// Answers each request on its own, as the agents ask many at once.
	/// </summary>
	private async Task AnswerAsync()
	{
		while (Listener.IsListening)
		{
			var Context = await Listener.GetContextAsync();
			_ = Task.Run(() => AnswerAsync(Context));
		}
	}

	/// <summary>
	/// Answers each route with the test's data on its first page and nothing after; the contact
	/// search goes under the path and keys that the service's tables give it here. An event range
	/// answers the events that start in it, from the offset asked, at most the limit asked.
	/// </summary>
	private static async Task AnswerAsync(HttpListenerContext Context)
	{
		var Request = Context.Request;
		var Text = await new StreamReader(Request.InputStream).ReadToEndAsync();
		var Page = Text.Length == 0 ? Request.QueryString["page"] : $"{JsonNode.Parse(Text)!["PagingPageTag"]}";
		var Body = (Request.Url!.AbsolutePath, Page) switch
		{
			("/user/list", _) => """{"Id":7,"User_Email":"ann@firm.test","Firm_Name":"Lee Law","Is_Admin":1}""",
			// Ann is listed under two roles.
			("/user/getUserByRole", _) => """
				{"Attorney":[{"Id":7,"First_Name":"Ann","Last_Name":"Lee","User_Name":"alee","Email":"ann@firm.test","Is_Active":1,"User_Role_Id":1}],
				 "Paralegal":[{"Id":8,"First_Name":"Bob","Last_Name":"Ray","User_Name":"bray","Is_Active":0,"User_Role_Id":2},
				  {"Id":7,"First_Name":"Ann","Last_Name":"Lee","User_Name":"alee","Email":"ann@firm.test","Is_Active":1,"User_Role_Id":1}]}
				""",
			("/day2Lib.json", _) => """
				{"User_Roles":[{"role_id":1,"role_name":"Attorney"},{"role_id":2,"role_name":"Paralegal"}],
				 "Matter_Types":[{"Id":1,"Name":"Injury","sub_type":[{"Id":11,"Name":"Auto"}]},{"Id":2,"Name":"Family"}],
				 "mattes_statuses":[{"matter_status_id":1,"matter_status_name":"Open","matter_sub_status":[{"matter_sub_status_id":11,"matter_sub_status_name":"Intake"}]},
				  {"matter_status_id":2,"matter_status_name":"Closed"}],
				 "Event_Types":[{"label_id":1,"Name":"Hearing"},{"label_id":2,"Name":"Meeting"}],
				 "Task_Categories":[{"taskcategoryid":1,"categoryname":"Court","tasksubcategoryid":11,"name":"Filing"},{"taskcategoryid":2,"categoryname":"Client","tasksubcategoryid":21,"name":"Call"}]}
				""",
			("/PostSearchPath", "1") => """{"Data":[{"Id":11,"Type":"Client"},{"Id":12,"Type":"Judge"}]}""",
			("/v1/contact/11", _) => """
				{"Id":11,"Type":"Client","First_Name":"Ann","Last_Name":"Poe","Email_Ids":"ann@poe.test, ann@home.test",
				 "Phone":[{"Id":"p1","Value":"555-0100","Phone_Type":"home","Is_Primary":1}],"Deleted":0}
				""",
			("/v1/contact/12", _) => """{"Id":12,"Type":"Judge","First_Name":"Cy","Middle_Name":"Q","Last_Name":"Dow","Phone":[{"Id":"p2","Value":"555-0200","Phone_Type":"work","Is_Primary":0}],"Deleted":0}""",
			("/generallandinggrid/", "1") => """{"matters":[{"Id":21},{"Id":22}]}""",
			("/generallandinggrid/", _) => """{"matters":[]}""",
			("/matteredit/21", _) => """
				{"Matter_Info":{"Id":21,"Matter_Name":"Poe v. Dow","File_Number":"2024-1","Status":"Open","Status_Id":1,"Sub_Status_Id":11,"Type_Id":1,"Sub_Type_Id":11,
				 "Matter_Summary":"<p>Rear-end <b>collision</b></p>","Index_Number":"IDX-1","Plaintiff":{"Id":11},"Judge":{"Id":12},"Created_By":7}}
				""",
			("/matteredit/22", _) => """{"Matter_Info":{"Id":22,"Matter_Name":"Poe custody","File_Number":"2024-2","Status":"Closed","Status_Id":2,"Type_Id":2,"Plaintiff":{"Id":11}}}""",
			("/matteredit/21/parties-list", _) => """{"Matter_Id":21,"Plaintiffs":[{"Id":11}],"Defendants":[{"Id":12}],"OtherParties":[{"Id":12,"Role":"Witness"}]}""",
			("/matteredit/22/parties-list", _) => """{"Matter_Id":22,"Plaintiffs":[{"Id":11}]}""",
			("/matter/21", _) => """{"Matter_Id":21,"Attorney":[{"uid":7,"IsLead":1}],"Paralegal":[{"uid":8,"IsLead":0}]}""",
			("/matter/22", _) => """{"Matter_Id":22,"Attorney":[{"uid":8,"IsLead":0}]}""",
			// The second note has a deletion date.
			("/matternotesgrid/21", "1") => """
				{"notes":[
				 {"Id":5,"Matter_Id":21,"Text":"<p>Called the <b>client</b></p>","User":{"Id":7},"Created_Date":1700000000,"Updated_Date":1700000600,"Updated_By":7},
				 {"Id":6,"Matter_Id":21,"Text":"Old note","User":{"Id":7},"Created_Date":1700000000,"DeletedDate":1700001000,"DeletedBy":7}]}
				""",
			("/matternotesgrid/22", "1") => """{"notes":[{"Id":9,"Matter_Id":22,"Text":"Filed","User":{"Id":8},"Created_Date":1700000000}]}""",
			("/task/reports/list", "1") => """
				[{"task_id":41,"Task_Name":"File motion","Task_SubCategoryId":11,"Percentage_Complete":100,"Notes":"<html>By <i>Friday</i></html>","Created_By":7,
				  "Matter":{"Id":21},"Assigned_By":{"Id":7},"Assigned_To":[{"Id":8},{"Id":8}]},
				 {"task_id":42,"Task_Name":"Call client","Task_SubCategoryId":21,"Percentage_Complete":0,"Document_Name":"Intake form","Matter":{"Id":22},"Assigned_To":[{"Id":7}]}]
				""",
			("/task/reports/list", _) => "[]",
			("/event", _) => $"[{string.Join(",", JsonNode.Parse(Events)!.AsArray().Concat(ManyEvents.Select(x => JsonNode.Parse(x))).Where(x => (long)x!["Start"]! >= long.Parse(Request.QueryString["filter_start_datetime"]!) && (long)x!["Start"]! < long.Parse(Request.QueryString["filter_end_datetime"]!))
				.Skip(int.Parse(Request.QueryString["offset"]!)).Take(int.Parse(Request.QueryString["limit"]!)).Select(x => x!.ToJsonString()))}]",
			("/v1/document-category", _) => """
				[{"Id":1,"Doc_Category_Name":"Medical","Matter_Id":21,"Folders":[{"Id":100,"CategoryId":1,"Folder_Name":"Records","Matter_Id":21,
				  "Folders":[{"Id":101,"CategoryId":1,"Folder_Name":"2020","Parent_Id":100,"Matter_Id":21}]}]},
				 {"Id":2,"Doc_Category_Name":"Court","Matter_Id":22,"Folders":[{"Id":200,"CategoryId":2,"Folder_Name":"Orders","Matter_Id":22}]}]
				""",
			_ => """{"Data":[]}""",
		};
		await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Body));
		Context.Response.Close();
	}

	[Fact]
	public async Task Extract_SettingsUsersContactsMattersEventsTasksAndFolders()
	{
		var Host = ShardHosts.Create("http", HostName);
		var Token = new OAuthApiClientToken { AccessToken = "token", RefreshToken = "", Expires_At = DateTimeOffset.MaxValue, CookieName = "", CookieValue = "" };
		var Sender = HttpRequestMessageSenders.SendUsingHttpClient();
		var Client = ApiClient.FromSessionToken(new Shard { Name = "local", ApiHost1 = Host, ApiHost2 = Host, AppHost1 = Host }, Token, Sender, Sender);
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [Client] },
		});

		await EngineRun.RunAsync(Options, Store, new RunLog());

		using var Context = Store.Connect();
		string Id(string Table, long Value) => Frame.PrefixId(Table, Value);
		var (Ann, Bob) = (Id(MigrationDbContextTables.AssociationUserPacket, 7), Id(MigrationDbContextTables.AssociationUserPacket, 8));
		var (Poe, Dow) = (Id(MigrationDbContextTables.ContactPacket, 11), Id(MigrationDbContextTables.ContactPacket, 12));
		var (M21, M22) = (Id(MigrationDbContextTables.MatterPacket, 21), Id(MigrationDbContextTables.MatterPacket, 22));

		// A user listed under two roles comes once, in its own role.
		Assert.Equal([(Ann, PacketStatus.Active, "alee", Id(MigrationDbContextTables.Role, 1)), (Bob, PacketStatus.Inactive, "bray", Id(MigrationDbContextTables.Role, 2))],
			(await Context.DbSet<UserPacket>().ToListAsync()).Join(await Context.DbSet<UserCategoryParticipatingEntityPacket>().ToListAsync(), x => x.Id, x => x.Final.Participant.Id, (x, y) => (x.Id, x.Final.Status, x.Final.UserName, y.Final.UserCategory.Id)).Order());
		Assert.Equal(["Attorney", "Paralegal"], (await Context.DbSet<UserCategoryPacket>().ToListAsync()).Select(x => x.Final.Subject).Order());
		// Sub-types and sub-statuses hang under their parents.
		Assert.Equal([("Auto", "Injury"), ("Family", ""), ("Injury", "")], (await Context.DbSet<PracticeAreaPacket>().ToListAsync()).Select(x => (x.Final.Subject, x.Final.ParentPracticeArea.Id)).Select(x => (x.Subject, x.Id == Id(MigrationDbContextTables.AssociationPracticeArea1Packet, 1) ? "Injury" : x.Id ?? "")).Order());
		Assert.Equal([("Closed", ""), ("Intake", Id(MigrationDbContextTables.AssociationMatterStage1Packet, 1)), ("Open", "")], (await Context.DbSet<MatterStagePacket>().ToListAsync()).Select(x => (x.Final.Subject, x.Final.ParentMatterStage.Id ?? "")).Order());

		// Each contact found by the search is read by its id and type; its type is a category. A
		// person with a middle name stays a person.
		Assert.Equal([(Poe, ContactPacketKind.Person, "Ann", "Poe"), (Dow, ContactPacketKind.Person, "Cy", "Dow")], (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Kind, x.Final.FirstName, x.Final.LastName)));
		Assert.Equal(["Client", "Judge"], (await Context.DbSet<ContactCategoryPacket>().ToListAsync()).Select(x => x.Final.Subject).Order());
		Assert.Equal([("555-0100", true, Poe), ("555-0200", false, Dow)], (await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => (x.Final.PhoneNumber, x.Final.IsPrimary, x.Final.Parent.Id)).Order());
		// The e-mail ids come as one comma-separated text, one address each.
		Assert.Equal(["ann@poe.test", "ann@home.test"], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).OrderBy(x => x.Final.DisplayOrder).Select(x => x.Final.Value));

		// A matter takes its sub-status and sub-type. One without them gets the id given where the
		// service gives none, a text not in this repository that here is its own name (and not
		// blank, so the status and type are not taken in its place).
		Assert.Equal([(M21, "Poe v. Dow", "2024-1", PacketStatus.Active, Poe, Id(MigrationDbContextTables.AssociationMatterStage2Packet, 11), Id(MigrationDbContextTables.AssociationPracticeArea2Packet, 11), "Rear-end collision"),
			(M22, "Poe custody", "2024-2", PacketStatus.Archived, Poe, "UnknownId", "UnknownId", "")],
			(await Context.DbSet<MatterPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject, x.Final.ReferenceCode, x.Final.Status, x.Final.ClientContact.Id, x.Final.MatterStage.Id, x.Final.PracticeArea.Id, x.Final.Description.Trim())));
		// Each field value names a stored definition.
		var Definitions = (await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync()).Select(x => x.Id).ToHashSet();
		var Values = (await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Where(x => x.Final.Parent.Id == M21).Select(x => (x.Final.CustomFieldDefinition.Id, x.Final.Value)).Order().ToList();
		Assert.Equal([(Frame.AggregateId(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.CourtCase_Number), "IDX-1"), (Frame.AggregateId(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Judge), Dow),
			(Frame.AggregateId(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Plaintiff), Poe)], Values);
		Assert.All(Values, x => Assert.Contains(x.Id, Definitions));
		Assert.Equal([(M21, Poe, CustomFieldDefinitionPacketNames.Plaintiff), (M21, Dow, CustomFieldDefinitionPacketNames.Defendant), (M21, Dow, "Witness"), (M21, Ann, CustomFieldDefinitionPacketNames.ResponsibleAttorney), (M21, Bob, CustomFieldDefinitionPacketNames.Paralegal),
			(M22, Poe, CustomFieldDefinitionPacketNames.Plaintiff), (M22, Bob, CustomFieldDefinitionPacketNames.AssistingAttorney)],
			(await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id, x.Final.Participant.Role)).OrderBy(x => x.Item1).ThenBy(x => x.Item2.StartsWith(MigrationDbContextTables.AssociationUserPacket)).ThenBy(x => x.Item2).ThenBy(x => x.Item3));

		// A note hangs under its matter, written and changed by its user, its text read from the
		// HTML, with the note as read for its source; one with a deletion date is discarded.
		var Notes = (await Context.DbSet<NotePacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal([(Frame.PrefixId(MigrationDbContextTables.FirmCallMatterNoteMap, 5L, "21"), M21, PacketStatus.Active, Ann), (Frame.PrefixId(MigrationDbContextTables.FirmCallMatterNoteMap, 6L, "21"), M21, PacketStatus.Discard, Ann),
			(Frame.PrefixId(MigrationDbContextTables.FirmCallMatterNoteMap, 9L, "22"), M22, PacketStatus.Active, Bob)], Notes.Select(x => (x.Id, x.Final.Parent.Id, x.Final.Status, x.Final.Created.By.Id)));
		Assert.Contains("Called the client", Notes[0].Final.Description.GetText());
		Assert.Contains("Called the", Notes[0].Source.Content);
		Assert.Equal((Ann, DateTimeOffset.FromUnixTimeSeconds(1700001000)), (Notes[1].Final.Deleted.By.Id, Notes[1].Final.Deleted.At));

		// Each event range is asked, page after page (all 1001 visits come); an event has its label,
		// users, matter and parties.
		Assert.Equal(1001, await Context.DbSet<CalendarEntryPacket>().CountAsync(x => x.Final.Subject == "Visit"));
		Assert.Equal(["Hearing", "Meeting"], (await Context.DbSet<CalendarEntryCategoryPacket>().ToListAsync()).Select(x => x.Final.Subject).Order());
		Assert.Equal([("Call", PacketStatus.Deleted, Id(MigrationDbContextTables.CalEntryCat, 2)), ("Hearing", PacketStatus.Managed, Id(MigrationDbContextTables.CalEntryCat, 1))],
			(await Context.DbSet<CalendarEntryPacket>().ToListAsync()).Where(x => x.Final.Subject != "Visit").Join(await Context.DbSet<CalendarEntryCategoryParticipatingEntityPacket>().ToListAsync(), x => x.Id, x => x.Final.Participant.Id, (x, y) => (x.Final.Subject, x.Final.Status, y.Final.CalendarEntryCategory.Id)).Order());
		Assert.Equal([Ann], (await Context.DbSet<CalendarEntryParticipatingEntityPacket>().ToListAsync()).Select(x => x.Final.Participant.Id));
		Assert.Contains(M21, (await Context.DbSet<CalendarEntryRelatedEntityPacket>().ToListAsync()).Select(x => x.Final.RelatedTo.Id));
		Assert.Contains(Poe, (await Context.DbSet<CalendarEntryRelatedEntityPacket>().ToListAsync()).Select(x => x.Final.RelatedTo.Id));

		// A task without notes is described by its document; a user assigned twice comes once.
		Assert.Equal(["Call", "Client", "Court", "Filing"], (await Context.DbSet<TaskEntryCategoryPacket>().ToListAsync()).Select(x => x.Final.Subject).Order());
		var Tasks = (await Context.DbSet<TaskEntryPacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal([("File motion", TaskEntryPacketStage.Completed, "By Friday"), ("Call client", TaskEntryPacketStage.In_Progress, "Intake form")], Tasks.Select(x => (x.Final.Subject, x.Final.Stage, x.Final.Description.GetText().Trim())));
		Assert.Equal([M21, M22], (await Context.DbSet<TaskEntryRelatedEntityPacket>().ToListAsync()).Select(x => x.Final.RelatedTo.Id).Order());
		Assert.Equal([Bob, Ann], (await Context.DbSet<TaskEntryAssignedToEntityPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => x.Final.AssignedTo.Id));
		Assert.Equal([Id(MigrationDbContextTables.TaskEntriesCategory_2, 11), Id(MigrationDbContextTables.TaskEntriesCategory_2, 21)], (await Context.DbSet<TaskEntryCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => x.Final.TaskEntryCategory.Id).Order());

		// A folder's path is its category and the folders above it, under the matter of the folder.
		Assert.Equal(["Court", "Medical"], (await Context.DbSet<DocumentCategoryPacket>().ToListAsync()).Select(x => x.Final.Subject).Order());
		Assert.Equal([("/Court/Orders/", M22), ("/Medical/Records/", M21), ("/Medical/Records/2020/", M21)], (await Context.DbSet<DocumentFolderPacket>().ToListAsync()).Select(x => (x.Final.Folder.RelativePath, x.Final.Parent.Id)).Order());
	}
}
