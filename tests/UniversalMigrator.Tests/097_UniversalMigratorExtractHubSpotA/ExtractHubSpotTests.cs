/*
 * Runs the HubSpot extractor end to end against a fake HTTP handler and checks the packets it
 * leaves in the store. Service answers every request from static tables: plain lists by absolute
 * path, batch reads of associations by filtering the Links table to the ids in the request body,
 * and label lists with two fixed association types; any other path gets 404. The test builds an
 * ApiClient over that handler, runs the engine once, then reads each packet table back and
 * compares sorted one-line projections of its rows. The owners, person, company and deal ids in
 * Lists are the same ids that Links and the expected strings refer to, so changing one means
 * changing all three.
 */
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json.Nodes;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity.HubSpot;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Extract.HubSpot;

namespace UniversalMigrator.Tests.Extract.HubSpot;

/// <summary>
/// The CRM extractor against an in-memory service: users, owners, lead statuses and deal types,
/// pipelines, companies, persons, deals, notes, calls, e-mails, meetings, tasks and the other
/// activities, with the associations between them.
/// </summary>
public sealed class ExtractHubSpotTests : IDisposable
{
	/// <summary>
	/// Each test instance owns its own store, created here and disposed in Dispose; xUnit makes a
	/// new instance for each fact, so runs never share rows.
	/// </summary>
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	/// <summary>
	/// Answers each list by its path and each batch read of associations with the links of the ids
	/// asked for. The current user and every property list sit at the shard's root (their paths
	/// are in a text table that is not in this repository), so the root answers one list that
	/// reads as either.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		/// <summary>
		/// Keyed by the request's AbsolutePath, so query strings are ignored. The root entry
		/// carries both user fields (id, email) and property fields (name, options), which lets it
		/// serve as the users list and as every property list. Most lists pair a full record with a
		/// sparse one to exercise missing properties; communications, postal mail and tickets have
		/// no properties at all.
		/// </summary>
		private static readonly Dictionary<string, string> Lists = new()
		{
			["/"] = """[{"id":"1","email":"ann@firm.test","name":"hs_lead_status","options":[{"value":"NEW","label":"New"},{"value":"OPEN","label":"Open"}]},{"id":"2","email":"bob@firm.test","name":"dealtype","options":[{"value":"newbusiness","label":"New Business","displayOrder":1},{"value":"existing","label":"Existing","displayOrder":2,"hidden":true}]}]""",
			["/crm/v3/owners"] = """[{"id":"7","email":"ann@firm.test","firstName":"Ann","lastName":"Lee"},{"id":"8","email":"bob@firm.test","firstName":"Bob","lastName":"Ray"}]""",
			["/crm/v3/pipelines/deals"] = """[{"id":"p1","label":"Sales","stages":[{"id":"s1","label":"Won","displayOrder":1}]},{"id":"p2","label":"Renewals","stages":[{"id":"s2","label":"Lost","displayOrder":2,"archived":true}]}]""",
			["/crm/v3/objects/persons"] = """[{"id":"11","createdAt":"2024-03-01T10:00:00Z","properties":{"firstname":"Cy","lastname":"Dow","email":"cy@dow.test","twitterhandle":"cydow","phone":"555-0100","address":"1 Main St","city":"Austin","hs_lead_status":"NEW","hs_created_by_user_id":"1"}},{"id":"12","properties":{"firstname":"Eve"}}]""",
			["/crm/v3/objects/companies"] = """[{"id":"21","properties":{"name":"Dow Inc","website":"dow.test","linkedin_company_page":"linkedin.test/dow","mobilephone":"555-0200","hs_lead_status":"OPEN"}},{"id":"22","properties":{"name":"Poe LLC"}}]""",
			["/crm/v3/objects/deals"] = """[{"id":"31","properties":{"dealname":"Lease","description":"Office lease","dealstage":"s1","dealtype":"newbusiness","closedate":"2024-05-01T00:00:00Z","hubspot_owner_id":"7"}},{"id":"32","properties":{"dealname":"Renewal","dealstage":"s2","dealtype":"existing","hubspot_owner_id":"8"}}]""",
			["/crm/v3/objects/notes"] = """[{"id":"41","properties":{"hs_note_body":"<p>Call <b>back</b></p>"}},{"id":"42","properties":{"hs_note_body":"Sent papers"}}]""",
			["/crm/v3/objects/calls"] = """[{"id":"51","properties":{"hs_call_title":"Intro","hs_call_body":"Hello","hs_call_direction":"OUTBOUND","hubspot_owner_id":"7"}},{"id":"52","properties":{"hs_call_title":"Follow-up","hs_call_body":"Again","hubspot_owner_id":"8"}}]""",
			["/crm/v3/objects/communications"] = """[{"id":"61"},{"id":"62"}]""",
			["/crm/v3/objects/emails"] = """[{"id":"71","properties":{"hs_email_subject":"Lease draft","hs_email_text":"See attached","hs_email_participants_json":"{\"from\":{\"email\":\"ann@firm.test\",\"firstName\":\"Ann\"},\"sender\":{\"email\":\"ann@firm.test\"},\"to\":[{\"email\":\"cy@dow.test\",\"firstName\":\"Cy\",\"lastName\":\"Dow\"}]}"}},{"id":"72","properties":{"hs_email_subject":"Reminder","hs_email_text":"Due soon"}}]""",
			["/crm/v3/objects/meetings"] = """[{"id":"81","properties":{"hs_meeting_title":"Kickoff","hs_meeting_start":"2024-03-05T09:00:00Z","hs_meeting_end":"2024-03-05T10:00:00Z","hubspot_owner_id":"7","hs_attendee_owner_ids":"7;8"}},{"id":"82","properties":{"hs_meeting_title":"Review","hs_meeting_start":"2024-03-06T09:00:00Z","hs_meeting_end":"2024-03-06T09:30:00Z","hubspot_owner_id":"8"}}]""",
			["/crm/v3/objects/postal_mail"] = """[{"id":"91"},{"id":"92"}]""",
			["/crm/v3/objects/tasks"] = """[{"id":"101","properties":{"hs_task_subject":"File lease","hs_task_status":"COMPLETED","hs_task_priority":"HIGH","hubspot_owner_id":"7"}},{"id":"102","properties":{"hs_task_subject":"Call Eve","hs_task_status":"NOT_STARTED","hubspot_owner_id":"8"}}]""",
			["/crm/v3/objects/tickets"] = """[{"id":"111"},{"id":"112"}]""",
		};

