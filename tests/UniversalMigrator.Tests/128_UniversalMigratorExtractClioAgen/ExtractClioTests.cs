/*
 * Runs the Clio extractor end to end against a ClioService, once per theory case, and then checks
 * the store table by table. The test first gives the service one listing per path under /api/v4
 * and the files it hands. It then builds the engine options around the service's client and a
 * cache directory, and runs the engine once. Rows reads a whole table and sorts it by id in
 * ordinal order, so every expected list below is written in that order. With SomeOff the run drops
 * two includes and only two checks follow. Each test case owns its own store, service and cache
 * directory, and Dispose releases them.
 */
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Clio;

namespace UniversalMigrator.Tests.Extract.Clio;

/// <summary>
/// The Clio extractor through the engine's phases, every include on, against an in-memory service
/// that answers like the Clio API: the given client is read for its user, the listings are
/// synchronized into the client's cache and extracted into the store. Not served: conversations
/// (their messages name participants of kinds the client's records cannot be read into, so reading
/// any message fails); document templates are read and downloaded, but their agent stores nothing.
/// </summary>
public sealed class ExtractClioTests : IDisposable
{
	/// <summary>
	/// The store the engine writes into; the assertions read it through Store.Connect(), and
	/// Dispose disposes it before anything else.
	/// </summary>
	private readonly TestStore Store = new();

	/// <summary>
	/// A new service per test instance, so the listings, files and SQLite cache file of one theory
	/// case never reach the other. Connect hands the engine a client whose cache lives in that
	/// service's file.
	/// </summary>
	private readonly ClioService Service = new();

	private readonly string Cache = Directory.CreateTempSubdirectory("extract-clio-").FullName;

	/// <summary>
	/// Releases the store first, then the service, then the directory.
	/// </summary>
	public void Dispose()
	{
		Store.Dispose();
		// Disposing the service closes its upload listener, clears the SQLite pools and deletes
		// its cache file, so a test that skips this leaves a temp file behind.
		Service.Dispose();
		// Recursive, because the run writes downloaded files into the directory; with false the
		// call would throw on a non-empty directory.
		Directory.Delete(Cache, true);
	}

	private static string Version(long Id, long Document, long Number, bool Uploaded, string FileName)
		=> $$"""{"id":{{Id}},"document_id":{{Document}},"uuid":"u{{Id}}","fully_uploaded":{{(Uploaded ? "true" : "false")}},"filename":"{{FileName}}","size":{{Id * 10}},"version_number":{{Number}},"content_type":"application/msword","md5_sum":"md5-{{Id}}"}""";

	/// <summary>
	/// Loads every row of the packet's table and sorts them in memory by id with the ordinal
	/// comparer, then projects each frame. Ordinal order puts "10" before "9" and
	/// "ClientPortalMessage_ID,…" before "Communication_ID,…", which is why the expected lists
	/// below start that way.
	/// </summary>
	private async Task<List<T>> Rows<TPacket, T>(MigrationDbContext Context, Func<Frame<TPacket>, T> Select) where TPacket : Packet, new()
		=> [.. (await Context.DbSet<TPacket>().ToListAsync()).OrderBy(x => x.Id, StringComparer.Ordinal).Select(Select)];

	private sealed record Reference(string? Name, string? Matter_Id, string? Parent_Folder_Id, string? File_Name, string? Document_Id);

