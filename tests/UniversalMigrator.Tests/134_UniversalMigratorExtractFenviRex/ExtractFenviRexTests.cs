/*
 * Runs the extract job once against an in-process HTTP listener that returns canned JSON for each
 * listing path, then reads every packet kind back from the store and checks ids, links and derived
 * values. Each test instance creates three things: a store, a temporary folder for downloaded
 * document content, and the listener. Dispose releases them in that order. The test fills
 * Service.Listings before the run. OptionsAsync then signs a client in against the listener's
 * endpoint and turns every include on. Afterwards each packet table is projected from its Final
 * state to tuples and compared as ordered sequences.
 */
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using CYNOVIA.FenviRex;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.FenviRex;

namespace UniversalMigrator.Tests.Extract.FenviRex;

/// <summary>
/// The FenviRex extractor with every include on, against a local service on 127.0.0.1 that
/// answers like FenviRex: the given client signs in, then two of each kind that the job lists come
/// into the store.
/// </summary>
public sealed class ExtractFenviRexTests : IDisposable
{
	/// <summary>
	/// Holds every packet the engine writes; the assertions read it back through Connect, and it is
	/// disposed after the listener.
	/// </summary>
	private readonly TestStore Store = new();
	/// <summary>
	/// A fresh folder per test instance, passed to Include_DocumentContent; Dispose deletes it with
	/// everything inside.
	/// </summary>
	private readonly string Cache = Directory.CreateTempSubdirectory("extract-fenvirex-").FullName;
	private readonly Service Server = new();

	public void Dispose()
	{
		Server.Dispose();
		Store.Dispose();
		// Runs last, after the listener and store are closed, and deletes recursively so the
		// downloaded content files go with the folder.
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// Answers each listing by its path, whatever the search conditions, with one page and no next
	/// link; serves the content of each document file.
	/// </summary>
	private sealed class Service : IDisposable
	{
		private readonly HttpListener Listener = new();

		public Service()
		{
			// Binding to port 0 makes the OS choose a free loopback port; With starts the listener
			// and hands it back so its chosen port can be read.
			var Port = new TcpListener(IPAddress.Loopback, 0).With(x => x.Start());
			// HttpListener prefixes must end with a slash; this same string becomes the client's
			// endpoint, so every request path starts with /api/.
			Endpoint = $"http://127.0.0.1:{((IPEndPoint)Port.LocalEndpoint).Port}/api/";
			// The socket is stopped only to free the port number for HttpListener to take over.
			Port.Stop();
			Listener.Prefixes.Add(Endpoint);
			Listener.Start();
			// The loop task is discarded, so whatever ends it is never observed; it serves one
			// request at a time, in arrival order.
			_ = Task.Run(AnswerAsync);
		}

		public string Endpoint { get; }

		/// <summary>
		/// Keyed by the path after /api/, for example rest/users. The loop reads it from another
		/// thread without locking, so the test fills it completely before the run starts.
		/// </summary>
		public Dictionary<string, string> Listings { get; } = [];

		private async Task AnswerAsync()
		{
			while (Listener.IsListening)
			{
				var Context = await Listener.GetContextAsync();
				// Cuts the /api/ prefix, so /api/rest/users becomes rest/users; AbsolutePath
				// excludes the query string, which is why search conditions never change the
				// answer.
				var Path = Context.Request.Url!.AbsolutePath["/api/".Length..];
				// A file path echoes its key after the 11-character rest/files/ prefix, so
				// rest/files/abc answers hello abc, which the version assertions expect; an
				// unlisted path gets an empty JSON object instead of an error status.
				var Body = Path.StartsWith("rest/files/") ? $"hello {Path[11..]}" : Listings.GetValueOrDefault(Path) ?? "{}";
				await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Body));
				// Closing sends the body with the default 200 status and no content type.
				Context.Response.Close();
			}
		}