		/// <summary>
		/// The links of each pair of record types: a "Primary" link is the system's, others are
		/// labels of the account's own; a null label is the unlabelled default link.
		/// </summary>
		private static readonly Dictionary<string, (string From, long To, string? Label)[]> Links = new()
		{
			["persons/companies"] = [("11", 21, "Primary"), ("12", 22, "Advisor")],
			["deals/companies"] = [("31", 21, "Primary"), ("32", 22, "Partner"), ("31", 22, null)],
			["deals/persons"] = [("31", 11, "Primary"), ("32", 12, "Buyer"), ("31", 12, null)],
			["notes/companies"] = [("41", 21, "Primary"), ("42", 22, "Primary")],
			["notes/persons"] = [("41", 11, "Primary"), ("42", 12, "Primary")],
			["notes/deals"] = [("41", 31, "Primary"), ("42", 32, "Primary")],
			["calls/persons"] = [("51", 11, "Primary"), ("52", 12, "Primary")],
			["deals/calls"] = [("31", 51, "Primary"), ("32", 52, "Primary")],
			["deals/emails"] = [("31", 71, "Primary"), ("32", 72, "Primary")],
			["meetings/persons"] = [("81", 11, "Primary"), ("82", 12, "Primary")],
			["tasks/companies"] = [("101", 21, "Primary"), ("102", 22, "Primary")],
			["tasks/persons"] = [("101", 11, "Primary"), ("102", 12, "Primary")],
			["tasks/deals"] = [("101", 31, "Primary"), ("102", 32, "Primary")],
		};

