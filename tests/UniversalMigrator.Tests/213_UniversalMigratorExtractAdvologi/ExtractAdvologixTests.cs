/*
 * Runs the Advologix extractor through its engine with every include on, against an in-memory HTTP
 * handler that answers the Salesforce endpoints the client calls, then reads each packet kind back
 * from the test store and checks what the records became. The test fills Service with a key prefix
 * per object, raw JSON records and picklist values. Connect then points an ApiClient's sender at
 * that handler. The handler serves userinfo, the object list, describes, SOQL queries and version
 * bytes, and it keeps every query it receives for the assertions. Document content is written
 * under Cache, and Dispose removes both Cache and the store.
 */
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity.Advologix;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.SalesForceBase.Json;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using Module = UniversalMigrator.Extract.Advologix;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Extract.Advologix;

/// <summary>
/// The Advologix extractor (a Salesforce managed package) through its engine with every include on,
/// against an in-memory service that answers like Salesforce: the object list, the describe of an
/// object (its fields are those its records carry, plus the picklists given), SOQL queries by the
/// object they select from, and a content version's bytes.
/// </summary>
public sealed class ExtractAdvologixTests : IDisposable
{
	/// <summary>
	/// Only the userinfo route checks the host; every other route matches on path alone, so this
	/// base address only has to be a well-formed URI.
	/// </summary>
	private const string Instance = "https://firm.my.salesforce.test";

	private readonly TestStore Store = new();
	/// <summary>
	/// Passed to the engine as the document content cache path; the version assertions read the
	/// stored bytes back from files under it.
	/// </summary>
	private readonly string Cache = Directory.CreateTempSubdirectory("extract-advologix-").FullName;

