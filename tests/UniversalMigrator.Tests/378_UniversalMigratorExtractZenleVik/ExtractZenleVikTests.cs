/*
 * Runs the extractor end to end with every include on, and feeds each list from inline JSON in
 * place of a web query. Each nested query class overrides GetValuesAsync to deserialize a fixed
 * array, and the run gets one instance of each along with a client connected to the in-memory
 * service. After the run, every packet table is read in full through one context and projected to
 * one string per row. The strings are sorted ordinally, so the expected arrays list
 * "person_company,10" before "person_company,7". Each record is chosen so that a mapping rule or a
 * missing field shows in some row.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.ZenleVik.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Connectivity.ZenleVik;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Extract.ZenleVik;

namespace UniversalMigrator.Tests.Extract.ZenleVik;

/// <summary>
/// The extractor with every include on, signed in against the in-memory service. The web API's
/// paths are texts of an obfuscated table (354's `a.ay`), so every list is handed in, in place of
/// its query, as the records the service's JSON reads to: users, the firm, offices, practice areas,
/// matter stages, referral sources, custom fields, contact categories, people, companies, leads,
/// person, company and matter notes, matters, phone calls, calendar entries, tasks, invoices, time
/// and expenses. Documents are walked through the service (which answers them empty) and make no
/// records: the document agent converts nothing.
/// </summary>
public sealed class ExtractZenleVikTests : IDisposable
{
	/// <summary>
	/// A fresh store for each test instance, disposed with the class.
	/// </summary>
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	/// <summary>
	/// Deserializes the whole JSON array at once and replays it as an async sequence. The
	/// null-forgiving operator assumes the text always holds a non-null array.
	/// </summary>
	private static IAsyncEnumerable<T> Read<T>(string Json) => ConfiguredJsonSerializers.Default.Deserialize<T[]>(Json)!.ToAsyncEnumerable();

	private sealed class Users : UserApiQuery
	{
		/// <summary>
		/// SetsRequiredMembers lets each query be created with a bare new(), with no object
		/// initializer for required members.
		/// </summary>
		[SetsRequiredMembers] public Users() { }

		/// <summary>
		/// The second user is inactive and has no phone, so its row comes out Invalid with an empty
		/// phone, while the active one is Resolved.
		/// </summary>
		protected override IAsyncEnumerable<UserJson> GetValuesAsync(CancellationToken Token) => Read<UserJson>("""
			[{"id":1,"first_name":"Ann","last_name":"Lee","email":"ann@firm.test","work_phone_number":"555-0001","active":true},
			 {"id":2,"first_name":"Bob","last_name":"Ray","email":"bob@firm.test","active":false}]
			""");
	}

	private sealed class Firm : FirmApiQuery
	{
		[SetsRequiredMembers] public Firm() { }

		protected override IAsyncEnumerable<FirmJson> GetValuesAsync(CancellationToken Token) => Read<FirmJson>("""[{"id":"f1","name":"Lee Law"}]""");
	}

	// The second office has no name: it takes a made-up one.
	private sealed class Offices : LocationApiQuery
	{
		[SetsRequiredMembers] public Offices() { }

		/// <summary>
		/// The second office has only an id. Both offices end up parented to the firm's packet,
		/// whose own id is built from the firm's name.
		/// </summary>
		protected override IAsyncEnumerable<OfficeJson> GetValuesAsync(CancellationToken Token) => Read<OfficeJson>("""
			[{"id":30,"name":"Austin","address":{"address1":"9 Oak St","city":"Austin"}},{"id":31}]
			""");
	}

	private sealed class PracticeAreas : PracticeAreaApiQuery
	{
		[SetsRequiredMembers] public PracticeAreas() { }

		/// <summary>
		/// Practice areas are keyed by name, not by numeric id, which is why matters can name them
		/// by text.
		/// </summary>
		protected override IAsyncEnumerable<PracticeAreaJson> GetValuesAsync(CancellationToken Token) => Read<PracticeAreaJson>("""[{"id":4,"name":"Family Law"},{"id":5,"name":"Tax"}]""");
	}

	private sealed class Stages : MatterStageApiQuery
	{
		[SetsRequiredMembers] public Stages() { }

		/// <summary>
		/// Stages are keyed by name like practice areas, so a matter's case_stage text points
		/// straight at "matter_stage,&lt;name&gt;".
		/// </summary>
		protected override IAsyncEnumerable<MatterStageJson> GetValuesAsync(CancellationToken Token) => Read<MatterStageJson>("""[{"id":1,"name":"Intake"},{"id":2,"name":"Closed"}]""");
	}

	private sealed class Referrals : ReferralSourceApiQuery
	{
		[SetsRequiredMembers] public Referrals() { }

		/// <summary>
		/// Referral sources are not definitions of their own: they become presets under a fixed
		/// matter definition, "mm_mat_Matter,Referral_Source".
		/// </summary>
		protected override IAsyncEnumerable<ReferralSourceJson> GetValuesAsync(CancellationToken Token) => Read<ReferralSourceJson>("""[{"id":40,"name":"Web"},{"id":41,"name":"Friend"}]""");
	}

	// A matter list field (its options, one given twice), a time and expense text field and a
	// person field.
	private sealed class CustomFields : CustomFieldDefinitionApiQuery
	{
		[SetsRequiredMembers] public CustomFields() { }

		/// <summary>
		/// Option "State" appears under ids 1 and 3 but yields a single preset. Field 61's time and
		/// expense parent makes three definitions (expense, fee and time), and field 62's client
		/// parent maps to the contact kind.
		/// </summary>
		protected override IAsyncEnumerable<CustomFieldDefinitionJson> GetValuesAsync(CancellationToken Token) => Read<CustomFieldDefinitionJson>("""
			[{"id":60,"name":"Court","parent_type":"case","field_type":"list","list_options":[{"id":"1","option":"State"},{"id":"2","option":"Federal"},{"id":"3","option":"State"}]},
			 {"id":61,"name":"Task code","parent_type":"time_and_expense","field_type":"short_text"},{"id":62,"name":"Rank","parent_type":"client","field_type":"short_text"}]
			""");
	}

	private sealed class Categories : ContactCategoryApiQuery
	{
		[SetsRequiredMembers] public Categories() { }

		/// <summary>
		/// Only category 50 gets a participant, through the first person's people_group.
		/// </summary>
		protected override IAsyncEnumerable<ContactCategoryJson> GetValuesAsync(CancellationToken Token) => Read<ContactCategoryJson>("""[{"id":50,"name":"Client"},{"id":51,"name":"Expert"}]""");
	}

	// The second person has no e-mail, phone, address, notes or group.
	private sealed class People : PersonApiQuery
	{
		[SetsRequiredMembers] public People() { }

		/// <summary>
		/// Person 7 exercises every contact child: two phones, one address, an e-mail, a note from
		/// its notes text, a Birth_Date value, a category link and a custom value for field 62.
		/// Person 8 is archived, so its contact is DELETED and it has no children.
		/// </summary>
		protected override IAsyncEnumerable<PersonJson> GetValuesAsync(CancellationToken Token) => Read<PersonJson>("""
			[{"id":7,"first_name":"Cat","last_name":"Diaz","email":"cat@diaz.test","cell_phone_number":"555-0100","work_phone_number":"555-0101","notes":"Prefers mail","birthdate":"1980-02-03",
			  "address":{"address1":"1 Elm St","city":"Austin","state":"TX","zip_code":"73301","country":"US"},"people_group":{"id":50},
			  "custom_field_values":[{"custom_field":{"id":62,"field_type":"short_text"},"value":"VIP"}]},
			 {"id":8,"first_name":"Dan","last_name":"Fox","archived":true}]
			""");
	}

	private sealed class Companies : CompanyApiQuery
	{
		[SetsRequiredMembers] public Companies() { }

		/// <summary>
		/// The first company gives e-mail, main phone, web address and note rows. The archived
		/// second company keeps only its fax number, filed under WorkAddress, and comes out
		/// DELETED.
		/// </summary>
		protected override IAsyncEnumerable<CompanyJson> GetValuesAsync(CancellationToken Token) => Read<CompanyJson>("""
			[{"id":9,"name":"Acme","email":"desk@acme.test","main_phone_number":"555-0200","website":"acme.test","notes":"Big client"},
			 {"id":10,"name":"Bolt","fax_phone_number":"555-0300","archived":true}]
			""");
	}

	private sealed class Leads : LeadApiQuery
	{
		[SetsRequiredMembers] public Leads() { }

		/// <summary>
		/// Lead 11's cell and home numbers become Mobile_Cell and Residence phones, and its licence
		/// becomes a contact value. Its case gets Referral_Source and ReferredBy values. Lead 12
		/// has only a case, so it yields a bare matter and no values.
		/// </summary>
		protected override IAsyncEnumerable<LeadJson> GetValuesAsync(CancellationToken Token) => Read<LeadJson>("""
			[{"id":11,"first_name":"Eve","last_name":"Gil","email":"eve@gil.test","cell_phone_number":"555-0400","home_phone_number":"555-0401","lead_details":"Car accident",
			  "case":{"id":22},"referral_source_reference":{"id":40},"referred_by":{"id":7},"drivers_license_number":"D-1"},
			 {"id":12,"first_name":"Hal","last_name":"Ito","case":{"id":23}}]
			""");
	}

	private sealed class PersonNotes : PersonNoteApiQuery
	{
		[SetsRequiredMembers] public PersonNotes() { }

		/// <summary>
		/// created_by fills a note's Created.By. Notes without it leave that part empty in the
		/// projection.
		/// </summary>
		protected override IAsyncEnumerable<NoteJson> GetValuesAsync(CancellationToken Token) => Read<NoteJson>("""
			[{"id":70,"subject":"Call","note":"Called Cat","client":{"id":7},"created_by":{"id":1}},{"id":71,"subject":"Visit","note":"Met Dan","client":{"id":8}}]
			""");
	}

	private sealed class CompanyNotes : CompanyNoteApiQuery
	{
		[SetsRequiredMembers] public CompanyNotes() { }

		protected override IAsyncEnumerable<NoteJson> GetValuesAsync(CancellationToken Token) => Read<NoteJson>("""
			[{"id":72,"subject":"Bill","note":"Sent bill","client":{"id":9}},{"id":73,"subject":"Ask","note":"Asked Bolt","client":{"id":10}}]
			""");
	}

	private sealed class MatterNotes : MatterNoteApiQuery
	{
		[SetsRequiredMembers] public MatterNotes() { }

		/// <summary>
		/// Matter notes take the matter as their parent type, and updated_by fills Updated.By
		/// rather than Created.By.
		/// </summary>
		protected override IAsyncEnumerable<NoteJson> GetValuesAsync(CancellationToken Token) => Read<NoteJson>("""
			[{"id":74,"subject":"Filed","note":"Filed lease","case":{"id":20},"updated_by":{"id":2}},{"id":75,"subject":"Sold","note":"Closed sale","case":{"id":21}}]
			""");
	}

	private sealed class Matters : MatterApiQuery
	{
		[SetsRequiredMembers] public Matters() { }

		/// <summary>
		/// Matter 20 takes its client from the billing contact. Its single staff member, flagged
		/// both lead and originating, gets two roles, and its list value "State" resolves to that
		/// option's preset. Matter 21 has no billing contact, so its first company is the client;
		/// its unflagged staff member becomes BillingAttorney, and the closed status comes out
		/// Invalid.
		/// </summary>
		protected override IAsyncEnumerable<MatterJson> GetValuesAsync(CancellationToken Token) => Read<MatterJson>("""
			[{"id":20,"name":"Lease","case_number":"C-20","status":"open","practice_area":"Family Law","case_stage":"Intake","opened_date":"2024-01-10T00:00:00Z","sol_date":"2026-01-10T00:00:00Z",
			  "clients":[{"id":7}],"staff":[{"id":1,"lead_lawyer":true,"originating_lawyer":true}],"billing_contact":{"id":7},"office":{"id":30},
			  "custom_field_values":[{"custom_field":{"id":60,"field_type":"list"},"value":"State"}]},
			 {"id":21,"name":"Sale","case_number":"C-21","status":"closed","practice_area":"Tax","case_stage":"Closed","closed_date":"2024-05-01T00:00:00Z",
			  "companies":[{"id":9}],"staff":[{"id":2}]}]
			""");
	}

	// The second call has no client: its caller's number takes part instead.
	private sealed class Calls : PhoneCommunicationApiQuery
	{
		[SetsRequiredMembers] public Calls() { }

		/// <summary>
		/// Call 80 is incoming, so the client is Sender and the user To. Call 81 is outgoing, so
		/// the user is Sender and the caller's name and number fill the To side.
		/// </summary>
		protected override IAsyncEnumerable<PhoneCommunicationJson> GetValuesAsync(CancellationToken Token) => Read<PhoneCommunicationJson>("""
			[{"id":80,"call_type":"incoming","message":"Wants update","called_at":"2024-03-01T09:00:00Z","call_for":{"id":1},"client":{"id":7},"case":{"id":20}},
			 {"id":81,"call_type":"outgoing","message":"Left message","called_at":"2024-03-02T10:00:00Z","call_for":{"id":2},"caller_name":"Sam","caller_phone_number":"555-0900"}]
			""");
	}

	// The all-day entry runs to the next day in the target time zone.
	private sealed class Events : CalendarEntryApiQuery
	{
		[SetsRequiredMembers] public Events() { }

		/// <summary>
		/// User 1 is listed twice on the hearing but gets one participant row. The all-day entry
		/// starts and ends at the same instant, and its end is moved to midnight of the following
		/// day.
		/// </summary>
		protected override IAsyncEnumerable<CalendarEntryJson> GetValuesAsync(CancellationToken Token) => Read<CalendarEntryJson>("""
			[{"id":90,"name":"Hearing","start":"2024-04-01T09:00:00Z","end":"2024-04-01T10:00:00Z","location":{"id":30},"case":{"id":20},"staff":[{"id":1},{"id":1},{"id":2}],"event_type":"Court"},
			 {"id":91,"name":"Holiday","start":"2024-04-05T00:00:00Z","end":"2024-04-05T00:00:00Z","all_day":true,"event_type":"Office"}]
			""");
	}

	// The second task has no case.
	private sealed class Tasks : TaskEntryApiQuery
	{
		[SetsRequiredMembers] public Tasks() { }

		/// <summary>
		/// A high-priority open task with a due date becomes AwaitingCompletion. The completed,
		/// low-priority one becomes Closed with no due date.
		/// </summary>
		protected override IAsyncEnumerable<TaskEntryJson> GetValuesAsync(CancellationToken Token) => Read<TaskEntryJson>("""
			[{"id":100,"name":"Draft lease","priority":"high","due_date":"2024-04-10T00:00:00Z","case":{"id":20},"staff":[{"id":1}]},
			 {"id":101,"name":"Order files","priority":"low","completed":true,"staff":[{"id":2}]}]
			""");
	}

	private sealed class Invoices : InvoiceApiQuery
	{
		[SetsRequiredMembers] public Invoices() { }

		/// <summary>
		/// Invoice 110 is outstanding 500 − 200 = 300. Invoice 111 is paid, so its outstanding is
		/// 0, not 300 − 0.
		/// </summary>
		protected override IAsyncEnumerable<InvoiceJson> GetValuesAsync(CancellationToken Token) => Read<InvoiceJson>("""
			[{"id":110,"invoice_number":"INV-1","status":"partial","total_amount":"500.00","paid_amount":"200.00","case":{"id":20}},
			 {"id":111,"invoice_number":"INV-2","status":"paid","total_amount":"300.00","paid_amount":"0","case":{"id":21}}]
			""");
	}

	// An hourly entry on an invoice, a flat fee, and an hourly entry without the flat fee flag.
	private sealed class Times : TimeActivityApiQuery
	{
		[SetsRequiredMembers] public Times() { }

		/// <summary>
		/// Entry 120 totals 1.5 × 250 = 375 and entry 122 totals 1 × 200 = 200; a missing flat_fee
		/// counts as hourly. Entry 121 is a flat fee with no hours, so it becomes a fee at its rate
		/// of 300, and with no activity name its template is Uncategorized.
		/// </summary>
		protected override IAsyncEnumerable<TimeActivityJson> GetValuesAsync(CancellationToken Token) => Read<TimeActivityJson>("""
			[{"id":120,"activity_name":"Drafting","description":"Drafted lease","rate":"250","hours":1.5,"flat_fee":false,"billable":true,"entry_date":"2024-03-05T00:00:00Z","case":{"id":20},"staff":{"id":1},
			  "invoices":[{"id":110}],"custom_field_values":[{"custom_field":{"id":61,"field_type":"short_text"},"value":"L100"}]},
			 {"id":121,"description":"Closing","rate":"300","flat_fee":true,"entry_date":"2024-03-06T00:00:00Z","case":{"id":21},"staff":{"id":2}},
			 {"id":122,"activity_name":"Drafting","description":"Reviewed lease","rate":"200","hours":1,"billable":true,"entry_date":"2024-03-09T00:00:00Z","case":{"id":20},"staff":{"id":1},
			  "custom_field_values":[{"custom_field":{"id":61,"field_type":"short_text"},"value":"L101"}]}]
			""");
	}

	private sealed class Expenses : ExpenseActivityApiQuery
	{
		[SetsRequiredMembers] public Expenses() { }

		/// <summary>
		/// Expense 130 totals 2.5 × 40 = 100 and expense 131 totals 10 × 0.5 = 5. The unnamed
		/// second expense also falls to the Uncategorized template.
		/// </summary>
		protected override IAsyncEnumerable<ExpenseActivityJson> GetValuesAsync(CancellationToken Token) => Read<ExpenseActivityJson>("""
			[{"id":130,"activity_name":"Filing","description":"Filing fee","units":"2.5","cost":"40","entry_date":"2024-03-07T00:00:00Z","case":{"id":20},"staff":{"id":1},"invoices":[{"id":110}],
			  "custom_field_values":[{"custom_field":{"id":61,"field_type":"short_text"},"value":"E200"}]},
			 {"id":131,"description":"Copies","units":"10","cost":"0.5","entry_date":"2024-03-08T00:00:00Z","case":{"id":21},"staff":{"id":2}}]
			""");
	}

	[Fact]
	public async Task Extract_EveryKind_FromTheListsHandedIn()
	{
		// EveryInclude switches on every include, and the only connection supplied is one API
		// client to the in-memory service.
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [new ZenleVikService().Connect()] },
		});
		// Each query is handed in as one instance, and the run takes its lists from these
		// overrides.
		await EngineRun.RunAsync(Options, Store, new RunLog(), new Users(), new Firm(), new Offices(), new PracticeAreas(), new Stages(), new Referrals(), new CustomFields(), new Categories(),
			new People(), new Companies(), new Leads(), new PersonNotes(), new CompanyNotes(), new MatterNotes(), new Matters(), new Calls(), new Events(), new Tasks(), new Invoices(), new Times(), new Expenses());

		using var Context = Store.Connect();
		// Loads a whole table, projects each frame to a string and sorts ordinally, so the row
		// order does not depend on the order of inserts.
		async Task<List<string>> Rows<T>(Func<Frame<T>, string> Of) where T : Packet, new() => [.. (await Context.DbSet<T>().ToListAsync()).Select(Of).Order(StringComparer.Ordinal)];
		// Users; the firm and its offices (one without a name takes a made-up one); practice areas
		// and stages by name; custom fields by parent (a time and expense field makes three), a
		// list field's options and the referral sources as presets.
		Assert.Equal(["user,1 Ann Lee ann@firm.test 555-0001 Resolved", "user,2 Bob Ray bob@firm.test  Invalid"],
			await Rows<UserPacket>(x => $"{x.Id} {x.Final.FirstName} {x.Final.LastName} {x.Final.Email} {x.Final.Phone} {x.Final.Status}"));
		// Office 31's generated subject is swapped for "made-up" whenever it is non-empty, so the
		// assertion does not depend on the generated text.
		Assert.Equal(["firm,Lee Law Lee Law ", "location,30 Austin firm,Lee Law", "location,31 made-up firm,Lee Law"],
			await Rows<OfficePacket>(x => $"{x.Id} {(x.Id == "location,31" && x.Final.Subject.Length > 0 ? "made-up" : x.Final.Subject)} {x.Final.ParentOffice.Id}"));
		Assert.Equal(["practice_area,Family Law Family Law", "practice_area,Tax Tax"], await Rows<PracticeAreaPacket>(x => $"{x.Id} {x.Final.Subject}"));
		Assert.Equal(["matter_stage,Closed Closed", "matter_stage,Intake Intake"], await Rows<MatterStagePacket>(x => $"{x.Id} {x.Final.Subject}"));
		// A definition id joins the source field id with the target kind, so field 61 appears
		// three times with different kinds.
		Assert.Equal(["custom_field-definition,60,mm_mat_Matter Court mm_cst_CustomFieldPreset", "custom_field-definition,61,mm_acc_ExpenseActivity Task code TextLine",
			"custom_field-definition,61,mm_acc_FeeActivity Task code TextLine", "custom_field-definition,61,mm_acc_TimeActivity Task code TextLine", "custom_field-definition,62,mm_cnt_Contact Rank TextLine"],
			await Rows<CustomFieldDefinitionPacket>(x => $"{x.Id} {x.Final.Subject} {x.Final.Kind}"));
		Assert.Equal(["custom_field-definition,60,mm_mat_Matter,Federal Federal custom_field-definition,60,mm_mat_Matter", "custom_field-definition,60,mm_mat_Matter,State State custom_field-definition,60,mm_mat_Matter",
			"referral_source,40 Web mm_mat_Matter,Referral_Source", "referral_source,41 Friend mm_mat_Matter,Referral_Source"],
			await Rows<CustomFieldPresetPacket>(x => $"{x.Id} {x.Final.Subject} {x.Final.CustomFieldDefinition.Id}"));

		// People, companies and leads as contacts (archived ones deleted) with their e-mails,
		// phones, addresses, web addresses, notes and groups; the person and lead without them
		// make none.
		Assert.Equal(["contact_category,50 Client", "contact_category,51 Expert"], await Rows<ContactCategoryPacket>(x => $"{x.Id} {x.Final.Subject}"));
		// Only person 7 carried a people_group, so it is the sole category participant.
		Assert.Equal(["person_company,7 contact_category,50"], await Rows<ContactCategoryParticipatingEntityPacket>(x => $"{x.Final.Participant.Id} {x.Final.ContactCategory.Id}"));
		// People and leads become Person contacts and companies become Corporation contacts. The
		// two archived records come out DELETED.
		Assert.Equal(["person_company,10 Corporation Bolt DELETED", "person_company,11 Person Eve Gil Resolved", "person_company,12 Person Hal Ito Resolved", "person_company,7 Person Cat Diaz Resolved",
			"person_company,8 Person Dan Fox DELETED", "person_company,9 Corporation Acme Resolved"], await Rows<ContactPacket>(x => $"{x.Id} {x.Final.Kind} {x.Final.FullName} {x.Final.Status}"));
		// Only the three records that had an e-mail produce a row; person 8, lead 12 and the
		// second company produce none.
		Assert.Equal(["person_company,11 eve@gil.test", "person_company,7 cat@diaz.test", "person_company,9 desk@acme.test"], await Rows<EmailAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.Value}"));
		// Each phone id adds the source field to the contact id. Fax, work and main numbers fall
		// under WorkAddress.
		Assert.Equal(["person_company,10,FaxPhoneNumber person_company,10 555-0300 WorkAddress", "person_company,11,Text116 person_company,11 555-0400 Mobile_Cell",
			"person_company,11,Text117 person_company,11 555-0401 Residence", "person_company,7,CellPhone person_company,7 555-0100 Mobile_Cell", "person_company,7,WorkPhone person_company,7 555-0101 WorkAddress",
			"person_company,9,MainPhoneNumber person_company,9 555-0200 WorkAddress"], await Rows<PhoneAddressPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.PhoneNumber} {x.Final.Location}"));
		// Only person 7 had an address; the other address fields are left out of the projection.
		Assert.Equal(["person_company,7 1 Elm St Austin"], await Rows<PostalAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.Street1} {x.Final.City}"));
		Assert.Equal(["person_company,9 acme.test"], await Rows<WebAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.Value}"));
		// Contact notes fields become notes with the contact's own id and an empty subject, next
		// to the separate person, company and matter notes.
		Assert.Equal(["note,70 mm_cnt_Contact person_company,7 Call Called Cat user,1 ", "note,71 mm_cnt_Contact person_company,8 Visit Met Dan  ", "note,72 mm_cnt_Contact person_company,9 Bill Sent bill  ",
			"note,73 mm_cnt_Contact person_company,10 Ask Asked Bolt  ", "note,74 mm_mat_Matter case,20 Filed Filed lease  user,2", "note,75 mm_mat_Matter case,21 Sold Closed sale  ",
			"person_company,7 mm_cnt_Contact person_company,7  Prefers mail  ", "person_company,9 mm_cnt_Contact person_company,9  Big client  "],
			await Rows<NotePacket>(x => $"{x.Id} {x.Final.Parent.Type} {x.Final.Parent.Id} {x.Final.Subject} {x.Final.Description.Text} {x.Final.Created.By.Id} {x.Final.Updated.By.Id}"));
		// Custom values: a list value names its preset; the birth date, statute date, licence and
		// a lead's referral go to the fixed definitions.
		Assert.Equal(["case,20,60 case,20 custom_field-definition,60,mm_mat_Matter custom_field-definition,60,mm_mat_Matter,State",
			"case,20,Statute_Date case,20 mm_mat_Matter,Statute_Date 2026-01-10T00:00:00.0000000+00:00", "case,22,Referral_Source case,22 mm_mat_Matter,Referral_Source referral_source,40",
			"case,22,ReferredBy case,22 mm_mat_Matter,ReferredBy person_company,7", "expense,130,61 expense,130 custom_field-definition,61,mm_acc_ExpenseActivity E200",
			"person_company,11,DriversLicense_Number person_company,11 mm_cnt_Contact,DriversLicense_Number D-1", "person_company,7,62 person_company,7 custom_field-definition,62,mm_cnt_Contact VIP",
			"person_company,7,Birth_Date person_company,7 mm_cnt_Contact,Birth_Date 1980-02-03", "time_entry,120,61 time_entry,120 custom_field-definition,61,mm_acc_TimeActivity L100",
			"time_entry,122,61 time_entry,122 custom_field-definition,61,mm_acc_TimeActivity L101"],
			await Rows<CustomFieldValuePacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.CustomFieldDefinition.Id} {x.Final.Value}"));

		// Matters under their billing contact or first company, practice area and stage by name,
		// with their clients, lawyers (the lead and originating one under both roles, other staff
		// as billing) and office; a lead's case makes a bare matter.
		Assert.Equal(["case,20 C-20 Lease person_company,7 practice_area,Family Law matter_stage,Intake Resolved", "case,21 C-21 Sale person_company,9 practice_area,Tax matter_stage,Closed Invalid",
			"case,22      Resolved", "case,23      Resolved"],
			await Rows<MatterPacket>(x => $"{x.Id} {x.Final.ReferenceCode} {x.Final.Subject} {x.Final.ClientContact.Id} {x.Final.PracticeArea.Id} {x.Final.MatterStage.Id} {x.Final.Status}"));
		// Matter 20's user appears under two roles, one row each; a client contact is typed as a
		// contact, staff as users.
		Assert.Equal(["case,20 mm_cnt_Contact person_company,7 Client", "case,20 mm_usr_User user,1 OriginatingAttorney", "case,20 mm_usr_User user,1 ResponsibleAttorney",
			"case,21 mm_cnt_Contact person_company,9 Client", "case,21 mm_usr_User user,2 BillingAttorney"],
			await Rows<MatterParticipatingEntityPacket>(x => $"{x.Final.Matter.Id} {x.Final.Participant.Type} {x.Final.Participant.Id} {x.Final.Participant.Role}"));
		// Only matter 20 named an office, so it alone links to location 30.
		Assert.Equal(["case,20 location,30"], await Rows<OfficeParticipatingEntityPacket>(x => $"{x.Final.Participant.Id} {x.Final.Office.Id}"));

		// Phone calls with their matter, user and client (roles by direction), or the caller's
		// number without a client.
		Assert.Equal(["phone,80 Phone Call Wants update 03/01/2024 09:00:00 +00:00", "phone,81 Phone Call Left message 03/02/2024 10:00:00 +00:00"],
			await Rows<CommunicationPacket>(x => $"{x.Id} {x.Final.Kind} {x.Final.Body.Text} {x.Final.Date.From}"));
		// Only call 80 named a case, so it alone gets a related matter.
		Assert.Equal(["phone,80 mm_mat_Matter case,20"], await Rows<CommunicationRelatedEntityPacket>(x => $"{x.Final.Communication.Id} {x.Final.RelatedTo.Type} {x.Final.RelatedTo.Id}"));
		Assert.Equal(["phone,80 mm_cnt_Contact person_company,7 Sender", "phone,80 mm_usr_User user,1 To", "phone,81 mm_usr_User user,2 Sender"],
			await Rows<CommunicationParticipatingEntityPacket>(x => $"{x.Final.Communication.Id} {x.Final.Participant.Type} {x.Final.Participant.Id} {x.Final.Role}"));
		// The call without a client records the caller's number and name as a phone participant.
		Assert.Equal(["phone,81 555-0900 Sam To"], await Rows<CommunicationParticipatingPhoneNumberPacket>(x => $"{x.Final.Communication.Id} {x.Final.Participant.PhoneNumber} {x.Final.Participant.Name} {x.Final.Role}"));

		// Calendar entries with their office's name and address, categories by event type, matter
		// and staff (once each); tasks with their matter and staff; invoices with what is
		// outstanding (none once paid) and their matters.
		Assert.Equal(["event_type,Court Court", "event_type,Office Office"], await Rows<CalendarEntryCategoryPacket>(x => $"{x.Id} {x.Final.Subject}"));
		// The hearing's location is built from office 30's name and address lines, joined here
		// with "|". The all-day entry has no location, and its end is a day after its start.
		Assert.Equal(["event,90 Hearing  04/01/2024 09:00:00 +00:00 04/01/2024 10:00:00 +00:00 Austin|9 Oak St|Austin", "event,91 Holiday AllDay 04/05/2024 00:00:00 +00:00 04/06/2024 00:00:00 +00:00 "],
			await Rows<CalendarEntryPacket>(x => $"{x.Id} {x.Final.Subject} {x.Final.Kind} {x.Final.Date.From} {x.Final.Date.Till} {x.Final.Location.ReplaceLineEndings("|")}"));
		Assert.Equal(["event,90 event_type,Court", "event,91 event_type,Office"], await Rows<CalendarEntryCategoryParticipatingEntityPacket>(x => $"{x.Final.Participant.Id} {x.Final.CalendarEntryCategory.Id}"));
		Assert.Equal(["event,90 mm_mat_Matter case,20"], await Rows<CalendarEntryRelatedEntityPacket>(x => $"{x.Final.CalendarEntry.Id} {x.Final.RelatedTo.Type} {x.Final.RelatedTo.Id}"));
		// The repeated user 1 on the hearing collapses to one row.
		Assert.Equal(["event,90 user,1", "event,90 user,2"], await Rows<CalendarEntryParticipatingEntityPacket>(x => $"{x.Final.CalendarEntry.Id} {x.Final.Participant.Id}"));
		Assert.Equal(["task,100 Draft lease AwaitingCompletion High 04/10/2024 00:00:00 +00:00", "task,101 Order files Closed Low "],
			await Rows<TaskEntryPacket>(x => $"{x.Id} {x.Final.Subject} {x.Final.Stage} {x.Final.Priority} {x.Final.Due.At}"));
		Assert.Equal(["task,100 mm_mat_Matter case,20"], await Rows<TaskEntryRelatedEntityPacket>(x => $"{x.Final.TaskEntry.Id} {x.Final.RelatedTo.Type} {x.Final.RelatedTo.Id}"));
		// Each task's single staff member becomes its assignee, whether or not the task has a
		// case.
		Assert.Equal(["task,100 user,1", "task,101 user,2"], await Rows<TaskEntryAssignedToEntityPacket>(x => $"{x.Final.TaskEntry.Id} {x.Final.AssignedTo.Id}"));
		// Outstanding is 500 − 200 = 300 for the partly paid invoice and 0 for the paid one.
		Assert.Equal(["invoice,110 INV-1 500.0 300.0", "invoice,111 INV-2 300.0 0.0"], await Rows<ArInvoicePacket>(x => $"{x.Id} {x.Final.ReferenceCode} {x.Final.Total.Override} {x.Final.Outstanding.Override}"));
		// Every invoice links to its case, whatever its status.
		Assert.Equal(["invoice,110 case,20", "invoice,111 case,21"], await Rows<ArInvoiceRelatedEntityPacket>(x => $"{x.Final.ArInvoice.Id} {x.Final.RelatedTo.Id}"));

		// Time as hours by rate, a flat fee as a fee at its rate, expenses as units by cost; each on
		// its matter, user, invoice and activity (or the blank one's template).
		Assert.Equal(["time_entry,120 case,20 user,1 invoice,110 Drafting Drafted lease 375.0", "time_entry,122 case,20 user,1  Drafting Reviewed lease 200.0"],
			await Rows<TimeActivityPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.User.Id} {x.Final.ArInvoice.Id} {x.Final.TimeActivityTemplate.Id} {x.Final.Description} {x.Final.Total.Override}"));
		// The flat fee goes to the fee table at its rate, not as hours × rate, and has no invoice.
		Assert.Equal(["time_entry,121 case,21 user,2  Uncategorized Closing 300.0"],
			await Rows<FeeActivityPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.User.Id} {x.Final.ArInvoice.Id} {x.Final.FeeActivityTemplate.Id} {x.Final.Description} {x.Final.Total.Override}"));
		// Totals are units × cost: 2.5 × 40 = 100 and 10 × 0.5 = 5. Only the first expense lists
		// an invoice.
		Assert.Equal(["expense,130 case,20 user,1 invoice,110 Filing Filing fee 100.0", "expense,131 case,21 user,2  Uncategorized Copies 5.0"],
			await Rows<ExpenseActivityPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.User.Id} {x.Final.ArInvoice.Id} {x.Final.ExpenseActivityTemplate.Id} {x.Final.Description} {x.Final.Total.Override}"));
	}
}