		/// <summary>
		/// Builds one association type as JSON. Traced: "Primary" gives category System, typeId 1,
		/// label "Primary"; "Partner" gives Custom, 2, "Partner"; null gives Custom, 3 and a JSON
		/// null label. The typeIds order primary below custom labels below the unlabelled link,
		/// which the deal's client choice relies on.
		/// </summary>
		private static string Type(string? Label) => $$"""{"category":"{{(Label == "Primary" ? "System" : "Custom")}}","typeId":{{(Label == "Primary" ? 1 : Label is null ? 3 : 2)}},"label":{{(Label is null ? "null" : $"\"{Label}\"")}}}""";

		/// <summary>
		/// Never reads the request's method or host, only its path and, for batch reads, its body.
		/// </summary>
		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Path = Request.RequestUri!.AbsolutePath;
			// For a batch path such as one whose segments are crm, v4, associations, deals,
			// companies, batch, read, Parts[3] and Parts[4] give the Links key deals/companies.
			var Parts = Path.Split('/', StringSplitOptions.RemoveEmptyEntries);
			// Stays null for an unknown path, which turns into a 404 below.
			string? Results = null;
			// Batch reads are matched before the label and list cases, so a batch path is never
			// looked up in Lists.
			if (Path.EndsWith("/batch/read"))
			{
				// Collects the ids from the body's inputs[].id into a set; links whose From is not
				// in it are dropped.
				var Asked = JsonNode.Parse(await Request.Content!.ReadAsStringAsync(Token))!["inputs"]!.AsArray().Select(x => (string)x!["id"]!).ToHashSet();
				// A pair missing from Links yields an empty array, so the answer is 200 with no
				// results rather than 404. Each link becomes its own result with a single target,
				// so deal 31's links to companies 21 and 22 arrive as two results with the same
				// from id.
				Results = "[" + string.Join(",", Links.GetValueOrDefault($"{Parts[3]}/{Parts[4]}", []).Where(x => Asked.Contains(x.From)).Select(x =>
					$$"""{"from":{"id":"{{x.From}}"},"to":[{"toObjectId":{{x.To}},"associationTypes":[{{Type(x.Label)}}]}]}""")) + "]";
			}
			else if (Path.EndsWith("/labels"))
				Results = $"[{Type("Primary")},{Type("Partner")}]";
			else
				Results = Lists.GetValueOrDefault(Path);
			// Reached only for a list path not in Lists.
			if (Results is null)
				return new HttpResponseMessage(HttpStatusCode.NotFound);
			// Every successful answer wraps its array as {"results": [...]}, for lists, labels and
			// batch reads alike.
			return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent($$"""{"results":{{Results}}}""", Encoding.UTF8, "application/json") };
		}
	}

	[Fact]
	public async Task Extract_UsersContactsDealsAndActivities()
	{
		var Service = new Service();
		// The shard's host name does not matter to the handler, since the HttpClient sends every
		// request to Service, which looks only at the path.
		var Client = ApiClient.FromAccessToken(new Shard { Name = "test", HostName = "localhost" }, HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(Service)), "token-1");
		// The options set only the API client; EveryInclude wraps them before the run.
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [Client] },
		});

		// The log entries are collected but not asserted on.
		await EngineRun.RunAsync(Options, Store, new RunLog());

		using var Context = Store.Connect();
		// Reads a whole packet table, projects each row through Of and sorts with ordinal
		// comparison, so the expected lists are in byte order (uppercase before lowercase)
		// whatever order the store returns.
		async Task<List<string>> Rows<T>(Func<Frame<T>, string> Of) where T : Packet, new() => [.. (await Context.DbSet<T>().ToListAsync()).Select(Of).Order(StringComparer.Ordinal)];
		// Expected ids go through the same Frame.PrefixId as stored ids, so the assertions do not
		// depend on how prefixes are joined.
		static string Id(string Prefix, string Value) => Frame.PrefixId(Prefix, Value);

		// The root list reads as the users; the owners are users too.
		Assert.Equal([$"{Id("Owner", "7")} ann@firm.test Ann Lee", $"{Id("Owner", "8")} bob@firm.test Bob Ray", $"{Id("User", "1")} ann@firm.test", $"{Id("User", "2")} bob@firm.test"],
			await Rows<UserPacket>(x => $"{x.Id} {x.Final.Email} {x.Final.FirstName} {x.Final.LastName}".TrimEnd()));

		// A person without a last name or any address (the harmless mistake) is still a contact;
		// the lead status names each contact's category.
		Assert.Equal([$"{Id("Company", "21")} {ContactPacketKind.Company} Dow Inc", $"{Id("Company", "22")} {ContactPacketKind.Company} Poe LLC", $"{Id("Person", "11")} Person Cy Dow {Id("User", "1")}", $"{Id("Person", "12")} Person Eve "],
			await Rows<ContactPacket>(x => $"{x.Id} {x.Final.Kind} {x.Final.FullName}{(x.Final.Kind == ContactPacketKind.Person ? $" {x.Final.Created.By.Id}" : "")}"));
		// Only person 11 has an email property, so exactly one address is expected.
		Assert.Equal([$"{Id("Person", "11")} cy@dow.test"], await Rows<EmailAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.Value}"));
		// Person 11's twitterhandle becomes a social address on the X platform.
		Assert.Equal([$"{Id("Person", "11")} cydow {SocialAddressPacketPlatforms.X}"], await Rows<SocialAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.Alias} {x.Final.Platform}"));
		// A company's mobilephone is expected as a Mobile number and a person's phone as a Work
		// number.
		Assert.Equal([$"{Id("Company", "21")} 555-0200 {AddressPacketLocation.Mobile}", $"{Id("Person", "11")} 555-0100 {AddressPacketLocation.Work}"], await Rows<PhoneAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.PhoneNumber} {x.Final.Location}"));
		// Company 21's website and LinkedIn page both become web addresses under the company;
		// company 22 has neither.
		Assert.Equal([$"{Id("Company", "21")} dow.test", $"{Id("Company", "21")} linkedin.test/dow"], await Rows<WebAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.Value}"));
		// Only person 11 has an address, so one postal address with its city is expected.
		Assert.Equal([$"{Id("Person", "11")} Austin"], await Rows<PostalAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.City}"));
		// Only the hs_lead_status options become categories, with ids prefixed by the property
		// name and their labels as subjects; the dealtype options do not.
		Assert.Equal([$"{Id("hs_lead_status", "NEW")} New", $"{Id("hs_lead_status", "OPEN")} Open"], await Rows<ContactCategoryPacket>(x => $"{x.Id} {x.Final.Subject}"));
		// Each contact that has a lead status is linked to its category; person 12 and company 22
		// have none.
		Assert.Equal([$"{Id("Company", "21")} {Id("hs_lead_status", "OPEN")}", $"{Id("Person", "11")} {Id("hs_lead_status", "NEW")}"],
			await Rows<ContactCategoryParticipatingEntityPacket>(x => $"{x.Final.Participant.Id} {x.Final.ContactCategory.Id}"));
		// The company is the parent of the person it is linked with; the system's primary link is
		// employer and employee.
		Assert.Equal([$"{Id("Company", "21")} Employer {Id("Person", "11")} Employee", $"{Id("Company", "22")} Advisor {Id("Person", "12")} kindRight"],
			await Rows<ContactRelatedEntityPacket>(x => $"{x.Final.Parent.Id} {x.Final.Parent.Kind} {x.Final.Child.Id} {x.Final.Child.Kind}"));

		// Deal types are practice areas, pipeline stages matter stages; a deal is a matter whose
		// client is its primary company, else its company of the lowest link type.
		Assert.Equal([$"{Id("DealType", "existing")} {PacketStatus.Archived} Existing", $"{Id("DealType", "newbusiness")} {PacketStatus.Active} New Business"], await Rows<PracticeAreaPacket>(x => $"{x.Id} {x.Final.Status} {x.Final.Subject}"));
		// Stage s2 is archived in its pipeline and is expected as Archived; s1 is Active.
		Assert.Equal([$"{Id("DealStage", "s1")} {PacketStatus.Active}", $"{Id("DealStage", "s2")} {PacketStatus.Archived}"], await Rows<MatterStagePacket>(x => $"{x.Id} {x.Final.Status}"));
		// Only deal 31 has a closedate, and only it is expected Closed. Deal 32 has no primary
		// company link, only its Partner link to company 22, which still makes 22 its client.
		Assert.Equal([$"{Id("Deal", "31")} {PacketStatus.Closed} Lease {Id("Company", "21")} {Id("DealStage", "s1")} {Id("DealType", "newbusiness")}", $"{Id("Deal", "32")} {PacketStatus.Active} Renewal {Id("Company", "22")} {Id("DealStage", "s2")} {Id("DealType", "existing")}"],
			await Rows<MatterPacket>(x => $"{x.Id} {x.Final.Status} {x.Final.Subject} {x.Final.ClientContact.Id} {x.Final.MatterStage.Id} {x.Final.PracticeArea.Id}"));
		// An unlabelled default link takes part without a role.
		Assert.Equal([$"{Id("Deal", "31")} {Id("Company", "21")} Primary", $"{Id("Deal", "31")} {Id("Company", "22")} ", $"{Id("Deal", "31")} {Id("Owner", "7")} {CustomFieldDefinitionPacketNames.ResponsibleAttorney}", $"{Id("Deal", "31")} {Id("Person", "11")} Primary", $"{Id("Deal", "31")} {Id("Person", "12")} ",
			$"{Id("Deal", "32")} {Id("Company", "22")} Partner", $"{Id("Deal", "32")} {Id("Owner", "8")} {CustomFieldDefinitionPacketNames.ResponsibleAttorney}", $"{Id("Deal", "32")} {Id("Person", "12")} Buyer"],
			await Rows<MatterParticipatingEntityPacket>(x => $"{x.Final.Matter.Id} {x.Final.Participant.Id} {x.Final.Participant.Role}"));

		// Each note stands once under every record it is linked with.
		Assert.Equal([$"{Id("Company", "21")} Call back", $"{Id("Company", "22")} Sent papers", $"{Id("Deal", "31")} Call back", $"{Id("Deal", "32")} Sent papers", $"{Id("Person", "11")} Call back", $"{Id("Person", "12")} Sent papers"],
			await Rows<NotePacket>(x => $"{x.Final.Parent.Id} {x.Final.Description.Text.Trim()}"));

		// Calls, communications, e-mails, postal mail and tickets are communications; an outbound
		// call has its owner calling; an e-mail without participants (the harmless mistake) has no
		// addresses.
		Assert.Equal([$"{Id("Call", "51")} {CommunicationPacketKind.PhoneCall} Intro", $"{Id("Call", "52")} {CommunicationPacketKind.PhoneCall} Follow-up", $"{Id("Communication", "61")} ", $"{Id("Communication", "62")} ", $"{Id("Email", "71")} {CommunicationPacketKind.Email} Lease draft", $"{Id("Email", "72")} {CommunicationPacketKind.Email} Reminder",
			$"{Id("PostalMail", "91")} ", $"{Id("PostalMail", "92")} ", $"{Id("Ticket", "111")} ", $"{Id("Ticket", "112")} "],
			await Rows<CommunicationPacket>(x => $"{x.Id} {(x.Final.Subject.Length == 0 ? "" : $"{x.Final.Kind} {x.Final.Subject}")}"));
		// Call 51 is OUTBOUND, so owner 7 is From and person 11 To; call 52 has no direction and
		// the roles are reversed.
		Assert.Equal([$"{Id("Call", "51")} {Id("Owner", "7")} {CommunicationParticipatingPacketRole.From}", $"{Id("Call", "51")} {Id("Person", "11")} {CommunicationParticipatingPacketRole.To}", $"{Id("Call", "52")} {Id("Owner", "8")} {CommunicationParticipatingPacketRole.To}", $"{Id("Call", "52")} {Id("Person", "12")} {CommunicationParticipatingPacketRole.From}"],
			await Rows<CommunicationParticipatingEntityPacket>(x => $"{x.Final.Communication.Id} {x.Final.Participant.Id} {x.Final.Role}"));
		// Email 71's participants JSON gives one From and one To row; its sender repeats the from
		// address and adds no row. Email 72 has no participants JSON and gives none.
		Assert.Equal([$"{Id("Email", "71")} ann@firm.test Ann {CommunicationParticipatingPacketRole.From}", $"{Id("Email", "71")} cy@dow.test Cy Dow {CommunicationParticipatingPacketRole.To}"],
			await Rows<CommunicationParticipatingEmailAddressPacket>(x => $"{x.Final.Communication.Id} {x.Final.Participant.Email} {x.Final.Participant.Name} {x.Final.Role}"));
		// The links are read from deals to calls and emails, yet each row is keyed by the
		// communication with the deal as its related record.
		Assert.Equal([$"{Id("Call", "51")} {Id("Deal", "31")}", $"{Id("Call", "52")} {Id("Deal", "32")}", $"{Id("Email", "71")} {Id("Deal", "31")}", $"{Id("Email", "72")} {Id("Deal", "32")}"],
			await Rows<CommunicationRelatedEntityPacket>(x => $"{x.Final.Communication.Id} {x.Final.RelatedTo.Id}"));

		// Meetings are calendar entries with their owners, attendees and linked persons.
		Assert.Equal([$"{Id("Meeting", "81")} Kickoff 60", $"{Id("Meeting", "82")} Review 30"], await Rows<CalendarEntryPacket>(x => $"{x.Id} {x.Final.Subject} {(x.Final.Date.Till - x.Final.Date.From)?.TotalMinutes}"));
		// Meeting 81's owner 7 also appears among its attendee ids "7;8" but is expected only
		// once; person 11 comes from the meetings/persons links.
		Assert.Equal([$"{Id("Meeting", "81")} {Id("Owner", "7")}", $"{Id("Meeting", "81")} {Id("Owner", "8")}", $"{Id("Meeting", "81")} {Id("Person", "11")}", $"{Id("Meeting", "82")} {Id("Owner", "8")}", $"{Id("Meeting", "82")} {Id("Person", "12")}"],
			await Rows<CalendarEntryParticipatingEntityPacket>(x => $"{x.Final.CalendarEntry.Id} {x.Final.Participant.Id}"));

		// Tasks with their stage, priority, owner and linked records.
		Assert.Equal([$"{Id("Task", "101")} File lease {TaskEntryPacketStage.Completed} {TaskEntryPacketPriority.High}", $"{Id("Task", "102")} Call Eve {TaskEntryPacketStage.Incomplete} {TaskEntryPacketPriority.Normal}"], await Rows<TaskEntryPacket>(x => $"{x.Id} {x.Final.Subject} {x.Final.Stage} {x.Final.Priority}"));
		// Each task's hubspot_owner_id becomes its single assignee.
		Assert.Equal([$"{Id("Task", "101")} {Id("Owner", "7")}", $"{Id("Task", "102")} {Id("Owner", "8")}"], await Rows<TaskEntryAssignedToEntityPacket>(x => $"{x.Final.TaskEntry.Id} {x.Final.AssignedTo.Id}"));
		// Tasks are linked to companies, persons and deals through three separate pairs in Links,
		// so each task has three related rows.
		Assert.Equal([$"{Id("Task", "101")} {Id("Company", "21")}", $"{Id("Task", "101")} {Id("Deal", "31")}", $"{Id("Task", "101")} {Id("Person", "11")}", $"{Id("Task", "102")} {Id("Company", "22")}", $"{Id("Task", "102")} {Id("Deal", "32")}", $"{Id("Task", "102")} {Id("Person", "12")}"],
			await Rows<TaskEntryRelatedEntityPacket>(x => $"{x.Final.TaskEntry.Id} {x.Final.RelatedTo.Id}"));
	}
}