	/// <summary>
	/// Each kind the site lists becomes its records in the store, linked by the site's ids: users
	/// (with the contacts' portal users) and their groups, office and rate, contacts with their
	/// addresses, custom values and employer, matters with their users, contacts and values, notes,
	/// communications and portal messages, calendar entries, tasks, reminders, folders, library
	/// documents with their uploaded versions and comments, templates, invoices with their PDFs,
	/// payments and allocations, billed and unbilled activities, trust balances, snippets, damages
	/// and medical records. A blank phone number is left out; an entry on a calendar with no
	/// creator is kept deleted beside an error that says so. With versions and matter links off,
	/// documents keep their values and medical records their provider links.
	/// </summary>
	[Theory, InlineData(false), InlineData(true)]
	public async Task Extract_EveryKind_StoresEachRecordWithItsLinks(bool SomeOff)
	{
		// Shared created and updated stamps, spliced into the listings through the {{At}} holes of
		// the $$ raw strings.
		const string At = "\"created_at\":\"2024-03-01T09:00:00+00:00\",\"updated_at\":\"2024-03-02T09:00:00+00:00\"";
		// Each key becomes the listing at /api/v4/{key}, and the service answers a GET there with
		// that text inside one data array, which is why each value is its records joined by commas
		// with no brackets. Nested keys such as client_portals/431/client_portal_messages give
		// each portal its own message listing.
		foreach (var (Path, Records) in new Dictionary<string, string>
		{
			["users"] = $$"""{"id":1,"first_name":"Ann","last_name":"Lee","name":"Ann Lee","email":"ann@firm.test","enabled":true,"initials":"AL","rate":300,"job_title":{"name":"Partner"},"account":{"id":9},{{At}}},{"id":2,"first_name":"Bo","last_name":"Ray","name":"Bo Ray","email":"bo@firm.test","enabled":false,"initials":"BR","rate":200,"account":{"id":9},{{At}}}""",
			["groups"] = """{"id":31,"name":"Litigation","type":"UserGroup","users":[{"id":1},{"id":2}]},{"id":32,"name":"Admin","type":"UserGroup","users":[{"id":2}]}""",
			["tags"] = """{"id":"41","name":"VIP"},{"id":"42","name":"Pro bono"}""",
			["custom_fields"] = """{"id":51,"name":"Referral","parent_type":"Contact","field_type":"Text_Line","displayed":true,"required":false,"display_order":1},{"id":52,"name":"Stage","parent_type":"Matter","field_type":"Picklist","displayed":true,"required":true,"display_order":2,"picklist_options":[{"id":521,"option":"Early"},{"id":522,"option":"Late"}]}""",
			["custom_field_sets"] = """{"id":55,"name":"Intake","parent_type":"Contact","displayed":true,"custom_fields":[{"id":51}]},{"id":56,"name":"Progress","parent_type":"Matter","displayed":false,"custom_fields":[{"id":52}]}""",
			["contacts"] = """{"id":7,"type":"Person","name":"Cy Dow","first_name":"Cy","last_name":"Dow","title":"Director","company":{"id":8},"phone_numbers":[{"id":70,"name":"Work","number":"555-0100","primary":true},{"id":72,"name":"Home","number":" "}],"email_addresses":[{"id":71,"name":"Home","address":"cy@dow.test","default_email":true}],"addresses":[{"id":73,"name":"Home","street":"1 Main St","city":"Perth","province":"WA","postal_code":"6000","country":"Australia","primary":true}],"web_sites":[{"id":74,"name":"Personal","address":"cy.test"}],"instant_messengers":[{"id":75,"name":"Skype","address":"cydow"}],"custom_field_values":[{"id":"text_line-76","value":"Web","custom_field":{"id":51}}],"tags":[{"id":"41"}],"client_connect_user_id":501,"clio_connect_email":"cy@portal.test"},{"id":8,"type":"Company","name":"Dow Ltd","phone_numbers":[{"id":80,"name":"Fax","number":"555-0200"}],"email_addresses":[{"id":81,"name":"Work","address":"info@dow.test"}],"addresses":[{"id":83,"name":"Work","street":"9 High St","city":"Perth","postal_code":"6001"}],"web_sites":[{"id":84,"name":"Work","address":"dow.test","default_web_site":true}],"instant_messengers":[{"id":85,"name":"Skype","address":"dowltd"}],"custom_field_values":[{"id":"text_line-86","value":"Ad","custom_field":{"id":51}}],"tags":[{"id":"42"}],"client_connect_user_id":502,"clio_connect_email":"info@portal.test"}""",
			["practice_areas"] = """{"id":61,"name":"Estates","code":"ES"},{"id":62,"name":"Leases","code":"LS"}""",
			["matter_stages"] = """{"id":63,"name":"Intake","order":1},{"id":64,"name":"Trial","order":2}""",
			["matters"] = """{"id":9,"display_number":"00009-Dow","description":"Dow estate","status":"Closed","close_date":"2024-02-01T00:00:00+00:00","client":{"id":7},"practice_area":{"id":61},"matter_stage":{"id":64},"responsible_attorney":{"id":1},"originating_attorney":{"id":2},"custom_field_values":[{"id":"picklist-91","value":"521","custom_field":{"id":52}}],"tags":[{"id":"41"}]},{"id":10,"display_number":"00010-Ltd","description":"Lease dispute","status":"Open","open_date":"2024-01-01T00:00:00+00:00","client":{"id":8},"practice_area":{"id":62},"matter_stage":{"id":63},"responsible_attorney":{"id":2}}""",
			["relationships"] = """{"id":65,"description":"Witness","contact":{"id":8},"matter":{"id":9}},{"id":66,"description":"Guarantor","contact":{"id":7},"matter":{"id":10}}""",
			["notes"] = $$"""{"id":101,"subject":"Called","detail":"Left a message","detail_text_type":"plain_text","date":"2024-03-01T00:00:00+00:00","contact":{"id":7},{{At}}},{"id":102,"subject":"Filed","detail":"<p>Lodged</p>","detail_text_type":"rich_text","date":"2024-03-02T00:00:00+00:00","matter":{"id":9},{{At}}}""",
			["communications"] = $$"""{"id":111,"type":"EmailCommunication","subject":"Lease","body":"Please sign","date":"2024-03-01T09:00:00+00:00","matter":{"id":10},"senders":[{"id":1,"type":"User"}],"receivers":[{"id":7,"type":"Person"}],{{At}}},{"id":112,"type":"PhoneCommunication","subject":"Call","body":"Rang back","date":"2024-03-02T09:00:00+00:00","matter":{"id":9},"senders":[{"id":8,"type":"Company"}],"receivers":[{"id":2,"type":"User"}],{{At}}}""",
			["calendars"] = """{"id":121,"name":"Firm","type":"AccountCalendar"},{"id":122,"name":"Ann","type":"UserCalendar","creator":{"id":1}}""",
			["calendar_entries"] = $$"""{"id":"131","summary":"Hearing","description":"Bring files","location":"Court 3","start_at":"2024-03-05T09:00:00+00:00","end_at":"2024-03-05T10:00:00+00:00","matter":{"id":9},"calendar_owner":{"id":122},{{At}}},{"id":"132","summary":"Holiday","all_day":true,"start_at":"2024-03-08T00:00:00+00:00","end_at":"2024-03-09T00:00:00+00:00","calendar_owner":{"id":121},{{At}}}""",
			["task_types"] = """{"id":141,"name":"Filing"},{"id":142,"name":"Review"}""",
			["tasks"] = $$"""{"id":151,"name":"File lease","description":"By Friday","status":"Pending","priority":"High","due_at":"2024-03-08T00:00:00+00:00","matter":{"id":10},"task_type":{"id":141},"assignee":{"id":1,"type":"User"},{{At}}},{"id":152,"name":"Close estate","status":"Complete","priority":"Normal","completed_at":"2024-03-03T00:00:00+00:00","matter":{"id":9},"task_type":{"id":142},"assignee":{"id":7,"type":"Contact"},{{At}}}""",
			["reminders"] = $$"""{"id":161,"subject":{"id":151,"type":"Task"},"duration":60,"notification_method":{"id":1,"type":"EMail","email_address":"ann@firm.test"},{{At}}},{"id":162,"subject":{"id":131,"type":"CalendarEntry"},"duration":10,"notification_method":{"id":2,"type":"Popup"},{{At}}}""",
			["document_categories"] = """{"id":171,"name":"Pleadings"},{"id":172,"name":"Letters"}""",
			["activity_descriptions"] = """{"id":181,"name":"Drafting","rate":{"amount":250,"type":"Custom"}},{"id":182,"name":"Research","rate":{"amount":150,"type":"Custom"}}""",
			["expense_categories"] = """{"id":183,"name":"Postage","rate":1.5,"entry_type":"hard_cost"},{"id":184,"name":"Copies","rate":0.2,"entry_type":"soft_cost"}""",
			["fixed_fee_categories"] = """{"id":185,"name":"Filing fee","amount":150,"description":"Court filing"},{"id":186,"name":"Search fee","amount":80}""",
			["settings/text_snippets"] = """{"id":191,"snippet":"tyvm","phrase":"Thank you very much","whole_word":true},{"id":192,"snippet":"asap","phrase":"As soon as possible","whole_word":false}""",
			["bank_accounts"] = """{"id":201,"name":"Operating","type":"Operating","account_number":"111","currency":"AUD","balance":1000},{"id":202,"name":"Trust","type":"Trust","account_number":"222","currency":"AUD","balance":500}""",
			["damages"] = """{"id":211,"description":"Pain","amount":1000,"damage_type":"General","matter":{"id":9}},{"id":212,"description":"Wages","amount":250,"damage_type":"Special","matter":{"id":10}}""",
			["folders"] = """{"id":311,"name":"Pleadings","type":"Folder","locked":false,"root":false,"parent":{"id":310},"external_properties":[],"folders":[{"id":312,"name":"Exhibits","type":"Folder","locked":false,"tab_type":"Evidence","file_count":2}],"document_category":{"id":171},"creator":{"id":1}},{"id":310,"name":"00009-Dow","type":"Folder","locked":true,"root":false,"matter":{"id":9},"external_properties":[]},{"id":312,"name":"Exhibits","type":"Folder","locked":false,"root":false,"parent":{"id":311},"external_properties":[]}""",
			["documents"] = $$$"""{"id":321,"name":"brief.v2.docx","type":"Document","locked":false,"subject_type":"CaseMgmt::Case","subject_id":9,"library_id":3,"title":"Brief","folder":{"id":311,"name":"Pleadings"},"author_list":[{"name":"Ann Lee"}],"tag_list":["draft"],"document_versions":[{{{Version(334, 321, 2, true, "brief-2.docx")}}},{{{Version(333, 321, 1, true, "brief-1.docx")}}},{{{Version(335, 321, 3, false, "brief-3.docx")}}},{{{Version(334, 321, 2, true, "brief-2.docx")}}}],"latest_document_version":{{{Version(334, 321, 2, true, "brief-2.docx")}}},"custom_field_values":[{"id":"cf1","decimal_value":12.5,"custom_field":{"id":5,"name":"Fee","field_type":"numeric"}}]},{"id":322,"name":"lease.pdf","type":"Document","locked":false,"subject_type":"CaseMgmt::Case","subject_id":10,"library_id":3,"title":"Lease","document_versions":[{{{Version(336, 322, 1, true, "lease.pdf")}}}],"latest_document_version":{{{Version(336, 322, 1, true, "lease.pdf")}}},"custom_field_values":[{"id":"cf2","value":"Signed","custom_field":{"id":6,"name":"State","field_type":"text_line"}}]}""",
			["document_templates"] = """{"id":341,"filename":"letter.docx","size":5,"content_type":"application/msword","document_category":{"id":172},"last_modified_by":{"id":1}},{"id":342,"filename":"invoice.docx","size":7,"content_type":"application/msword","document_category":{"id":172},"last_modified_by":{"id":2}}""",
			["comments"] = $$"""{"id":351,"message":"Check page 2","creator":{"id":1},"document_version":{"id":334},{{At}}},{"id":352,"message":"Signed copy","creator":{"id":2},"document_version":{"id":336},{{At}}}""",
			["bills"] = $$"""{"id":241,"number":"1001","subject":"March","memo":"Thanks","state":"Awaiting_Payment","kind":"Revenue_Kind","total":600,"due":200,"due_at":"2024-04-01T00:00:00+00:00","client":{"id":7},"matters":[{"id":9}],"user":{"id":1},{{At}}},{"id":242,"number":"1002","subject":"April","state":"Paid","kind":"Revenue_Kind","total":80,"due":0,"client":{"id":8},"matters":[{"id":10}],"user":{"id":2},{{At}}},{"id":243,"number":"1003","subject":"Draft","state":"Draft","kind":"Revenue_Kind","total":0,"client":{"id":8},"matters":[{"id":10}],{{At}}}""",
			["line_items"] = """{"id":361,"type":"ActivityLineItem","description":"Drafting","date":"2024-03-01T00:00:00+00:00","price":300,"quantity":2,"total":600,"note":"Drafted will","bill":{"id":241},"activity":{"id":371},"matter":{"id":9},"user":{"id":1}},{"id":362,"type":"ActivityLineItem","description":"Filing fee","date":"2024-03-02T00:00:00+00:00","price":80,"quantity":1,"total":80,"note":"Filed lease","bill":{"id":242},"activity":{"id":372},"matter":{"id":10},"user":{"id":2}},{"id":363,"type":"LineItem","description":"Write-down","date":"2024-03-01T00:00:00+00:00","price":-50,"quantity":1,"total":-50,"bill":{"id":241},"matter":{"id":9},"user":{"id":1}}""",
			["activities"] = """{"id":371,"type":"TimeEntry","date":"2024-03-01T00:00:00+00:00","quantity_in_hours":2,"price":300,"total":600,"note":"Drafted will","flat_rate":false,"bill":{"id":241},"matter":{"id":9},"user":{"id":1},"activity_description":{"id":181}},{"id":372,"type":"TimeEntry","date":"2024-03-02T00:00:00+00:00","quantity_in_hours":1,"price":80,"total":80,"note":"Filed lease","flat_rate":true,"bill":{"id":242},"matter":{"id":10},"user":{"id":2}},{"id":373,"type":"TimeEntry","date":"2024-03-03T00:00:00+00:00","quantity_in_hours":1.5,"price":200,"total":300,"note":"Research","flat_rate":false,"matter":{"id":10},"user":{"id":2},"activity_description":{"id":182}},{"id":374,"type":"Expense","date":"2024-03-04T00:00:00+00:00","quantity":10,"price":1.5,"total":15,"note":"Stamps","matter":{"id":9},"user":{"id":1},"expense_category":{"id":183},"bill":{"id":243}}""",
			["payments"] = """{"id":381,"amount":400,"date":"2024-03-10T00:00:00+00:00","description":"Cheque","reference":"CHQ1","contact":{"id":7}},{"id":382,"amount":80,"date":"2024-04-10T00:00:00+00:00","description":"Card","reference":"CARD2","contact":{"id":8}}""",
			["allocations"] = """{"id":391,"amount":400,"date":"2024-03-10T00:00:00+00:00","bill":{"id":241},"parent":{"id":381,"type":"Payment"}},{"id":392,"amount":80,"date":"2024-04-10T00:00:00+00:00","bill":{"id":242},"parent":{"id":382,"type":"Payment"}}""",
			["bank_transactions"] = """{"id":401,"type":"Liability","date":"2024-03-01T00:00:00+00:00","currency":"AUD","amount":500,"funds_in":500,"funds_out":0,"client":{"id":7},"bank_account":{"id":202}},{"id":402,"type":"Liability","date":"2024-03-02T00:00:00+00:00","currency":"AUD","amount":300,"funds_in":300,"funds_out":100,"client":{"id":8},"bank_account":{"id":202}},{"id":403,"type":"Liability","date":"2024-03-03T00:00:00+00:00","currency":"AUD","amount":250,"funds_in":250,"funds_out":0,"client":{"id":7},"matter":{"id":9},"bank_account":{"id":202}},{"id":404,"type":"Liability","date":"2024-03-04T00:00:00+00:00","currency":"AUD","amount":90,"funds_in":90,"funds_out":40,"client":{"id":8},"matter":{"id":10},"bank_account":{"id":202}}""",
			["client_portals"] = """{"id":431,"matter":{"id":9},"participants":[{"participant":{"id":7,"type":"Contact"}},{"participant":{"id":1,"type":"User"}},{"participant":{"id":1,"type":"Contact"}}]},{"id":432,"matter":{"id":10},"participants":[{"participant":{"id":8,"type":"Contact"}}]}""",
			["client_portals/431/client_portal_messages"] = $$"""{"id":441,"body":"Uploaded the will","sender":{"id":7,"type":"Contact"},{{At}}},{"id":442,"body":"Thanks","sender":{"id":1,"type":"User"},{{At}}}""",
			["client_portals/432/client_portal_messages"] = $$"""{"id":443,"body":"Lease attached","sender":{"id":8,"type":"Contact"},{{At}}}""",
			["medical_records_details"] = """{"id":221,"description":"Hospital","matter":{"id":9},"medical_provider":{"id":7}},{"id":222,"description":"Physio","matter":{"id":10}}""",
		})
			Service.Listings[$"/api/v4/{Path}"] = Records;
		// A template path ends in /download, so the service answers it with a redirect to its
		// local listener, which then serves these contents.
		Service.Files["/api/v4/document_templates/341/download"] = "Dear";
		Service.Files["/api/v4/document_templates/342/download"] = "Invoice";
		Service.Files["/bills/241.pdf"] = "%PDF bill 1001";
		Service.Files["/bills/242.pdf"] = "%PDF bill 1002";

		// EveryInclude receives the options with the two values this test must supply: the single
		// client from Service.Connect() and the cache directory for downloaded content.
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [Service.Connect()] },
			Include_DocumentContent = new() { Enabled = true, Value = Cache },
		});
		// The with-expression copies the options and resets only the document version include and
		// the custom object related-matter include to fresh default values; everything else stays
		// as EveryInclude left it.
		await EngineRun.RunAsync(SomeOff ? Options with { Include_DocumentFileVersion = new(), Include_CustomObjectInstanceRelatedMatter = new() } : Options, Store, new RunLog());

		// One context for all the reads below; using disposes it when the test returns, including
		// the early return of the SomeOff case.
		using var Context = Store.Connect();
		if (SomeOff)
		{
			// Even with versions off, the documents keep their values. Each id joins the document
			// and its field, so document 321 with custom field 5 gives 321_5. The filter drops the
			// contacts' and the matter's values, whose ids contain a hyphen.
			Assert.Equal(["321_5", "322_6"], (await Rows(Context, (Frame<CustomFieldValuePacket> x) => x.Id)).Where(x => x.Contains('_') && x.Contains('-') == false));
			Assert.Equal([("1223,221", "7")], (await Rows(Context, (Frame<CustomObjectInstanceRelatedEntityPacket> x) => (x.Final.CustomObjectInstance.Id, x.Final.RelatedTo.Id))).Where(x => x.Item1.StartsWith("1223")));
			// The remaining assertions hold only for the full run.
			return;
		}
		// The type names that parent and related-entity references carry for contacts, matters and
		// users.
		const string Contact = "mm_cnt_Contact", Matter = "mm_mat_Matter", User = "mm_usr_User";
		// Users 1 and 2 come from the users listing. Users 501 and 502 come from the contacts'
		// client_connect_user_id, with the portal email as their address. Contact 8 is a company
		// with no first or last name, so user 502 has empty names.
		Assert.Equal([("1", "Ann", "Lee", "ann@firm.test", UserPacketKind.Internal), ("2", "Bo", "Ray", "bo@firm.test", UserPacketKind.Internal), ("501", "Cy", "Dow", "cy@portal.test", UserPacketKind.External), ("502", "", "", "info@portal.test", UserPacketKind.External)],
			await Rows(Context, (Frame<UserPacket> x) => (x.Id, x.Final.FirstName, x.Final.LastName, x.Final.Email, x.Final.Kind)));
		// Each group becomes a user category named by the group's name.
		Assert.Equal([("31", "Litigation"), ("32", "Admin")], await Rows(Context, (Frame<UserCategoryPacket> x) => (x.Id, x.Final.Subject)));
		// One membership row per user a group lists: group 31 lists users 1 and 2, group 32 only
		// user 2.
		Assert.Equal([("31", "1"), ("31", "2"), ("32", "2")], await Rows(Context, (Frame<UserCategoryParticipatingEntityPacket> x) => (x.Final.UserCategory.Id, x.Final.Participant.Id)));
		// The listing gives account 9 no name; "Lee Legal" appears only in the who_am_i answer, so
		// the office's name comes from the client's user.
		Assert.Equal([("9", "Lee Legal")], await Rows(Context, (Frame<OfficePacket> x) => (x.Id, x.Final.Subject)));
		// Both listed users name account 9, so both join that office.
		Assert.Equal([("1", "9"), ("2", "9")], await Rows(Context, (Frame<OfficeParticipatingEntityPacket> x) => (x.Final.Participant.Id, x.Final.Office.Id)));
		// Text tag ids such as "41" are kept as the store's ids.
		Assert.Equal([("41", "VIP"), ("42", "Pro bono")], await Rows(Context, (Frame<TagPacket> x) => (x.Id, x.Final.Subject)));
		// Order() sorts the tuples, because Rows orders by the packets' own ids, not by tag. Tag
		// 41 sits on contact 7 and matter 9, and tag 42 on contact 8; matter 10 has no tags.
		Assert.Equal([("41", "7", Contact), ("41", "9", Matter), ("42", "8", Contact)], (await Rows(Context, (Frame<TagRelatedEntityPacket> x) => (x.Final.Tag.Id, x.Final.RelatedTo.Id, x.Final.RelatedTo.Type))).Order());

		// The contact's blank phone number is left out; the company's fax is a work fax.
		Assert.Equal([("7", ContactPacketKind.Person, "Cy Dow", "Director"), ("8", ContactPacketKind.Organization, "Dow Ltd", ""), ("INTERNAL", ContactPacketKind.Organization, "INTERNAL", "")],
			await Rows(Context, (Frame<ContactPacket> x) => (x.Id, x.Final.Kind, x.Final.FullName, x.Final.Title)));
		// Each number's name sets both location and kind: "Work" gives a work voice number. Number
		// 72 is absent.
		Assert.Equal([("70", "555-0100", "7", AddressPacketLocation.Work, PhoneAddressPacketKind.Voice), ("80", "555-0200", "8", AddressPacketLocation.Work, PhoneAddressPacketKind.Fax)],
			await Rows(Context, (Frame<PhoneAddressPacket> x) => (x.Id, x.Final.PhoneNumber, x.Final.Parent.Id, x.Final.Location, x.Final.Kind)));
		// Only email 71 sets default_email, so only it is primary; 81 sends no flag and reads
		// false.
		Assert.Equal([("71", "cy@dow.test", "7", true), ("81", "info@dow.test", "8", false)], await Rows(Context, (Frame<EmailAddressPacket> x) => (x.Id, x.Final.Value, x.Final.Parent.Id, x.Final.IsPrimary)));
		// Street, city and postal code map across as sent, each under the contact that holds the
		// address.
		Assert.Equal([("73", "1 Main St", "Perth", "6000", "7"), ("83", "9 High St", "Perth", "6001", "8")], await Rows(Context, (Frame<PostalAddressPacket> x) => (x.Id, x.Final.Street1, x.Final.City, x.Final.PostalCode, x.Final.Parent.Id)));
		// Web sites become web addresses under their contact.
		Assert.Equal([("74", "cy.test", "7"), ("84", "dow.test", "8")], await Rows(Context, (Frame<WebAddressPacket> x) => (x.Id, x.Final.Value, x.Final.Parent.Id)));
		// Instant messengers become social addresses, with the messenger address kept as the
		// alias.
		Assert.Equal([("75", "cydow", "7"), ("85", "dowltd", "8")], await Rows(Context, (Frame<SocialAddressPacket> x) => (x.Id, x.Final.Alias, x.Final.Parent.Id)));
		// Person 7 names company 8, so the company is the parent and the person the child.
		Assert.Equal([("8", "7")], await Rows(Context, (Frame<ContactRelatedEntityPacket> x) => (x.Final.Parent.Id, x.Final.Child.Id)));

		// Ids with the mm_ prefix are filtered out. A Text_Line field gets the kind "TextLine",
		// while the picklist field 52 gets the preset table's name as its kind. parent_type picks
		// contact or matter as the parent.
		Assert.Equal([("51", "Referral", "TextLine", Contact), ("52", "Stage", MigrationDbContextTables.CustomFieldPresetPacket, Matter)],
			(await Rows(Context, (Frame<CustomFieldDefinitionPacket> x) => (x.Id, x.Final.Subject, x.Final.Kind, x.Final.Parent.Type))).Where(x => x.Item1.StartsWith("mm_") == false));
		// Each picklist option becomes a preset of its field, with the option text as its subject.
		Assert.Equal([("521", "Early", "52"), ("522", "Late", "52")], await Rows(Context, (Frame<CustomFieldPresetPacket> x) => (x.Id, x.Final.Subject, x.Final.CustomFieldDefinition.Id)));
		// Custom field sets become categories under the same parent type their fields use.
		Assert.Equal([("55", "Intake", Contact), ("56", "Progress", Matter)], await Rows(Context, (Frame<CustomFieldCategoryPacket> x) => (x.Id, x.Final.Subject, x.Final.Parent.Type)));
		// One membership row per field that a set lists.
		Assert.Equal([("55", "51"), ("56", "52")], await Rows(Context, (Frame<CustomFieldCategoryParticipatingEntityPacket> x) => (x.Final.CustomFieldCategory.Id, x.Final.Participant.Id)));
		// A document's value falls back to its decimal value and names its field.
		Assert.Equal([("321_5", "12.5", "321", MigrationDbContextTables.DocumentFilePacket, ""), ("322_6", "Signed", "322", MigrationDbContextTables.DocumentFilePacket, ""),
			("picklist-91", "521", "9", Matter, "52"), ("text_line-76", "Web", "7", Contact, "51"), ("text_line-86", "Ad", "8", Contact, "51")],
			await Rows(Context, (Frame<CustomFieldValuePacket> x) => (x.Id, x.Final.Value, x.Final.Parent.Id, x.Final.Parent.Type, x.Final.CustomFieldDefinition.Id)));
		// In ordinal order the two document values, 321_5 and 322_6, come first, so Take(2) reads
		// exactly those. Their field name and type come from the custom_field nested in each
		// value.
		Assert.Equal([("Fee", "numeric"), ("State", "text_line")], (await Rows(Context, (Frame<CustomFieldValuePacket> x) => (x.Final.GetProperty<string>("Field_Name"), x.Final.GetProperty<string>("Field_Type")))).Take(2));

		// A practice area's code becomes its reference code.
		Assert.Equal([("61", "Estates", "ES"), ("62", "Leases", "LS")], await Rows(Context, (Frame<PracticeAreaPacket> x) => (x.Id, x.Final.Subject, x.Final.ReferenceCode)));
		// A stage's order becomes its display order; the (long?) cast gives the tuple a nullable
		// type, so the plain 2 after it converts.
		Assert.Equal([("63", "Intake", (long?)1), ("64", "Trial", 2)], await Rows(Context, (Frame<MatterStagePacket> x) => (x.Id, x.Final.Subject, x.Final.DisplayOrder)));
		// A closed matter stays closed; its client is the contact.
		Assert.Equal([("10", "00010-Ltd", PacketStatus.Active, "8", "62", "63"), ("9", "00009-Dow", PacketStatus.Closed, "7", "61", "64")],
			(await Rows(Context, (Frame<MatterPacket> x) => (x.Id, x.Final.ReferenceCode, x.Final.Status, x.Final.ClientContact.Id, x.Final.PracticeArea.Id, x.Final.MatterStage.Id))).Where(x => x.Item1 != "CustomTemplates"));
		// Relationship descriptions become roles for contacts, and the responsible and originating
		// attorneys become roles for users. Matter 10 has no originating attorney, so it gets no
		// row for one.
		Assert.Equal([("10", "Guarantor", "7", Contact), ("10", "ResponsibleAttorney", "2", User), ("9", "OriginatingAttorney", "2", User), ("9", "ResponsibleAttorney", "1", User), ("9", "Witness", "8", Contact)],
			(await Rows(Context, (Frame<MatterParticipatingEntityPacket> x) => (x.Final.Matter.Id, x.Final.Participant.Role, x.Final.Participant.Id, x.Final.Participant.Type))).Order());

		// Document comments 351 and 352 also land as notes, with no subject and with their
		// document version as parent. Note 102's rich text "<p>Lodged</p>" is read back as the
		// plain text "Lodged".
		Assert.Equal([("101", "Called", "Left a message", "7", Contact), ("102", "Filed", "Lodged", "9", Matter), ("351", "", "Check page 2", "334", MigrationDbContextTables.DocumentFileVersionPacket), ("352", "", "Signed copy", "336", MigrationDbContextTables.DocumentFileVersionPacket)],
			await Rows(Context, (Frame<NotePacket> x) => (x.Id, x.Final.Subject, x.Final.Description.Text, x.Final.Parent.Id, x.Final.Parent.Type)));
		// Ids carry a prefix for their source, so portal messages and communications cannot clash.
		// EmailCommunication gives "Email", PhoneCommunication gives "Phone Call", and every
		// portal message is "Chat".
		Assert.Equal([("ClientPortalMessage_ID,441", "Chat", "Uploaded the will"), ("ClientPortalMessage_ID,442", "Chat", "Thanks"), ("ClientPortalMessage_ID,443", "Chat", "Lease attached"), ("Communication_ID,111", "Email", "Please sign"), ("Communication_ID,112", "Phone Call", "Rang back")],
			await Rows(Context, (Frame<CommunicationPacket> x) => (x.Id, x.Final.Kind, x.Final.Body.Text)));
		// A portal message relates to its portal's matter, so portal 431 gives matter 9 and portal
		// 432 gives matter 10. A communication relates to its own matter.
		Assert.Equal([("ClientPortalMessage_ID,441", "9"), ("ClientPortalMessage_ID,442", "9"), ("ClientPortalMessage_ID,443", "10"), ("Communication_ID,111", "10"), ("Communication_ID,112", "9")],
			await Rows(Context, (Frame<CommunicationRelatedEntityPacket> x) => (x.Final.Communication.Id, x.Final.RelatedTo.Id)));
		// The sender of a portal message is From, and the portal's other participants are Unknown.
		// Portal 431 lists contact 7, user 1 and contact 1, so message 441 (from contact 7) has
		// two Unknown rows with id 1 and message 442 (from user 1) has one. Communications map
		// senders to From and receivers to To.
		Assert.Equal([("ClientPortalMessage_ID,441", "1", CommunicationParticipatingPacketRole.Unknown), ("ClientPortalMessage_ID,441", "1", CommunicationParticipatingPacketRole.Unknown), ("ClientPortalMessage_ID,441", "7", CommunicationParticipatingPacketRole.From), ("ClientPortalMessage_ID,442", "1", CommunicationParticipatingPacketRole.Unknown), ("ClientPortalMessage_ID,442", "1", CommunicationParticipatingPacketRole.From), ("ClientPortalMessage_ID,442", "7", CommunicationParticipatingPacketRole.Unknown),
			("ClientPortalMessage_ID,443", "8", CommunicationParticipatingPacketRole.From), ("Communication_ID,111", "1", CommunicationParticipatingPacketRole.From), ("Communication_ID,111", "7", CommunicationParticipatingPacketRole.To), ("Communication_ID,112", "2", CommunicationParticipatingPacketRole.To), ("Communication_ID,112", "8", CommunicationParticipatingPacketRole.From)],
			(await Rows(Context, (Frame<CommunicationParticipatingEntityPacket> x) => (x.Final.Communication.Id, x.Final.Participant.Id, x.Final.Role))).Order());

		// The entry on the firm's calendar, which has no creator, is kept deleted and told of once.
		Assert.Equal([("131", "Hearing", PacketStatus.Active, "1"), ("132", "Holiday", PacketStatus.Deleted, "")], await Rows(Context, (Frame<CalendarEntryPacket> x) => (x.Id, x.Final.Subject, x.Final.Status, x.Final.Created.By.Id)));
		// Only part of the subject's wording is matched, through Contains, so the rest of the
		// message is not checked.
		Assert.Equal([("132", true)], await Rows(Context, (Frame<ErrorPacket> x) => (x.Final.Parent.Id, x.Final.Subject.Contains("Could not find creator of calendar with id"))));
		// Only entry 131 names a matter; the holiday entry has none, so it has no related entity.
		Assert.Equal([("131", "9")], await Rows(Context, (Frame<CalendarEntryRelatedEntityPacket> x) => (x.Final.CalendarEntry.Id, x.Final.RelatedTo.Id)));
		// Entry 131 is on calendar 122, whose creator is user 1, so user 1 is its participant and
		// its creator.
		Assert.Equal([("131", "1", User)], await Rows(Context, (Frame<CalendarEntryParticipatingEntityPacket> x) => (x.Final.CalendarEntry.Id, x.Final.Participant.Id, x.Final.Participant.Type)));

		// Task types become task categories named as sent.
		Assert.Equal([("141", "Filing"), ("142", "Review")], await Rows(Context, (Frame<TaskEntryCategoryPacket> x) => (x.Id, x.Final.Subject)));
		// Status Pending gives Incomplete and Complete gives Completed.
		Assert.Equal([("151", "File lease", TaskEntryPacketStage.Incomplete), ("152", "Close estate", TaskEntryPacketStage.Completed)], await Rows(Context, (Frame<TaskEntryPacket> x) => (x.Id, x.Final.Subject, x.Final.Stage)));
		// Each task relates to the matter it names.
		Assert.Equal([("151", "10"), ("152", "9")], await Rows(Context, (Frame<TaskEntryRelatedEntityPacket> x) => (x.Final.TaskEntry.Id, x.Final.RelatedTo.Id)));
		// Each category's participant is the task that names its type.
		Assert.Equal([("141", "151"), ("142", "152")], await Rows(Context, (Frame<TaskEntryCategoryParticipatingEntityPacket> x) => (x.Final.TaskEntryCategory.Id, x.Final.Participant.Id)));
		// The assignee's type is kept, so task 152 goes to contact 7 rather than to a user.
		Assert.Equal([("151", "1", User), ("152", "7", Contact)], await Rows(Context, (Frame<TaskEntryAssignedToEntityPacket> x) => (x.Final.TaskEntry.Id, x.Final.AssignedTo.Id, x.Final.AssignedTo.Type)));
		// A reminder is its subject's time less its minutes.
		Assert.Equal([("161", new DateTimeOffset(2024, 3, 7, 23, 0, 0, TimeSpan.Zero)), ("162", new DateTimeOffset(2024, 3, 5, 8, 50, 0, TimeSpan.Zero))], await Rows(Context, (Frame<ReminderPacket> x) => (x.Id, x.Final.Remind_At)));
		// The subject's type picks the table: Task goes to the task table and CalendarEntry to the
		// calendar entry table. That same subject sets the time above; for example task 151 is due
		// 8 March at 00:00, less 60 minutes, which gives 7 March at 23:00.
		Assert.Equal([("161", "151", MigrationDbContextTables.TaskEntryPacket), ("162", "131", MigrationDbContextTables.CalendarEntryPacket)], await Rows(Context, (Frame<ReminderRelatedEntityPacket> x) => (x.Id, x.Final.RelatedTo.Id, x.Final.RelatedTo.Type)));
		// Only reminder 161 notifies by email, so it alone gets an email participant; the popup
		// reminder 162 gets none.
		Assert.Equal([("161", "ann@firm.test")], await Rows(Context, (Frame<ReminderParticipatingEmailPacket> x) => (x.Id, x.Final.Participant.Email)));

		// Document categories map id and name as sent.
		Assert.Equal([("171", "Pleadings"), ("172", "Letters")], await Rows(Context, (Frame<DocumentCategoryPacket> x) => (x.Id, x.Final.Subject)));
		// Folder 310 is matter 9's own folder and gives no row. 311 under it gets "/Pleadings/",
		// and 312 under 311 gets "/Pleadings/Exhibits/". Both hang under matter 9, and only 311
		// names a category. 312 is listed on its own and also nested in 311, yet it appears once.
		Assert.Equal([("311", "/Pleadings/", "9", "171"), ("312", "/Pleadings/Exhibits/", "9", "")], await Rows(Context, (Frame<DocumentFolderPacket> x) => (x.Id, x.Final.Folder.RelativePath, x.Final.Parent.Id, x.Final.DocumentCategory.Id)));
		// A library document hangs under its case, in its folder, with the authors before its own
		// tags; only the fully uploaded versions become versions, once each, in number order, and
		// the earlier ones are named from the file.
		var Library = (await Rows(Context, (Frame<DocumentFilePacket> x) => x)).Where(x => x.Id.StartsWith("BILL") == false).ToList();
		// The name is split at its last dot, so "brief.v2.docx" becomes "brief.v2" and "docx".
		// Document 322 names no folder and gets "/" as its relative path, while 321 keeps its
		// folder's name.
		Assert.Equal([("321", "brief.v2", "docx", "9", Matter, "Pleadings", "3", "Brief"), ("322", "lease", "pdf", "10", Matter, "/", "3", "Lease")],
			Library.Select(x => (x.Id, x.Final.File.Name, x.Final.File.Extension, x.Final.Parent.Id, x.Final.Parent.Type, x.Final.Folder.RelativePath, x.Final.GetProperty<string>("Library_Id"), x.Final.GetProperty<string>("Title"))));
		// Document 321's author, then its single tag_list entry.
		Assert.Equal(["Ann Lee", "draft"], Library[0].Final.GetProperty<string[]>("Tags"));
		// Three references: one names matter 9, one a folder named Exhibits with parent folder
		// 312, and one the earlier version's file, brief-1.docx.
		Assert.Equal([(null, "9", null, null), ("Exhibits", null, "312", null), (null, null, null, "brief-1.docx")],
			Library[0].Final.GetProperty<List<Reference>>("References")!.Select(x => (x.Name, x.Matter_Id, x.Parent_Folder_Id, x.File_Name)));
		// Version 335 is not fully uploaded and is absent, and version 334 is listed twice but
		// kept once. Ids join the document, the word Library and the version. The display order is
		// the version number, and the sizes are the tenfold ids from Version.
		Assert.Equal([("321_Library_333", "321", (long?)1, "brief-1.docx", (long?)3330, "md5-333"), ("321_Library_334", "321", 2, "brief-2.docx", 3340, "md5-334"), ("322_Library_336", "322", 1, "lease.pdf", 3360, "md5-336")],
			(await Rows(Context, (Frame<DocumentFileVersionPacket> x) => (x.Id, x.Final.DocumentFile.Id, x.Final.DisplayOrder, x.Final.File.Name, x.Final.Meta.ContentSize, x.Final.Meta.Signature.MD5))).Where(x => x.Item1.StartsWith("BILL") == false));

		// Activity descriptions get the AD_ID prefix, with the rate's amount as the hourly rate.
		Assert.Equal([("AD_ID,181", "Drafting", (decimal?)250), ("AD_ID,182", "Research", 150)], await Rows(Context, (Frame<TimeActivityTemplatePacket> x) => (x.Id, x.Final.Subject, x.Final.HourlyRate)));
		// Expense categories get the EC_ID prefix, with their rate as the unit rate.
		Assert.Equal([("EC_ID,183", "Postage", 1.5m), ("EC_ID,184", "Copies", 0.2m)], await Rows(Context, (Frame<ExpenseActivityTemplatePacket> x) => (x.Id, x.Final.Subject, x.Final.Unit.Rate)));
		// Fixed fee categories get the FFC_ID prefix, with their amount as the overriding total.
		Assert.Equal([("FFC_ID,185", "Filing fee", 150m), ("FFC_ID,186", "Search fee", 80m)], await Rows(Context, (Frame<FeeActivityTemplatePacket> x) => (x.Id, x.Final.Subject, x.Final.Total.Override)));
		// The draft invoice stays out; each finalized one is a PDF under its matter and its client.
		Assert.Equal([("241", "1001", 600m, 200m), ("242", "1002", 80m, 0m)], await Rows(Context, (Frame<ArInvoicePacket> x) => (x.Id, x.Final.ReferenceCode, x.Final.Total.Override, x.Final.Outstanding.Override)));
		// Each finalized invoice relates to its client and to every matter it lists: bill 241 to
		// contact 7 and matter 9.
		Assert.Equal([("241", "7"), ("241", "9"), ("242", "8"), ("242", "10")], await Rows(Context, (Frame<ArInvoiceRelatedEntityPacket> x) => (x.Final.ArInvoice.Id, x.Final.RelatedTo.Id)));
		// One PDF document per invoice and related entity, with an id of BILL, the bill, the
		// related id and its type, and a name built from the number and state. Zip pairs the nth
		// such document with the nth version path under the cache; both lists follow ordinal id
		// order, and each file holds the text given for its bill above.
		Assert.Equal([("BILL,241,7,mm_cnt_Contact", "Invoice #1001 - Awaiting_Payment", "7", "%PDF bill 1001"), ("BILL,241,9,mm_mat_Matter", "Invoice #1001 - Awaiting_Payment", "9", "%PDF bill 1001"),
			("BILL,242,10,mm_mat_Matter", "Invoice #1002 - Paid", "10", "%PDF bill 1002"), ("BILL,242,8,mm_cnt_Contact", "Invoice #1002 - Paid", "8", "%PDF bill 1002")],
			(await Rows(Context, (Frame<DocumentFilePacket> x) => (x.Id, x.Final.File.Name, x.Final.Parent.Id))).Where(x => x.Item1.StartsWith("BILL"))
				.Zip((await Rows(Context, (Frame<DocumentFileVersionPacket> x) => x.Final.Content.FromPath)).Where(x => x.StartsWith(Cache)), (x, y) => (x.Item1, x.Name, x.Item3, File.ReadAllText(y))));
		// Payments keep their amount and reference as sent.
		Assert.Equal([("381", 400m, "CHQ1"), ("382", 80m, "CARD2")], await Rows(Context, (Frame<ArPaymentPacket> x) => (x.Id, x.Final.Amount, x.Final.ReferenceCode)));
		// An allocation links its parent payment to its bill with the allocated amount.
		Assert.Equal([("391", "381", "241", 400m), ("392", "382", "242", 80m)], await Rows(Context, (Frame<ArPaymentAllocationPacket> x) => (x.Id, x.Final.ArInvoicePayment.Id, x.Final.ArInvoice.Id, x.Final.Amount)));
		// Billed activities come from their line items, unbilled ones (one on the draft) as they are.
		Assert.Equal([(" .,371, .,361", "9", "241", TimeSpan.FromHours(2), 600m), (" .,373, ., .", "10", "", TimeSpan.FromHours(1.5), 300m)], await Rows(Context, (Frame<TimeActivityPacket> x) => (x.Id, x.Final.Parent.Id, x.Final.ArInvoice.Id, x.Final.Duration, x.Final.Total.Override)));
		// Activity 372 is a TimeEntry with flat_rate true and lands as a fee. Ids put the activity
		// second and the line item fourth, with " ." in each slot that has no id.
		Assert.Equal([(" .,372, .,362", "10", "242", 80m)], await Rows(Context, (Frame<FeeActivityPacket> x) => (x.Id, x.Final.Parent.Id, x.Final.ArInvoice.Id, x.Final.Total.Override)));
		// A write-down line item (no activity) is a billed expense with the id of its line item.
		Assert.Equal([(" ., ., .,363", "9", "", -50m), (" .,374, ., .", "9", "EC_ID,183", 15m)], await Rows(Context, (Frame<ExpenseActivityPacket> x) => (x.Id, x.Final.Parent.Id, x.Final.ExpenseActivityTemplate.Id, x.Final.Total.Override)));

		// Account 202 is the trust account every transaction names. A transaction with a matter
		// counts only toward that matter: client 7 gets 500 from transaction 401, matter 9 gets
		// 250 from 403, and client 8 gets 300 - 100 = 200.
		Assert.Equal([("201", "Operating", "111"), ("202", "Trust", "222")], await Rows(Context, (Frame<GlBankAccountPacket> x) => (x.Id, x.Final.Kind, x.Final.ReferenceCode)));
		// A trust balance is the funds in less the funds out of each client's and matter's transactions.
		Assert.Equal([("10,202", "10", 50m), ("7,202", "7", 500m), ("8,202", "8", 200m), ("9,202", "9", 250m)], await Rows(Context, (Frame<GlActivityPacket> x) => (x.Id, x.Final.Parent.Id, x.Final.Amount)));
		// The snippet text becomes the reference code, and whole_word carries over.
		Assert.Equal([("191", "tyvm", true), ("192", "asap", false)], await Rows(Context, (Frame<TextSnippetPacket> x) => (x.Id, x.Final.ReferenceCode, x.Final.WholeWord)));
		// The listing names no owner, and both snippets go to user 1, the user the who_am_i answer
		// returns.
		Assert.Equal([("191", "1"), ("192", "1")], await Rows(Context, (Frame<TextSnippetAssignedToEntityPacket> x) => (x.Final.TextSnippet.Id, x.Final.AssignedTo.Id)));
		// Damages and medical records are instances of their own custom objects, each under its matter
		// (and a medical record with its provider).
		Assert.Equal([("1223,221", "Hospital"), ("1223,222", "Physio"), ("1234,211", "Pain"), ("1234,212", "Wages")], await Rows(Context, (Frame<CustomObjectInstancePacket> x) => (x.Id, x.Final.Description)));
		// The id's first part tells medical records and damages apart, and the second is the
		// record's own id. Medical record 221 relates to provider 7 and matter 9; 222 has no
		// provider and relates only to matter 10.
		Assert.Equal([("1223,221", "7"), ("1223,221", "9"), ("1223,222", "10"), ("1234,211", "9"), ("1234,212", "10")], await Rows(Context, (Frame<CustomObjectInstanceRelatedEntityPacket> x) => (x.Final.CustomObjectInstance.Id, x.Final.RelatedTo.Id)));
		// Each listed user joins a rate class with an hourly rate; user 2 carries the 200 from its
		// listing.
		Assert.Equal([("1", 0m), ("2", 200m)], await Rows(Context, (Frame<RateClassParticipatingEntityPacket> x) => (x.Final.Participant.Id, x.Final.HourlyRate)));
	}
}
