/*
 * Runs the PracticePanther extractor through the engine with every include on, against
 * PracticePantherService, and checks each table the run writes. Serve maps request paths (after
 * /api/v2/) to bodies. Keys with an id, such as "users/u9" or "matters/m9", answer the
 * single-record fetches for records that other records name but no list holds. Keys under
 * "documents/" are the download bodies, and a missing key yields not found. Rows reads a table
 * ordered by id, and most checks compare whole ordered sequences, so one extra or missing row
 * fails them.
 */
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Extract.PracticePanther;

namespace UniversalMigrator.Tests.Extract.PracticePanther;

/// <summary>
/// The practice-management extractor, run as the engine joins its agents with every include on,
/// against an in-memory service that answers the API's lists, the records that other records name
/// and are not listed (archived), the current user and the document downloads.
/// </summary>
public sealed class ExtractPracticePantherTests : IDisposable
{
	/// <summary>
	/// A fresh store per test instance, disposed in Dispose.
	/// </summary>
	private readonly TestStore Store = new();

	/// <summary>
	/// A uniquely named temporary folder that receives the downloaded document content, so each run
	/// starts with an empty cache.
	/// </summary>
	private readonly string Cache = Directory.CreateTempSubdirectory("pp-cache-").FullName;

	/// <summary>
	/// The store is released before the cache folder is removed, recursively, with all downloaded
	/// files.
	/// </summary>
	public void Dispose()
	{
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// A new service per call, so the Downloads list holds only this run's requests. There is no
	/// "documents/d3" key, so d3's download answers not found; that drives the no-content and error
	/// checks at the end.
	/// </summary>
	private static PracticePantherService Serve() => new(new()
	{
		["users"] = """[{"id":"u1","display_name":"Ann Lee","first_name":"Ann","last_name":"Lee","email":"ann@firm.example","is_active":true},{"id":"u2","display_name":"Bob Ray","email":"bob@firm.example","is_active":true}]""",
		["users/u9"] = """{"id":"u9","display_name":"Old Partner","is_active":false}""",
		["custom-field-scheme-definitions/contact"] = """[{"id":"cf1","label":"Referral","value_type":"TextBox"},{"id":"cf2","label":"Source","value_type":"DropDownList","dropdown_list_values":"Web,Ad"}]""",
		["custom-field-scheme-definitions/account"] = """[{"id":"cf3","label":"Employees","value_type":"Number"},{"id":"cf4","label":"Vip","value_type":"Checkbox"}]""",
		["custom-field-scheme-definitions/matter"] = """[{"id":"cf5","label":"Filed","value_type":"Date"},{"id":"cf6","label":"Budget","value_type":"Currency"}]""",
		["accounts"] = """[{"id":"a1","display_name":"Lee, Ann","primary_contact":{"id":"c1"},"address_city":"Springfield","address_street_1":"1 Main St","company_custom_field_values":[]},{"id":"a2","display_name":"Beta Corp","company_name":"Beta Corp","primary_contact":{"id":"c2"},"company_custom_field_values":[{"custom_field_ref":{"id":"cf4","value_type":"Checkbox"},"value_boolean":true}]},{"id":"a3","display_name":"Gamma LLC","company_name":"Gamma LLC","company_custom_field_values":[]}]""",
		["accounts/a9"] = """{"id":"a9","display_name":"Delta Inc","company_name":"Delta Inc","company_custom_field_values":[]}""",
		["contacts"] = """[{"id":"c1","account_ref":{"id":"a1"},"display_name":"Ann Lee","first_name":"Ann","last_name":"Lee","email":"ann@client.example","phone_mobile":"555-0101","custom_field_values":[{"custom_field_ref":{"id":"cf1","value_type":"TextBox"},"value_string":"Friend"}]},{"id":"c2","account_ref":{"id":"a2"},"email":"office@beta.example","phone_work":"555-0202"}]""",
		["contacts/c9"] = """{"id":"c9","display_name":"Dan Old","first_name":"Dan","last_name":"Old"}""",
		["matters"] = """[{"id":"m1","number":7,"name":"Lee estate","status":"Open","account_ref":{"id":"a1"},"assigned_to_users":[{"id":"u1"}],"custom_field_values":[{"custom_field_ref":{"id":"cf6","value_type":"Currency"},"value_number":1500}]},{"id":"m2","name":"Beta lease","status":"Closed","account_ref":{"id":"a2"}},{"id":"m3","name":"Gamma loan","status":"Open","account_ref":{"id":"a3"},"notes":"Rate fixed"}]""",
		["matters/m9"] = """{"id":"m9","name":"Old case","status":"Closed","account_ref":{"id":"a1"}}""",
		["notes"] = """[{"id":"n1","account_ref":{"id":"a1"},"subject":"Called","note":"Left a message"},{"id":"n2","account_ref":{"id":"a1"},"matter_ref":{"id":"m9"},"subject":"Closed","note":"File archived"}]""",
		["relationships"] = """[{"id":"r1","contact_ref":{"id":"c1"},"matter_ref":{"id":"m1"},"name":"Client"},{"id":"r2","contact_ref":{"id":"c9"},"matter_ref":{"id":"m2"},"name":"Witness"}]""",
		["calendar_entries"] = """[{"id":"e1","matter_ref":{"id":"m1"},"subject":"Hearing","start_date_time":"2024-04-01T09:00:00Z","end_date_time":"2024-04-01T10:00:00Z"},{"id":"e2","matter_ref":{"id":"m2"},"subject":"Signing","is_all_day":true,"start_date_time":"2024-04-02T00:00:00Z","end_date_time":"2024-04-03T00:00:00Z"}]""",
		["tasks"] = """[{"id":"t1","matter_ref":{"id":"m1"},"subject":"File brief","status":"Completed","assigned_to_users":[{"id":"u1"}],"assigned_to_contacts":[{"id":"c1"}]},{"id":"t2","matter_ref":{"id":"m2"},"subject":"Call client","status":"NotCompleted","assigned_to_users":[{"id":"u2"}]}]""",
		["email_communications"] = """[{"id":"em1","matter_ref":{"id":"m1"},"subject":"Estate","from":{"address":"ann@client.example"},"to":[{"address":"ann@firm.example"}],"date":"2024-05-01T08:00:00Z"},{"id":"em2","matter_ref":{"id":"m2"},"subject":"Lease","from":{"address":"bob@firm.example"},"to":[{"address":"office@beta.example"}],"date":"2024-05-02T08:00:00Z"}]""",
		["phone_communications"] = """[{"id":"ph1","account_ref":{"id":"a1"},"matter_ref":{"id":"m1"},"subject":"Update","call_direction":"Inbound","assigned_to_users":[{"id":"u1"}]},{"id":"ph2","account_ref":{"id":"a2"},"matter_ref":{"id":"m2"},"subject":"Terms","call_direction":"Outbound"}]""",
		["messages"] = """[{"id":"ms1","contact_id":"c1","matter_id":"m1","type":"Text","body":"See you","sent_by_contact":true},{"id":"ms2","contact_id":"c2","matter_id":"m2","type":"Text","body":"Signed"}]""",
		["items"] = """[{"id":"i1","name":"Litigation","code":"LIT","description":"Litigation work","rate":200},{"id":"i2","name":"Filing","code":"FIL","description":"Filing fee","rate":500}]""",
		["items/i9"] = """{"id":"i9","name":"Research","code":"RES","description":"Research","rate":100}""",
		["expense_categories"] = """[{"id":"x1","name":"Court fees"},{"id":"x2","name":"Travel"}]""",
		["time_activities"] = """[{"id":"ta1","matter_ref":{"id":"m1"},"billed_by_user_ref":{"id":"u1"},"item_ref":{"id":"i1"},"hours":2,"rate":200,"is_billable":true,"date":"2024-06-01T00:00:00Z"},{"id":"ta2","matter_ref":{"id":"m2"},"billed_by_user_ref":{"id":"u9"},"item_ref":{"id":"i9"},"hours":1.5,"rate":100,"date":"2024-06-02T00:00:00Z"}]""",
		["expense_activities"] = """[{"id":"ea1","matter_ref":{"id":"m1"},"billed_by_user_ref":{"id":"u1"},"expense_category_ref":{"id":"x1"},"amount":50},{"id":"ea2","matter_ref":{"id":"m2"},"billed_by_user_ref":{"id":"u2"},"expense_category_ref":{"id":"x2"},"amount":30}]""",
		["flat_fee_activities"] = """[{"id":"fa1","matter_ref":{"id":"m1"},"billed_by_user_ref":{"id":"u1"},"item_ref":{"id":"i2"},"qty":1,"price":500},{"id":"fa2","matter_ref":{"id":"m2"},"billed_by_user_ref":{"id":"u2"},"item_ref":{"id":"i2"},"qty":2,"price":100}]""",
		["bank_accounts"] = """[{"id":"b1","type":"Operating","name":"Operating"},{"id":"b2","type":"Trust","name":"Client trust"}]""",
		["payments"] = """[{"id":"p1","account_ref":{"id":"a1"},"matter_ref":{"id":"m1"},"bank_account":{"id":"b1"},"payee":"Ann","number":42,"date":"2024-01-05T00:00:00Z","total_amount":100,"unapplied_amount":30,"refundedamount":10},{"id":"p2","account_ref":{"id":"a9"},"bank_account":{"id":"b2"},"number":43,"date":"2024-01-06T00:00:00Z","total_amount":50,"unapplied_amount":50}]""",
		["documents"] = """[{"id":"f1","name":"Contracts","is_folder":true},{"id":"d1","name":"Lease.v2.pdf","parent_id":"f1","is_folder":false,"created_at":"2024-01-05T10:00:00Z","description":"Signed lease","is_encrypted":true},{"id":"d2","name":"Notes.txt","parent_id":"f1","file_size":99},{"id":"d3","name":"Missing.docx"}]""",
		["documents/d1"] = "lease text",
		["documents/d2"] = "meeting notes",
	});

	/// <summary>
	/// Every kind the service lists comes through, and the records that others name but no list
	/// holds (a user, an item, an account, a contact and a matter) are fetched one by one.
	/// A folder entry of the document list becomes the folder that holds its documents, not a
	/// document; each downloaded document stays in the cache folder where its version and cache
	/// record name it, and the download that fails (the mistake the job checks for) leaves the
	/// document and its version without content, and an error.
	/// </summary>
	[Fact]
	public async Task Extract_EveryInclude_WritesEachKindServed()
	{
		// Kept in a local so its Downloads list can be read after the run.
		var Service = Serve();
		// EveryInclude turns every include option on; only the API client and the cache path are
		// set here.
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [Service.Connect()] },
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
		});

		// The run completes before any row is read back.
		await EngineRun.RunAsync(Options, Store, new RunLog());

		using var Context = Store.Connect();
		// Each call opens a query on the same context and returns the table's rows sorted by Id,
		// which the positional assertions and Zip calls below depend on.
		async Task<List<Frame<T>>> Rows<T>() where T : Packet, new() => (await Context.DbSet<T>().ToListAsync()).OrderBy(x => x.Id).ToList();
		// u9 is in no user list; only time entry ta2 names it, so it is fetched from "users/u9",
		// and its is_active false makes it Deleted.
		Assert.Equal([("u1", "Ann Lee", PacketStatus.Active), ("u2", "Bob Ray", PacketStatus.Active), ("u9", "Old Partner", PacketStatus.Deleted)], (await Rows<UserPacket>()).Select(x => (x.Id, x.Final.FullName, x.Final.Status)));

		// Ann is her account's primary contact, so she stands for it; Beta's primary contact has no
		// name, so the company stands for itself, as Gamma, without one, and Delta, named by a
		// payment, do; Dan is named by a relationship.
		var Contacts = (await Rows<ContactPacket>()).ToDictionary(x => x.Final.FullName, x => x.Id);
		// ToDictionary throws on a repeated name, so this also requires every contact name to be
		// unique.
		Assert.Equal(["Ann Lee", "Beta Corp", "Dan Old", "Delta Inc", "Gamma LLC"], Contacts.Keys.Order());
		// Single turns a contact id back into its name and fails if no contact has that id, or
		// more than one does.
		string Name(string Id) => Contacts.Single(x => x.Value == Id).Key;
		// Ann's number comes from phone_mobile and Beta's from phone_work; each hangs on the
		// contact that stands for the account, not on the unnamed contact c2.
		Assert.Equal([("Ann Lee", "555-0101"), ("Beta Corp", "555-0202")], (await Rows<PhoneAddressPacket>()).Select(x => (Name(x.Final.Parent.Id), x.Final.PhoneNumber)).Order());
		// Beta's address belongs to c2 but lands on the Beta Corp contact, because c2 has no name
		// and the company stands for itself.
		Assert.Equal([("Ann Lee", "ann@client.example"), ("Beta Corp", "office@beta.example")], (await Rows<EmailAddressPacket>()).Select(x => (Name(x.Final.Parent.Id), x.Final.Value)).Order());
		// Only account a1 has address fields, so there is exactly one postal address.
		Assert.Equal(("Ann Lee", "1 Main St", "Springfield"), (await Rows<PostalAddressPacket>()).Select(x => (Name(x.Final.Parent.Id), x.Final.Street1, x.Final.City)).Single());
		// Service value types map to kinds: TextBox becomes TextLine, Checkbox becomes CheckBox,
		// Currency becomes Money, and a dropdown's kind is the preset table's name. The account
		// fields cf3 and cf4 sit under contacts because accounts become contacts.
		Assert.Equal([("cf1", "TextLine", MigrationDbContextTables.ContactPacket), ("cf2", MigrationDbContextTables.CustomFieldPresetPacket, MigrationDbContextTables.ContactPacket), ("cf3", "Number", MigrationDbContextTables.ContactPacket), ("cf4", "CheckBox", MigrationDbContextTables.ContactPacket), ("cf5", "Date", MigrationDbContextTables.MatterPacket), ("cf6", "Money", MigrationDbContextTables.MatterPacket)],
			(await Rows<CustomFieldDefinitionPacket>()).Where(x => x.Id.StartsWith("cf")).Select(x => (x.Id, x.Final.Kind, x.Final.Parent.Type)));
		// cf2's dropdown_list_values "Web,Ad" is split at the comma into two presets.
		Assert.Equal([("cf2", "Ad"), ("cf2", "Web")], (await Rows<CustomFieldPresetPacket>()).Select(x => (x.Final.CustomFieldDefinition.Id, x.Final.Subject)));
		// Values are read from the typed field that matches each type: value_string "Friend",
		// value_boolean true as "True", and value_number 1500 as "1500". Matter parents are shown
		// by id and contact parents by name.
		Assert.Equal([("Ann Lee", "cf1", "Friend"), ("Beta Corp", "cf4", "True"), ("m1", "cf6", "1500")],
			(await Rows<CustomFieldValuePacket>()).Where(x => x.Final.CustomFieldDefinition.Id.StartsWith("cf")).Select(x => (x.Final.Parent.Type == MigrationDbContextTables.MatterPacket ? x.Final.Parent.Id : Name(x.Final.Parent.Id), x.Final.CustomFieldDefinition.Id, x.Final.Value)).Order());

		// m9 is fetched only because note n2 names it. Its account a1 makes Ann Lee its client, as
		// for m1.
		Assert.Equal([("m1", "Lee estate", "Ann Lee"), ("m2", "Beta lease", "Beta Corp"), ("m3", "Gamma loan", "Gamma LLC"), ("m9", "Old case", "Ann Lee")], (await Rows<MatterPacket>()).Select(x => (x.Id, x.Final.Subject, Name(x.Final.ClientContact.Id))));
		// A matter's own notes are a note under a stable id.
		Assert.Equal([("n1", MigrationDbContextTables.ContactPacket, Contacts["Ann Lee"]), ("n2", MigrationDbContextTables.MatterPacket, "m9"), ("NotePacket,m3", MigrationDbContextTables.MatterPacket, "m3")], (await Rows<NotePacket>()).Select(x => (x.Id, x.Final.Parent.Type, x.Final.Parent.Id)));
		// m1's assigned user becomes its ResponsibleAttorney. Relationship names become roles, and
		// r2 brings in c9, fetched by id, as Dan Old.
		Assert.Equal([("m1", "u1", "ResponsibleAttorney"), ("m1", Contacts["Ann Lee"], "Client"), ("m2", Contacts["Dan Old"], "Witness")], (await Rows<MatterParticipatingEntityPacket>()).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id, x.Final.Participant.Role)));
		// Zip pairs each entry with the related-entity row at the same position, so both tables
		// must sort by id in the same order.
		Assert.Equal([("e1", "Hearing", "m1"), ("e2", "Signing", "m2")], (await Rows<CalendarEntryPacket>()).Zip(await Rows<CalendarEntryRelatedEntityPacket>(), (x, y) => (x.Id, x.Final.Subject, y.Final.RelatedTo.Id)));
		// The service statuses Completed and NotCompleted map to the stages Completed and
		// Incomplete; the pairing relies on the same id order as the calendar check.
		Assert.Equal([("t1", TaskEntryPacketStage.Completed, "m1"), ("t2", TaskEntryPacketStage.Incomplete, "m2")], (await Rows<TaskEntryPacket>()).Zip(await Rows<TaskEntryRelatedEntityPacket>(), (x, y) => (x.Id, x.Final.Stage, y.Final.RelatedTo.Id)));
		// An assigned contact is assigned once.
		Assert.Equal([("t1", Contacts["Ann Lee"]), ("t1", "u1"), ("t2", "u2")], (await Rows<TaskEntryAssignedToEntityPacket>()).Select(x => (x.Final.TaskEntry.Id, x.Final.AssignedTo.Id)).Order());

		// Sorted by id, emails (em…) come before texts (ms…), which come before calls (ph…), which
		// fixes the kind sequence below.
		var Communications = await Rows<CommunicationPacket>();
		// Each source list yields one kind: email_communications Email, messages TextMessage,
		// phone_communications PhoneCall.
		Assert.Equal([CommunicationPacketKind.Email, CommunicationPacketKind.Email, CommunicationPacketKind.TextMessage, CommunicationPacketKind.TextMessage, CommunicationPacketKind.PhoneCall, CommunicationPacketKind.PhoneCall], Communications.Select(x => x.Final.Kind));
		// The related matters follow the same em1, em2, ms1, ms2, ph1, ph2 order.
		Assert.Equal(["m1", "m2", "m1", "m2", "m1", "m2"], (await Rows<CommunicationRelatedEntityPacket>()).Select(x => x.Final.RelatedTo.Id));
		// Each participant has its side: a contact that sent the message or called in is the sender.
		Assert.Equal([("ms1,1", "Ann Lee", CommunicationParticipatingPacketRole.From), ("ms2,1", "Beta Corp", CommunicationParticipatingPacketRole.To), ("ph1,2", "Ann Lee", CommunicationParticipatingPacketRole.From), ("ph1,2", "u1", CommunicationParticipatingPacketRole.To), ("ph2,2", "Beta Corp", CommunicationParticipatingPacketRole.To)],
			(await Rows<CommunicationParticipatingEntityPacket>()).Select(x => (x.Final.Communication.Id, x.Final.Participant.Type == MigrationDbContextTables.UserPacket ? x.Final.Participant.Id : Name(x.Final.Participant.Id), x.Final.Role)));
		// Email participants are matched by address alone: the from address is From and every to
		// address is To, whether it belongs to a user or a client.
		Assert.Equal([("ann@client.example", CommunicationParticipatingPacketRole.From), ("ann@firm.example", CommunicationParticipatingPacketRole.To), ("bob@firm.example", CommunicationParticipatingPacketRole.From), ("office@beta.example", CommunicationParticipatingPacketRole.To)],
			(await Rows<CommunicationParticipatingEmailAddressPacket>()).Select(x => (x.Final.Participant.Email, x.Final.Role)).Order());

		// The item and the user that only a time entry names are fetched, and kept as deleted (an
		// inactive user, an item no list holds).
		Assert.Equal([("i1", 200m, PacketStatus.Active), ("i2", 500m, PacketStatus.Active), ("i9", 100m, PacketStatus.Deleted)], (await Rows<TimeActivityTemplatePacket>()).Select(x => (x.Id, x.Final.HourlyRate!.Value, x.Final.Status)));
		// Each item also becomes a fee template, i9 included.
		Assert.Equal(["i1", "i2", "i9"], (await Rows<FeeActivityTemplatePacket>()).Select(x => x.Id));
		// Expense categories become expense templates under their names.
		Assert.Equal([("x1", "Court fees"), ("x2", "Travel")], (await Rows<ExpenseActivityTemplatePacket>()).Select(x => (x.Id, x.Final.Subject)));
		// Time totals are hours times rate: ta1 is 2 × 200 = 400, and ta2 is 1.5 × 100 = 150, with
		// u9 and i9 as the fetched records.
		Assert.Equal([("ta1", "m1", "u1", "i1", 400m), ("ta2", "m2", "u9", "i9", 150m)], (await Rows<TimeActivityPacket>()).Select(x => (x.Id, x.Final.Parent.Id, x.Final.User.Id, x.Final.TimeActivityTemplate.Id, x.Final.Total.Override)));
		// Expense totals take the amount as it stands.
		Assert.Equal([("ea1", "m1", "x1", 50m), ("ea2", "m2", "x2", 30m)], (await Rows<ExpenseActivityPacket>()).Select(x => (x.Id, x.Final.Parent.Id, x.Final.ExpenseActivityTemplate.Id, x.Final.Total.Override)));
		// Fee totals are qty times price: fa1 is 1 × 500 = 500, and fa2 is 2 × 100 = 200.
		Assert.Equal([("fa1", "m1", "i2", 500m), ("fa2", "m2", "i2", 200m)], (await Rows<FeeActivityPacket>()).Select(x => (x.Id, x.Final.Parent.Id, x.Final.FeeActivityTemplate.Id, x.Final.Total.Override)));

		// A payment becomes a ledger transaction and its lines: the payment, the applied part and
		// the refund, each negated but the first; a line of nought is left out.
		Assert.Equal([("b1", "Operating"), ("b2", "Trust")], (await Rows<GlBankAccountPacket>()).Select(x => (x.Id, x.Final.Kind)));
		// Each payment gives one transaction under its own id.
		Assert.Equal(["p1", "p2"], (await Rows<GlTransactionPacket>()).Select(x => x.Id));
		// p1 gives the payment 100, the applied part −(100 − 30) = −70 as Funds, and the refund
		// −10 as Reversal. p2's applied part is 50 − 50 = 0 and it has no refund, so only its
		// payment line remains. Every line uses the payment's bank account.
		Assert.Equal([("p1", GlActivityPacketKinds.Funds, -70m, "b1"), ("p1", GlActivityPacketKinds.Payment, 100m, "b1"), ("p1", GlActivityPacketKinds.Reversal, -10m, "b1"), ("p2", GlActivityPacketKinds.Payment, 50m, "b2")],
			(await Rows<GlActivityPacket>()).Select(x => (x.Final.GlTransaction.Id, x.Final.Kind, x.Final.Amount, x.Final.GlBankAccount.Id)).Order());
		// The lines are filed under the payment's matter, or, with none, its account's contact.
		Assert.Equal([("p1", MigrationDbContextTables.MatterPacket, "m1"), ("p2", MigrationDbContextTables.ContactPacket, Contacts["Delta Inc"])],
			(await Rows<GlActivityPacket>()).Select(x => (x.Final.GlTransaction.Id, x.Final.Parent.Type, x.Final.Parent.Id)).Distinct().Order());

		// The folder entry is neither downloaded nor a document: it is the folder its documents name.
		Assert.Equal(["documents/d1", "documents/d2", "documents/d3"], Service.Downloads.Order());
		// The folder's relative path is its name wrapped in slashes.
		Assert.Equal(("f1", "/Contracts/"), (await Rows<DocumentFolderPacket>()).Select(x => (x.Id, x.Final.Folder.RelativePath)).Single());
		// The extension is taken after the last dot, so "Lease.v2.pdf" keeps "Lease.v2" as its
		// name. d3 has no parent_id, so its parent id and type are empty.
		Assert.Equal([("d1", "Lease.v2", "pdf", "f1", MigrationDbContextTables.DocumentFolderPacket), ("d2", "Notes", "txt", "f1", MigrationDbContextTables.DocumentFolderPacket), ("d3", "Missing", "docx", "", "")],
			(await Rows<DocumentFilePacket>()).Select(x => (x.Id, x.Final.File.Name, x.Final.File.Extension, x.Final.Parent.Id, x.Final.Parent.Type)));
		// d1 reports no size, so its length is that of its file; d2's reported size stands.
		var Versions = await Rows<DocumentFileVersionPacket>();
		// There is one version per document, under the document's id. Only d1 sets is_encrypted;
		// d1's size is the 10 characters of "lease text". d3 has no content and no size.
		Assert.Equal([("d1", "d1", true, "Lease.v2", "pdf", (long?)10), ("d2", "d2", false, "Notes", "txt", 99), ("d3", "d3", false, "Missing", "docx", null)],
			Versions.Select(x => (x.Id, x.Final.DocumentFile.Id, x.Final.IsEncrypted!.Value, x.Final.File.Name, x.Final.File.Extension, x.Final.Meta.ContentSize)));
		// Only d1 and d2 get cache records, because d3's download failed.
		var CachePaths = await Rows<DocumentContentCachePathPacket>();
		// Each cache record's Data is the path of a file holding the served body.
		Assert.Equal([("d1", "lease text"), ("d2", "meeting notes")], CachePaths.Select(x => (x.Final.DocumentFileVersion.Id, File.ReadAllText(x.Final.Data))));
		// The first two versions, d1 and d2, read their content from the same paths their cache
		// records hold.
		Assert.Equal(CachePaths.Select(x => x.Final.Data), Versions.Take(2).Select(x => x.Final.Content.FromPath));
		// Every cached file lies inside the test's cache folder.
		Assert.All(CachePaths, x => Assert.StartsWith(Cache, x.Final.Data));
		// d3's version has an empty content path rather than no value.
		Assert.Equal("", Versions[2].Final.Content.FromPath);
		// Contains only checks that the error is present; other errors may exist beside it.
		Assert.Contains(await Rows<ErrorPacket>(), x => x.Final.Subject == "ConvertItemAsync: The download gave no file.");
	}
}
