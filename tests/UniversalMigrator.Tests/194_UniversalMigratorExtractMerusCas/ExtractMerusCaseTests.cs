/*
 * Starts a loopback HTTP site that serves canned JSON chosen by request path, connects a MerusCase
 * client to it with a session token, runs the module's engine with every include on, then reads
 * each packet kind back from the store and compares it with the replies. The fields are shared by
 * the whole lifetime: the constructor binds the listener and starts the answer loop before the
 * test runs, the test writes through the engine into Store, and Dispose closes the listener,
 * disposes the store and deletes the document cache. Any path missing from the reply table is
 * answered with an empty JSON array.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity.MerusCase;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using Module = UniversalMigrator.Extract.MerusCase;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Extract.MerusCase;

/// <summary>
/// The MerusCase extractor against a local site that answers the service's lists from the test's
/// own data, at paths named after the members of the client's path table (whose text is not in
/// this repository; a real run stops at those paths). Users, matter stages, practice areas, contact
/// categories, courts, matters with their contacts, users and custom fields, contacts, time and
/// expense entries, the calendar, tasks, activities with their messages and documents, the mail
/// accounts' messages, invoices with their printed forms and the case details (settlements,
/// incidents, vehicle accidents, damages, injuries) come out through the module's own engine
/// phases; every other list answers empty. The contact search is left off (see below).
/// </summary>
public sealed class ExtractMerusCaseTests : IDisposable
{
	/// <summary>
	/// Store the engine writes into and the test queries after the run; disposed in Dispose.
	/// </summary>
	private readonly TestStore Store = new();
	/// <summary>
	/// Serves the replies; it must be listening before the client is built, because the client is
	/// pointed at its host.
	/// </summary>
	private readonly HttpListener Listener = new();
	/// <summary>
	/// Points the client at the listener's loopback host and port over plain http; set once in the
	/// constructor.
	/// </summary>
	private readonly Shard Shard;
	/// <summary>
	/// Temporary folder given as the document content include, so downloaded documents and invoice
	/// forms land here and are read back by path.
	/// </summary>
	private readonly string Cache = Directory.CreateTempSubdirectory("extract-merus-").FullName;

	public ExtractMerusCaseTests()
	{
		// Binding port 0 makes the OS pick a free loopback port, which is read back on the next
		// line.
		var Port = new TcpListener(IPAddress.Loopback, 0).With(x => x.Start());
		var HostName = $"localhost:{((IPEndPoint)Port.LocalEndpoint).Port}";
		// Stopped so that the HttpListener below can bind the same port; only the number is kept.
		Port.Stop();
		// An HttpListener prefix has to end with a slash; this one covers every path on the host.
		Listener.Prefixes.Add($"http://{HostName}/");
		Listener.Start();
		// Scheme is http because the listener has no certificate; HostName carries the port, e.g.
		// "localhost:51234".
		Shard = new Shard { Scheme = "http", HostName = HostName };
		// The answer loop runs in the background for the whole test and is not awaited.
		_ = Task.Run(AnswerAsync);
	}

	public void Dispose()
	{
		// Closing stops listening, so the answer loop's while condition fails and its pending wait
		// ends.
		Listener.Close();
		Store.Dispose();
		// Recursive delete, because the run leaves downloaded files in the cache.
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// Keys are absolute paths, with an id as the last segment for single items or per-matter
	/// lists, e.g. "/MatterItem/5" or "/LedgerEntryList/7". Matter 6 answers only an error list,
	/// and task 101 is reachable only through activity 202's Task_Id, because the task list names
	/// just 100.
	/// </summary>
	private static readonly Dictionary<string, string> Replies = new()
	{
		["/UserItem"] = """{"User":{"Id":7,"Firm_Id":1,"Full_Name":"Ann Lee"},"Email":{"Email_Address":"ann@firm.test"}}""",
		["/UserList"] = """[{"Id":7,"Is_Active":1,"Initials":"AL","First_Name":"Ann","Last_Name":"Lee"},{"Id":8,"Is_Active":0,"Initials":"BR"}]""",
		["/MatterStageList"] = """[{"Id":1,"Slug":"active","Status":"Open"},{"Id":2,"Slug":"closed","Status":"Closed"}]""",
		["/PracticeAreaList"] = """[{"Id":3,"Name":"Injury"},{"Id":4,"Name":"Probate"}]""",
		["/PeopleTypeList"] = """[{"Id":20,"Type":"Witness","Display_Order":1},{"Id":21,"Type":"Expert","Display_Order":2}]""",
		["/PartyGroupList"] = """[{"Id":30,"GroupName":"Defense"},{"Id":31,"GroupName":"Plaintiff"}]""",
		["/MatterCustomFieldDefinition"] = """[{"Id":40,"Type_Name":"Text","Is_Active":true,"Description":"Judge"},{"Id":41,"Type_Name":"Bool","Is_Active":false,"Description":"Sealed"}]""",
		["/MatterList"] = """[{"Id":5},{"Id":6},{"Id":7}]""",
		["/MatterItem/5"] = """{"Id":5,"CaseFile":{"Id":5,"File_Number":"M-5","Name":"Lee v Roe","Case_Status_Id":2,"Case_Type_Id":3,"BillTo_Contact_Id":11,"Attorney_Responsible":7},"Applicant":{"Contact":{"Id":10}}}""",
		["/MatterItem/6"] = """{"Id":6,"Errors":[{"ErrorType":"NotFound","ErrorMessage":"gone"}]}""",
		["/MatterItem/7"] = """{"Id":7,"CaseFile":{"Id":7,"File_Number":"M-7","Name":"Ray estate","Case_Status_Id":1,"Case_Type_Id":4,"BillTo_Contact_Id":11}}""",
		["/ContactItem/10"] = """{"Contact":{"Id":10,"First_Name":"Ann","Last_Name":"Lee"}}""",
		["/ContactItem/11"] = """{"Contact":{"Id":11,"Name":"Bill Co"}}""",
		["/MatterParticipatingContactList/5"] = """[{"Id":50,"ContactId":10,"MatterParticipatingContactRoleId":20,"Notes":"Saw it","Testimony":"Heard it"}]""",
		["/MatterParticipatingContactList/7"] = """[{"Id":51,"ContactId":11,"MatterParticipatingContactRoleId":21,"People_Type_Detail":"Actuary"}]""",
		["/MatterCustomFieldValueList/5"] = """[{"Id":60,"Case_File_Id":5,"Field_Id":40,"Data_VarChar":"Judge Roy"},{"Id":61,"Case_File_Id":5,"Field_Id":41,"Data_Boolean":true}]""",
		["/LedgerEntryList/5"] = """[{"Id":70,"Ledger_Type_Id":"TimeActivities","Case_File_Id":5,"User_Id":7,"Hours":"1.5","Hourly_Rate":"200","Amount":300,"Description":"Call"}]""",
		["/LedgerEntryList/7"] = """[{"Id":71,"Ledger_Type_Id":"TimeActivities","Case_File_Id":7,"User_Id":7,"Hours":"0.5","Hourly_Rate":"100","Amount":50,"Description":"Letter"},{"Id":72,"Ledger_Type_Id":"ExpenseActivities","Case_File_Id":7,"User_Id":7,"Item_Qty":"2","Unit_Cost":"5","Amount":10,"Description":"Copies"}]""",
		["/CalendarEntryCategoryList"] = """[{"Id":90},{"Id":91}]""",
		["/CalendarEntryCategoryItem/90"] = """{"EventType":{"Id":90,"Type":"Hearing"}}""",
		["/CalendarEntryCategoryItem/91"] = """{"EventType":{"Id":91,"Type":"Leave","Deleted":true}}""",
		["/CalendarEntryList"] = """[{"Id":80},{"Id":81}]""",
		["/CalendarEntryItem/80"] = """{"Event":{"Id":80,"Event_Title":"Trial","Notes":"Bring file","Where":"Court 3","Event_Date_Start":"2024-03-05T09:00:00+00:00","Event_Date_End":"2024-03-05T10:00:00+00:00","Event_Type_Id":90,"Case_File_Id":5,"Contacts":[{"Contact_Id":10}],"Assignees":{"a":{"User_Id":"7"},"b":{"Contact_Id":11}}}}""",
		["/CalendarEntryItem/81"] = """{"Event":{"Id":81,"Event_Title":"Away","Is_Private":1,"Event_Type_Id":91,"Case_File_Id":7,"Assignees":{"c":{"User_Id":"99","Email":"cy@out.test","First_Name":"Cy","Last_Name":"Dow"}}}}""",
		["/TaskEntryList"] = """[{"Id":100}]""",
		["/TaskEntryItem/100"] = """{"Task":{"Id":100,"Priority":"High","Description":"<p>File brief</p>","Date_Due":"2024-03-08T00:00:00+00:00","Created":1709280000,"Created_By":"7","User_Id":7,"Contact_Id":10,"Case_File_Id":5}}""",
		["/TaskEntryItem/101"] = """{"Task":{"Id":101,"Priority":"Urgent","Complete":true,"Complete_Date":"2024-03-09T00:00:00+00:00","Created":1709280000,"User_Id":8,"Case_File_Id":7}}""",
		["/ActivityTypeList"] = """[{"Id":"Note","Name":"Phone"},{"Id":"Message","Name":"Mail"},{"Id":"Document","Name":"Pleadings"}]""",
		["/ActivityList/5"] = """[{"Id":200,"ActivityTypeIds":["Note"],"Description":"Called","Created":"2024-03-01T09:00:00+00:00","UserId":7},{"Id":201,"ActivityTypeIds":["Message"],"Message_Id":"m1","Case_File_Id":5,"Description":"Sent"}]""",
		["/ActivityList/7"] = """[{"Id":202,"ActivityTypeIds":["Document"],"DocumentId":"d1","Filename":"brief.pdf","Description":"Filed","Created":"2024-03-02T09:00:00+00:00","UserId":7,"Task_Id":101},{"Id":203,"ActivityTypeIds":["Note"],"Description":"Met","UserId":8}]""",
		["/DocumentDownload/d1"] = "%PDF brief",
		["/CommunicationItem/m1"] = """{"Id":"m1","Message":{"Id":"m1","Subject":"Offer","Body":"<p>Terms</p>","Thread_Uuid":"t1","User_Id":7,"Case_File_Id":5,"Sender_Header":"Ann Lee <ann@firm.test>","Recipient_Header_To":"bo@roe.test"}}""",
		["/EmailAccountList"] = """[{"Id":1},{"Id":2}]""",
		["/CommunicationList/1"] = """[{"Id":300}]""",
		["/CommunicationList/2"] = """[{"Id":301}]""",
		["/CommunicationItem/300"] = """{"Id":"300","Message":{"Id":"300","Subject":"Hello","Body":"Hi","Thread_Uuid":"t2","Date_Sent":"2024-03-03T09:00:00+00:00","User_Id":7,"Case_File_Id":7,"Sender_Header":"ann@firm.test","Recipient_Header_Cc":"Bo <bo@roe.test>","Attachments":{"d7":{}}},"Recipient":{"bo@roe.test":{"Display":"Bo Roe <bo@roe.test>","Disposition":"To"}}}""",
		["/CommunicationItem/301"] = """{"Id":"301","Message":{"Id":"301","Subject":"Re","Body":"Ok","Thread_Uuid":"t2","User_Id":8,"Sender_Header":"bo@roe.test"}}""",
		["/InvoiceSync"] = """[{"Id":"400","Tracker":"INV-400","BillTo_Ref_Number":"400","Invoice_Due_Date":"2024-04-01","Amount":"300","Amount_Due":"100","Created":"2024-03-01","Case_File_Id":5,"BillTo_Contact_Id":11,"Attn_Contact_Id":10},{"Id":"401","Tracker":"INV-401","BillTo_Ref_Number":"401","Amount":"60","Amount_Due":"0","Case_File_Id":7,"BillTo_Contact_Id":11}]""",
		["/InvoiceDownload/400"] = "%PDF 400",
		["/InvoiceDownload/401"] = "%PDF 401",
		["/Court"] = """[{"Id":1,"Active":true,"Abbreviation":"SC","Dropdown_Label":"Superior Court","Address_Label":"Main","Street_1":"1 Court St","City":"Perth","State":"WA","Zip":"6000","Email_Deprecated":"sc@court.test","Phone_Deprecated":"555-0100","Fax_Deprecated":"555-0199","Website_Deprecated":"sc.test"},{"Id":2,"Abbreviation":"DC","Dropdown_Label":"District Court","Phone_Deprecated":"555-0200"}]""",
		["/SettlementList/5"] = """[{"Id":500,"Case_File_Id":5}]""",
		["/SettlementList/7"] = """[{"Id":501,"Case_File_Id":7}]""",
		["/GeneralIncidentList/5"] = """[{"Id":510,"Case_File_Id":5},{"Id":511,"Case_File_Id":5}]""",
		["/VehicleAccidentList/7"] = """[{"Id":520,"Case_File_Id":7},{"Id":521,"Case_File_Id":7}]""",
		["/DamageList/5"] = """[{"Id":530,"Case_File_Id":5,"Amount":"1000","Date":"2024-01-05","Description":"Pain"},{"Id":531,"Case_File_Id":5,"Amount":"250","Date":"soon","Description":"Wages"}]""",
		["/InjuryList/7"] = """[{"Id":540,"Case_File_Id":7,"Carrier_Claim_Number":"C-1","Date_Of_Injury":"2024-01-02","Q1_Injury_Description_1_Id":3,"Q1_Location":"Site"},{"Id":541,"Case_File_Id":7,"Carrier_Claim_Number":"C-2","Q1_Occupation":"Driver"}]""",
	};

	/// <summary>
	/// Answers one request at a time until the listener closes; every reply gets the default 200
	/// status.
	/// </summary>
	private async Task AnswerAsync()
	{
		while (Listener.IsListening)
		{
			var Context = await Listener.GetContextAsync();
			// AbsolutePath drops any query string, so paging or filter parameters do not change
			// the reply; an unknown path gets "[]".
			var Body = Replies.GetValueOrDefault(Context.Request.Url!.AbsolutePath, "[]");
			Context.Response.ContentType = "application/json";
			await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Body));
			// Closing the response sends it and frees the context for the next request.
			Context.Response.Close();
		}
	}

	[Fact]
	public async Task Extract_EveryKind_StoresEachRecordWithItsLinks()
	{
		// A token dictionary holding only the "Session" entry; the null-forgiving operator assumes
		// the factory accepts it.
		var Session = SessionApiClientTokens.FromDictionary("test", new Dictionary<string, string> { ["Session"] = "s1" })!;
		// Builds the client against the loopback shard; the assert below stops the test early if
		// no client comes back.
		var Client = await ApiClient.FromSessionTokenAsync(Shard, Session);
		Assert.NotNull(Client);
		// Every include is switched on, and document content gets the cache folder, so activity
		// documents and invoice forms are downloaded.
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [Client] },
			Include_DocumentContent = new() { Enabled = true, Value = Cache },
		});

		// Runs the module's phases in order against the local site, writing packets into Store.
		await EngineRun.RunAsync(Options, Store, new RunLog());

		using var Context = Store.Connect();
		// Users are compared by their Original values; Initials gives the reference code and
		// Is_Active 1 or 0 gives Active or Inactive.
		var Users = (await Context.DbSet<UserPacket>().ToListAsync()).Select(x => x.Original).OrderBy(x => x.Id).ToList();
		Assert.Equal([("7", "AL", PacketStatus.Active), ("8", "BR", PacketStatus.Inactive)], Users.Select(x => (x.Id, x.ReferenceCode, x.Status)));
		// Each stage's subject is its Status text; the tuples are sorted, so store order does not
		// matter.
		Assert.Equal([("1", "Open"), ("2", "Closed")], (await Context.DbSet<MatterStagePacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		Assert.Equal([("3", "Injury"), ("4", "Probate")], (await Context.DbSet<PracticeAreaPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		// People types (Witness, Expert) and party groups (Defense, Plaintiff) all become contact
		// categories, sorted alphabetically here.
		Assert.Equal(["Defense", "Expert", "Plaintiff", "Witness"], (await Context.DbSet<ContactCategoryPacket>().ToListAsync()).Select(x => x.Final.Subject).Order());

		// A stage's slug gives its matter's status, and the applicant, else the bill-to contact, is
		// the client; the second matter has no case file (the mistake), so it is kept as deleted
		// beside the service's error.
		var Matters = (await Context.DbSet<MatterPacket>().ToListAsync()).Select(x => x.Original).OrderBy(x => x.Id).ToList();
		// Matter 5 uses stage 2, whose slug "closed" gives Archived, and takes its client 10 from
		// the applicant; matter 7 has no applicant, so its bill-to contact 11 is the client, and
		// stage 1's slug "active" gives Active; matter 6 carries blanks.
		Assert.Equal([("5", "M-5", PacketStatus.Archived, "10", "2", "3"), ("6", "", PacketStatus.Deleted, "", "", ""), ("7", "M-7", PacketStatus.Active, "11", "1", "4")],
			Matters.Select(x => (x.Id, x.ReferenceCode, x.Status, x.ClientContact.Id, x.MatterStage.Id, x.PracticeArea.Id)));
		var Errors = (await Context.DbSet<ErrorPacket>().ToListAsync()).Select(x => x.Original).ToList();
		// ErrorType becomes the reference code and ErrorMessage the description, and the error
		// hangs off matter 6.
		Assert.Equal([("NotFound", "gone", "6")], Errors.Select(x => (x.ReferenceCode, x.Description, x.Parent.Id)));

		var Contacts = (await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => x.Original).OrderBy(x => x.Id).ToList();
		// Contact 10 has first and last names and so becomes a Person with a joined full name;
		// contact 11 has only Name and becomes a Company; courts are kept apart as identified
		// parties and checked near the end.
		Assert.Equal([("10", ContactPacketKind.Person, "Ann Lee"), ("11", ContactPacketKind.Company, "Bill Co")],
			Contacts.Where(x => x.Kind != ContactPacketKind.IdentifiedParty).Select(x => (x.Id, x.Kind, x.FullName)));
		// Each matter's contacts with their role (its people type and detail), and a contact's notes
		// and testimony as two notes of the contact, each with its own id; the responsible attorney
		// is a user of the matter.
		var Participants = (await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).Select(x => x.Final).ToList();
		// Participation 51 has a People_Type_Detail, so its role aggregates the type name with the
		// detail; participation 50 has none and keeps the bare type "Witness".
		Assert.Equal([("5", "10", "Witness"), ("7", "11", Frame.AggregateId("Expert", "Actuary"))],
			Participants.Where(x => x.Participant.Type == MigrationDbContextTables.ContactPacket).Select(x => (x.Matter.Id, x.Participant.Id, x.Participant.Role)).Order());
		// User participants with a blank id are filtered out, leaving matter 5's
		// Attorney_Responsible 7 in its role.
		Assert.Equal([("5", "7", CustomFieldDefinitionPacketNames.ResponsibleAttorney)],
			Participants.Where(x => x.Participant.Type == MigrationDbContextTables.UserPacket && x.Participant.Id != "").Select(x => (x.Matter.Id, x.Participant.Id, x.Participant.Role)));
		var Notes = (await Context.DbSet<NotePacket>().ToListAsync()).Select(x => x.Final).OrderBy(x => x.Id).ToList();
		// The participation id combines the participating-contact table name with record id 50;
		// each note id below extends it with its own suffix.
		var Participation = Frame.AggregateId(MigrationDbContextTables.MatterParticipatingContactPacket, "50");
		Assert.Equal([(Frame.AggregateId(Participation, MigrationDbContextTables.NotePacket), "Saw it", "10"), (Frame.AggregateId(Participation, "Testimony"), "Heard it", "10")],
			Notes.Where(x => x.Parent.Type == MigrationDbContextTables.ContactPacket).Select(x => (x.Id, x.Description.Text, x.Parent.Id)).Order());

		// The matter custom fields and their values.
		var Definitions = (await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync()).Select(x => x.Final).ToList();
		// Text maps to TextLine and Bool to CheckBox; the subject filter keeps other definitions
		// in the store out of the comparison.
		Assert.Equal([("Judge", CustomFieldDefinitionPacketKind.TextLine), ("Sealed", CustomFieldDefinitionPacketKind.CheckBox)],
			Definitions.Where(x => x.Subject is "Judge" or "Sealed").Select(x => (x.Subject, x.Kind)).Order());
		var Values = (await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Select(x => x.Final).ToList();
		// Each value's definition id is looked up to its subject; the boolean field's value is the
		// packet's own string form of true.
		Assert.Equal([("Judge", "Judge Roy", "5"), ("Sealed", CustomFieldValuePacket.StringValue(true), "5")],
			Values.Where(x => x.Parent.Type == MigrationDbContextTables.MatterPacket).Select(x => (Definitions.Single(y => y.Id == x.CustomFieldDefinition.Id).Subject, x.Value, x.Parent.Id)).Order());

		// The service's amounts are negated, and the hours, rates and quantities come from their texts.
		var Time = (await Context.DbSet<TimeActivityPacket>().ToListAsync()).Select(x => x.Original).OrderBy(x => x.Id).ToList();
		// Hours "1.5" gives 90 minutes and "200" the hourly rate, while Amount 300 is stored as a
		// total override of -300.
		Assert.Equal([("70", TimeSpan.FromHours(1.5), 200m, -300m, "5"), ("71", TimeSpan.FromHours(0.5), 100m, -50m, "7")], Time.Select(x => (x.Id, x.Duration, x.HourlyRate, x.Total.Override, x.Parent.Id)));
		// Only ledger entry 72 has the ExpenseActivities type, so exactly one expense packet is
		// expected.
		var Expense = Assert.Single(await Context.DbSet<ExpenseActivityPacket>().ToListAsync()).Original;
		Assert.Equal(("72", "Copies", "7"), (Expense.Id, Expense.Description, Expense.Parent.Id));

		// Table names used as the expected Type of related and participating entities below.
		string Contact = MigrationDbContextTables.ContactPacket, Matter = MigrationDbContextTables.MatterPacket, User = MigrationDbContextTables.UserPacket;
		// Ordinal ordering puts digits before capital letters, so ids such as "300" and "301" sort
		// ahead of "Merus_ActivityList,…" ids.
		async Task<List<T>> All<T>() where T : Packet, new() => (await Context.DbSet<T>().ToListAsync()).Select(x => x.Final).OrderBy(x => x.Id, StringComparer.Ordinal).ToList();
		// Reads a downloaded version's text from its path in the cache folder.
		string Bytes(DocumentFileVersionPacket x) => File.ReadAllText(x.Content.FromPath);

		// The calendar: each event under its category, matter and contacts; an assignee is a known
		// user, else a contact, else an address, so the unknown user 99 (the mistake) is an address;
		// an event without notes or a place gets blank ones.
		Assert.Equal([("90", "Hearing", PacketStatus.Active), ("91", "Leave", PacketStatus.Deleted)], (await All<CalendarEntryCategoryPacket>()).Select(x => (x.Id, x.Subject, x.Status)));
		// Event 81 has Is_Private 1, so it is private, and because Notes and Where are absent both
		// come out blank.
		Assert.Equal([("80", "Trial", "Bring file", "Court 3", false), ("81", "Away", "", "", true)], (await All<CalendarEntryPacket>()).Select(x => (x.Id, x.Subject, x.Description.Text, x.Location, x.IsPrivate)));
		// Each event is a participant of the category named by its Event_Type_Id.
		Assert.Equal([("90", "80"), ("91", "81")], (await All<CalendarEntryCategoryParticipatingEntityPacket>()).Select(x => (x.CalendarEntryCategory.Id, x.Participant.Id)));
		// Event 80 relates to contact 10 through its Contacts list and to matter 5; event 81 has
		// only its matter 7.
		Assert.Equal([("80", "10", Contact), ("80", "5", Matter), ("81", "7", Matter)], (await All<CalendarEntryRelatedEntityPacket>()).Select(x => (x.CalendarEntry.Id, x.RelatedTo.Id, x.RelatedTo.Type)));
		// Event 80's assignee "a" has User_Id 7, a known user, so it is a User; assignee "b" has
		// only Contact_Id 11, so it is a Contact.
		Assert.Equal([("80", "7", User), ("80", "11", Contact)], (await All<CalendarEntryParticipatingEntityPacket>()).Select(x => (x.CalendarEntry.Id, x.Participant.Id, x.Participant.Type)));
		// The participant name joins First_Name and Last_Name with a space.
		Assert.Equal([("81", "cy@out.test", "Cy Dow")], (await All<CalendarEntryParticipatingEmailAddressPacket>()).Select(x => (x.CalendarEntry.Id, x.Participant.Email, x.Participant.Name)));

		// The tasks of the list and those that activities name; a priority the service does not
		// list is normal.
		Assert.Equal([("100", TaskEntryPacketPriority.High, TaskEntryPacketStage.Active, "File brief"), ("101", TaskEntryPacketPriority.Normal, TaskEntryPacketStage.Completed, "")],
			(await All<TaskEntryPacket>()).Select(x => (x.Id, x.Priority, x.Stage, x.Description.Text)));
		// Task 101's User_Id 8 is assigned even though that user is inactive.
		Assert.Equal([("100", "7"), ("101", "8")], (await All<TaskEntryAssignedToEntityPacket>()).Select(x => (x.TaskEntry.Id, x.AssignedTo.Id)));
		// Task 100 relates to contact 10 and matter 5; task 101 has no Contact_Id, so only matter
		// 7.
		Assert.Equal([("100", "10", Contact), ("100", "5", Matter), ("101", "7", Matter)], (await All<TaskEntryRelatedEntityPacket>()).Select(x => (x.TaskEntry.Id, x.RelatedTo.Id, x.RelatedTo.Type)));

		// The activities: plain ones are matter notes named after their type; a message is read
		// as a communication, and a document is downloaded into the matter with a note on it.
		Assert.Equal([("Merus_ActivityList,200,5", "Phone", "Called", "5", Matter), ("Merus_ActivityList,202,7", "", "Filed", "Merus_ActivityList,202,7", MigrationDbContextTables.DocumentFilePacket), ("Merus_ActivityList,203,7", "Phone", "Met", "7", Matter)],
			Notes.Where(x => x.Parent.Type != Contact).Select(x => (x.Id, x.Subject, x.Description.Text, x.Parent.Id, x.Parent.Type)));
		// Holds both activity documents and invoice forms; they are told apart by whether
		// Parent.Id is blank.
		var Files = await All<DocumentFilePacket>();
		var Versions = await All<DocumentFileVersionPacket>();
		// "brief.pdf" is split into the name "brief" and the extension ".pdf", and the folder is
		// the Document activity type's name "Pleadings"; the id joins the list name, activity 202
		// and matter 7.
		Assert.Equal([("Merus_ActivityList,202,7", "brief", ".pdf", "Pleadings", "7")], Files.Where(x => x.Parent.Id != "").Select(x => (x.Id, x.File.Name, x.File.Extension, x.Folder.RelativePath, x.Parent.Id)));
		// The file's content is the bytes served at "/DocumentDownload/d1".
		Assert.Equal("%PDF brief", Bytes(Versions.Single(x => x.DocumentFile.Id == "Merus_ActivityList,202,7")));

		// The messages of each mail account and the one an activity names, with their matters,
		// attachments and addresses (the recipient list's role over the headers').
		Assert.Equal([("300", "Hello", "Hi", "t2"), ("301", "Re", "Ok", "t2"), ("Merus_ActivityList,201,5", "Offer", "<p>Terms</p>", "t1")], (await All<CommunicationPacket>()).Select(x => (x.Id, x.Subject, x.Body.Html, x.ConversationId)));
		// Message 301 has no Case_File_Id, so it relates to no matter; message m1 takes activity
		// 201's id and matter 5.
		Assert.Equal([("300", "7"), ("Merus_ActivityList,201,5", "5")], (await All<CommunicationRelatedEntityPacket>()).Select(x => (x.Communication.Id, x.RelatedTo.Id)));
		// Each key of a message's Attachments object becomes the id of a related document file,
		// here "d7".
		Assert.Equal([("300", "d7")], (await All<CommunicationRelatedDocumentFilePacket>()).Select(x => (x.Communication.Id, x.DocumentFile.Id)));
		var Addresses = await All<CommunicationParticipatingEmailAddressPacket>();
		Assert.Equal([("300", "ann@firm.test", CommunicationParticipatingPacketRole.Sender), ("300", "bo@roe.test", CommunicationParticipatingPacketRole.To), ("301", "bo@roe.test", CommunicationParticipatingPacketRole.Sender),
			("Merus_ActivityList,201,5", "ann@firm.test", CommunicationParticipatingPacketRole.Sender), ("Merus_ActivityList,201,5", "bo@roe.test", CommunicationParticipatingPacketRole.To)],
			Addresses.Select(x => (x.Communication.Id, x.Participant.Email, x.Role)));
		// Order follows the communication ids: "Bo Roe" from message 300's recipient Display, then
		// "Ann Lee" from m1's sender header; bare addresses have no space in their name and are
		// filtered out.
		Assert.Equal(["Bo Roe", "Ann Lee"], Addresses.Where(x => x.Participant.Name.Contains(' ')).Select(x => x.Participant.Name));

		// The invoices under their matter and parties, each with its printed form.
		Assert.Equal([("400", "INV-400", 300m, 100m), ("401", "INV-401", 60m, 0m)], (await All<ArInvoicePacket>()).Select(x => (x.Id, x.ReferenceCode, x.Total.Override, x.Outstanding.Override)));
		// Invoice 400 relates to matter 5, its Attn contact 10 and bill-to contact 11; invoice 401
		// has no Attn contact, so it has two links.
		Assert.Equal([("400", "5", Matter), ("400", "10", Contact), ("400", "11", Contact), ("401", "7", Matter), ("401", "11", Contact)], (await All<ArInvoiceRelatedEntityPacket>()).Select(x => (x.ArInvoice.Id, x.RelatedTo.Id, x.RelatedTo.Type)));
		// Invoice forms have a blank parent and are named "Invoice" plus the invoice id, with the
		// bytes served at "/InvoiceDownload/{id}".
		Assert.Equal([("Invoice400", "%PDF 400"), ("Invoice401", "%PDF 401")],
			Files.Where(x => x.Parent.Id == "").Select(x => (x.File.Name, Bytes(Versions.Single(y => y.DocumentFile.Id == x.Id)))));

		// The courts are contacts with the addresses on their own record.
		Assert.Equal([("Merus_Court,1", "SC", "Superior Court", PacketStatus.Active), ("Merus_Court,2", "DC", "District Court", PacketStatus.Inactive)],
			Contacts.Where(x => x.Kind == ContactPacketKind.IdentifiedParty).Select(x => (x.Id, x.ReferenceCode, x.FullName, x.Status)));
		// Only court 1 has street fields, so court 2 gets no postal address.
		Assert.Equal([("1 Court St", "Perth", "Merus_Court,1")], (await All<PostalAddressPacket>()).Select(x => (x.Street1, x.City, x.Parent.Id)));
		// Court 1's phone and fax both become phone addresses; with ordinal order "555-0199" sorts
		// before "555-0200".
		Assert.Equal([("555-0100", "Merus_Court,1"), ("555-0199", "Merus_Court,1"), ("555-0200", "Merus_Court,2")], (await All<PhoneAddressPacket>()).Select(x => (x.PhoneNumber, x.Parent.Id)));
		// Only court 1 has an email, so court 2 has none.
		Assert.Equal([("sc@court.test", "Merus_Court,1")], (await All<EmailAddressPacket>()).Select(x => (x.Value, x.Parent.Id)));
		// The website text "sc.test" is kept as it is served.
		Assert.Equal([("sc.test", "Merus_Court,1")], (await All<WebAddressPacket>()).Select(x => (x.Value, x.Parent.Id)));

		// The case details are custom objects of their matters; damages and injuries carry their
		// values, and a date that does not read is "N/A".
		Assert.Equal([("CustomObjectType_Damage,530", "5"), ("CustomObjectType_Damage,531", "5"), ("CustomObjectType_GeneralIncident,510", "5"), ("CustomObjectType_GeneralIncident,511", "5"), ("CustomObjectType_Injury,540", "7"), ("CustomObjectType_Injury,541", "7"),
			("CustomObjectType_Settlement,500", "5"), ("CustomObjectType_Settlement,501", "7"), ("CustomObjectType_VehicleAccident,520", "7"), ("CustomObjectType_VehicleAccident,521", "7")],
			(await All<CustomObjectInstanceRelatedEntityPacket>()).Select(x => (x.CustomObjectInstance.Id, x.RelatedTo.Id)));
		// Two records of each of the five case-detail kinds make 10 instances; settlements,
		// incidents and accidents carry no compared values.
		Assert.Equal(10, (await All<CustomObjectInstancePacket>()).Count);
		// Values that are themselves custom-object ids are excluded. Damage 531's date "soon" does
		// not parse, and injury 541 has no Date_Of_Injury, so each reads "N/A".
		Assert.Equal([("CustomObjectType_Damage,530", "1000"), ("CustomObjectType_Damage,530", "2024-01-05"), ("CustomObjectType_Damage,530", "Pain"), ("CustomObjectType_Damage,531", "250"), ("CustomObjectType_Damage,531", "N/A"), ("CustomObjectType_Damage,531", "Wages"),
			("CustomObjectType_Injury,540", "2024-01-02"), ("CustomObjectType_Injury,540", "C-1"), ("CustomObjectType_Injury,540", "Site"), ("CustomObjectType_Injury,541", "C-2"), ("CustomObjectType_Injury,541", "Driver"), ("CustomObjectType_Injury,541", "N/A")],
			Values.Where(x => x.Parent.Id.StartsWith("CustomObjectType_") && x.Value.StartsWith("CustomObjectType_") == false).Select(x => (x.Parent.Id, x.Value)).Order());
	}
}
