/*
 * Runs the Dynamics extraction end to end against a fake HTTP handler and checks the packets it
 * leaves in a test store. The nested handler maps each request's unescaped path to a canned JSON
 * body, and the test client wraps it with a session token. The Options property switches every
 * include on, with that client and a temporary content cache folder. The one test runs the engine
 * once, then opens the store and compares a series of packet tables with expected tuples. The
 * store and the cache folder are created for each test instance and removed in Dispose.
 */
using System.Net;
using System.Net.Http;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.Dynamics.Agents;
using UniversalMigrator.Connectivity.Dynamics;
using UniversalMigrator.Connectivity.DynamicsBase;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Extract.Dynamics;

namespace UniversalMigrator.Tests.Extract.Dynamics;

/// <summary>
/// The Dynamics extractor against an in-memory service that answers like the Web API: the signed-in
/// user, then the users, teams, roles, accounts, contacts with the contact table's choice lists,
/// e-mails, appointments, phone calls and tasks with their parties, and the e-mails' attachments,
/// are extracted through the engine's own phases into the store.
/// </summary>
public sealed class ExtractDynamicsTests : IDisposable
{
	/// <summary>
	/// A fresh store for each test class instance; xUnit builds a new instance for every test, so
	/// runs share no data.
	/// </summary>
	private readonly TestStore Store = new();
	/// <summary>
	/// The full path is kept both to hand to the engine as the document content cache path in
	/// Options and for Dispose to delete.
	/// </summary>
	private readonly string Cache = Directory.CreateTempSubdirectory("dynamics-cache-").FullName;

