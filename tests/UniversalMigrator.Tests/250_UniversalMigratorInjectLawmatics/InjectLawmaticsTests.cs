using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Extract.Lawmatics;
using Module = UniversalMigrator.Inject.Lawmatics;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Inject.Lawmatics;

/// <summary>
/// The Lawmatics loader, every include on, through its engine's phases: the store that the
/// extractor makes of a small firm goes to a local site that answers like the service, each
/// record under the id the site gives it, and each link under the id that the site gave the
/// record it names.
/// </summary>
public sealed class InjectLawmaticsTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly LawmaticsSite Source = new();
	private readonly LawmaticsSite Target;
	private readonly string Cache = Directory.CreateTempSubdirectory().FullName;
	private int Unnamed;

	public InjectLawmaticsTests()
	{
		Target = new() { Answer = Answer };
		Target.Listings["/users"] = ExtractLawmaticsTests.Firm["/users"];
		// The site's own statuses, which the stages of the firm name.
		Target.Listings["/matter_sub_statuses"] = ["""{"id":"status-intake","type":"matter_sub_status","attributes":{"name":"Intake","status":"lead"}}""", """{"id":"status-hired","type":"matter_sub_status","attributes":{"name":"Hired","status":"hired"}}"""];
	}

	public void Dispose()
	{
		Source.Dispose();
		Target.Dispose();
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// The type of the people and companies that the site keeps; other records take the name of
	/// their path.
	/// </summary>
	private static readonly Dictionary<string, string> Kinds = new() { ["people"] = "contact", ["companies"] = "company" };

	/// <summary>
	/// The members that a record of the path requires and a posting may leave out.
	/// </summary>
	private static readonly Dictionary<string, string> Required = new()
	{
		["matters"] = """{"status":"open","sub_status":null,"case_title":"","case_blurb":null,"custom_field_values":null}""",
		["events"] = """{"all_day":null,"reminder_type":null,"reminder_delay_length":null,"reminder_sent":false,"location":null,"send_invites":null,"zoom_us_meeting_url":null}""",
	};

	private static readonly string Links = $$"""{ {{string.Join(",", new[] { "addresses", "assigned_staff", "documents", "emails", "events", "file_requests", "invoices", "notes", "phone_numbers", "source", "campaign", "stage", "company",
		"practice_area", "contact", "lead_attorney", "originating_attorney", "owned_by", "created_by", "users", "event_type", "eventable", "location" }.Select(x => $"\"{x}\":null"))}} }""";

	/// <summary>
	/// The record that the site keeps for a posted one: an id made of its kind, the first word of
	/// its name and its type, if any ("contact-cy", "custom_fields-court-matter"), the members
	/// posted (but links and dates) over those kept before, and the members that the record
	/// requires; a list field's options get ids of their own.
	/// </summary>
	private JsonObject Answer(string Path, JsonObject Body, JsonObject? Before)
	{
		var Kind = Kinds.GetValueOrDefault(Path.Split('/')[1], Path.Split('/')[1]);
		var Name = new[] { "case_title", "name", "first_name", "info", "street", "description", "file" }.Select(x => (string?)Body[x]).FirstOrDefault(x => x.IsNotBlank()) ?? "";
		var Attributes = (Before?["attributes"]?.DeepClone() ?? JsonNode.Parse(Required.GetValueOrDefault(Kind, "{}")))!.AsObject();
		foreach (var (Key, Value) in Body.Where(x => new[] { "_id", "_ids", "able_type", "_at" }.Any(x.Key.EndsWith) == false))
			Attributes[Key] = Key == "list_options" ? new JsonArray([.. Value!.AsArray().Select(x => new JsonObject { ["id"] = $"option-{x}", ["name"] = (string?)x })]) : Value?.DeepClone();
		return new JsonObject
		{
			["id"] = (string?)Before?["id"] ?? string.Join("-", new[] { Kind, Name.IsBlank() ? $"{++Unnamed}" : new string(Name.Split(' ')[0].Where(char.IsLetterOrDigit).ToArray()).ToLowerInvariant(), (string?)Body["type"] }.WhereIsNotBlank()),
			["type"] = Kind,
			["attributes"] = Attributes,
			["relationships"] = JsonNode.Parse(Links),
		};
	}

	[Fact]
	public async Task Inject_TheExtractedFirm_SendsEachRecordUnderTheIdsTheSiteGave()
	{
		await ExtractLawmaticsTests.ExtractAsync(Source, Store, Cache);
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [await Target.SignInAsync()] },
			Data_Insert = new() { Enabled = true },
		});

		await EngineRun.RunAsync(Options, Store, new RunLog());

		// Each request names only ids that the site gave before it: a record goes after those it
		// links to.
		var Ids = Target.Sent.Select(x => x.Id).ToHashSet();
		var Given = new HashSet<string>();
		var Early = new List<string>();
		foreach (var Request in Target.Sent)
		{
			if (Strings(Request.Body).Append(Request.Path.Split('/')[^1]).Where(Ids.Contains).All(Given.Contains) == false)
				Early.Add(Describe(Request));
			Given.Add(Request.Id);
		}
		Assert.Empty(Early);
		// What is sent. Not sent: the users and stages, which the site has (found by e-mail and by
		// name); the matter whose client is no contact of the firm, with its lead attorney; the
		// staff of the matters (the loader takes no assisting attorney); the expenses, which the
		// loader sends only on the initial-import invoice, whose id is a text not in this
		// repository; the invoice with nothing outstanding.
		Assert.Equal("""
			PATCH /companies/company-acme {"custom_fields":[{"assets":{"custom_field_id":"custom_fields-referral-company"},"attributes":{"value":"Ad"}}]} = company-acme
			PATCH /events/events-hearing {"event_type_id":"event_types-hearing"} = events-hearing
			PATCH /events/events-hearing {"eventable_type":"matter","eventable_id":"matters-lease"} = events-hearing
			PATCH /events/events-hearing {"user_ids":["1"]} = events-hearing
			PATCH /events/events-intake {"event_type_id":"event_types-meeting"} = events-intake
			PATCH /events/events-intake {"eventable_type":"contact","eventable_id":"contact-cy"} = events-intake
			PATCH /events/events-intake {"user_ids":["1"]} = events-intake
			PATCH /matters/matters-lease {"custom_fields":[{"assets":{"custom_field_id":"custom_fields-court-matter"},"attributes":{"value":"North"}}]} = matters-lease
			PATCH /matters/matters-lease {"lead_attorney_id":"1"} = matters-lease
			PATCH /matters/matters-sale {"custom_fields":[{"assets":{"custom_field_id":"custom_fields-court-matter"},"attributes":{"value":"South"}}]} = matters-sale
			PATCH /matters/matters-sale {"lead_attorney_id":"1"} = matters-sale
			PATCH /people/contact-cy {"custom_contact_type_id":"custom_contact_types-client"} = contact-cy
			PATCH /people/contact-cy {"custom_fields":[{"assets":{"custom_field_id":"custom_fields-referral-contact"},"attributes":{"value":"Web"}}]} = contact-cy
			PATCH /people/contact-di {"custom_contact_type_id":"custom_contact_types-vendor"} = contact-di
			PATCH /tasks/tasks-file {"taskable_type":"matter","taskable_id":"matters-sale"} = tasks-file
			PATCH /tasks/tasks-file {"user_ids":["1"]} = tasks-file
			PATCH /tasks/tasks-send {"taskable_type":"contact","taskable_id":"contact-di"} = tasks-send
			PATCH /tasks/tasks-send {"user_ids":["2"]} = tasks-send
			POST /companies {"name":"Acme LLC"} = company-acme
			POST /companies {"name":"Bolt Inc"} = company-bolt
			POST /custom_contact_types {"name":"Client"} = custom_contact_types-client
			POST /custom_contact_types {"name":"Vendor"} = custom_contact_types-vendor
			POST /custom_fields/definitions {"name":"Court","field_type":"select","visibility":"contact_record","type":"matter","list_options":["TemporaryName1","TemporaryName2"]} = custom_fields-court-matter
			POST /custom_fields/definitions {"name":"Referral","field_type":"text","visibility":"contact_record","type":"company"} = custom_fields-referral-company
			POST /custom_fields/definitions {"name":"Referral","field_type":"text","visibility":"contact_record","type":"contact"} = custom_fields-referral-contact
			POST /document_files {"file":"id.png; filename*=utf-8''id.png: content of 4","parent_association[type]":"contact","parent_association[id]":"contact-cy"} = document_files-idpng
			POST /document_files {"folder_path[]":"Pleadings/Drafts","file":"brief.pdf; filename*=utf-8''brief.pdf: content of 3","parent_association[type]":"matter","parent_association[id]":"matters-lease"} = document_files-briefpdf
			POST /document_folders {"documentable_id":"matters-lease","documentable_type":"matters"} = document_folders-1
			POST /document_folders {"documentable_id":"matters-lease","documentable_type":"matters"} = document_folders-2
			POST /email_addresses {"label":"Home","info":"di@eng.test","informationable_type":"contact","informationable_id":"contact-di"} = email_addresses-diengtest
			POST /email_addresses {"label":"Work","info":"cy@dow.test","informationable_type":"contact","informationable_id":"contact-cy"} = email_addresses-cydowtest
			POST /event_types {"name":"Hearing","duration":60} = event_types-hearing
			POST /event_types {"name":"Imported Event","duration":60} = event_types-imported
			POST /event_types {"name":"Meeting","duration":60} = event_types-meeting
			POST /events {"name":"Hearing","description":"NoDescription","start_date":"2024-03-01T09:00:00+00:00","end_date":"2024-03-01T10:00:00+00:00","all_day":false,"event_type_id":"event_types-imported"} = events-hearing
			POST /events {"name":"Intake call","description":"NoDescription","start_date":"2024-03-01T09:00:00+00:00","end_date":"2024-03-01T10:00:00+00:00","all_day":false,"event_type_id":"event_types-imported"} = events-intake
			POST /expense_activities {"created_by_id":"1","user_id":"1","contactable_id":"matters-lease","contactable_type":"matter","billable":true,"description":"Inv: Invoice # 1001\n[None]","expensed_at":"2024-04-04T00:00:00+00:00","cost_cents":35000} = expense_activities-inv
			POST /matters {"practice_area_id":null,"company_id":"company-acme","sub_status_id":"status-intake","status":"lead","case_title":"Sale","case_blurb":"NoDescription"} = matters-sale
			POST /matters {"practice_area_id":null,"contact_id":"contact-cy","sub_status_id":"status-intake","status":"lead","case_title":"Lease","case_blurb":"NoDescription"} = matters-lease
			POST /notes {"name":"Call","body":"Called Cy","notable_type":"contact","notable_id":"contact-cy"} = notes-call
			POST /notes {"name":"Lease","body":"Signed","notable_type":"matter","notable_id":"matters-lease"} = notes-lease
			POST /notes {"name":"Terms","body":"Net 30","notable_type":"matter","notable_id":"matters-sale"} = notes-terms
			POST /people {"first_name":"<BLANK>","middle_name":"","last_name":"<BLANK>","name_prefix":"","name_suffix":""} = contact-blank
			POST /people {"first_name":"Cy","middle_name":"","last_name":"Dow","name_prefix":"","name_suffix":""} = contact-cy
			POST /people {"first_name":"Di","middle_name":"","last_name":"Eng","name_prefix":"","name_suffix":""} = contact-di
			POST /phone_numbers {"label":"Mobile","info":"5550101","number":"555-0101","extension":"","informationable_type":"contact","informationable_id":"contact-cy"} = phone_numbers-5550101
			POST /phone_numbers {"label":"Work","info":"5550102","number":"555-0102","extension":"","informationable_type":"contact","informationable_id":"contact-di"} = phone_numbers-5550102
			POST /postal_addresses {"label":"Home","street":"1 Elm St","street2":"","city":"Salem","state":"OR","zipcode":"97301","country":"US","addressable_type":"contact","addressable_id":"contact-cy"} = postal_addresses-1
			POST /postal_addresses {"label":"Work","street":"2 Oak St","street2":"","city":"Bend","state":"OR","zipcode":"97701","country":"US","addressable_type":"contact","addressable_id":"contact-di"} = postal_addresses-2
			POST /practice_areas {"name":"Probate"} = practice_areas-probate
			POST /practice_areas {"name":"Real Estate"} = practice_areas-real
			POST /tasks {"name":"File deed","description":"NoDescription","due_date":"2024-03-03T00:00:00+00:00","priority":"low","done":true} = tasks-file
			POST /tasks {"name":"Send form","description":"NoDescription","due_date":"2024-03-02T00:00:00+00:00","priority":"high","done":false} = tasks-send
			POST /time_activities {"created_by_id":"1","user_id":"1","contactable_id":"matters-lease","contactable_type":"matter","billable":true,"description":"Review","duration":1.5,"rate_cents":20000,"started_at":"2024-03-01T13:00:00+00:00","completed_at":"2024-03-01T14:30:00+00:00"} = time_activities-review
			POST /time_activities {"created_by_id":"2","user_id":"2","contactable_id":"matters-sale","contactable_type":"matter","billable":true,"description":"Draft","duration":2,"rate_cents":10000,"started_at":"2024-03-02T13:00:00+00:00","completed_at":"2024-03-02T15:00:00+00:00"} = time_activities-draft
			PUT /custom_fields/definitions/custom_fields-court-matter {"list_options":["North","South"]} = custom_fields-court-matter
			PUT /custom_fields/definitions/custom_fields-court-matter {"list_options":["TemporaryName2","North"]} = custom_fields-court-matter
			""".Split('\n'), Target.Sent.Select(Describe).Order(StringComparer.Ordinal));
	}

	private static IEnumerable<string> Strings(JsonNode? Node) => Node switch
	{
		JsonObject x => x.SelectMany(y => Strings(y.Value)),
		JsonArray x => x.SelectMany(Strings),
		JsonValue x when x.TryGetValue<string>(out var Text) => [Text],
		_ => [],
	};

	/// <summary>
	/// A request as "POST /notes {…} = note-call": its members but the times of the run, and the
	/// id of the record that the site answered with.
	/// </summary>
	private static string Describe((string Method, string Path, JsonObject Body, string Id) Request)
		=> $"{Request.Method} {Request.Path} {new JsonObject(Request.Body.Where(x => x.Key is not ("created_at" or "updated_at")).Select(x => KeyValuePair.Create(x.Key, x.Value?.DeepClone()))).ToJsonString(Plain)} = {Request.Id}";

	private static readonly JsonSerializerOptions Plain = new() { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
}