	/// <summary>
	/// The recursive delete also removes the content files the run wrote into Cache.
	/// </summary>
	public void Dispose()
	{
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// Stands in for the network under an HttpClient: each request is routed by host and path to a
	/// canned or generated JSON answer. Anything else gets a 404 carrying a Salesforce-style error
	/// array.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		/// <summary>
		/// Object name to key prefix; the object list and each describe report it, and a name
		/// ending in __c is flagged custom.
		/// </summary>
		public Dictionary<string, string> Tables { get; } = [];

		/// <summary>
		/// Raw JSON object texts per table, returned verbatim by queries; the describe of a table
		/// takes its field names from their top-level properties.
		/// </summary>
		public Dictionary<string, List<string>> Records { get; } = [];

		/// <summary>
		/// A (table, field) key turns that field's describe type into picklist with these values;
		/// the value Closed is described as inactive.
		/// </summary>
		public Dictionary<(string Table, string Field), string[]> Picklists { get; } = [];

		/// <summary>
		/// Every SOQL text received, in arrival order; the user lookup assertion searches it.
		/// </summary>
		public List<string> Queries { get; } = [];

		/// <summary>
		/// The suffix checks for describe and VersionData come before the exact query path, and the
		/// login host check comes first, because that route is the only one that depends on the
		/// host.
		/// </summary>
		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Uri = Request.RequestUri!;
			// Trimming a trailing slash lets a path such as the object list match whether or not
			// the client ends it with one.
			var Path = Uri.AbsolutePath.TrimEnd('/');
			// For /services/data/<version>/sobjects/Account/describe the split gives an empty
			// first part, so Parts[5] is Account; for a VersionData path Parts[6] is the content
			// version id.
			var Parts = Path.Split('/');
			// The user_id returned here is the id the extractor later looks up in the User query
			// that the first assertion expects.
			if (Uri.Host == "login.salesforce.com" && Path == "/services/oauth2/userinfo")
				return Json("""{"user_id":"005000000000001AAA","email":"ann@firm.test","name":"Ann Lee"}""");
			// Builds one queryable entry per Tables item, with the key as name, label and plural
			// and the value as key prefix.
			if (Path == "/services/data/v60.0/sobjects")
				return Json($$"""{"encoding":"UTF-8","maxBatchSize":200,"sobjects":[{{string.Join(",", Tables.Select(x => $$"""{"name":"{{x.Key}}","label":"{{x.Key}}","labelPlural":"{{x.Key}}","keyPrefix":"{{x.Value}}","queryable":true,"custom":{{(x.Key.EndsWith("__c") ? "true" : "false")}}}"""))}}]}""");
			if (Path.EndsWith("/describe"))
				return Json(Describe(Parts[5]));
			// The body is the text "bytes of" and the version id, which lets the version
			// assertions tell which version each stored file came from.
			if (Path.EndsWith("/VersionData"))
				return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent($"bytes of {Parts[6]}") };
			// ParseQueryString decodes the q parameter, so Query sees the SOQL with its spaces and
			// quotes restored.
			if (Path == "/services/data/v60.0/query")
				return Json(Query(System.Web.HttpUtility.ParseQueryString(Uri.Query)["q"]!));
			return new HttpResponseMessage(HttpStatusCode.NotFound) { Content = new StringContent("""[{"message":"not found","errorCode":"NOT_FOUND"}]""") };
		}

		/// <summary>
		/// A field appears if any record of the table carries it, if a picklist is given for it, or
		/// because it is Id; Distinct drops the repeats. For User this yields Email,
		/// EmployeeNumber, Fax, FirstName, Id, IsActive, LastName, Phone and Username, the list the
		/// sorted SELECT in the assertion shows.
		/// </summary>
		private string Describe(string Table)
		{
			// Only top-level properties count, so a nested object such as an account's
			// BillingAddress is one field; a table with no records is described with just Id and
			// its picklist fields.
			var Names = Records.GetValueOrDefault(Table, []).SelectMany(x => JsonDocument.Parse(x).RootElement.EnumerateObject().Select(y => y.Name))
				.Concat(Picklists.Keys.Where(x => x.Table == Table).Select(x => x.Field)).Append("Id").Distinct();
			// Each field carries the shared Flags, is a name field only when called Name, is
			// custom when it ends in __c, and is a string unless a picklist is given. Picklist
			// labels are the value followed by " label", which is where the stage, area and note
			// category subjects come from.
			var Fields = Names.Select(Name => $$"""
				{{{Flags}},"name":"{{Name}}","label":"{{Name}}","nameField":{{(Name == "Name" ? "true" : "false")}},"custom":{{(Name.EndsWith("__c") ? "true" : "false")}},
				"type":"{{(Picklists.ContainsKey((Table, Name)) ? "picklist" : "string")}}","picklistValues":[{{string.Join(",", Picklists.GetValueOrDefault((Table, Name), []).Select(x => $$"""{"active":{{(x == "Closed" ? "false" : "true")}},"defaultValue":false,"label":"{{x}} label","value":"{{x}}","validFor":null}"""))}}]}
				""");
			// The object describe wraps the field list with the table's own name, its key prefix
			// from Tables and the same __c custom rule.
			return $$"""{"name":"{{Table}}","label":"{{Table}}","labelPlural":"{{Table}}","keyPrefix":"{{Tables.GetValueOrDefault(Table)}}","custom":{{(Table.EndsWith("__c") ? "true" : "false")}},"fields":[{{string.Join(",", Fields)}}]}""";
		}

		/// <summary>
		/// Every flag a field's describe must carry: false or zero, but a field can be read, written,
		/// filtered, sorted and left empty.
		/// </summary>
		private static readonly string Flags = string.Join(",", typeof(FieldJson).GetProperties()
			.Where(x => x.GetCustomAttribute<System.Text.Json.Serialization.JsonRequiredAttribute>() is not null)
			.Select(x => (Name: x.GetCustomAttribute<System.Text.Json.Serialization.JsonPropertyNameAttribute>()!.Name, x.PropertyType))
			.Where(x => x.Name is not ("nameField" or "custom"))
			.Select(x => $"\"{x.Name}\":{(x.PropertyType == typeof(bool) ? (x.Name is "createable" or "updateable" or "filterable" or "sortable" or "nillable" or "groupable" or "aggregatable" ? "true" : "false") : "0")}"));

		/// <summary>
		/// All records of the table in one page, narrowed by "Id > 'x'" or "Field IN ('x', ...)".
		/// </summary>
		private string Query(string Soql)
		{
			// The add is done under a lock on the list, so that requests handled at the same time
			// do not corrupt it.
			lock (Queries) Queries.Add(Soql);
			// The table is the first word after " FROM "; for the User lookup query that gives
			// User.
			var Table = Soql.Split(" FROM ")[1].Split(' ')[0];
			// A table with no records answers with an empty page rather than an error.
			IEnumerable<string> Found = Records.GetValueOrDefault(Table, []);
			// Returns the property's JSON text; a string value comes back without its quotes, so
			// it can be compared with the quoted ids in the SOQL.
			string ValueOf(string Json, string Field) => JsonDocument.Parse(Json).RootElement.TryGetProperty(Field, out var Value) ? $"{Value}" : "";
			// Keeps only records whose Id sorts ordinally after the given one, the way a query
			// resuming after a last seen id narrows its rows.
			if (Regex.Match(Soql, @"Id > '([^']*)'") is { Success: true } After)
				Found = Found.Where(x => string.CompareOrdinal(ValueOf(x, "Id"), After.Groups[1].Value) > 0);
			// Each IN clause adds a filter that keeps a record when the quoted list contains the
			// record's value in quotes; for Id IN ( '005000000000001AAA' ) only the first user
			// remains. Each foreach iteration has its own In, so every deferred filter keeps its
			// own clause until ToList runs.
			foreach (Match In in Regex.Matches(Soql, @"(\w+) IN \(([^)]*)\)"))
				Found = Found.Where(x => In.Groups[2].Value.Contains($"'{ValueOf(x, In.Groups[1].Value)}'"));
			// Materialising here runs the stacked filters once, so the count and the records
			// written out agree.
			var List = Found.ToList();
			// Everything comes back in a single page marked done, so the answer never points to a
			// next page.
			return $$"""{"totalSize":{{List.Count}},"done":true,"records":[{{string.Join(",", List)}}]}""";
		}

		/// <summary>
		/// Every generated answer is sent as UTF-8 application/json with status 200.
		/// </summary>
		private static HttpResponseMessage Json(string Body) => new(HttpStatusCode.OK) { Content = new StringContent(Body, Encoding.UTF8, "application/json") };
	}

	/// <summary>
	/// The client builds its own sender; it is swapped for one over the in-memory service.
	/// </summary>
	private static ApiClient Connect(Service Service)
	{
		// The production shard and token only shape the client; with the sender replaced, no
		// request leaves the process.
		var Client = new ApiClient(Shards.Production, new ApiClientBaseUris { MyUri = Instance }, new ApiClientBaseToken { ApiToken = "token-1" });
		// Sets the backing field of ApiClientBase's Sender property through reflection to an
		// HttpClient over Service. If no such field is found, GetField returns null and the call
		// throws, so the test fails before the run starts.
		typeof(ApiClientBase).GetField("<Sender>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic)!.SetValue(Client, new HttpClient(Service).SendUsingHttpClient());
		return Client;
	}

	/// <summary>
	/// Each id begins with the key prefix that Tables gives its object: users 005, accounts 001,
	/// the contact 003 and matters a0M.
	/// </summary>
	private const string Ann = "005000000000001AAA", Bob = "005000000000002AAA";
	/// <summary>
	/// Carl has no Contact record; it occurs only as an event attendee and as a task's WhoId, which
	/// shows how a relation to an unlisted contact is stored.
	/// </summary>
	private const string Acme = "001000000000001AAA", Zed = "001000000000002AAA", Carl = "003000000000001AAA";
	private const string Lease = "a0M000000000001AAA", Estate = "a0M000000000002AAA";

	[Fact]
	public async Task Extract_EveryKind_ThroughTheEngine()
	{
		// Each table has two records where it can, usually one with every field filled and one
		// with fields missing or blank. This lets the assertions show both the mapped value and
		// what happens when the value is absent.
		var Service = new Service
		{
			Tables =
			{
				["User"] = "005", ["Account"] = "001", ["Contact"] = "003", ["advpm__Matter__c"] = "a0M", ["advpm__Participant__c"] = "a0P",
				["advpm__Comment__c"] = "a0C", ["advpm__UTBMS_Code_Set__c"] = "a0S", ["advpm__UTBMS_Code__c"] = "a0U", ["advpm__Time__c"] = "a0T",
				["advpm__Expense__c"] = "a0E", ["advpm__Rate__c"] = "a0R", ["Event"] = "00U", ["EventAttendee"] = "0RE", ["Task"] = "00T",
				["EmailMessage"] = "02s", ["EmailMessageRelation"] = "0EM", ["ContentWorkspace"] = "058", ["ContentFolder"] = "07H",
				["ContentDocument"] = "069", ["ContentDocumentLink"] = "06A", ["ContentVersion"] = "068", ["ContentVersionComment"] = "0Cv",
				["Lease__c"] = "a0L",
			},
			Records =
			{
				["User"] =
				[
					$$"""{"Id":"{{Ann}}","FirstName":"Ann","LastName":"Lee","Username":"ann@firm.test","Email":"ann@firm.test","Phone":"555-0100","Fax":"","EmployeeNumber":"E1","IsActive":true}""",
					$$"""{"Id":"{{Bob}}","FirstName":"Bob","LastName":"Roe","Username":"bob@firm.test","Email":"bob@firm.test","Phone":"","Fax":"","EmployeeNumber":"E2","IsActive":false}""",
				],
				["Account"] =
				[
					$$"""{"Id":"{{Acme}}","Name":"Acme Ltd","Phone":"555-0200","Fax":"555-0201","Website":"https://acme.test","BillingAddress":{"street":"1 Main St","city":"Springfield","state":"IL","postalCode":"62701","country":"US"} }""",
					// The mistake: an account without a name, which the code stores under a literal fallback.
					$$"""{"Id":"{{Zed}}","Phone":"","Website":""}""",
				],
				["advpm__Matter__c"] =
				[
					$$"""{"Id":"{{Lease}}","Name":"Lee v. Roe","advpm__Matter_Number__c":"M-1","advpm__Description__c":"Lease dispute","advpm__Primary_Contact__c":"{{Acme}}","advpm__Stage__c":"Intake","advpm__Type__c":"Litigation","advpm__Status__c":"Open","CreatedDate":"2024-03-01T10:00:00.000+0000","CreatedById":"{{Ann}}"}""",
					$$"""{"Id":"{{Estate}}","Name":"Estate of Zed","advpm__Matter_Number__c":"M-2","advpm__Description__c":"","advpm__Primary_Contact__c":"{{Zed}}","advpm__Stage__c":"Closing","advpm__Type__c":"Probate","advpm__Status__c":"Closed"}""",
				],
				["advpm__Participant__c"] =
				[
					$$"""{"Id":"a0P000000000001AAA","advpm__Matter__c":"{{Lease}}","advpm__Account__c":"{{Zed}}","advpm__Role__c":"Opposing party"}""",
					$$"""{"Id":"a0P000000000002AAA","advpm__Matter__c":"{{Estate}}","advpm__Staff__c":"{{Bob}}","advpm__Role__c":"Attorney"}""",
				],
				["advpm__Comment__c"] =
				[
					$$"""{"Id":"a0C000000000001AAA","Name":"Call","advpm__Matter__c":"{{Lease}}","advpm__Type__c":"Phone","advpm__Comments__c":"<p>Called</p>","CreatedDate":"2024-03-02T10:00:00.000+0000"}""",
					$$"""{"Id":"a0C000000000002AAA","Name":"Memo","advpm__Matter__c":"{{Estate}}","advpm__Type__c":"General","advpm__Comments__c":"Filed"}""",
				],
				["advpm__UTBMS_Code_Set__c"] =
				[
					"""{"Id":"a0S000000000001AAA","Name":"Litigation","advpm__Description__c":"UTBMS litigation codes","advpm__Active__c":true}""",
					"""{"Id":"a0S000000000002AAA","Name":"Old set","advpm__Description__c":"","advpm__Active__c":false}""",
				],
				["advpm__UTBMS_Code__c"] =
				[
					"""{"Id":"a0U000000000001AAA","Name":"L110","advpm__Name__c":"Fact investigation","advpm__UTBMS_Code_Set__c":"a0S000000000001AAA","advpm__Active__c":true}""",
					"""{"Id":"a0U000000000002AAA","Name":"A101","advpm__Name__c":"Plan and prepare","advpm__UTBMS_Code_Set__c":"a0S000000000001AAA","advpm__Active__c":true}""",
				],
				["advpm__Time__c"] =
				[
					$$"""{"Id":"a0T000000000001AAA","Name":"T-1","advpm__Description__c":"Research","advpm__Matter__c":"{{Lease}}","advpm__Timekeeper__c":"{{Ann}}","advpm__Entry_Date__c":"2024-03-04T00:00:00.000+0000","advpm__Time_In_Hours__c":1.5,"advpm__Rate_Amount__c":200,"advpm__Total_Amount__c":300,"advpm__UTBMS_Activity_Code__c":"a0U000000000002AAA","advpm__UTBMS_Task_Code__c":"a0U000000000001AAA","advpm__Billing_Status__c":"Unbilled"}""",
					$$"""{"Id":"a0T000000000002AAA","Name":"T-2","advpm__Description__c":"Hearing","advpm__Matter__c":"{{Estate}}","advpm__Timekeeper__c":"{{Bob}}","advpm__Entry_Date__c":"2024-03-05T00:00:00.000+0000","advpm__Time_In_Hours__c":2,"advpm__Rate_Amount__c":150,"advpm__Total_Amount__c":300,"advpm__Billing_Status__c":"Billed"}""",
				],
				["advpm__Expense__c"] =
				[
					$$"""{"Id":"a0E000000000001AAA","Name":"E-1","advpm__Description__c":"Copies","advpm__Matter__c":"{{Lease}}","advpm__Incurred_By__c":"{{Ann}}","advpm__Expense_Date__c":"2024-03-06T00:00:00.000+0000","advpm__Quantity__c":2,"advpm__Expense_Amount__c":10,"advpm__Total_Amount__c":20,"advpm__Type__c":"Copies","advpm__UTBMS_Code__c":"a0U000000000002AAA","advpm__Billing_Status__c":"Unbilled"}""",
					$$"""{"Id":"a0E000000000002AAA","Name":"E-2","advpm__Description__c":"Filing fee","advpm__Matter__c":"{{Estate}}","advpm__Vendor__c":"{{Zed}}","advpm__Expense_Date__c":"2024-03-07T00:00:00.000+0000","advpm__Quantity__c":1,"advpm__Expense_Amount__c":50,"advpm__Total_Amount__c":50,"advpm__Type__c":"Fees","advpm__Billing_Status__c":"Billed","advpm__Invoice_Number__c":"INV-7"}""",
				],
				["advpm__Rate__c"] =
				[
					$$"""{"Id":"a0R000000000001AAA","advpm__Rate__c":200,"advpm__Timekeeper__c":"{{Ann}}","advpm__Rate_Group__c":"a0G000000000001AAA"}""",
					$$"""{"Id":"a0R000000000002AAA","advpm__Rate__c":150,"advpm__Timekeeper__c":"{{Bob}}","advpm__Rate_Group__c":"a0G000000000001AAA"}""",
				],
				["Event"] =
				[
					$$"""{"Id":"00U000000000001AAA","Subject":"Hearing","Description":"Court","Location":"Room 1","StartDateTime":"2024-04-01T09:00:00.000+0000","EndDateTime":"2024-04-01T10:00:00.000+0000","IsAllDayEvent":false,"IsPrivate":false,"IsChild":false,"WhatId":"{{Lease}}"}""",
					$$"""{"Id":"00U000000000002AAA","Subject":"Meeting","Description":"","Location":"","StartDateTime":"2024-04-02T00:00:00.000+0000","EndDateTime":"2024-04-03T00:00:00.000+0000","IsAllDayEvent":true,"IsPrivate":true,"IsChild":false,"WhatId":"{{Acme}}"}""",
				],
				["EventAttendee"] =
				[
					$$"""{"Id":"0RE000000000001AAA","EventId":"00U000000000001AAA","RelationId":"{{Ann}}"}""",
					$$"""{"Id":"0RE000000000002AAA","EventId":"00U000000000002AAA","RelationId":"{{Carl}}"}""",
				],
				["Task"] =
				[
					$$"""{"Id":"00T000000000001AAA","TaskSubType":"Task","Subject":"Draft","Description":"First draft","Status":"Open","Priority":"High","WhatId":"{{Lease}}","OwnerId":"{{Ann}}","ActivityDate":"2024-03-10T00:00:00.000+0000"}""",
					$$"""{"Id":"00T000000000002AAA","TaskSubType":"Call","Subject":"Phoned","Description":"Left a message","Status":"Completed","Priority":"Normal","WhoId":"{{Carl}}","WhatId":"{{Estate}}","OwnerId":"{{Bob}}","CompletedDateTime":"2024-03-11T10:00:00.000+0000"}""",
				],
				["EmailMessage"] =
				[
					$$"""{"Id":"02s000000000001AAA","Subject":"Offer","HtmlBody":"<p>Offer</p>","TextBody":"Offer","ThreadIdentifier":"t1","MessageIdentifier":"m1","MessageDate":"2024-03-12T10:00:00.000+0000","RelatedToId":"{{Lease}}"}""",
					$$"""{"Id":"02s000000000002AAA","Subject":"Reply","TextBody":"Fine","ThreadIdentifier":"t1","MessageIdentifier":"m2","MessageDate":"2024-03-13T10:00:00.000+0000","RelatedToId":"{{Estate}}"}""",
				],
				["EmailMessageRelation"] =
				[
					$$"""{"Id":"0EM000000000001AAA","EmailMessageId":"02s000000000001AAA","RelationId":"{{Ann}}","RelationAddress":"ann@firm.test","RelationType":"FromAddress"}""",
					"""{"Id":"0EM000000000002AAA","EmailMessageId":"02s000000000001AAA","RelationAddress":"eve@other.test","RelationType":"ToAddress"}""",
				],
				["ContentWorkspace"] =
				[
					"""{"Id":"058000000000001AAA","Name":"Library"}""",
					"""{"Id":"058000000000002AAA","Name":"Archive"}""",
				],
				["ContentFolder"] =
				[
					"""{"Id":"07H000000000001AAA","Name":"Pleadings"}""",
					"""{"Id":"07H000000000002AAA","Name":"Drafts","ParentContentFolderId":"07H000000000001AAA"}""",
				],
				["ContentDocument"] =
				[
					"""{"Id":"069000000000001AAA","Title":"Lease","FileExtension":"pdf"}""",
					"""{"Id":"069000000000002AAA","Title":"Will","FileExtension":"docx"}""",
				],
				["ContentDocumentLink"] =
				[
					$$"""{"Id":"06A000000000001AAA","ContentDocumentId":"069000000000001AAA","LinkedEntityId":"{{Lease}}"}""",
					$$"""{"Id":"06A000000000002AAA","ContentDocumentId":"069000000000002AAA","LinkedEntityId":"{{Estate}}"}""",
				],
				["ContentVersion"] =
				[
					"""{"Id":"068000000000001AAA","ContentDocumentId":"069000000000001AAA","Title":"Lease","FileExtension":"pdf","VersionNumber":"1","IsLatest":true,"ContentSize":27}""",
					"""{"Id":"068000000000002AAA","ContentDocumentId":"069000000000002AAA","Title":"Will","FileExtension":"docx","VersionNumber":"2","IsLatest":true,"ContentSize":27}""",
				],
				["ContentVersionComment"] =
				[
					"""{"Id":"0Cv000000000001AAA","ContentVersionId":"068000000000001AAA","UserComment":"Signed"}""",
					"""{"Id":"0Cv000000000002AAA","ContentVersionId":"068000000000002AAA","UserComment":"Draft"}""",
				],
				// The child items of a content folder, listed by their parent folder.
				["/rest/public/v1/contentfolders/list/advanced"] =
				[
					"""{"Id":"07H000000000002AAA","Name":"Drafts","ParentContentFolderId":"07H000000000001AAA"}""",
				],
				["Lease__c"] =
				[
					"""{"Id":"a0L000000000001AAA","Name":"Unit 4","Rent__c":"1200"}""",
					"""{"Id":"a0L000000000002AAA","Name":"Unit 5","Rent__c":"900"}""",
				],
			},
			Picklists =
			{
				[("advpm__Matter__c", "advpm__Stage__c")] = ["Intake", "Closing"],
				[("advpm__Matter__c", "advpm__Type__c")] = ["Litigation", "Probate"],
				[("advpm__Matter__c", "advpm__Status__c")] = ["Open", "Closed"],
				[("advpm__Comment__c", "advpm__Type__c")] = ["Phone", "General"],
			},
		};
		// EveryInclude turns on every include; the test then adds the client, the content cache
		// path, and Lease__c as the only custom object whose definition is extracted.
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [Connect(Service)] },
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
			Include_CustomObjectDefinition_Name = new() { Enabled = true, Value = new() { Text = ["Lease__c"] } },
		});

		await EngineRun.RunAsync(Options, Store, new RunLog());

		// The context reads what the run stored; Rows returns all frames of one packet type.
		using var Context = Store.Connect();
		async Task<List<Frame<TPacket>>> Rows<TPacket>() where TPacket : Packet, new() => await Context.DbSet<TPacket>().ToListAsync();
		// The signed-in user is looked up by the id the login server named; the field list of a SELECT
		// is the object's describe, sorted by name.
		Assert.Contains("SELECT Email,EmployeeNumber,Fax,FirstName,Id,IsActive,LastName,Phone,Username FROM User WHERE (Id IN ( '005000000000001AAA' ))", Service.Queries);
		// IsActive true maps to Active and false to Inactive, and EmployeeNumber becomes the
		// reference code.
		Assert.Equal([(Ann, "Ann", "E1", PacketStatus.Active), (Bob, "Bob", "E2", PacketStatus.Inactive)], (await Rows<UserPacket>()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.FirstName, x.Final.ReferenceCode, x.Final.Status)));

		// Accounts are contacts; the one without a name (the mistake) takes the literal fallback, and
		// its blank phone and website are skipped.
		Assert.Equal([(Acme, "Acme Ltd"), (Zed, "name")], (await Rows<ContactPacket>()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.FullName)));
		// Only Acme carries a BillingAddress, so exactly one postal address is stored, with the
		// city and postal code taken from its nested fields.
		Assert.Equal([(Acme, "Springfield", "62701")], (await Rows<PostalAddressPacket>()).Select(x => (x.Final.Parent.Id, x.Final.City, x.Final.PostalCode)));
		// Acme's Phone becomes a voice number and its Fax a fax number.
		Assert.Equal([("555-0200", PhoneAddressPacketKind.Voice), ("555-0201", PhoneAddressPacketKind.Fax)], (await Rows<PhoneAddressPacket>()).Where(x => x.Final.Parent.Id == Acme).Select(x => (x.Final.PhoneNumber, x.Final.Kind)).Order());
		// The account with a blank Website yields no web address, leaving Acme's as the only one.
		Assert.Equal([(Acme, "https://acme.test")], (await Rows<WebAddressPacket>()).Select(x => (x.Final.Parent.Id, x.Final.Value)));

		// Matters with their client, stage and practice area; the picklists' values are the stages and areas.
		Assert.Equal([(Lease, "M-1", "Lee v. Roe", Acme, "Intake", "Litigation"), (Estate, "M-2", "Estate of Zed", Zed, "Closing", "Probate")],
			(await Rows<MatterPacket>()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Subject, x.Final.ClientContact.Id, x.Final.MatterStage.Id, x.Final.PracticeArea.Id)));
		// The subjects are the labels the describe built, the value followed by " label".
		Assert.Equal([("Closing", "Closing label"), ("Intake", "Intake label")], (await Rows<MatterStagePacket>()).Select(x => (x.Id, x.Final.Subject)).Order());
		Assert.Equal([("Litigation", "Litigation label"), ("Probate", "Probate label")], (await Rows<PracticeAreaPacket>()).Select(x => (x.Id, x.Final.Subject)).Order());
		// A staff participant names a user, whose id the table resolver does not know: only the account is stored.
		Assert.Equal([(Lease, MigrationDbContextTables.ContactPacket, Zed, "Opposing party")], (await Rows<MatterParticipatingEntityPacket>()).Select(x => (x.Final.Matter.Id, x.Final.Participant.Type, x.Final.Participant.Id, x.Final.Participant.Role)));

		// Matter notes with their type; a content version's comment is a note of that version.
		Assert.Equal([("General", "General label"), ("Phone", "Phone label")], (await Rows<NoteCategoryPacket>()).Select(x => (x.Id, x.Final.Subject)).Order());
		// Comments hang under their matter and version comments under their content version. The
		// HTML comment <p>Called</p> is stored as the text Called.
		Assert.Equal([("068000000000001AAA", "Signed"), ("068000000000002AAA", "Draft"), (Lease, "Called"), (Estate, "Filed")], (await Rows<NotePacket>()).OrderBy(x => x.Id).Select(x => (x.Final.Parent.Id, x.Final.Description.Text)));
		// Each matter comment is linked to the note category named by its type.
		Assert.Equal([("a0C000000000001AAA", "Phone"), ("a0C000000000002AAA", "General")], (await Rows<NoteCategoryParticipatingEntityPacket>()).OrderBy(x => x.Id).Select(x => (x.Final.Participant.Id, x.Final.NoteCategory.Id)));

		// Activity codes and their sets; time and expense entries on their matters, with the codes they carry.
		Assert.Equal([("a0S000000000001AAA", "Litigation", PacketStatus.Active), ("a0S000000000002AAA", "Old set", PacketStatus.Archived)], (await Rows<ActivityTagCategoryPacket>()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject, x.Final.Status)));
		// A code's Name becomes its reference code, and both codes belong to the first set.
		Assert.Equal([("A101", "a0S000000000001AAA"), ("L110", "a0S000000000001AAA")], (await Rows<ActivityTagPacket>()).Select(x => (x.Final.ReferenceCode, x.Final.ActivityTagCategory.Id)).Order());
		// Hours come from the hours field (1.5 and 2). An unbilled entry has no invoice, and a
		// billed entry without an invoice number gets the literal Billed But No Invoice.
		Assert.Equal([("a0T000000000001AAA", Lease, Ann, 1.5, ""), ("a0T000000000002AAA", Estate, Bob, 2.0, "Billed But No Invoice")],
			(await Rows<TimeActivityPacket>()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Parent.Id, x.Final.User.Id, x.Final.Duration.TotalHours, x.Final.ArInvoice.Id)));
		// The template comes from the expense type, and the total override is the record's total
		// (2 × 10 = 20). The billed expense keeps its invoice number INV-7.
		Assert.Equal([("a0E000000000001AAA", Lease, "Copies", 20m, ""), ("a0E000000000002AAA", Estate, "Fees", 50m, "INV-7")],
			(await Rows<ExpenseActivityPacket>()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Parent.Id, x.Final.ExpenseActivityTemplate.Id, x.Final.Total.Override, x.Final.ArInvoice.Id)));
		// T-1 carries both an activity and a task code, giving two relations; E-1 carries one
		// code, and the other entries carry none, so three relations are stored in all.
		Assert.Equal([("a0E000000000001AAA", "a0U000000000002AAA"), ("a0T000000000001AAA", "a0U000000000001AAA"), ("a0T000000000001AAA", "a0U000000000002AAA")], (await Rows<ActivityTagRelatedEntityPacket>()).Select(x => (x.Final.RelatedTo.Id, x.Final.ActivityTag.Id)).Order());
		// Each rate record gives its timekeeper an hourly rate from its rate field.
		Assert.Equal([(Ann, 200m), (Bob, 150m)], (await Rows<RateClassParticipatingEntityPacket>()).Select(x => (x.Final.Participant.Id, x.Final.HourlyRate)).Order());

		// Events with what they are about; an attendee that is a user is not resolved, a contact is.
		Assert.Equal([("00U000000000001AAA", "Hearing", false), ("00U000000000002AAA", "Meeting", true)], (await Rows<CalendarEntryPacket>()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject, x.Final.IsPrivate)));
		// Each event is related to the record named by its WhatId, a matter for one and an account
		// for the other.
		Assert.Equal([("00U000000000001AAA", Lease), ("00U000000000002AAA", Acme)], (await Rows<CalendarEntryRelatedEntityPacket>()).OrderBy(x => x.Id).Select(x => (x.Final.CalendarEntry.Id, x.Final.RelatedTo.Id)));
		// Ann's attendance as a user is not stored, and Carl's as a contact is.
		Assert.Equal([("00U000000000002AAA", Carl)], (await Rows<CalendarEntryParticipatingEntityPacket>()).Select(x => (x.Final.CalendarEntry.Id, x.Final.Participant.Id)));

		// A task of kind Task is a task entry; one of kind Call a phone call, beside the e-mail messages.
		Assert.Equal([("00T000000000001AAA", "Draft", TaskEntryPacketStage.Incomplete)], (await Rows<TaskEntryPacket>()).Select(x => (x.Id, x.Final.Subject, x.Final.Stage)));
		// Only the Task-kind entry produces a task entry, related through its WhatId.
		Assert.Equal([("00T000000000001AAA", Lease)], (await Rows<TaskEntryRelatedEntityPacket>()).Select(x => (x.Final.TaskEntry.Id, x.Final.RelatedTo.Id)));
		// The Call-kind task is a phone call, and both email messages are emails, whether or not
		// they have an HTML body.
		Assert.Equal([("00T000000000002AAA", CommunicationPacketKind.PhoneCall), ("02s000000000001AAA", CommunicationPacketKind.Email), ("02s000000000002AAA", CommunicationPacketKind.Email)], (await Rows<CommunicationPacket>()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Kind)));
		// The call is related both to its WhoId contact and its WhatId matter; each email is
		// related to its RelatedToId.
		Assert.Equal([("00T000000000002AAA", Carl), ("00T000000000002AAA", Estate), ("02s000000000001AAA", Lease), ("02s000000000002AAA", Estate)], (await Rows<CommunicationRelatedEntityPacket>()).Select(x => (x.Final.Communication.Id, x.Final.RelatedTo.Id)).Order());
		// The call's WhoId contact takes part as its To participant.
		Assert.Equal([("00T000000000002AAA", Carl, CommunicationParticipatingPacketRole.To)], (await Rows<CommunicationParticipatingEntityPacket>()).Select(x => (x.Final.Communication.Id, x.Final.Participant.Id, x.Final.Role)));
		// Email relations are kept by address, FromAddress as From and ToAddress as To, including
		// the relation that names no RelationId.
		Assert.Equal([("ann@firm.test", CommunicationParticipatingPacketRole.From), ("eve@other.test", CommunicationParticipatingPacketRole.To)], (await Rows<CommunicationParticipatingEmailAddressPacket>()).Select(x => (x.Final.Participant.Email, x.Final.Role)).Order());

		// Libraries and folders are folders; a document is a file under each record it is linked to,
		// its versions carry the bytes, and each link is kept as an unmapped relationship.
		Assert.Equal(["058000000000001AAA", "058000000000002AAA", "07H000000000001AAA", "07H000000000002AAA"], (await Rows<DocumentFolderPacket>()).Select(x => x.Id).Order());
		// A file's id joins the document id and the linked record's id with a comma, giving one
		// file per link; its name and extension come from the document's Title and FileExtension.
		Assert.Equal([("069000000000001AAA,a0M000000000001AAA", "Lease", "pdf", Lease), ("069000000000002AAA,a0M000000000002AAA", "Will", "docx", Estate)],
			(await Rows<DocumentFilePacket>()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.File.Name, x.Final.File.Extension, x.Final.Parent.Id)));
		// Each version's VersionNumber becomes its reference code, and the file it points at holds
		// exactly the bytes VersionData served for that version id.
		Assert.Equal([("069000000000001AAA", "1", "bytes of 068000000000001AAA"), ("069000000000002AAA", "2", "bytes of 068000000000002AAA")],
			(await Rows<DocumentFileVersionPacket>()).OrderBy(x => x.Id).Select(x => (x.Final.DocumentFile.Id, x.Final.ReferenceCode, File.ReadAllText(x.Final.Content.FromPath))));
		// Each document link is also kept as an unmapped relationship from the linked record to
		// the document.
		Assert.Equal([(Lease, "069000000000001AAA"), (Estate, "069000000000002AAA")], (await Rows<UnmappedRelationshipPacket>()).OrderBy(x => x.Id).Select(x => (x.Final.Parent.Id, x.Final.Child.Id)));
		// A folder's child item is kept as an unmapped entity holding the child's own data.
		Assert.Equal([("07H000000000002AAA", "Drafts")], (await Rows<UnmappedEntityPacket>()).Select(x => (x.Id, JsonDocument.Parse(x.Source.Content).RootElement.GetProperty("Name").GetString())));

		// The named custom object: its definition, rows and their field values; the fixed contact and
		// matter fields and the described ones are field definitions, the picklists' values presets.
		Assert.Equal([("a0L", "Lease__c")], (await Rows<CustomObjectDefinitionPacket>()).Select(x => (x.Id, x.Final.ReferenceCode)));
		// Each custom object row is an instance whose subject is its Name.
		Assert.Equal([("a0L000000000001AAA", "Unit 4"), ("a0L000000000002AAA", "Unit 5")], (await Rows<CustomObjectInstancePacket>()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject)));
		// Both described fields of both rows, Name and Rent__c, are stored as values, giving four.
		Assert.Equal(["1200", "900", "Unit 4", "Unit 5"], (await Rows<CustomFieldValuePacket>()).Where(x => x.Final.Parent.Type == "Lease__c").Select(x => x.Final.Value).Order());
		// Definition ids join the matter prefix, then either a fixed field name or the object key
		// prefix and the described field name.
		var Definitions = await Rows<CustomFieldDefinitionPacket>();
		Assert.Contains(Definitions, x => x.Id == "mm_mat_Matter,Trial_Date");
		// A picklist field's definition id ends with the preset marker, as for the matter stage.
		Assert.Contains(Definitions, x => x.Id == "mm_mat_Matter,a0M,advpm__Stage__c,mm_cst_CustomFieldPreset");
		// A field the matter record reads itself (its name) is no custom field.
		Assert.DoesNotContain(Definitions, x => x.Id.StartsWith("mm_mat_Matter,a0M,Name,"));
		// Only the three matter picklists give presets, including the inactive Closed; the comment
		// type values become note categories instead.
		Assert.Equal(["Closed", "Closing", "Intake", "Litigation", "Open", "Probate"], (await Rows<CustomFieldPresetPacket>()).Select(x => x.Final.ReferenceCode).Order());
	}
}