	/// <summary>
	/// Releases the store before removing the cache folder.
	/// </summary>
	public void Dispose()
	{
		Store.Dispose();
		// The true flag also removes any files the run wrote there; without it Directory.Delete
		// throws on a folder that is not empty.
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// SendAsync keys on the request path alone, so this host name never changes which answer a
	/// request gets.
	/// </summary>
	private static readonly Shard TestShard = new() { Name = "Test", HostName = "org.crm.test" };

	/// <summary>
	/// Answers a table's rows by its name (one page); the signed-in user's id and row, and the
	/// attachments' rows with their content (in base 64), by their addresses; every other
	/// request (metadata) with no rows.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		/// <summary>
		/// Keyed by the unescaped absolute path, which excludes the query string, so whatever OData
		/// query options the client adds don't affect the match; a row lookup such as
		/// systemuser('U1') must match its key exactly.
		/// </summary>
		private static readonly Dictionary<string, string> Rows = new()
		{
			["/Data/WhoAmI"] = """{"UserId":"U1"}""",
			["/Data/Tables/systemuser('U1')"] = """{"SystemUserId":"U1","firstname":"Ann","lastname":"Lee","internalemailaddress":"ann@lee.test","organizationid":"O1"}""",
			["/Data/Tables/systemuser"] = """{"value":[{"SystemUserId":"U1","firstname":"Ann","lastname":"Lee","internalemailaddress":"ann@lee.test"},{"SystemUserId":"U2","firstname":"Bob","lastname":"Ray","internalemailaddress":"bob@ray.test"}]}""",
			["/Data/Tables/team"] = """{"value":[{"teamid":"T1","name":"Sales"},{"teamid":"T2","name":"Legal"}]}""",
			["/Data/Tables/teammembership"] = """{"value":[{"teammembershipid":"M1","systemuserid":"U1","teamid":"T1"},{"teammembershipid":"M2","systemuserid":"U2","teamid":"T2"}]}""",
			["/Data/Tables/role"] = """{"value":[{"roleid":"R1","name":"Admin"},{"roleid":"R2","name":"Clerk"}]}""",
			["/Data/Tables/siteroleassignment"] = """{"value":[{"systemuserroleid":"S1","systemuserid":"U1","roleid":"R1"},{"systemuserroleid":"S2","systemuserid":"U2","roleid":"R2"}]}""",
			["/Data/Tables/account"] = """{"value":[{"accountid":"A1","name":"Dow Inc","emailaddress1":"info@dow.test","_primarycontactid_value":"C1","_primarycontactid_value@Microsoft.Dynamics.CRM.lookuplogicalname":"contact"},{"accountid":"A2","name":"Poe LLC","telephone1":"555-0200"}]}""",
			["/Data/Tables/contact"] = """
				{"value":[
				 {"contactid":"C1","firstname":"Cy","lastname":"Dow","fullname":"Cy Dow","emailaddress1":"cy@dow.test","mobilephone":"555-0101","address1_line1":"1 Main St","address1_city":"Austin","description":"Prefers mail","gendercode":1,"familystatuscode":2,"jobtitle":"CEO","_parentcustomerid_value":"A1","_parentcustomerid_value@Microsoft.Dynamics.CRM.lookuplogicalname":"account"},
				 {"contactid":"C2","firstname":"Eve","lastname":"Poe","fullname":"Eve Poe","emailaddress1":"eve@poe.test","websiteurl":"https://poe.test","gendercode":2}]}
				""",
			// The contact table's fields: the gender and marital status choice lists.
			["/api/data/v9.2/EntityDefinitions(LogicalName='contact')/Attributes"] = """{"value":[{"@odata.type":"#Microsoft.Dynamics.CRM.PicklistAttributeMetadata","MetadataId":"G1","LogicalName":"gendercode"},{"@odata.type":"#Microsoft.Dynamics.CRM.PicklistAttributeMetadata","MetadataId":"F1","LogicalName":"familystatuscode"}]}""",
			["/api/data/v9.2/EntityDefinitions(LogicalName='contact')/Attributes/Microsoft.Dynamics.CRM.PicklistAttributeMetadata"] = $$"""{"value":[{{Picklist("G1", "contact_gendercode", "Male", "Female")}},{{Picklist("F1", "contact_familystatuscode", "Single", "Married")}}]}""",
			["/Data/Tables/email"] = """{"value":[{"activityid":"E1","subject":"Hello","description":"<p>Hi Cy</p>","_regardingobjectid_value":"C1","_regardingobjectid_value@Microsoft.Dynamics.CRM.lookuplogicalname":"contact"},{"activityid":"E2","subject":"Will","description":"<p>Hi Eve</p>","_regardingobjectid_value":"C2","_regardingobjectid_value@Microsoft.Dynamics.CRM.lookuplogicalname":"contact"},{"activityid":"E3","subject":"Fwd","description":"<p>See below</p>"}]}""",
			["/Data/Tables/appointment"] = """{"value":[{"activityid":"AP1","subject":"Lunch","scheduledstart":"2024-03-01T12:00:00Z","scheduledend":"2024-03-01T13:00:00Z"},{"activityid":"AP2","subject":"Call","scheduledstart":"2024-03-02T09:00:00Z","scheduledend":"2024-03-02T09:30:00Z"}]}""",
			["/Data/Tables/phonecall"] = """{"value":[{"activityid":"PC1","subject":"Rang Cy","description":"Left a message"},{"activityid":"PC2","subject":"Rang Eve","description":"Spoke"}]}""",
			["/Data/Tables/task"] = """{"value":[{"activityid":"TK1","subject":"File lease","_owninguser_value":"U1","_regardingobjectid_value":"C1","_regardingobjectid_value@Microsoft.Dynamics.CRM.lookuplogicalname":"contact"},{"activityid":"TK2","subject":"Send will","_owninguser_value":"U2","_regardingobjectid_value":"C2","_regardingobjectid_value@Microsoft.Dynamics.CRM.lookuplogicalname":"contact"}]}""",
			// A party of an activity that is not there (X9) is no one's participant; a party given
			// by its address alone (P12-P14) has no party record.
			["/Data/Tables/activityparty"] = """
				{"value":[
				 {"activitypartyid":"P1","_activityid_value":"E1","_partyid_value":"U1","_partyid_value@Microsoft.Dynamics.CRM.lookuplogicalname":"systemuser","addressused":"ann@lee.test","participationtypemask":1},
				 {"activitypartyid":"P2","_activityid_value":"E1","_partyid_value":"C1","_partyid_value@Microsoft.Dynamics.CRM.lookuplogicalname":"contact","addressused":"cy@dow.test","participationtypemask":2},
				 {"activitypartyid":"P3","_activityid_value":"X9","_partyid_value":"C1","_partyid_value@Microsoft.Dynamics.CRM.lookuplogicalname":"contact","addressused":"cy@dow.test","participationtypemask":2},
				 {"activitypartyid":"P4","_activityid_value":"E2","_partyid_value":"U2","_partyid_value@Microsoft.Dynamics.CRM.lookuplogicalname":"systemuser","addressused":"bob@ray.test","participationtypemask":1},
				 {"activitypartyid":"P5","_activityid_value":"E2","_partyid_value":"C2","_partyid_value@Microsoft.Dynamics.CRM.lookuplogicalname":"contact","addressused":"eve@poe.test","participationtypemask":2},
				 {"activitypartyid":"P6","_activityid_value":"AP1","_partyid_value":"U1","_partyid_value@Microsoft.Dynamics.CRM.lookuplogicalname":"systemuser","addressused":"ann@lee.test","participationtypemask":5},
				 {"activitypartyid":"P7","_activityid_value":"AP2","_partyid_value":"C2","_partyid_value@Microsoft.Dynamics.CRM.lookuplogicalname":"contact","addressused":"eve@poe.test","participationtypemask":5},
				 {"activitypartyid":"P8","_activityid_value":"PC1","_partyid_value":"C1","_partyid_value@Microsoft.Dynamics.CRM.lookuplogicalname":"contact","addressused":"","participationtypemask":2},
				 {"activitypartyid":"P9","_activityid_value":"PC2","_partyid_value":"U2","_partyid_value@Microsoft.Dynamics.CRM.lookuplogicalname":"systemuser","addressused":"","participationtypemask":1},
				 {"activitypartyid":"P10","_activityid_value":"E2","_partyid_value":"Q1","_partyid_value@Microsoft.Dynamics.CRM.lookuplogicalname":"queue","addressused":"desk@firm.test","participationtypemask":3},
				 {"activitypartyid":"P11","_activityid_value":"AP1","_partyid_value":"Q1","_partyid_value@Microsoft.Dynamics.CRM.lookuplogicalname":"queue","addressused":"desk@firm.test","participationtypemask":5},
				 {"activitypartyid":"P12","_activityid_value":"AP2","addressused":"guest@out.test","participationtypemask":5},
				 {"activitypartyid":"P13","_activityid_value":"E3","addressused":"guest@out.test","participationtypemask":2},
				 {"activitypartyid":"P14","_activityid_value":"PC2","addressused":"555-0300","participationtypemask":2}]}
				""",
			["/Data/Tables/activitymimeattachment"] = """{"value":[{"activitymimeattachmentid":"A1","_objectid_value":"E1","filename":"Report.PDF","mimetype":"application/pdf","filesize":5},{"activitymimeattachmentid":"A2","_objectid_value":"E2","filename":"Will.txt","mimetype":"text/plain","filesize":4},{"activitymimeattachmentid":"A3","_objectid_value":"E1","filename":"image001.png","mimetype":"image/png","filesize":3},{"activitymimeattachmentid":"A4","_objectid_value":"E2","filename":"image001.png","mimetype":"image/png","filesize":3}]}""",
			["/Data/Tables/activitymimeattachment('A1')"] = """{"activitymimeattachmentid":"A1","body":"aGVsbG8="}""",
			["/Data/Tables/activitymimeattachment('A2')"] = """{"activitymimeattachmentid":"A2","body":"d2lsbA=="}""",
			["/Data/Tables/activitymimeattachment('A3')"] = """{"activitymimeattachmentid":"A3","body":"b25l"}""",
			["/Data/Tables/activitymimeattachment('A4')"] = """{"activitymimeattachmentid":"A4","body":"dHdv"}""",
		};

		/// <summary>
		/// Builds a localized label whose user label carries the text; its MetadataId is the text
		/// prefixed with L, so labels with different texts get different ids.
		/// </summary>
		private static string Label(string Text) => $$$"""{"LocalizedLabels":[],"UserLocalizedLabel":{"Label":"{{{Text}}}","LanguageCode":1033,"MetadataId":"L{{{Text}}}"}}""";

		/// <summary>
		/// Builds one choice field's metadata: the field id, an option set named Name whose id is
		/// the field id prefixed with O, and exactly two options, values 1 and 2, labelled First
		/// and Second. The contact rows' gendercode and familystatuscode pick these values; for
		/// example, C1's gendercode 1 selects the first label of the gender list.
		/// </summary>
		private static string Picklist(string Id, string Name, string First, string Second)
			=> $$$"""{"@odata.type":"#Microsoft.Dynamics.CRM.PicklistAttributeMetadata","MetadataId":"{{{Id}}}","OptionSet":{"@odata.type":"#Microsoft.Dynamics.CRM.OptionSetMetadata","MetadataId":"O{{{Id}}}","Name":"{{{Name}}}","OptionSetType":"Picklist","Description":null,"DisplayName":null,"IntroducedVersion":null,"IsGlobal":false,"IsManaged":false,"IsCustomOptionSet":false,"Options":[{"Value":1,"Label":{{{Label(First)}}}},{"Value":2,"Label":{{{Label(Second)}}}}]}}""";

		/// <summary>
		/// Answers every request with status 200 and JSON, whatever its method or body, so every
		/// request the run makes succeeds.
		/// </summary>
		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			// Unescaping lets a path the client sent percent-encoded, such as quotes and
			// parentheses around an id, still match the literal keys.
			var Path = Uri.UnescapeDataString(Request.RequestUri!.AbsolutePath);
			// An unknown path gets an empty value array, so metadata and tables the test does not
			// cover read as empty rather than failing.
			var Body = Rows.GetValueOrDefault(Path) ?? """{"value":[]}""";
			return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Body, Encoding.UTF8, "application/json") };
		}
	}

	/// <summary>
	/// A client over the in-memory service, signed in with a session cookie.
	/// </summary>
	private sealed class TestClient() : ApiClient(TestShard, new ApiClientToken { CrmOwinAuth = "cookie-1" }, new HttpClient(new Service()).SendUsingHttpClient());

	/// <summary>
	/// A new options object on every read, with every include switched on by EveryInclude; the
	/// client list holds one TestClient.
	/// </summary>
	private Module.MigrationEngineOptions Options => EngineRun.EveryInclude(new Module.MigrationEngineOptions
	{
		Authorization_ApiClients = new() { Enabled = true, Value = [new TestClient()] },
		Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
	});

	/// <summary>
	/// One extraction, then one check per output table; most checks sort the tuples with Order, so
	/// the store's row order does not matter.
	/// </summary>
	[Fact]
	public async Task Extract_UsersContactsActivitiesAndAttachments()
	{
		// A single engine run through all its phases; everything below reads back what this run
		// stored.
		await EngineRun.RunAsync(Options, Store, new RunLog());

		// A new context on the same store, disposed when the method ends.
		using var Context = Store.Connect();
		// Teams and roles are user categories, their members' links to them.
		Assert.Equal([("U1", "Ann", "ann@lee.test"), ("U2", "Bob", "bob@ray.test")], (await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Final.FirstName, x.Final.Email)).Order());
		// Roles and teams share one category table; sorting by id puts R1 and R2 before T1 and T2.
		Assert.Equal([("R1", "Admin"), ("R2", "Clerk"), ("T1", "Sales"), ("T2", "Legal")], (await Context.DbSet<UserCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		// Team memberships and role assignments both become category participants; for example,
		// membership M1 links U1 to T1 and assignment S1 links U1 to R1, giving (T1, U1) and (R1,
		// U1).
		Assert.Equal([("R1", "U1"), ("R2", "U2"), ("T1", "U1"), ("T2", "U2")],
			(await Context.DbSet<UserCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.UserCategory.Id, x.Final.Participant.Id)).Order());

		// Accounts are companies, contacts people; the account's primary contact and the contact's
		// employer link the two.
		Assert.Equal([("A1", ContactPacketKind.Company, "Dow Inc"), ("A2", ContactPacketKind.Company, "Poe LLC"), ("C1", ContactPacketKind.Person, "Cy Dow"), ("C2", ContactPacketKind.Person, "Eve Poe")],
			(await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Kind, x.Final.FullName)).Order());
		// The account's side of its primary contact's link has the employer's role.
		Assert.Equal([("A1", "C1", "CEO"), ("C1", "A1", ContactRelatedEntityPacketKind.Employer)], (await Context.DbSet<ContactRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Child.Id, x.Final.Child.Role)).Order());
		// The users' addresses are not in this table, and A2 has no e-mail field, so there are
		// three rows, each keyed to its account or contact.
		Assert.Equal([("A1", "info@dow.test"), ("C1", "cy@dow.test"), ("C2", "eve@poe.test")], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Value)).Order());
		// A2's telephone1 and C1's mobilephone are the only phone fields in the account and
		// contact rows.
		Assert.Equal([("A2", "555-0200"), ("C1", "555-0101")], (await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.PhoneNumber)).Order());
		// Only C1 has address fields; Assert.Single both checks that there is exactly one postal
		// address and unpacks it.
		Assert.Equal(("C1", "1 Main St", "Austin"), Assert.Single((await Context.DbSet<PostalAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Street1, x.Final.City))));
		// Only C2 carries websiteurl.
		Assert.Equal(("C2", "https://poe.test"), Assert.Single((await Context.DbSet<WebAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Value))));
		// The text is trimmed before comparing, so whitespace the note body may gain is ignored;
		// C1's description is the only one.
		Assert.Equal(("C1", "Prefers mail"), Assert.Single((await Context.DbSet<NotePacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Description.Text.Trim()))));

		// The gender and marital status choices of the contact table's fields are presets; a
		// contact's choice is its value.
		Assert.Equal([("mm_cnt_Contact,Gender,1", "Male"), ("mm_cnt_Contact,Gender,2", "Female"), ("mm_cnt_Contact,Marriage_Status,1", "Single"), ("mm_cnt_Contact,Marriage_Status,2", "Married")],
			(await Context.DbSet<CustomFieldPresetPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		// Sorted by packet id rather than by tuple, so the expected order follows the ids the
		// extractor assigns. C1 gets three values (gender 1, its job title as plain text, marital
		// status 2) and C2 gets one (gender 2); the choices are stored as preset ids.
		Assert.Equal([("C1", "mm_cnt_Contact,Gender,1"), ("C1", "CEO"), ("C1", "mm_cnt_Contact,Marriage_Status,2"), ("C2", "mm_cnt_Contact,Gender,2")],
			(await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Final.Parent.Id, x.Final.Value)));

		// E-mails and phone calls are communications; the parties become their senders and
		// recipients (users, contacts, or the address of a party of another kind); a party of an
		// activity that is not there is no one's. An e-mail regarding nothing relates to nothing.
		Assert.Equal([("E1", "Hello", CommunicationPacketKind.Email), ("E2", "Will", CommunicationPacketKind.Email), ("E3", "Fwd", CommunicationPacketKind.Email), ("PC1", "Rang Cy", CommunicationPacketKind.PhoneCall), ("PC2", "Rang Eve", CommunicationPacketKind.PhoneCall)],
			(await Context.DbSet<CommunicationPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject, x.Final.Kind)).Order());
		// Ordered by party id. Only parties whose activity exists and whose party is a user or
		// contact on an e-mail or phone call appear here. P3 (activity X9) is dropped, P6 and P7
		// go to appointments, and the queue and address-only parties go elsewhere or nowhere. Mask
		// 1 gives From and 2 gives To; for example, P1 with mask 1 on E1 gives (E1, From, user
		// U1).
		Assert.Equal([("P1", "E1", CommunicationParticipatingPacketRole.From, MigrationDbContextTables.UserPacket, "U1"), ("P2", "E1", CommunicationParticipatingPacketRole.To, MigrationDbContextTables.ContactPacket, "C1"),
			("P4", "E2", CommunicationParticipatingPacketRole.From, MigrationDbContextTables.UserPacket, "U2"), ("P5", "E2", CommunicationParticipatingPacketRole.To, MigrationDbContextTables.ContactPacket, "C2"),
			("P8", "PC1", CommunicationParticipatingPacketRole.To, MigrationDbContextTables.ContactPacket, "C1"), ("P9", "PC2", CommunicationParticipatingPacketRole.From, MigrationDbContextTables.UserPacket, "U2")],
			(await Context.DbSet<CommunicationParticipatingEntityPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Communication.Id, x.Final.Role, x.Final.Participant.Type, x.Final.Participant.Id)));
		// Address-only participants of e-mails: the queue party P10 on E2 keeps the address it
		// used, and P13 on E3 has only an address. P14, on a phone call with a number as its
		// address, gives no row here.
		Assert.Equal([("E2", "desk@firm.test"), ("E3", "guest@out.test")], (await Context.DbSet<CommunicationParticipatingEmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Communication.Id, x.Final.Participant.Email)).Order());
		// Built from the regarding lookup; E3 has none, so only E1 and E2 are related, each to its
		// contact.
		Assert.Equal([("E1", "C1", MigrationDbContextTables.ContactPacket), ("E2", "C2", MigrationDbContextTables.ContactPacket)],
			(await Context.DbSet<CommunicationRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.Communication.Id, x.Final.RelatedTo.Id, x.Final.RelatedTo.Type)).Order());

		// Appointments are calendar entries with their attendees.
		Assert.Equal([("AP1", "Lunch", new DateTimeOffset(2024, 3, 1, 12, 0, 0, TimeSpan.Zero)), ("AP2", "Call", new DateTimeOffset(2024, 3, 2, 9, 0, 0, TimeSpan.Zero))],
			(await Context.DbSet<CalendarEntryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject, x.Final.Date.From!.Value)).Order());
		// Appointment parties that point at a user or contact become attendees: P6 gives (AP1, U1)
		// and P7 gives (AP2, C2).
		Assert.Equal([("AP1", "U1"), ("AP2", "C2")], (await Context.DbSet<CalendarEntryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.CalendarEntry.Id, x.Final.Participant.Id)).Order());
		// The queue party P11 and the address-only party P12 become address participants of AP1
		// and AP2.
		Assert.Equal([("AP1", "desk@firm.test"), ("AP2", "guest@out.test")], (await Context.DbSet<CalendarEntryParticipatingEmailAddressPacket>().ToListAsync()).Select(x => (x.Final.CalendarEntry.Id, x.Final.Participant.Email)).Order());

		// Tasks are assigned to their owners and related to what they regard.
		Assert.Equal([("TK1", "File lease"), ("TK2", "Send will")], (await Context.DbSet<TaskEntryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		// The assignee comes from _owninguser_value: U1 for TK1 and U2 for TK2.
		Assert.Equal([("TK1", "U1"), ("TK2", "U2")], (await Context.DbSet<TaskEntryAssignedToEntityPacket>().ToListAsync()).Select(x => (x.Final.TaskEntry.Id, x.Final.AssignedTo.Id)).Order());
		// The relation comes from the regarding lookup, which points to a contact for both tasks.
		Assert.Equal([("TK1", "C1"), ("TK2", "C2")], (await Context.DbSet<TaskEntryRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.TaskEntry.Id, x.Final.RelatedTo.Id)).Order());

		// Each attachment is a file of its e-mail under the attachment's id, linked to it; its one
		// version keeps the lower-case format and the downloaded content. Two e-mails' attachments
		// of one name (image001.png) stay two files.
		var Files = (await Context.DbSet<DocumentFilePacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		// The file name is split into name and extension, and the extension keeps its case here
		// (PDF for A1), unlike the version's format checked below. Each file's parent is the
		// e-mail named by _objectid_value.
		Assert.Equal([("A1", "Report", "PDF", "E1", MigrationDbContextTables.CommunicationPacket), ("A2", "Will", "txt", "E2", MigrationDbContextTables.CommunicationPacket),
			("A3", "image001", "png", "E1", MigrationDbContextTables.CommunicationPacket), ("A4", "image001", "png", "E2", MigrationDbContextTables.CommunicationPacket)],
			Files.Select(x => (x.Id, x.Final.File.Name, x.Final.File.Extension, x.Final.Parent.Id, x.Final.Parent.Type)));
		// Each attachment is also linked from its e-mail with the attachment kind: E1 has A1 and
		// A3, and E2 has A2 and A4.
		Assert.Equal([("E1", "A1", CommunicationRelatedDocumentFilePacketKind.Attachment), ("E1", "A3", CommunicationRelatedDocumentFilePacketKind.Attachment), ("E2", "A2", CommunicationRelatedDocumentFilePacketKind.Attachment), ("E2", "A4", CommunicationRelatedDocumentFilePacketKind.Attachment)],
			(await Context.DbSet<CommunicationRelatedDocumentFilePacket>().ToListAsync()).Select(x => (x.Final.Communication.Id, x.Final.DocumentFile.Id, x.Final.DocumentFile.Kind)).Order());
		// ToDictionary throws on a duplicate key, so this also checks that no file has more than
		// one version.
		var Versions = (await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).ToDictionary(x => x.Final.DocumentFile.Id);
		// Walks Files in id order. The version's extension is lower case (PDF becomes pdf), and
		// the file at FromPath must hold the content fetched from the attachment's own row.
		Assert.Equal([("pdf", "hello"), ("txt", "will"), ("png", "one"), ("png", "two")], Files.Select(x => (Versions[x.Id].Final.File.Extension, File.ReadAllText(Versions[x.Id].Final.Content.FromPath))));
	}
}