		/// <summary>
		/// Closing makes IsListening false, which is the only condition the answer loop checks.
		/// </summary>
		public void Dispose() => Listener.Close();
	}

	/// <summary>
	/// A contact record: the service sends every field, so the ones not given are sent blank.
	/// </summary>
	private static string Contact(params (string Name, string Value)[] Values) =>
		"{" + string.Join(",", typeof(ContactJson).GetProperties()
			.Where(x => x.GetCustomAttribute<RequiredMemberAttribute>() is not null)
			.Select(x => (Name: x.Name.ToLowerInvariant(), Value: ""))
			.Where(x => Values.All(y => y.Name != x.Name))
			.Concat(Values)
			.Select(x => $"\"{x.Name}\":\"{x.Value}\"")) + "}";

	/// <summary>
	/// Must run after the listener exists, since the client's endpoint is taken from it.
	/// </summary>
	private async Task<Module.MigrationEngineOptions> OptionsAsync()
	{
		// The token points the client at the listener, so every listing and file request the run
		// makes lands in Service; Client! assumes sign-in returned a client.
		var Client = await ApiClient.FromTokenAsync(new Application(), new ApiClientToken { Api_Endpoint = Server.Endpoint, OrgKey = "firm", Access_Token = "token-1" }, false);
		// EveryInclude takes these settings and switches on the remaining includes; the two
		// detection rules decide which contact becomes each matter's client in the matter
		// assertion.
		return EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [Client!] },
			Include_DocumentContent = new() { Enabled = true, Value = Cache },
			Detect_MatterClient_When_OnlyOneContactIsLinked = new() { Enabled = true },
			Detect_MatterClient_When_ContactHasRole = new() { Enabled = true },
		});
	}

	/// <summary>
	/// A single run covers all listings, so each assertion checks both that a kind was read and how
	/// it links to kinds from other paths.
	/// </summary>
	[Fact]
	public async Task Extract_EveryKindThatTheServiceLists()
	{
		// Users are read to tell a user participant (50, 51) from a contact; the job writes no user
		// records of its own (no agent serves Include_User or Include_UserCategoryParticipatingUser).
		Server.Listings["rest/users"] = """{"users":[{"id":"5","emailAddress":"ann@firm.example","isCurrent":"T","isActive":"T","hasAuthority":"T","links":{"participant":"50"}},{"id":"6","emailAddress":"cy@firm.example","isCurrent":"F","isActive":"T","hasAuthority":"F","links":{"participant":"51"}}]}""";
		// Contact fills every required ContactJson member, blank unless given; participant 10 also
		// carries a gender, which later appears as a value of the built-in gender field.
		Server.Listings["rest/participants"] = $$"""{"participants":[{{Contact(("id", "10"), ("isCompany", "F"), ("firstName", "Ann"), ("lastName", "Lee"), ("gender", "Female"))}},{{Contact(("id", "11"), ("isCompany", "F"), ("firstName", "Bob"), ("lastName", "Ray"))}}]}""";
		// Type 150's display name Client is what the client rule matches for R1 and R4; 151
		// supplies the Lawyer role.
		Server.Listings["rest/participanttypes"] = """{"participanttypes":[{"id":"150","name":"client","displayName":"Client","description":"","isBaseParticipantType":"F","companyFlag":"F","taxNumberAlias":null},{"id":"151","name":"lawyer","displayName":"Lawyer","description":"","isBaseParticipantType":"F","companyFlag":"F","taxNumberAlias":null}]}""";
		Server.Listings["rest/roles"] = """{"roles":[{"id":"190","name":"Admin","description":"All","menusActionDetails":null,"menusMain":null},{"id":"191","name":"Clerk","description":"Some","menusActionDetails":null,"menusMain":null}]}""";
		// Both fields belong to type 150; 201 is a dropdown whose choices arrive from the next
		// listing.
		Server.Listings["rest/participanttypedatafields"] = """{"participanttypedatafields":[{"id":"200","name":"dob","label":"Born","dataType":"date","formOrder":1,"links":{"participantType":"150"}},{"id":"201","name":"tier","label":"Tier","dataType":"dropdown","formOrder":2,"links":{"participantType":"150"}}]}""";
		Server.Listings["rest/participantdatafielddropdownchoices"] = """{"participantdatafielddropdownchoices":[{"id":"Q1","name":"gold","value":"Gold","listOrder":1,"isDefault":"T","links":{"participantDataField":"201"}},{"id":"Q2","name":"silver","value":"Silver","listOrder":2,"isDefault":"F","links":{"participantDataField":"201"}}]}""";
		// W2 stores a choice id, Q1, rather than the choice text; the extract writes it as
		// 201::Q1.
		Server.Listings["rest/participantdatafieldvalues"] = """{"participantdatafieldvalues":[{"id":"W1","stringValue":"1990-05-01","links":{"participant":"10","participantTypeDataField":"200"}},{"id":"W2","stringValue":"Q1","links":{"participant":"11","participantTypeDataField":"201"}}]}""";
		Server.Listings["rest/contactrelationships"] = """{"contactrelationships":[{"id":"CR1","relationship":"Spouse","links":{"fromContact":"10","toContact":"11"}},{"id":"CR2","relationship":"Employer","links":{"fromContact":"11","toContact":"10"}}]}""";
		Server.Listings["rest/contactnotes"] = """{"contactnotes":[{"id":"70","text":"Met Ann","links":{"participant":"10"}},{"id":"71","text":"Met Bob","links":{"participant":"11"}}]}""";
		// Folder 161 names 160 as its parent, so its path becomes Letters then Sent.
		Server.Listings["rest/contactfolders"] = """{"contactfolders":[{"id":"160","name":"Letters","links":{"participant":"10"}},{"id":"161","name":"Sent","links":{"participant":"10","parentFolder":"160"}}]}""";
		// One extension has a leading dot and one does not; both are stored without it, so .txt
		// becomes txt.
		Server.Listings["rest/contactdocuments"] = """{"contactdocuments":[{"id":"170","name":"Intro","fileName":"Intro.txt","extension":".txt","fileSize":9,"file":"cda","isDeleted":"F","links":{"participant":"10","folder":"161"}},{"id":"171","name":"Id","fileName":"Id.png","extension":"png","fileSize":9,"file":"cdb","isDeleted":"F","links":{"participant":"11"}}]}""";
		Server.Listings["rest/actiontypes"] = """{"actiontypes":[{"id":"180","name":"Family","allowCloseWithOpenInvoice":false,"allowInlineCustomizing":false,"canCreate":true},{"id":"181","name":"Estate","allowCloseWithOpenInvoice":false,"allowInlineCustomizing":false,"canCreate":true}]}""";
		Server.Listings["rest/steps"] = """{"steps":[{"id":"S1","stepName":"Intake","links":{"actionType":"180"}},{"id":"S2","stepName":"Trial","links":{"actionType":"180"}}]}""";
		// Action 21 has a closed status and no step or type links, so it becomes an archived
		// matter with empty stage and practice area.
		Server.Listings["rest/actions"] = """{"actions":[{"id":"20","name":"Lee v. Ray","reference":"M-20","status":"active","isDeleted":"F","links":{"step":"S1","actionType":"180"}},{"id":"21","name":"Old","reference":"M-21","status":"closed","isDeleted":"F"}]}""";
		// Participant 50 is a user's participant, so R2 is stored as a user. Action 21 has two
		// contacts, and only R4 carries type 150.
		Server.Listings["rest/actionparticipants"] = """{"actionparticipants":[{"id":"R1","links":{"action":"20","participant":"10","participantType":"150"}},{"id":"R2","links":{"action":"20","participant":"50","participantType":"151"}},{"id":"R3","links":{"action":"21","participant":"10","participantType":"151"}},{"id":"R4","links":{"action":"21","participant":"11","participantType":"150"}}]}""";
		Server.Listings["rest/filenotes"] = """{"filenotes":[{"id":"72","text":"Filed","links":{"action":"20"}},{"id":"73","text":"Closed file","links":{"action":"21"}}]}""";
		Server.Listings["rest/rates"] = """{"rates":[{"id":"240","name":"Partner","amount":300,"decimalPlacesDisplayed":2,"links":{"unit":"1"}},{"id":"241","name":"Junior","amount":100,"decimalPlacesDisplayed":2,"links":{"unit":"1"}}]}""";
		// Entry 30's billing behavior marks it no charge, so its total becomes 0 while its hour
		// stays; entry 31 keeps its 400.
		Server.Listings["rest/timeentries"] = """{"timeentries":[{"id":"30","description":"Call","billableHours":1,"billableAmount":200,"billingBehavior":"No charge","isBillable":"T","links":{"action":"20"}},{"id":"31","description":"Draft","billableHours":2,"billableAmount":400,"billingBehavior":"bill","isBillable":"T","links":{"action":"20"}}]}""";
		// An expense total is quantity times unit price: 4 × 12.5 = 50 and 10 × 0.25 = 2.5.
		Server.Listings["rest/disbursements"] = """{"disbursements":[{"id":"120","description":"Courier","date":"2024-03-02T00:00:00Z","quantity":4,"unitPrice":12.5,"links":{"action":"20","enteredByParticipant":"50"}},{"id":"121","description":"Copies","date":"2024-03-03T00:00:00Z","quantity":10,"unitPrice":0.25,"links":{"action":"21","enteredByParticipant":"51"}}]}""";
		// Here the action link is an array. Invoice totals come out as due plus paid, 100 + 50 =
		// 150 and 0 + 80 = 80, with the due amount as outstanding.
		Server.Listings["rest/bills"] = """{"bills":[{"id":"110","ourReference":"INV-1","status":"open","totalDue":100,"totalPaid":50,"links":{"action":["20"]}},{"id":"111","ourReference":"INV-2","status":"closed","totalDue":0,"totalPaid":80,"links":{"action":["21"]}}]}""";
		// Appointment 81 has no action link, so only 80 gets a related matter.
		Server.Listings["rest/calendarappointments"] = """{"calendarappointments":[{"id":"80","title":"Hearing","links":{"action":"20"}},{"id":"81","title":"Lunch"}]}""";
		// Attendee 90 points at user participant 51 and 91 at contact 10; 92 has no participant
		// and is kept by its email address.
		Server.Listings["rest/calendarappointmentattendees"] = """{"calendarappointmentattendees":[{"id":"90","links":{"appointment":"80","participant":"51"}},{"id":"91","links":{"appointment":"80","participant":"10"}},{"id":"92","emailAddress":"dee@else.example","displayName":"Dee","links":{"appointment":"81"}}]}""";
		// Complete maps to the complete stage and In Progress to incomplete; task 101 has no
		// matter and is assigned to a contact.
		Server.Listings["rest/tasks"] = """{"tasks":[{"id":"100","name":"File motion","status":"Complete","priority":"high","links":{"action":"20","assignee":"50"}},{"id":"101","name":"Call Ann","status":"In Progress","priority":"low","links":{"assignee":"10"}}]}""";
		Server.Listings["rest/datacollections"] = """{"datacollections":[{"id":"130","name":"claim","label":"Claim"},{"id":"131","name":"vehicle","label":"Vehicle"}]}""";
		Server.Listings["rest/datacollectionfields"] = """{"datacollectionfields":[{"id":"F1","name":"accident","label":"Accident date","dataType":"date","links":{"dataCollection":"130"}},{"id":"F2","name":"kind","label":"Kind","dataType":"dropdown","links":{"dataCollection":"131"}}]}""";
		Server.Listings["rest/datacollectionfielddropdownchoices"] = """{"datacollectionfielddropdownchoices":[{"id":"P1","name":"car","value":"Car","listOrder":1,"links":{"dataField":"F2"}},{"id":"P2","name":"truck","value":"Truck","listOrder":2,"links":{"dataField":"F2"}}]}""";
		Server.Listings["rest/datacollectionrecords"] = """{"datacollectionrecords":[{"id":"140","links":{"action":"20","dataCollection":"130"}},{"id":"141","links":{"action":"21","dataCollection":"131"}}]}""";
		// V1's field F1 is a date, so its value is stored prefixed with F1 and a bar; V2 is kept
		// as sent.
		Server.Listings["rest/datacollectionrecordvalues"] = """{"datacollectionrecordvalues":[{"id":"V1","stringValue":"2024-01-02","links":{"dataCollectionRecord":"140","dataCollection":"130","dataCollectionField":"F1"}},{"id":"V2","stringValue":"Car","links":{"dataCollectionRecord":"141","dataCollection":"131","dataCollectionField":"F2"}}]}""";
		// The first sender carries a display name before the angle-bracketed address; only the
		// bare address reaches the participant packets.
		Server.Listings["rest/emails"] = """{"emails":[{"id":"210","status":"sent","subject":"Offer","bodyText":"See offer","from":"Ann Lee <ann@firm.example>","to":"bob@else.example"},{"id":"211","status":"draft","subject":"Reply","bodyText":"Agreed","from":"bob@else.example","to":"ann@firm.example"}]}""";
		Server.Listings["rest/emailassociations"] = """{"emailassociations":[{"id":"220","links":{"action":"20","email":"210"}},{"id":"221","links":{"action":"21","email":"211"}}]}""";
		Server.Listings["rest/emailattachments"] = """{"emailattachments":[{"id":"230","file":"ea","links":{"email":"210"}},{"id":"231","file":"eb","links":{"email":"211"}}]}""";
		Server.Listings["rest/sms"] = """{"sms":[{"id":"60","text":"On my way","links":{"participant":"10","action":"20"}},{"id":"61","text":"Call back","links":{"participant":"10"}}]}""";
		Server.Listings["rest/actionfolders"] = """{"actionfolders":[{"id":"41","name":"Pleadings","links":{"action":"20"}},{"id":"43","name":"Drafts","links":{"action":"21"}}]}""";
		// Document 40 sits in folder 41; document 42 has no folder and lands at the root path.
		Server.Listings["rest/actiondocuments"] = """{"actiondocuments":[{"id":"40","name":"Lease","fileName":"Lease.pdf","extension":"pdf","fileSize":9,"file":"abc","isDeleted":"F","links":{"action":"20","folder":"41"}},{"id":"42","name":"Will","fileName":"Will.doc","extension":"doc","fileSize":9,"file":"abd","isDeleted":"F","links":{"action":"21"}}]}""";

		// A fresh RunLog is passed and never inspected; the packets are read only after this await
		// completes.
		await EngineRun.RunAsync(await OptionsAsync(), Store, new RunLog());

		// One context serves every query below and is disposed when the test ends.
		using var Context = Store.Connect();
		// Loads all packets of type T and keeps only their Final state; each assertion sets its
		// own order, since row order is not relied on.
		async Task<List<T>> Rows<T>() where T : Packet, new() => (await Context.DbSet<T>().ToListAsync()).Select(x => x.Final).ToList();
		// Table names double as the Type carried by packet references, which is how contact, user
		// and matter links are told apart below.
		string Contacts = MigrationDbContextTables.ContactPacket, Matters = MigrationDbContextTables.MatterPacket, Users = MigrationDbContextTables.UserPacket;
		// Both participants are persons because isCompany is F, and each full name joins the first
		// and last names.
		Assert.Equal([("10", ContactPacketKind.Person, "Ann Lee"), ("11", ContactPacketKind.Person, "Bob Ray")], (await Rows<ContactPacket>()).OrderBy(x => x.Id).Select(x => (x.Id, x.Kind, x.FullName)));
		// A contact's value points at the built-in definition of its field.
		var Gender = Assert.Single(await Context.DbSet<CustomFieldValuePacket>().Where(x => x.Final.Value == "Female").ToListAsync());
		// Follows the value's definition reference to the definition row, checked to be unique.
		var Definition = Assert.Single(await Context.DbSet<CustomFieldDefinitionPacket>().Where(x => x.Id == Gender.Final.CustomFieldDefinition.Id).ToListAsync());
		Assert.Equal(CustomFieldDefinitionPacketNames.Gender, Definition.Final.Subject);
		// Contact fields defined per relationship type, besides the built-in ones: a drop-down value
		// is prefixed with its field.
		Assert.Equal([("200", CustomFieldDefinitionPacketKind.Date, "Born"), ("201", MigrationDbContextTables.CustomFieldPresetPacket, "Tier")], (await Rows<CustomFieldDefinitionPacket>()).Where(x => x.Parent.Type == Contacts && x.Id.Contains(',') == false).OrderBy(x => x.Id).Select(x => (x.Id, x.Kind, x.Subject)));
		// Each field is linked to its relationship type as its category, and both 200 and 201
		// belong to 150.
		Assert.Equal([("200", "150"), ("201", "150")], (await Rows<CustomFieldCategoryParticipatingEntityPacket>()).OrderBy(x => x.Id).Select(x => (x.Participant.Id, x.CustomFieldCategory.Id)));
		// Filtering on W drops the gender value. W2's choice Q1 is written as 201::Q1, its field
		// id and a double colon in front, while W1's date is kept as sent.
		Assert.Equal([("W1", "1990-05-01", "10"), ("W2", "201::Q1", "11")], (await Rows<CustomFieldValuePacket>()).Where(x => x.Id.StartsWith('W')).OrderBy(x => x.Id).Select(x => (x.Id, x.Value, x.Parent.Id)));
		Assert.Equal([("190", "Admin"), ("191", "Clerk")], (await Rows<UserCategoryPacket>()).OrderBy(x => x.Id).Select(x => (x.Id, x.Subject)));
		// Relationship types are contact field categories and the roles of matter participants;
		// contacts relate to contacts.
		Assert.Equal([("150", "Client"), ("151", "Lawyer")], (await Rows<CustomFieldCategoryPacket>()).OrderBy(x => x.Id).Select(x => (x.Id, x.Subject)));
		// Each relationship runs from fromContact as parent to toContact as child, with the
		// relationship name as the child's role.
		Assert.Equal([("CR1", "10", "11", "Spouse"), ("CR2", "11", "10", "Employer")], (await Rows<ContactRelatedEntityPacket>()).OrderBy(x => x.Id).Select(x => (x.Id, x.Parent.Id, x.Child.Id, x.Child.Role)));
		// Participant 50 is found through the user listing, so R2 is typed as a user; every role
		// is the relationship type's display name.
		Assert.Equal([("R1", "20", Contacts, "10", "Client"), ("R2", "20", Users, "50", "Lawyer"), ("R3", "21", Contacts, "10", "Lawyer"), ("R4", "21", Contacts, "11", "Client")], (await Rows<MatterParticipatingEntityPacket>()).OrderBy(x => x.Id).Select(x => (x.Id, x.Matter.Id, x.Participant.Type, x.Participant.Id, x.Participant.Role)));
		// A closed matter is archived; the only contact (not user) linked to a matter is its client,
		// and of two contacts the one whose role is "Client" by the default role rules, which ignore case.
		Assert.Equal([("20", PacketStatus.Active, "10", "S1", "180"), ("21", PacketStatus.Archived, "11", "", "")], (await Rows<MatterPacket>()).OrderBy(x => x.Id).Select(x => (x.Id, x.Status, x.ClientContact.Id ?? "", x.MatterStage.Id ?? "", x.PracticeArea.Id ?? "")));
		Assert.Equal([("180", "Family"), ("181", "Estate")], (await Rows<PracticeAreaPacket>()).OrderBy(x => x.Id).Select(x => (x.Id, x.Subject)));
		Assert.Equal([("S1", "Intake", "180"), ("S2", "Trial", "180")], (await Rows<MatterStagePacket>()).OrderBy(x => x.Id).Select(x => (x.Id, x.Subject, x.ParentPracticeArea.Id)));
		// Compared as whole tuples sorted, so contact and matter notes can arrive in any order.
		Assert.Equal([(Contacts, "10", "Met Ann"), (Contacts, "11", "Met Bob"), (Matters, "20", "Filed"), (Matters, "21", "Closed file")], (await Rows<NotePacket>()).Select(x => (x.Parent.Type, x.Parent.Id, x.Description.Text)).Order());
		// A no-charge entry keeps its hours but bills nothing; an expense is its unit price times its quantity.
		Assert.Equal([("30", TimeSpan.FromHours(1), 0m), ("31", TimeSpan.FromHours(2), 400m)], (await Rows<TimeActivityPacket>()).OrderBy(x => x.Id).Select(x => (x.Id, x.Duration, x.Total.Override)));
		Assert.Equal([("240", "Partner"), ("241", "Junior")], (await Rows<RateClassPacket>()).OrderBy(x => x.Id).Select(x => (x.Id, x.Subject)));
		// Each expense's parent is the matter named by its action link.
		Assert.Equal([("120", "20", 50m), ("121", "21", 2.5m)], (await Rows<ExpenseActivityPacket>()).OrderBy(x => x.Id).Select(x => (x.Id, x.Parent.Id, x.Total.Override)));
		Assert.Equal([("110", "INV-1", 150m, 100m), ("111", "INV-2", 80m, 0m)], (await Rows<ArInvoicePacket>()).OrderBy(x => x.Id).Select(x => (x.Id, x.ReferenceCode, x.Total.Override, x.Outstanding.Override)));
		// The invoice-to-matter link is taken from the first entry of the action array.
		Assert.Equal([("110", "20"), ("111", "21")], (await Rows<ArInvoiceRelatedEntityPacket>()).Select(x => (x.ArInvoice.Id, x.RelatedTo.Id)).Order());
		// Calendar entries: the one without a matter link has no related matter; an attendee is a user,
		// a contact or, without a participant, an email address.
		Assert.Equal([("80", "Hearing"), ("81", "Lunch")], (await Rows<CalendarEntryPacket>()).OrderBy(x => x.Id).Select(x => (x.Id, x.Subject)));
		// Only appointment 80 has an action link, so 81 yields no row here.
		Assert.Equal([("80", "20")], (await Rows<CalendarEntryRelatedEntityPacket>()).Select(x => (x.CalendarEntry.Id, x.RelatedTo.Id)));
		// Attendee 90 resolves to a user through participant 51, and 91 stays a contact.
		Assert.Equal([("90", "80", Users, "51"), ("91", "80", Contacts, "10")], (await Rows<CalendarEntryParticipatingEntityPacket>()).OrderBy(x => x.Id).Select(x => (x.Id, x.CalendarEntry.Id, x.Participant.Type, x.Participant.Id)));
		Assert.Equal([("92", "81", "dee@else.example")], (await Rows<CalendarEntryParticipatingEmailAddressPacket>()).Select(x => (x.Id, x.CalendarEntry.Id, x.Participant.Email)));
		Assert.Equal([("100", TaskEntryPacketStage.Complete, TaskEntryPacketPriority.High), ("101", TaskEntryPacketStage.Incomplete, TaskEntryPacketPriority.Low)], (await Rows<TaskEntryPacket>()).OrderBy(x => x.Id).Select(x => (x.Id, x.Stage, x.Priority)));
		// Task 101 has no action link, so only task 100 relates to a matter.
		Assert.Equal([("100", "20")], (await Rows<TaskEntryRelatedEntityPacket>()).Select(x => (x.TaskEntry.Id, x.RelatedTo.Id)));
		// Assignee 50 is a user's participant, while 10 is a plain contact.
		Assert.Equal([("100", Users, "50"), ("101", Contacts, "10")], (await Rows<TaskEntryAssignedToEntityPacket>()).OrderBy(x => x.Id).Select(x => (x.TaskEntry.Id, x.AssignedTo.Type, x.AssignedTo.Id)));
		// Custom objects: a definition's fields and their choices (with the contact fields' choices),
		// records under their matter, and a date value prefixed with its field.
		Assert.Equal([("130", "Claim"), ("131", "Vehicle")], (await Rows<CustomObjectDefinitionPacket>()).OrderBy(x => x.Id).Select(x => (x.Id, x.Subject)));
		// Ids starting with F select the custom object fields, where F2 is a dropdown like contact
		// field 201.
		Assert.Equal([("F1", CustomFieldDefinitionPacketKind.Date, "130"), ("F2", MigrationDbContextTables.CustomFieldPresetPacket, "131")], (await Rows<CustomFieldDefinitionPacket>()).Where(x => x.Id.StartsWith('F')).OrderBy(x => x.Id).Select(x => (x.Id, x.Kind, x.Parent.Type)));
		// Choices from both sources share one table: the P choices hang under F2 and the Q choices
		// under contact field 201.
		Assert.Equal([("P1", "Car", "F2"), ("P2", "Truck", "F2"), ("Q1", "Gold", "201"), ("Q2", "Silver", "201")], (await Rows<CustomFieldPresetPacket>()).OrderBy(x => x.Id).Select(x => (x.Id, x.Subject, x.CustomFieldDefinition.Id)));
		// Each record points at the definition named by its dataCollection link.
		Assert.Equal([("140", "130"), ("141", "131")], (await Rows<CustomObjectInstancePacket>()).OrderBy(x => x.Id).Select(x => (x.Id, x.CustomObjectDefinition.Id)));
		Assert.Equal([("140", "20"), ("141", "21")], (await Rows<CustomObjectInstanceRelatedEntityPacket>()).Select(x => (x.CustomObjectInstance.Id, x.RelatedTo.Id)).Order());
		// Filtering on V leaves only custom object values, each parented by its record: V1
		// prefixed as F1|, V2 kept as Car.
		Assert.Equal([("V1", "F1|2024-01-02", "140", "130"), ("V2", "Car", "141", "131")], (await Rows<CustomFieldValuePacket>()).Where(x => x.Id.StartsWith('V')).OrderBy(x => x.Id).Select(x => (x.Id, x.Value, x.Parent.Id, x.Parent.Type)));
		// Each document sits in its folder, if any, under its matter or contact; its latest version
		// holds the content. Contact folders and documents carry a prefix.
		string Folder(params string[] Names) => FolderNames.JoinFolderName(Names);
		// Contact folder and file ids are built by Frame.AggregateId from a type name and the
		// source id, the same way the extract names them.
		string ContactFolder(string Id) => Frame.AggregateId(nameof(Module.Agents.KnownIds.ContactDocumentFolder), Id);
		string ContactFile(string Id) => Frame.AggregateId(nameof(ContactDocumentFileJson), Id);
		// Folder paths are joined along the parent chain, so 161 under 160 reads Letters then
		// Sent.
		Assert.Equal([("41", Folder("Pleadings"), "20"), ("43", Folder("Drafts"), "21"), (ContactFolder("160"), Folder("Letters"), "10"), (ContactFolder("161"), Folder("Letters", "Sent"), "10")], (await Rows<DocumentFolderPacket>()).OrderBy(x => x.Id).Select(x => (x.Id, x.Folder.RelativePath, x.Parent.Id)));
		var Files = (await Rows<DocumentFilePacket>()).OrderBy(x => x.Id).Select(x => (x.Id, x.File.Name, x.File.Extension, x.Folder.RelativePath, x.Parent.Type, x.Parent.Id));
		// A document without a folder reports the root path, and the leading dot of .txt is gone.
		Assert.Equal([("40", "Lease", "pdf", Folder("Pleadings"), Matters, "20"), ("42", "Will", "doc", "/", Matters, "21"), (ContactFile("170"), "Intro", "txt", Folder("Letters", "Sent"), Contacts, "10"), (ContactFile("171"), "Id", "png", "/", Contacts, "11")], Files);
		// Reads each version's content back from disk; the listener served hello followed by the
		// file key.
		var Versions = (await Rows<DocumentFileVersionPacket>()).OrderBy(x => x.DocumentFile.Id).Select(x => (x.DocumentFile.Id, System.IO.File.ReadAllText(x.Content.FromPath)));
		Assert.Equal([("40", "hello abc"), ("42", "hello abd"), (ContactFile("170"), "hello cda"), (ContactFile("171"), "hello cdb")], Versions);
		// An email (a draft is archived) with its addresses and its matter; a text message with its
		// contact and matter, where one without a matter link (the harmless mistake) gets its
		// contact alone. Email attachments are fetched but stored by no record.
		string Sms(string Id) => Frame.AggregateId(nameof(TextMessageJson), Id);
		// Draft 211 is archived and sent 210 stays active; text messages are always active here.
		Assert.Equal([("210", PacketStatus.Active, "See offer"), ("211", PacketStatus.Archived, "Agreed"), (Sms("60"), PacketStatus.Active, "On my way"), (Sms("61"), PacketStatus.Active, "Call back")], (await Rows<CommunicationPacket>()).OrderBy(x => x.Id).Select(x => (x.Id, x.Status, x.Body.Text)));
		// Each email gives one From and one To address, and the sort puts From before To within a
		// message.
		Assert.Equal([("210", CommunicationParticipatingPacketRole.From, "ann@firm.example"), ("210", CommunicationParticipatingPacketRole.To, "bob@else.example"), ("211", CommunicationParticipatingPacketRole.From, "bob@else.example"), ("211", CommunicationParticipatingPacketRole.To, "ann@firm.example")],
			(await Rows<CommunicationParticipatingEmailAddressPacket>()).Select(x => (x.Communication.Id, x.Role, x.Participant.Email)).OrderBy(x => x.Item1).ThenBy(x => x.Item2 == CommunicationParticipatingPacketRole.To));
		// Message 60 relates to both its contact and its matter, so it appears twice; whole-tuple
		// sorting keeps the comparison independent of write order.
		Assert.Equal([("210", Matters, "20"), ("211", Matters, "21"), (Sms("60"), Contacts, "10"), (Sms("60"), Matters, "20"), (Sms("61"), Contacts, "10")],
			(await Rows<CommunicationRelatedEntityPacket>()).Select(x => (x.Communication.Id, x.RelatedTo.Type, x.RelatedTo.Id)).Order());
	}
}
