using System.Net;
using System.Net.Http;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.ClioGrow;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.ClioGrow;

namespace UniversalMigrator.Tests.Extract.ClioGrow;

/// <summary>
/// The ClioGrow extractor through its engine's own phases, every include on, against an in-memory
/// service: users, tags, contact statuses, practice areas, stages, custom fields, referral sources,
/// contacts and matters with their timelines, intake and signable documents and a matter's files.
/// </summary>
public sealed class ExtractClioGrowTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Cache = Directory.CreateTempSubdirectory().FullName;

	public void Dispose()
	{
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// The routes are hidden text that is not in this repository, so they all come down to the root
	/// (the lists: tags, statuses, practice areas, stages, locations, custom fields, referral
	/// sources), the page number (contact and matter slugs, intake forms, letters; one page), the
	/// slug (a contact or matter with its timeline and its files) and the id (an intake form's or a
	/// letter's content); the users keep their own routes and a matter's files their own addresses.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		private const string Contact = """
			"Full_Name":"Cy Dow","First_Name":"Cy","Middle_Name":null,"Last_Name":"Dow","Prefix":null,
			"Created_At":{"Iso":"2024-03-01T10:00:00Z"},"Updated_At":{"Iso":"2024-03-02T10:00:00Z"},
			"Clio_Id":null,"Date_Of_Birth_Standard":null,"Referrer":null
			""";

		private const string Field = """ "Clio_Field":false,"Clio_Field_Id":null,"Default":true,"Dropdown_Options":[] """;

		private static readonly Dictionary<string, string> Pages = new()
		{
			["/users/current"] = """{"User":{"Id":1,"Full_Name":"Ann Lee","First_Name":"Ann","Last_Name":"Lee","Email":"ann@lee.test"}}""",
			["/users"] = """{"Account":{"Users":[{"Id":1,"Full_Name":"Ann Lee","First_Name":"Ann","Last_Name":"Lee","Email":"ann@lee.test"},{"Id":2,"Full_Name":"Bob Ray","First_Name":"Bob","Last_Name":"Ray","Email":"bob@lee.test","Deactivated":true}]}}""",
			["/"] = $$$"""
				{"Tags":[{"Id":30,"Name":"VIP"},{"Id":31,"Name":"Referral"}],
				 "Statuses":[{"Id":40,"Name":"Lead","Intake_Status":"Intake"},{"Id":41,"Name":"Client","Intake_Status":"Hired"}],
				 "Matter_Types":[{"Id":50,"Name":"Estate"},{"Id":51,"Name":"Family"}],
				 "Matter_Statuses":[{"Id":5,"Name":"New","Category":"Intake"},{"Id":6,"Name":"Retained","Category":"Hired"}],
				 "Locations":[{"Id":7,"Name":"Austin"},{"Id":8,"Name":"Dallas"}],
				 "Lex_Customs":[{"Id":60,"Name":"Case value","Field_Type":"Money","Kind":"Matter",{{{Field}}}},
				                {"Id":61,"Name":"Heard of us","Field_Type":"DropDown","Kind":"Contact",{{{Field.Replace("[]", "")}}}[{"Name":"Radio","Kind":"Dropdown_Option"},{"Name":"Web","Kind":"Dropdown_Option"}]}],
				 "Sources":[{"Id":70,"Name":"Google"},{"Id":71}]}
				""",
			["/1"] = """
				{"Contacts":[{"Id":10,"Slug":"c-10"},{"Id":11,"Slug":"c-11"}],"Matters":[{"Id":20,"Slug":"m-20"},{"Id":21,"Slug":"m-21"}],
				 "Intake_Forms":[{"Id":801,"Title":"Intake A","Matter":{"Id":20,"Slug":"m-20"}},{"Id":802,"Title":"Intake B","Matter":{"Id":21,"Slug":"m-21"}}],
				 "Letters":[{"Id":811,"Title":"Retainer","Matter":{"Id":20,"Slug":"m-20"}},{"Id":812,"Title":"Engagement","Completed":true,"Signed_At":"2024-03-03","Matter":{"Id":21,"Slug":"m-21"}}]}
				""",
			// A person with phones, an e-mail and a postal address, a drop-down value, a tag and an
			// employer; its timeline holds a
			// note, a task assigned to Ann and linked to Dow LLC, and an entry of a kind the client does
			// not name.
			["/c-10"] = $$$$"""
				{"Contact":{"Id":10,"Slug":"c-10","Type":"Person",{{{{Contact}}}},"Status_Id":41,"Source_Id":70,
				  "Phone_Numbers":[{"Id":100,"Name":"Mobile","Number":"555-0100"},{"Id":101,"Name":"Fax","Number":"555-0101"}],
				  "Email_Addresses":[{"Id":110,"Name":"Work","Address":"cy@dow.test"}],"Tags":[{"Id":30}],"Companies":[{"Id":11,"Title":"Owner"}],
				  "Addresses":[{"Id":120,"Name":"Home","Street":"1 Main St","City":"Austin"}],
				  "Custom_Values":[{"Id":130,"Lex_Custom":{"Id":61,"Name":"Heard of us","Field_Type":"DropDown","Kind":"Contact",{{{{Field}}}}},"Value":"Radio"}]},
				 "Past_Timeline":[
				  {"Id":1,"Display_Type":"Note","Obj":{"Id":500,"Body":"Called back","Created_At":{"Iso":"2024-03-05T10:00:00Z"}}},
				  {"Id":2,"Display_Type":"Voicemail","Obj":{"Id":550}},
				  {"Id":3,"Display_Type":"Task","Obj":{"Id":600,"Description":"Send letter","Completed_On":{"Iso":"2024-03-07T10:00:00Z"},"Assigned_User_reminders":["1"],"Linked_contacts":[{"Id":"11"}]}}]}
				""",
			["/c-11"] = $$$"""{"Contact":{"Id":11,"Slug":"c-11","Type":"Company",{{{Contact.Replace("Cy Dow", "Dow LLC")}}},"Status_Id":null,"Source_Id":null,"Phone_Numbers":[],"Email_Addresses":[],"Tags":[],"Companies":[],"Custom_Values":[],"Addresses":[{"Id":121,"Name":"Work","Street":"2 Elm St","City":"Dallas"}]}}""",
			// The matter with its files (one whose download answers 404, one without an address) and its
			// timeline: a note of the matter, a note that names no
			// record it belongs to, a calendar entry (one attendee without an id of its own), a text
			// message, an e-mail, a voicemail the client does not name, a task of the matter and a
			// task of a team.
			["/m-20"] = $$$$"""
				{"Matter":{"Id":20,"WebId":20,"Slug":"m-20","Full_Name":"Dow estate","Primary_Contact":{"Id":10},"Matter_Status":{"Id":6},"Matter_Type":{"Id":50},"Location":{"Id":7},
				  "Contacts":[{"Id":10},{"Id":11}],"Assigned_Users":[{"Id":1}],
				  "Custom_Values":[{"Id":140,"Lex_Custom":{"Id":60,"Name":"Case value","Field_Type":"Money","Kind":"Matter",{{{{Field}}}}},"Value":5000}],
				  "File_Assets":[{"Id":40,"WebId":40,"File_Name":"lease.pdf","File_Url":"https://grow.test/files/40","Created_At":{"Iso":"2024-03-01T10:00:00"}},
				                 {"Id":41,"WebId":41,"File_Name":"old.txt","File_Url":"https://grow.test/files/41","Destroyed_At":{"Iso":"2024-03-03T10:00:00"}},
				                 {"Id":43,"WebId":43,"File_Name":"gone.pdf","File_Url":"https://grow.test/files/43"},{"Id":44,"WebId":44,"File_Name":"blank.pdf"}],
				  "Intake_Form_Files":[{"WebId":42,"File_Name":"intake.docx","File_Url":"https://grow.test/files/42","Created_At":"2024-03-04T10:00:00"}]},
				 "Past_Timeline":[
				  {"Id":1,"Display_Type":"Note","Obj":{"Id":510,"Subject":"Lease","Body":"Sent the lease","Noteable_Id":20,"Noteable_Type":"Matter","Updated_At":{"Iso":"2024-03-05T10:00:00Z"}}},
				  {"Id":2,"Display_Type":"Note","Obj":{"Id":511,"Subject":"Visit","Body":"Came by"}},
				  {"Id":3,"Display_Type":"Calendar","Obj":{"Id":3,"Entry":{"Id":700,"Subject":"Hearing","Description":"Court","Start_Date":"2024-04-01T09:00:00Z","End_Date":"2024-04-01T10:00:00Z","Matter":{"Id":20},
				    "Participants":[{"Id":1,"Is_Contact":true,"Client":{"Id":10},"Status":"Accepted"},{"Id":2,"Is_Contact":false,"User":{"Id":1}},{"Id":null,"Is_Contact":true,"Client":{"Id":11}}]}}},
				  {"Id":4,"Display_Type":"Text_Message","Obj":{"Id":800,"Body":"On my way","Deliver_At":"2024-03-06T10:00:00Z","Is_Outgoing":true,"Communication":{"Id":90,"Matter":{"Id":20}},
				    "Sender_User":{"Id":1},"Recipient_Contacts":[{"Id":10}],"Recipient_ContactPhoneNumbers":[{"Name":"Cy Dow","PhoneNumber":"555-0100"}]}},
				  {"Id":5,"Display_Type":"Email","Obj":{"Id":900,"Subject":"Lease","Body":"See attached","Send_Time":"2024-03-07T10:00:00Z","Sender_Clients":[{"Id":10}],"Recipient_Users":[{"Id":1}]}},
				  {"Id":6,"Display_Type":"Voicemail","Obj":{"Id":950}},
				  {"Id":7,"Display_Type":"Task","Obj":{"Id":610,"Name":"File","Description":"File motion","Matters":[{"Id":20}],"Assignee":{"User":{"AsAssigned":{"Id":1}}} }},
				  {"Id":8,"Display_Type":"Task","Obj":{"Id":611,"Name":"Call client","Due_Date_Iso":"2024-03-09T00:00:00","Status":{"Id":"completed"},"Assignee":{"Team":{"Id":3,"Name":"Intake"}}} }]}
				""",
			["/m-21"] = """
				{"Matter":{"Id":21,"Slug":"m-21","Full_Name":"Dow inquiry","Matter_Status":{"Id":5}},
				 "Past_Timeline":[{"Id":1,"Display_Type":"Calendar","Obj":{"Id":1,"Entry":{"Id":701,"Subject":"Intake call","Start_Date":"2024-03-10T09:00:00Z","Matter":{"Id":21}}}}]}
				""",
			["/801"] = "intake A", ["/802"] = "intake B", ["/811"] = "retainer", ["/812"] = "engagement",
			["/files/40"] = "lease text", ["/files/41"] = "old text", ["/files/42"] = "intake text",
		};

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Path = Request.RequestUri!.AbsolutePath;
			if (Pages.ContainsKey(Path) == false && Path.StartsWith("/files/"))
				return new HttpResponseMessage(HttpStatusCode.NotFound);
			var Body = Pages.GetValueOrDefault(Path, "{}");
			return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Body, Encoding.UTF8, "application/json") };
		}
	}

	[Fact]
	public async Task Extract_EveryInclude_KeepsAnUnknownTimelineEntryBesideTheRest()
	{
		var Client = new ApiClient(new Shard { WebHost = ShardHosts.CreateHttps("grow.test") }, new ApiClientToken { SessionCookie = "session-1" }, new HttpClient(new Service()).SendUsingHttpClient());
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [Client] },
			Include_DocumentContent = new() { Enabled = true, Value = Cache },
		});

		await EngineRun.RunAsync(Options, Store, new RunLog());

		// A voicemail is read as the client's unknown kind beside the matter's other entries (the
		// agents pass over it).
		var Timeline = await Client.TimelineEntry(new SlugJson<MatterJson> { Id = 20, Slug = "m-20" }).ListAsync().ToListAsync();
		Assert.Equal(8, Timeline.Count);
		Assert.Equal(950, Assert.IsType<UnknownTimelineEntryJson>(Assert.Single(Timeline, x => x.GetObj() is UnknownTimelineEntryJson).GetObj()).Id);

		using var Context = Store.Connect();
		async Task<List<Frame<T>>> Rows<T>() where T : Packet, new() => (await Context.DbSet<T>().ToListAsync()).OrderBy(x => x.Id, StringComparer.Ordinal).ToList();

		// A deactivated user is kept as deleted; the lists keep their ids and names.
		Assert.Equal([("1", "Ann", PacketStatus.Active), ("2", "Bob", PacketStatus.Deleted)], (await Rows<UserPacket>()).Select(x => (x.Id, x.Final.FirstName, x.Final.Status)));
		Assert.Equal([("30", "VIP"), ("31", "Referral")], (await Rows<TagPacket>()).Select(x => (x.Id, x.Final.Subject)));
		Assert.Equal([("40", "Lead"), ("41", "Client")], (await Rows<ContactCategoryPacket>()).Select(x => (x.Id, x.Final.Subject)));
		Assert.Equal([("50", "Estate"), ("51", "Family")], (await Rows<PracticeAreaPacket>()).Select(x => (x.Id, x.Final.Subject)));
		Assert.Equal([("5", "New"), ("6", "Retained")], (await Rows<MatterStagePacket>()).Select(x => (x.Id, x.Final.Subject)));

		// The service's custom fields beside the built-in ones; a drop-down's options and the referral
		// sources are presets (a source without a name is named so).
		var Fields = (await Rows<CustomFieldDefinitionPacket>()).Where(x => x.Id is "60" or "61").Select(x => (x.Id, x.Final.Kind, x.Final.Parent.Type));
		Assert.Equal([("60", CustomFieldDefinitionPacketKind.Money, MigrationDbContextTables.MatterPacket), ("61", MigrationDbContextTables.CustomFieldPresetPacket, MigrationDbContextTables.ContactPacket)], Fields);
		var ReferralSource = Frame.AggregateId(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Referral_Source);
		var Presets = (await Rows<CustomFieldPresetPacket>()).Where(x => x.Final.CustomFieldDefinition.Id == "61" || x.Final.CustomFieldDefinition.Id == ReferralSource).Select(x => (x.Final.Subject, x.Final.CustomFieldDefinition.Id));
		Assert.Equal([("Radio", "61"), ("Web", "61"), ("Google", ReferralSource), ("Referral Source", ReferralSource)], Presets);

		// The contacts with their phones, e-mail and postal addresses, employer, category, tag and
		// referral source.
		Assert.Equal([("10", ContactPacketKind.Person, "Cy Dow"), ("11", ContactPacketKind.Company, "Dow LLC")], (await Rows<ContactPacket>()).Select(x => (x.Id, x.Final.Kind, x.Final.FullName)));
		Assert.Equal([("555-0100", PhoneAddressPacketKind.Phone, "10"), ("555-0101", PhoneAddressPacketKind.Fax, "10")], (await Rows<PhoneAddressPacket>()).Select(x => (x.Final.PhoneNumber, x.Final.Kind, x.Final.Parent.Id)));
		Assert.Equal([("cy@dow.test", "10")], (await Rows<EmailAddressPacket>()).Select(x => (x.Final.Value, x.Final.Parent.Id)));
		Assert.Equal([("120", "Austin", "10"), ("121", "Dallas", "11")], (await Rows<PostalAddressPacket>()).Select(x => (x.Id, x.Final.City, x.Final.Parent.Id)));
		Assert.Equal([("11", "10", "Owner")], (await Rows<ContactRelatedEntityPacket>()).Select(x => (x.Final.Parent.Id, x.Final.Child.Id, x.Final.Child.Role)));
		Assert.Equal([("41", "10")], (await Rows<ContactCategoryParticipatingEntityPacket>()).Select(x => (x.Final.ContactCategory.Id, x.Final.Participant.Id)));
		Assert.Equal([("30", "10")], (await Rows<TagRelatedEntityPacket>()).Select(x => (x.Final.Tag.Id, x.Final.RelatedTo.Id)));

		// A matter in a hired stage is active, one still in intake prospective; the matter's people,
		// location and value; the contact's drop-down value names its option.
		var Matters = (await Rows<MatterPacket>()).Select(x => (x.Id, x.Final.Subject, x.Final.Status, x.Final.MatterStage.Id, x.Final.ClientContact.Id, x.Final.PracticeArea.Id));
		Assert.Equal([("20", "Dow estate", PacketStatus.Active, "6", "10", "50"), ("21", "Dow inquiry", PacketStatus.Prospective, "5", "", "")], Matters);
		Assert.Equal([("20", "10"), ("20", "11"), ("20", "1")], (await Rows<MatterParticipatingEntityPacket>()).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id)));
		var Values = (await Rows<CustomFieldValuePacket>()).Select(x => (x.Final.Parent.Id, x.Final.CustomFieldDefinition.Id, x.Final.Value));
		Assert.Contains(("20", Frame.AggregateId(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Location), "Austin"), Values);
		Assert.Contains(("20", "60", "5000"), Values);
		Assert.Contains(("10", "61", Frame.AggregateId("61", "Radio")), Values);
		Assert.Contains(("10", ReferralSource, (await Rows<CustomFieldPresetPacket>()).Single(x => x.Final.Subject == "Google").Id), Values);

		// The notes: the contact's under the contact, the matter's under the matter, also the one
		// that names no record it belongs to.
		var Notes = (await Rows<NotePacket>()).Select(x => (x.Id, x.Final.Description.Text, x.Final.Parent.Id, x.Final.Parent.Type));
		Assert.Equal([("500", "Called back", "10", MigrationDbContextTables.ContactPacket), ("510", "Sent the lease", "20", MigrationDbContextTables.MatterPacket), ("511", "Came by", "20", MigrationDbContextTables.MatterPacket)], Notes);

		// The tasks: the contact's with its completion, assigned to a user and related to a contact;
		// a matter's task gives only its link to the matter and its assignee; a team's task is a task
		// of its own, complete by its status, and its team (no table) is not saved.
		Assert.Equal([("600", "Send letter", TaskEntryPacketStage.Unknown), ("611", "", TaskEntryPacketStage.Complete)], (await Rows<TaskEntryPacket>()).Select(x => (x.Id, x.Final.Description.Text, x.Final.Stage)));
		Assert.Equal([("600", "1"), ("610", "1")], (await Rows<TaskEntryAssignedToEntityPacket>()).Select(x => (x.Final.TaskEntry.Id, x.Final.AssignedTo.Id)));
		Assert.Equal([("600", "11", MigrationDbContextTables.ContactPacket), ("610", "20", MigrationDbContextTables.MatterPacket)], (await Rows<TaskEntryRelatedEntityPacket>()).Select(x => (x.Final.TaskEntry.Id, x.Final.RelatedTo.Id, x.Final.RelatedTo.Type)));

		// The calendar entries by their own entry's id, with their matters and attendees (one
		// without an id of its own is dropped).
		Assert.Equal([("700", "Hearing", "20"), ("701", "Intake call", "21")], (await Rows<CalendarEntryPacket>()).Zip(await Rows<CalendarEntryRelatedEntityPacket>()).Select(x => (x.First.Id, x.First.Final.Subject, x.Second.Final.RelatedTo.Id)));
		var Attendees = (await Rows<CalendarEntryParticipatingEntityPacket>()).Select(x => (x.Final.CalendarEntry.Id, x.Final.Participant.Type, x.Final.Participant.Id, x.Final.Stage));
		Assert.Equal([("700", MigrationDbContextTables.ContactPacket, "10", (CalendarEntryParticipatingPacketStage?)CalendarEntryParticipatingPacketStage.Accepted), ("700", MigrationDbContextTables.UserPacket, "1", null)], Attendees);

		// The text message and the e-mail, with their people, the message's number and thread's matter.
		var Communications = (await Rows<CommunicationPacket>()).Select(x => (x.Id, x.Final.Kind, x.Final.Subject, x.Final.Body.Text, x.Final.ConversationId));
		Assert.Equal([("800", CommunicationPacketKind.TextMessage, "", "On my way", "90"), ("900", CommunicationPacketKind.Email, "Lease", "See attached", "")], Communications);
		Assert.Equal([
			("800", CommunicationParticipatingPacketRole.From, "1"), ("800", CommunicationParticipatingPacketRole.To, "10"),
			("900", CommunicationParticipatingPacketRole.From, "10"), ("900", CommunicationParticipatingPacketRole.To, "1")],
			(await Rows<CommunicationParticipatingEntityPacket>()).Select(x => (x.Final.Communication.Id, x.Final.Role, x.Final.Participant.Id)));
		Assert.Equal([("800", "555-0100")], (await Rows<CommunicationParticipatingPhoneNumberPacket>()).Select(x => (x.Final.Communication.Id, x.Final.Participant.PhoneNumber)));
		Assert.Equal([("800", "20")], (await Rows<CommunicationRelatedEntityPacket>()).Select(x => (x.Final.Communication.Id, x.Final.RelatedTo.Id)));

		// The documents under their matters: a matter's files (one destroyed, so archived) and
		// intake-form file, the intake forms and the letters (a signed one in its sent and completed
		// versions), each version with its downloaded content; a matter file whose download answers
		// 404 or that has no address keeps its version without content, with the missing content as
		// its error.
		string Intake(string Id) => Frame.AggregateId(nameof(IntakeDocumentFileJson), Id);
		string Letter(string Id) => Frame.AggregateId("in-flight-sod-legacy", Id);
		var Files = (await Rows<DocumentFilePacket>()).Select(x => (x.Id, x.Final.File.Name, x.Final.Parent.Id, x.Final.Status));
		Assert.Equal([
			("40", "lease", "20", PacketStatus.Active), ("41", "old", "20", PacketStatus.Archived), ("42", "intake", "20", PacketStatus.Active),
			("43", "gone", "20", PacketStatus.Active), ("44", "blank", "20", PacketStatus.Active),
			(Intake("801"), "Intake A", "20", PacketStatus.Active), (Intake("802"), "Intake B", "21", PacketStatus.Active),
			(Letter("811"), "Retainer", "20", PacketStatus.Active), (Letter("812"), "Engagement", "21", PacketStatus.Active)], Files);
		var Versions = (await Rows<DocumentFileVersionPacket>()).Select(x => (x.Final.DocumentFile.Id, x.Final.Content.FromPath.IsBlank() ? null : File.ReadAllText(x.Final.Content.FromPath)));
		Assert.Equal([
			("40", "lease text"), ("41", "old text"), ("42", "intake text"), ("43", null), ("44", null), (Intake("801"), "intake A"), (Intake("802"), "intake B"),
			(Letter("811"), "retainer"), (Letter("812"), "engagement"), (Letter("812"), "engagement")], Versions);
		var Errors = (await Rows<ErrorPacket>()).Where(x => x.Final.Parent.Type == MigrationDbContextTables.DocumentFileVersionPacket).Select(x => (x.Final.Parent.Id, x.Final.ReferenceCode, x.Final.Subject)).Order();
		var (Code, Message) = (MissingDocumentContentException.DefaultCode, MissingDocumentContentException.DefaultLog);
		Assert.Equal([("43", Code, Message), ("44", Code, Message)], Errors);
	}
}
