/*
 * Loads a fixed firm into a local Lawmatics test site, runs the extractor with every include on
 * into a test store, and checks the stored packets and the links between them. Firm maps each
 * listing path to the JSON records the site returns for it, and Matter and Event build the longer
 * records from a few varying values. ExtractAsync registers those listings, signs in to get an API
 * client, points the document-content cache at a temporary directory and runs the engine's phases.
 * The test then opens the store and compares sorted projections of each packet table.
 */
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using static UniversalMigrator.Tests.Extract.Lawmatics.LawmaticsSite;
using Module = UniversalMigrator.Extract.Lawmatics;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Extract.Lawmatics;

/// <summary>
/// The Lawmatics extractor, every include on, through its engine's phases against a local site
/// that serves a small firm: users, contact types, people and companies with their e-mail
/// addresses, phones and addresses, custom fields and their values, practice areas, stages,
/// matters, notes, event types, events, tasks, time, expenses, invoices, folders and files.
/// </summary>
public sealed class ExtractLawmaticsTests : IDisposable
{
	/// <summary>
	/// Each test instance has its own store, site and content cache directory. Dispose releases all
	/// three, deleting the directory with everything the run cached in it.
	/// </summary>
	private readonly TestStore Store = new();
	private readonly LawmaticsSite Site = new();
	private readonly string Cache = Directory.CreateTempSubdirectory().FullName;

	public void Dispose()
	{
		Site.Dispose();
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// The links of a matter that the record requires and the firm leaves empty.
	/// </summary>
	private static readonly string Empty = string.Join(",", new[] { "addresses", "documents", "emails", "events", "file_requests", "invoices", "notes", "phone_numbers", "source", "campaign", "practice_area", "originating_attorney", "owned_by", "created_by" }.Select(x => $"\"{x}\":null"));

	/// <summary>
	/// Every matter sits on stage 43, with user 1 as lead attorney and user 2 as staff. Client is a
	/// raw JSON fragment naming the contact and company links. A null Values writes
	/// custom_field_values as null.
	/// </summary>
	private static string Matter(string Id, string Title, string Status, string Client, string? Values = null) => $$"""
		{"id":"{{Id}}","type":"matter","attributes":{"case_title":"{{Title}}","status":"{{Status}}","sub_status":null,"case_blurb":null,"custom_field_values":{{Values ?? "null"}}},
		 "relationships":{ {{Empty}},
		   {{Client}},"stage":{{Link("stage", "43")}},"lead_attorney":{{Link("user", "1")}},"assigned_staff":{{Links("user", "2")}} } }
		""";

	/// <summary>
	/// Every event has the same one-hour slot and user 1; only its type and the record it is on
	/// vary.
	/// </summary>
	private static string Event(string Id, string Name, string Type, string On) => $$"""
		{"id":"{{Id}}","type":"event","attributes":{"name":"{{Name}}","description":"","all_day":false,"start_date":"2024-03-01T09:00:00Z","end_date":"2024-03-01T10:00:00Z",
		  "reminder_type":null,"reminder_delay_length":null,"reminder_sent":false,"location":null,"send_invites":null,"zoom_us_meeting_url":null},
		 "relationships":{"users":{{Links("user", "1")}},"event_type":{{Link("event_type", Type)}},"eventable":{{On}},"location":{{Link(null)}}} }
		""";

	/// <summary>
	/// A small firm: two of each kind; the person without a name and the matter whose client
	/// is no contact of the firm are the mistakes that a real site can hold. A link names its
	/// record by the type that the agents read it under: the owner of an e-mail address or a
	/// phone as "contacts", that of an address as "person".
	/// </summary>
	internal static Dictionary<string, string[]> Firm { get; } = new()
	{
		["/users"] = [User, """{"id":"2","type":"user","attributes":{"name":"Bo Park","email":"bo@firm.test","role":null,"sign_in_count":1,"profile_pic_url":null}}"""],
		["/custom_contact_types"] = ["""{"id":"31","type":"custom_contact_type","attributes":{"name":"Client"}}""", """{"id":"32","type":"custom_contact_type","attributes":{"name":"Vendor"}}"""],
		["/people"] = [
			$$"""{"id":"5","type":"contact","attributes":{"first_name":"Cy","last_name":"Dow","custom_field_values":{"51":{"id":"51","name":"Referral","field_type":"string","formatted_value":"Web","value":"Web"} } },"relationships":{"custom_contact_type":{{Link("custom_contact_type", "31")}}} }""",
			$$"""{"id":"6","type":"contact","attributes":{"first_name":"Di","last_name":"Eng"},"relationships":{"custom_contact_type":{{Link("custom_contact_type", "32")}}} }""",
			"""{"id":"8","type":"contact","attributes":{}}"""],
		["/companies"] = [
			"""{"id":"7","type":"company","attributes":{"name":"Acme LLC","custom_field_values":{"51":{"id":"51","name":"Referral","field_type":"string","formatted_value":"Ad","value":"Ad"}}}}""",
			"""{"id":"17","type":"company","attributes":{"name":"Bolt Inc"}}"""],
		["/email_addresses"] = [
			$$"""{"id":"21","type":"email_address","attributes":{"label":"Work","info":"cy@dow.test"},"relationships":{"informationable":{{Link("contacts", "5")}}} }""",
			$$"""{"id":"22","type":"email_address","attributes":{"label":"Home","info":"di@eng.test"},"relationships":{"informationable":{{Link("contacts", "6")}}} }"""],
		["/phone_numbers"] = [
			$$"""{"id":"23","type":"phone_number","attributes":{"label":"Mobile","info":"555-0101"},"relationships":{"informationable":{{Link("contacts", "5")}}} }""",
			$$"""{"id":"24","type":"phone_number","attributes":{"label":"Work","info":"555-0102"},"relationships":{"informationable":{{Link("contacts", "6")}}} }"""],
		["/postal_addresses"] = [
			$$"""{"id":"25","type":"address","attributes":{"label":"Home","street":"1 Elm St","city":"Salem","state":"OR","zipcode":"97301","country":"US"},"relationships":{"addressable":{{Link("person", "5")}}} }""",
			$$"""{"id":"26","type":"address","attributes":{"label":"Work","street":"2 Oak St","city":"Bend","state":"OR","zipcode":"97701","country":"US"},"relationships":{"addressable":{{Link("person", "6")}}} }"""],
		["/custom_fields/definitions"] = [
			"""{"id":"51","type":"custom_field","attributes":{"name":"Referral","field_type":"string","visibility":"default","type":"contact"}}""",
			"""{"id":"52","type":"custom_field","attributes":{"name":"Court","field_type":"list","visibility":"default","type":"matter","list_options":[{"id":"61","name":"North"},{"id":"62","name":"South"}]}}"""],
		["/practice_areas"] = ["""{"id":"41","type":"practice_area","attributes":{"name":"Real Estate"}}""", """{"id":"42","type":"practice_area","attributes":{"name":"Probate"}}"""],
		["/stages"] = ["""{"id":"43","type":"stage","attributes":{"name":"Intake","order":1}}""", """{"id":"44","type":"stage","attributes":{"name":"Hired","order":2}}"""],
		["/matters"] = [
			Matter("9", "Lease", "open", $"\"contact\":{Link("contact", "5")},\"company\":null", """{"52":{"id":"52","name":"Court","field_type":"list","formatted_value":"North","value":"61"}}"""),
			Matter("10", "Sale", "closed", $"\"contact\":null,\"company\":{Link("company", "7")}", """{"52":{"id":"52","name":"Court","field_type":"list","formatted_value":"South","value":"62"}}"""),
			Matter("11", "Will", "open", $"\"contact\":{Link("contact", "99")},\"company\":null")],
		["/notes"] = [
			$$"""{"id":"71","type":"note","attributes":{"name":"Call","body":"Called Cy"},"relationships":{"notable":{{Link("contact", "5")}}} }""",
			$$"""{"id":"72","type":"note","attributes":{"name":"Lease","body":"Signed"},"relationships":{"notable":{{Link("matter", "9")}}} }""",
			$$"""{"id":"73","type":"note","attributes":{"name":"Terms","body":"Net 30"},"relationships":{"notable":{{Link("matter", "10")}}} }"""],
		["/event_types"] = ["""{"id":"81","type":"event_type","attributes":{"name":"Meeting","duration":60}}""", """{"id":"82","type":"event_type","attributes":{"name":"Hearing","duration":30}}"""],
		["/events"] = [Event("83", "Intake call", "81", Link("contact", "5")), Event("84", "Hearing", "82", Link("matter", "9"))],
		["/tasks"] = [
			$$"""{"id":"85","type":"task","attributes":{"name":"Send form","description":"","due_date":"2024-03-02T00:00:00Z","done":false,"priority":"high"},"relationships":{"users":{{Links("user", "2")}},"taskable":{{Link("contact", "6")}}} }""",
			$$"""{"id":"86","type":"task","attributes":{"name":"File deed","description":"","due_date":"2024-03-03T00:00:00Z","done":true,"priority":"low"},"relationships":{"users":{{Links("user", "1")}},"taskable":{{Link("matter", "10")}}} }"""],
		["/time_activities"] = [
			$$"""{"id":"87","type":"time_entry","attributes":{"description":"Review","started_at":"2024-03-01T13:00:00Z","duration_rounded":1.5,"is_flat_rate":false,"rate_cents":20000},"relationships":{"staff":{{Link("user", "1")}},"contactable":{{Link("matter", "9")}},"invoice":{{Link("invoice", "91")}}} }""",
			$$"""{"id":"88","type":"time_entry","attributes":{"description":"Draft","started_at":"2024-03-02T13:00:00Z","duration_rounded":2,"is_flat_rate":false,"rate_cents":10000},"relationships":{"staff":{{Link("user", "2")}},"contactable":{{Link("matter", "10")}}} }"""],
		["/expense_activities"] = [
			$$"""{"id":"89","type":"expense","attributes":{"description":"Filing fee","expensed_at":"2024-03-01","cost_cents":5000,"quantity":1},"relationships":{"staff":{{Link("user", "1")}},"contactable":{{Link("matter", "9")}},"invoice":{{Link("invoice", "91")}}} }""",
			$$"""{"id":"90","type":"expense","attributes":{"description":"Courier","expensed_at":"2024-03-02","cost_cents":1500,"quantity":1},"relationships":{"staff":{{Link("user", "2")}},"contactable":{{Link("matter", "10")}}} }"""],
		["/invoices"] = [
			$$"""{"id":"91","type":"invoice","attributes":{"number":1001,"status":"sent","target_account_type":"operating","payment_terms":"net30","invoiced_at":"2024-03-05T00:00:00Z","due_at":"2024-04-04T00:00:00Z","amount_cents":35000,"outstanding_amount_cents":35000},"relationships":{"prospect":{{Link("matter", "9")}}} }""",
			$$"""{"id":"92","type":"invoice","attributes":{"number":1002,"status":"closed","target_account_type":"operating","payment_terms":"net30","invoiced_at":"2024-03-06T00:00:00Z","due_at":"2024-04-05T00:00:00Z","amount_cents":0,"outstanding_amount_cents":0},"relationships":{"prospect":{{Link("matter", "10")}}} }"""],
		["/document_folders"] = [
			$$"""{"id":"93","type":"folder","attributes":{"name":"Pleadings"},"relationships":{"documentable":{{Link("matter", "9")}},"parent_folder":{{Link(null)}}} }""",
			$$"""{"id":"94","type":"folder","attributes":{"name":"Drafts"},"relationships":{"documentable":{{Link("matter", "9")}},"parent_folder":{{Link("folder", "93")}}} }"""],
		["/document_files"] = [
			$$"""{"id":"3","type":"document","attributes":{"name":"brief.pdf","size":12},"relationships":{"documentable":{{Link("matter", "9")}},"folder":{{Link("folder", "94")}}} }""",
			$$"""{"id":"4","type":"document","attributes":{"name":"id.png","size":12},"relationships":{"documentable":{{Link("contact", "5")}},"folder":{{Link(null)}}} }"""],
	};

	/// <summary>
	/// Extracts the firm into the store as the program runs the job: every include ticked.
	/// </summary>
	internal static async Task ExtractAsync(LawmaticsSite Site, TestStore Store, string Cache)
	{
		// Each path's records replace whatever the site held for that path before.
		foreach (var (Path, Records) in Firm)
			Site.Listings[Path] = Records;
		// The sign-in supplies the site's API client, and content of document files goes under the
		// test's cache directory.
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [await Site.SignInAsync()] },
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
		});
		await EngineRun.RunAsync(Options, Store, new RunLog());
	}

	[Fact]
	public async Task Extract_TheFirm_LinksEachRecordToTheStoredRecordItBelongsTo()
	{
		// The whole extraction runs before any assertion, so every check below reads the finished
		// store.
		await ExtractAsync(Site, Store, Cache);

		using var Context = Store.Connect();
		// Reads a whole packet table, projects each row and sorts, so each assertion lists rows in
		// a fixed order whatever order they were stored in. Ids sort as text, so Company,17 comes
		// before Company,7 and Matter,10 before Matter,9.
		async Task<List<TOut>> Rows<T, TOut>(Func<Frame<T>, TOut> Select) where T : Packet, new() => (await Context.DbSet<T>().ToListAsync()).Select(Select).Order().ToList();
		// These are the table names against which each parent's Type is compared below.
		var Contact = MigrationDbContextTables.ContactPacket;
		var MatterTable = MigrationDbContextTables.MatterPacket;

		// Stored ids join the source type and id with a comma. User 1 is the site's own User
		// record; user 2 comes from Firm.
		Assert.Equal([("User,1", "ann@firm.test"), ("User,2", "bo@firm.test")], await Rows((Frame<UserPacket> x) => (x.Id, x.Final.Email)));
		// The person without a name is kept, nameless.
		Assert.Equal([("Company,17", "Bolt Inc"), ("Company,7", "Acme LLC"), ("Contact,5", "Cy Dow"), ("Contact,6", "Di Eng"), ("Contact,8", "")],
			await Rows((Frame<ContactPacket> x) => (x.Id, x.Final.FullName)));
		// Each person is a member of its contact type; the person without one names none.
		Assert.Equal([("Contact,5", "Custom_Contact_Type,31"), ("Contact,6", "Custom_Contact_Type,32"), ("Contact,8", "")],
			await Rows((Frame<ContactCategoryParticipatingEntityPacket> x) => (x.Final.Participant.Id, x.Final.ContactCategory.Id)));
		// The matter whose client is no contact of the firm keeps the link it names.
		Assert.Equal([("Matter,10", "Sale", "Company,7"), ("Matter,11", "Will", "Contact,99"), ("Matter,9", "Lease", "Contact,5")],
			await Rows((Frame<MatterPacket> x) => (x.Id, x.Final.Subject, x.Final.ClientContact.Id)));

		// The lists: practice areas, stages, event types and the options of a list field.
		Assert.Equal([("Practice_Area,41", "Real Estate"), ("Practice_Area,42", "Probate")], await Rows((Frame<PracticeAreaPacket> x) => (x.Id, x.Final.Subject)));
		// Stages become matter stages, their ids prefixed with Stage.
		Assert.Equal([("Stage,43", "Intake"), ("Stage,44", "Hired")], await Rows((Frame<MatterStagePacket> x) => (x.Id, x.Final.Subject)));
		// Event types land in the calendar-entry category table.
		Assert.Equal([("Event_Type,81", "Meeting"), ("Event_Type,82", "Hearing")], await Rows((Frame<CalendarEntryCategoryPacket> x) => (x.Id, x.Final.Subject)));
		// The options of list field 52 keep their bare ids, 61 and 62, with no type prefix, and
		// name field 52 as their definition.
		Assert.Equal([("61", "North", "Custom_Field,52"), ("62", "South", "Custom_Field,52")], await Rows((Frame<CustomFieldPresetPacket> x) => (x.Id, x.Final.Subject, x.Final.CustomFieldDefinition.Id)));
		// The billing: time and expenses on their matters and invoices, the invoices on their matters.
		Assert.Equal([("Draft", "Matter,10", "", 200M), ("Review", "Matter,9", "Invoice,91", 300M)], await Rows((Frame<TimeActivityPacket> x) => (x.Final.Description, x.Final.Parent.Id, x.Final.ArInvoice.Id, x.Final.Total.Override)));
		// Expense totals: 5000 cents gives 50 and 1500 cents gives 15, each at quantity 1. Only
		// expense 89 names invoice 91.
		Assert.Equal([("Courier", "Matter,10", "", 15M), ("Filing fee", "Matter,9", "Invoice,91", 50M)], await Rows((Frame<ExpenseActivityPacket> x) => (x.Final.Description, x.Final.Parent.Id, x.Final.ArInvoice.Id, x.Final.Total.Override)));
		// Each invoice is related to the matter its prospect link names.
		Assert.Equal([("Invoice,91", "Matter,9"), ("Invoice,92", "Matter,10")], await Rows((Frame<ArInvoiceRelatedEntityPacket> x) => (x.Final.ArInvoice.Id, x.Final.RelatedTo.Id)));
		// The invoice number becomes the reference code; status sent maps to Open and closed to
		// Closed.
		Assert.Equal([("1001", PacketStatus.Open), ("1002", PacketStatus.Closed)], await Rows((Frame<ArInvoicePacket> x) => (x.Final.ReferenceCode, x.Final.Status)));
		// A matter's lead attorney and its staff.
		Assert.Equal([("Matter,9", "User,1", CustomFieldDefinitionPacketNames.ResponsibleAttorney), ("Matter,9", "User,2", CustomFieldDefinitionPacketNames.AssistingAttorney)],
			(await Rows((Frame<MatterParticipatingEntityPacket> x) => (x.Final.Matter.Id, x.Final.Participant.Id, x.Final.Participant.Role))).Where(x => x.Item1 == "Matter,9"));

		// Each detail, note, task, event, folder, file and value hangs under its stored owner.
		Assert.Equal([("cy@dow.test", "Contact,5", Contact), ("di@eng.test", "Contact,6", Contact)],
			await Rows((Frame<EmailAddressPacket> x) => (x.Final.Value, x.Final.Parent.Id, x.Final.Parent.Type)));
		// Phones, like e-mail addresses, name their owner as contacts and land under the contact
		// table.
		Assert.Equal([("555-0101", "Contact,5", Contact), ("555-0102", "Contact,6", Contact)],
			await Rows((Frame<PhoneAddressPacket> x) => (x.Final.PhoneNumber, x.Final.Parent.Id, x.Final.Parent.Type)));
		// Postal addresses name their owner as person, yet they land under the same contact rows.
		// Sorted by city, Bend comes first.
		Assert.Equal([("Bend", "Contact,6", Contact), ("Salem", "Contact,5", Contact)],
			await Rows((Frame<PostalAddressPacket> x) => (x.Final.City, x.Final.Parent.Id, x.Final.Parent.Type)));
		// A note's parent table follows its notable link: a contact or a matter.
		Assert.Equal([("Call", "Contact,5", Contact), ("Lease", "Matter,9", MatterTable), ("Terms", "Matter,10", MatterTable)],
			await Rows((Frame<NotePacket> x) => (x.Final.Subject, x.Final.Parent.Id, x.Final.Parent.Type)));
		// Each task is related to the record its taskable link names, together with the table that
		// record lives in.
		Assert.Equal([("Task,85", "Contact,6", Contact), ("Task,86", "Matter,10", MatterTable)],
			await Rows((Frame<TaskEntryRelatedEntityPacket> x) => (x.Final.TaskEntry.Id, x.Final.RelatedTo.Id, x.Final.RelatedTo.Type)));
		// Event 83 is on contact 5, which becomes a participant beside user 1. Event 84 is on
		// matter 9, so its only participant is the user.
		Assert.Equal([("Event,83", "Contact,5", Contact), ("Event,83", "User,1", MigrationDbContextTables.UserPacket), ("Event,84", "User,1", MigrationDbContextTables.UserPacket)],
			await Rows((Frame<CalendarEntryParticipatingEntityPacket> x) => (x.Final.CalendarEntry.Id, x.Final.Participant.Id, x.Final.Participant.Type)));
		// A matter that an event is on is a related entity rather than a participant, so only
		// event 84 appears here.
		Assert.Equal([("Event,84", "Matter,9")], await Rows((Frame<CalendarEntryRelatedEntityPacket> x) => (x.Final.CalendarEntry.Id, x.Final.RelatedTo.Id)));
		// Folder 94's parent folder is 93, so its path nests: /Pleadings/ then /Pleadings/Drafts/.
		Assert.Equal([("/Pleadings/", "Matter,9", MatterTable), ("/Pleadings/Drafts/", "Matter,9", MatterTable)],
			await Rows((Frame<DocumentFolderPacket> x) => (x.Final.Folder.RelativePath, x.Final.Parent.Id, x.Final.Parent.Type)));
		// File names lose their extension, so brief.pdf becomes brief. File 4 has no folder link
		// and sits at the root path /.
		Assert.Equal([("brief", "/Pleadings/Drafts/", "Matter,9", MatterTable), ("id", "/", "Contact,5", Contact)],
			await Rows((Frame<DocumentFilePacket> x) => (x.Final.File.Name, x.Final.Folder.RelativePath, x.Final.Parent.Id, x.Final.Parent.Type)));
		// Each version's content is a file on disk holding the text the test site served for that
		// document, here ids 3 and 4.
		Assert.Equal(["content of 3", "content of 4"], await Rows((Frame<DocumentFileVersionPacket> x) => File.ReadAllText(x.Final.Content.FromPath)));

		// A value names its stored definition; a list value names its option.
		Assert.Equal(["Custom_Field,51", "Custom_Field,52"], await Rows((Frame<CustomFieldDefinitionPacket> x) => x.Id));
		// A list value stores its option id, 61 or 62, not the formatted North or South; a string
		// value keeps its text. Company 7's value, like Contact 5's, hangs under the contact
		// table.
		Assert.Equal([("61", "Matter,9", MatterTable, "Custom_Field,52"), ("62", "Matter,10", MatterTable, "Custom_Field,52"), ("Ad", "Company,7", Contact, "Custom_Field,51"), ("Web", "Contact,5", Contact, "Custom_Field,51")],
			await Rows((Frame<CustomFieldValuePacket> x) => (x.Final.Value, x.Final.Parent.Id, x.Final.Parent.Type, x.Final.CustomFieldDefinition.Id)));
	}
}
