/*
 * Runs the extractor once, with every include turned on, against an in-memory HTTP handler that
 * serves canned OData-style JSON, and then checks every packet type the run writes into a per-test
 * store. The Service handler matches each request on its unescaped path, and for lists on the
 * table name, and filters by version range in the same way a real service does. TestClient wraps
 * that handler in an ApiClient. The single test reads each packet set back through one context,
 * renders every row as a sorted string and compares the result with the expected lines. Attachment
 * bodies go to a temporary cache directory, and the test reads them back from disk.
 */
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity.DynamicsBase;
using UniversalMigrator.Connectivity.Tornedex;
using UniversalMigrator.Extract.DynamicsBase;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Extract.Tornedex;

namespace UniversalMigrator.Tests.Extract.Tornedex;

/// <summary>
/// The Tornedex extractor with every include on, against an in-memory service that answers like
/// the CRM's Web API: the signed-in user, the table and field definitions, then two rows of each
/// table the agents read come into the store.
/// </summary>
public sealed class ExtractTornedexTests : IDisposable
{
	/// <summary>
	/// Each test instance gets its own store, so runs never share rows; Dispose releases it.
	/// </summary>
	private readonly TestStore Store = new();
	/// <summary>
	/// A fresh temporary directory per instance serves as the document content cache path; the run
	/// writes attachment bodies here as files.
	/// </summary>
	private readonly string Cache = Directory.CreateTempSubdirectory("extract-tornedex-").FullName;

	/// <summary>
	/// The store is disposed first and the cache directory is then deleted recursively; recursion
	/// is needed because the run leaves files in it.
	/// </summary>
	public void Dispose()
	{
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// The host name only feeds the ApiClient; the handler never looks at the host and matches on
	/// path and query alone.
	/// </summary>
	private static readonly Shard TestShard = new() { Name = "Test", HostName = "org.crm.test" };

	/// <summary>
	/// Answers a table's rows by its name (one page; the activity parties by the activity kind their
	/// query names), the field definitions of a table by its name and field kind, a record (the
	/// signed-in user, an attachment's body) by its address; every other list with no rows.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		/// <summary>
		/// Builds a label object that carries only a user label; Text is spliced in raw, so it must
		/// hold no quote or backslash, and the three-dollar raw string keeps the JSON braces
		/// literal.
		/// </summary>
		private static string Label(string Text) => $$$"""{"LocalizedLabels":[],"UserLocalizedLabel":{"Label":"{{{Text}}}","LanguageCode":1033,"MetadataId":"L"}}""";

		/// <summary>
		/// Option values are numbered by position starting at 1, so Options("OS9", "curo_tier",
		/// "Gold", "Silver") gives Gold = 1 and Silver = 2; with no labels the Options array is
		/// empty.
		/// </summary>
		private static string Options(string Id, string Name, params string[] Labels)
			=> $$"""{"@odata.type":"#Microsoft.Dynamics.CRM.OptionSetMetadata","MetadataId":"{{Id}}","Name":"{{Name}}","OptionSetType":"Picklist","Description":null,"DisplayName":null,"IntroducedVersion":null,"IsGlobal":true,"IsManaged":false,"IsCustomOptionSet":true,"Options":[{{string.Join(",", Labels.Select((x, i) => $$"""{"Value":{{i + 1}},"Label":{{Label(x)}}}"""))}}]}""";

		/// <summary>
		/// Kind picks the metadata type suffix, so "Picklist" yields PicklistAttributeMetadata;
		/// passing Custom as false marks system fields such as gendercode and statuscode.
		/// </summary>
		private static string Field(string Kind, string Id, string Table, string Name, string Subject, bool Custom = true)
			=> $$"""{"@odata.type":"#Microsoft.Dynamics.CRM.{{Kind}}AttributeMetadata","MetadataId":"{{Id}}","LogicalName":"{{Name}}","EntityLogicalName":"{{Table}}","IsCustomAttribute":{{(Custom ? "true" : "false")}},"IsValidForRead":true,"MaxLength":100,"DisplayName":{{Label(Subject)}}}""";

		/// <summary>
		/// Without a kind this is the attribute list path; with one it appends the cast segment, so
		/// Fields("contact", "Picklist") ends in
		/// /Attributes/Microsoft.Dynamics.CRM.PicklistAttributeMetadata, which is where option sets
		/// are read from.
		/// </summary>
		private static string Fields(string Table, string Kind = "") => $"/api/data/v9.2/EntityDefinitions(LogicalName='{Table}')/Attributes{(Kind == "" ? "" : $"/Microsoft.Dynamics.CRM.{Kind}AttributeMetadata")}";

		/// <summary>
		/// Emits a lookup as the pair of _name_value and its lookuplogicalname annotation naming
		/// the target table, as a fragment with no braces for splicing into a row.
		/// </summary>
		private static string Lookup(string Name, string Id, string Table) => $"\"_{Name}_value\":\"{Id}\",\"_{Name}_value@Microsoft.Dynamics.CRM.lookuplogicalname\":\"{Table}\"";

		/// <summary>
		/// Role is written unquoted, so it must be a numeric string; the party is a lookup whose
		/// table tells a user from a contact or any other record.
		/// </summary>
		private static string Party(string Id, string Activity, string Role, string Party, string Table) => $$"""{"activitypartyid":"{{Id}}","_activityid_value":"{{Activity}}","participationtypemask":{{Role}},{{Lookup("partyid", Party, Table)}}}""";

		/// <summary>
		/// Keys are table names, or full metadata paths for field definitions; values are
		/// comma-joined objects without brackets, which SendAsync wraps in a value array. The
		/// account's curo_tier picklist has an empty option set, so its choices can only come from
		/// the global OS9 list; CN2 and CN5 name each other as a reverse pair, and B2 carries a
		/// version number past the 32-bit range.
		/// </summary>
		private static readonly Dictionary<string, string> Lists = new()
		{
			["entitydefinition"] = """{"metadataid":"E1","EntitySetName":"contact","LogicalName":"contact"},{"metadataid":"E2","EntitySetName":"curo_matter","LogicalName":"curo_matter"}""",
			["directoryattribute"] = $"{Options("OS9", "curo_tier", "Gold", "Silver")},{Options("OS8", "curo_unused", "Yes")}",
			[Fields("contact")] = $"{Field("String", "FC1", "contact", "curo_referral", "Referral")},{Field("Picklist", "FC2", "contact", "gendercode", "Gender", false)},{Field("Picklist", "FC3", "contact", "familystatuscode", "Marital status", false)}",
			[Fields("contact", "Picklist")] = $$"""{"MetadataId":"FC2","OptionSet":{{Options("OS2", "gendercode", "Male", "Female")}}},{"MetadataId":"FC3","OptionSet":{{Options("OS3", "familystatuscode", "Single", "Married")}}}""",
			[Fields("account")] = $"{Field("Picklist", "FA1", "account", "curo_tier", "Tier")},{Field("String", "FA2", "account", "curo_region", "Region")}",
			[Fields("account", "Picklist")] = $$"""{"MetadataId":"FA1","OptionSet":{{Options("OS9", "curo_tier")}}}""",
			[Fields("curo_matter")] = $"{Field("String", "FM1", "curo_matter", "curo_court", "Court")},{Field("DateTime", "FM2", "curo_matter", "curo_hearing", "Hearing")},{Field("Status", "FM3", "curo_matter", "statuscode", "Status", false)}",
			[Fields("curo_matter", "Status")] = $$"""{"MetadataId":"FM3","OptionSet":{{Options("OS4", "curo_matter_statuscode", "Active", "Closed")}}}""",
			["systemuser"] = """{"SystemUserId":"U1","firstname":"Ann","lastname":"Lee","internalemailaddress":"ann@lee.test","isdisabled":false},{"SystemUserId":"U2","firstname":"Bob","lastname":"Ray","isdisabled":true}""",
			["role"] = """{"roleid":"R1","name":"Partner"},{"roleid":"R2","name":"Clerk"}""",
			["siteroleassignment"] = """{"systemuserroleid":"RM1","systemuserid":"U1","roleid":"R1"},{"systemuserroleid":"RM2","systemuserid":"U2","roleid":"R2"}""",
			["team"] = """{"teamid":"T1","name":"Litigation","description":"Trial team"},{"teamid":"T2","name":"Probate","description":"Estates"}""",
			["teammembership"] = """{"teammembershipid":"TM1","systemuserid":"U1","teamid":"T1"},{"teammembershipid":"TM2","systemuserid":"U2","teamid":"T2"}""",
			["contact"] = $$"""{"contactid":"C1","firstname":"Cy","lastname":"Dow","emailaddress1":"cy@dow.test","curo_ssn":"123-45-6789","gendercode":1,"familystatuscode":2,"curo_referral":"Web","address1_line1":"1 Main St","address1_city":"Perth","description":"Key client","versionnumber":5},{"contactid":"C2","fullname":"Jo Judge","firstname":"Jo","lastname":"Judge","telephone1":"555-0200","jobtitle":"Judge","websiteurl":"judge.test",{{Lookup("parentcustomerid", "A1", "account")}},"versionnumber":6}""",
			["account"] = $$"""{"accountid":"A1","name":"Dow Ltd","telephone1":"555-0100","primarytwitterid":"dowltd","curo_tier":1,{{Lookup("primarycontactid", "C1", "contact")}},"versionnumber":7},{"accountid":"A2","name":"Roe Inc","emailaddress1":"info@roe.test","curo_region":"North","versionnumber":8}""",
			["curo_bankaccount"] = """{"curo_fundaccountid":"B1","curo_name":"Operating","curo_description":"Main account","curo_accountnumber":"1000","curo_fundaccounttype@OData.Community.Display.V1.FormattedValue":"Operating","versionnumber":1},{"curo_fundaccountid":"B2","curo_name":"Client trust","curo_description":"IOLTA","curo_accountnumber":"2000","curo_fundaccounttype@OData.Community.Display.V1.FormattedValue":"Trust","versionnumber":3000000002}""",
			["task"] = $$"""{"activityid":"K1","subject":"File brief","description":"Due soon","scheduledend":"2024-04-01T00:00:00Z","percentcomplete":100,"_owninguser_value":"U1",{{Lookup("regardingobjectid", "M1", "curo_matter")}}},{"activityid":"K2","subject":"Call client","_owninguser_value":"U2",{{Lookup("regardingobjectid", "C1", "contact")}}}""",
			["annotation"] = $$"""{"annotationid":"N1","subject":"Intake","notetext":"Met the client",{{Lookup("objectid", "C1", "contact")}}},{"annotationid":"N2","subject":"Filing","notetext":"Filed the claim",{{Lookup("objectid", "M1", "curo_matter")}}}""",
			["curo_matter"] = $$"""{"curo_matterid":"M1","curo_matternumber":"2024-001","curo_name":"Dow v. Roe",{{Lookup("curo_clientid", "C1", "contact")}},{{Lookup("curo_judgeid", "C2", "contact")}},{{Lookup("curo_billingrecipient", "A1", "account")}},{{Lookup("curo_responsibleuserid", "U1", "systemuser")}},{{Lookup("curo_originator", "U2", "systemuser")}},"_curo_mattertype_value":"PA1","_curo_ratetypeid_value":"RC1","statuscode":1,"statuscode@OData.Community.Display.V1.FormattedValue":"Active","curo_court":"Supreme","versionnumber":9},{"curo_matterid":"M2","curo_matternumber":"2024-002","curo_name":"Roe estate",{{Lookup("curo_clientid", "A2", "account")}},"_curo_mattertype_value":"PA2","_curo_ratetypeid_value":"RC2","statuscode":2,"statuscode@OData.Community.Display.V1.FormattedValue":"Closed","modifiedon":"2024-05-01T00:00:00Z","curo_hearing":"2024-06-01T09:00:00Z","versionnumber":10}""",
			["curo_practicearea"] = """{"curo_mattertypeid":"PA1","curo_name":"Litigation"},{"curo_mattertypeid":"PA2","curo_name":"Estates"}""",
			["curo_rateclass"] = """{"curo_ratetypeid":"RC1","curo_name":"Standard","curo_description":"Full rate"},{"curo_ratetypeid":"RC2","curo_name":"Discount","curo_description":"Pro bono"}""",
			["curo_matterrate"] = $$"""{"curo_matterrateid":"MR1",{{Lookup("curo_matterid", "M1", "curo_matter")}},"curo_actualrate":300},{"curo_matterrateid":"MR2",{{Lookup("curo_matterid", "M2", "curo_matter")}},"curo_actualrate":200}""",
			["curo_opposingparty"] = $$"""{"curo_opposingpartyid":"OP1","_curo_matterid_value":"M1",{{Lookup("curo_partyid", "C2", "contact")}},{{Lookup("curo_counselid", "A2", "account")}}},{"curo_opposingpartyid":"OP2","_curo_matterid_value":"M2",{{Lookup("curo_partyid", "C1", "contact")}},{{Lookup("curo_counselid", "U1", "systemuser")}}}""",
			["connection"] = $$"""{"connectionid":"CN1",{{Lookup("record1id", "C1", "contact")}},{{Lookup("record2id", "C2", "contact")}},"_record1roleid_value@OData.Community.Display.V1.FormattedValue":"Client","_record2roleid_value@OData.Community.Display.V1.FormattedValue":"Witness"},{"connectionid":"CN2",{{Lookup("record1id", "M1", "curo_matter")}},{{Lookup("record2id", "U2", "systemuser")}},"_record2roleid_value@OData.Community.Display.V1.FormattedValue":"Paralegal","_relatedconnectionid_value":"CN5"},{"connectionid":"CN5",{{Lookup("record1id", "U2", "systemuser")}},{{Lookup("record2id", "M1", "curo_matter")}},"_record1roleid_value@OData.Community.Display.V1.FormattedValue":"Paralegal","_relatedconnectionid_value":"CN2"},{"connectionid":"CN3",{{Lookup("record1id", "C2", "contact")}},{{Lookup("record2id", "M2", "curo_matter")}},"_record1roleid_value@OData.Community.Display.V1.FormattedValue":"Expert"},{"connectionid":"CN4",{{Lookup("record1id", "R1", "role")}},{{Lookup("record2id", "T1", "team")}}}""",
			["curo_appointmenttype"] = """{"curo_appointmenttypeid":"Y1","curo_name":"Hearing","curo_description":"In court"},{"curo_appointmenttypeid":"Y2","curo_name":"Meeting","curo_description":"In office"}""",
			["appointment"] = """{"activityid":"E1","subject":"Trial","location":"Court 3","scheduledstart":"2024-03-05T09:00:00Z","scheduledend":"2024-03-05T17:00:00Z","_curo_appointmenttype_value":"Y1","_curo_matterid_value":"M1"},{"activityid":"E2","subject":"Intake","onlinemeetingjoinurl":"https://meet.test/2","scheduledstart":"2024-03-06T09:00:00Z","scheduledend":"2024-03-06T10:00:00Z","_curo_appointmenttype_value":"Y2","_curo_matterid_value":"M2"}""",
			["activityparty/appointment"] = $$"""{{Party("P1", "E1", "5", "U1", "systemuser")}},{{Party("P2", "E1", "5", "C1", "contact")}},{"activitypartyid":"P3","_activityid_value":"E2","participationtypemask":6,"addressused":"guest@mail.test","unresolvedpartyname":"Guest","ispartydeleted":true}""",
			["email"] = $$"""{"activityid":"E3","subject":"Claim filed","description":"<p>Filed today</p>","sentOn":"2024-03-07T09:00:00Z","messageid":"<m3@mail.test>",{{Lookup("regardingobjectid", "C1", "contact")}},"_curo_matterid_value":"M1"},{"activityid":"E4","subject":"Invoice","description":"Please pay","actualstart":"2024-03-08T09:00:00Z",{{Lookup("regardingobjectid", "A2", "account")}}}""",
			["activityparty/email"] = $$"""{{Party("Q1", "E3", "1", "U1", "systemuser")}},{{Party("Q2", "E3", "2", "C1", "contact")}},{"activitypartyid":"Q3","_activityid_value":"E4","participationtypemask":3,"addressused":"billing@roe.test"}""",
			["activitymimeattachment"] = """{"activitymimeattachmentid":"AM1","_objectid_value":"E3","filename":"claim.pdf","filesize":10},{"activitymimeattachmentid":"AM2","_objectid_value":"E4","filename":"","filesize":4}""",
			["phonecall"] = """{"activityid":"E5","subject":"Call back","description":"Rang","actualstart":"2024-03-09T09:00:00Z","actualend":"2024-03-09T09:10:00Z","scheduledstart":"2024-03-09T08:00:00Z"},{"activityid":"E6","subject":"Left message","scheduledstart":"2024-03-10T09:00:00Z","scheduledend":"2024-03-10T09:05:00Z"}""",
			["activityparty/phonecall"] = $$"""{{Party("S1", "E5", "1", "C2", "contact")}},{{Party("S2", "E6", "2", "M2", "curo_matter")}}""",
			["curo_arinvoice"] = $$"""{"curo_billid":"I1","curo_name":"INV-1","curo_date":"2024-04-01T00:00:00Z","curo_duedate":"2024-05-01T00:00:00Z","curo_amount":500,"curo_balance":100,"_curo_client_value":"C1","_curo_billingrecipient_value":"C1","_curo_responsibleparty_value":"A1","_curo_matterid_value":"M1"},{"curo_billid":"I2","curo_name":"INV-2","curo_amount":80,"curo_balance":0,"_curo_client_value":"A2","_curo_billingrecipient_value":"A2","_curo_responsibleparty_value":"A2","_curo_matterid_value":"M2"}""",
			["curo_payment"] = """{"curo_payment2id":"PY1","curo_referencenumber":"CHQ1","curo_name":"Cheque","curo_description":"First part","curo_date":"2024-04-10T00:00:00Z","curo_amount":400,"curo_paymentmethod@OData.Community.Display.V1.FormattedValue":"Check"},{"curo_payment2id":"PY2","curo_referencenumber":"CARD2","curo_name":"Card","curo_description":"In full","curo_date":"2024-04-11T00:00:00Z","curo_amount":80,"curo_paymentmethod@OData.Community.Display.V1.FormattedValue":"Card"}""",
			["curo_paymentallocation"] = """{"curo_paymentallocationid":"PL1","curo_amount":400,"_curo_billid_value":"I1","_curo_paymentid_value":"PY1"},{"curo_paymentallocationid":"PL2","curo_amount":80,"_curo_billid_value":"I2","_curo_paymentid_value":"PY2"}""",
			["curo_ubtmscode"] = """{"curo_ubtmscodeid":"UT1","curo_ledescode":"A101","curo_name":"Plan"},{"curo_ubtmscodeid":"UT2","curo_ledescode":"L110","curo_name":"Assess"}""",
			["curo_disbursement"] = """{"curo_disbursementid":"D1","Invoice_Id":"I1"},{"curo_disbursementid":"D2"}""",
			["curo_expenseactivity"] = """{"curo_mattercostid":"X1","curo_referencenumber":"EX-1","curo_description":"Courier","curo_date":"2024-03-11T00:00:00Z","curo_amount":40,"_curo_matterid_value":"M1","_curo_billid_value":"I1","_curo_utbmsexpensecode_value":"UT1"},{"curo_mattercostid":"X2","curo_referencenumber":"EX-2","curo_description":"Copies","curo_amount":15,"curo_usedamount":12,"curo_adjustedamount":null,"_curo_matterid_value":"M2"}""",
			["curo_expenseactivitytemplate"] = """{"curo_mattercosttypeid":"XT1","curo_name":"Postage"},{"curo_mattercosttypeid":"XT2","curo_name":"Copies"}""",
			["curo_feeactivity"] = """{"curo_flatfeeserviceid":"F1","curo_name":"Filing","curo_description":"Court fee","curo_amount":150,"_curo_matterid_value":"M1","_curo_billid_value":"I1","_curo_flatfeeservicetype_value":"FT1","_curo_utbmsactivitycode_value":"UT1","_curo_utbmstaskcode_value":"UT2"},{"curo_flatfeeserviceid":"F2","curo_name":"Search","curo_amount":80,"_curo_matterid_value":"M2","_curo_flatfeeservicetype_value":"FT2"}""",
			["curo_feeactivitytemplate"] = """{"curo_flatfeeservicetypeid":"FT1","curo_name":"Filing fee","curo_description":"Court","curo_amount":150},{"curo_flatfeeservicetypeid":"FT2","curo_name":"Search fee","curo_amount":80}""",
			["curo_timeactivity"] = """{"curo_billingid":"TA1","curo_description":"Drafting","curo_date":"2024-03-12T00:00:00Z","curo_totaltime":2,"curo_billablehourlyrate":300,"curo_amount":600,"_curo_user_value":"U1","_curo_timeentrytype_value":"TT1","_curo_billid_value":"I1","_curo_matterid_value":"M1","_curo_utbmsactivitycode_value":"UT1","_curo_utbmstaskcode_value":"UT2"},{"curo_billingid":"TA2","curo_description":"Research","curo_totaltime":1.5,"curo_billablehourlyrate":200,"curo_amount":300,"_curo_user_value":"U2","_curo_timeentrytype_value":"TT2","_curo_matterid_value":"M2"}""",
			["curo_timeactivitytemplate"] = """{"curo_timeentrytypeid":"TT1","curo_name":"Drafting","curo_description":"Documents"},{"curo_timeentrytypeid":"TT2","curo_name":"Research","curo_description":"Law"}""",
		};

		/// <summary>
		/// Single records addressed by exact path; these are checked before the lists, so a path
		/// here always wins over a table of the same name. The attachment bodies are base64-encoded
		/// UTF-8 text that the test later reads back from the cache.
		/// </summary>
		private static readonly Dictionary<string, string> Items = new()
		{
			["/Data/WhoAmI"] = """{"UserId":"U1"}""",
			["/Data/Tables/systemuser('U1')"] = """{"SystemUserId":"U1","firstname":"Ann","lastname":"Lee","internalemailaddress":"ann@lee.test","organizationid":"O1"}""",
			["/Data/Tables/activitymimeattachment('AM1')"] = $$"""{"body":"{{Convert.ToBase64String(Encoding.UTF8.GetBytes("%PDF claim"))}}"}""",
			["/Data/Tables/activitymimeattachment('AM2')"] = $$"""{"body":"{{Convert.ToBase64String(Encoding.UTF8.GetBytes("note"))}}"}""",
		};

		/// <summary>
		/// A request for /Data/Tables/activityparty whose query names CRM.email is served from
		/// "activityparty/email". A metadata path or /Data/WhoAmI does not start with the table
		/// prefix, so it is looked up whole.
		/// </summary>
		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			// Unescaping is needed for keys such as systemuser('U1') to match, because the quotes
			// and parentheses may arrive percent-encoded.
			var Path = Uri.UnescapeDataString(Request.RequestUri!.AbsolutePath);
			var Query = Uri.UnescapeDataString(Request.RequestUri.Query);
			// Without the table prefix the whole path becomes the list key, which is how the
			// Fields(...) keys are found.
			var Table = Path.StartsWith("/Data/Tables/") ? Path["/Data/Tables/".Length..] : Path;
			// Activity parties are split by the activity kind named in the query, tried in the
			// order appointment, email, phonecall; First throws if the query names none of them,
			// and that fails the request.
			if (Table == "activityparty")
				Table += "/" + new[] { "appointment", "email", "phonecall" }.First(x => Query.Contains($"CRM.{x}"));
			// A table with no entry in Lists gives a null, which interpolates as nothing, so the
			// body becomes {"value":[]}, the empty list every unserved table receives.
			var Body = Items.GetValueOrDefault(Path) ?? $$"""{"value":[{{Lists.GetValueOrDefault(Table)}}]}""";
			// A list read by a version range gives only the rows in that range, as the service does.
			if (Regex.Match(Query, @"VersionNumber\W+(\d+)\W+AND\W+VersionNumber\W+(\d+)") is { Success: true } Range)
				Body = new JsonObject { ["value"] = new JsonArray([.. JsonNode.Parse(Body)!["value"]!.AsArray().Where(x => ((long?)x!["versionnumber"] ?? 0) is var Version && Version >= long.Parse(Range.Groups[1].Value) && Version <= long.Parse(Range.Groups[2].Value)).Select(x => x!.DeepClone())]) }.ToJsonString();
			// Every answer is 200 with JSON and carries no next-page link, so each list is read as
			// a single page.
			return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Body, Encoding.UTF8, "application/json") };
		}
	}

	/// <summary>
	/// A client over the in-memory service, signed in with a session cookie.
	/// </summary>
	private sealed class TestClient() : ApiClient(TestShard, new ApiClientToken { CrmOwinAuth = "cookie-1" }, new HttpClient(new Service()).SendUsingHttpClient());

	/// <summary>
	/// Every table the agents read comes into the store with its links. An e-mail attachment without
	/// a file name is named after its id. Not served: note attachments (the note extractor reads no
	/// file of a note), e-mails as test records (the test-code agent has no reader); matter rates are
	/// served but their agent writes nothing; credits, credit allocations, transfers and write-offs
	/// have agents that the engine does not list.
	/// A row whose version number is past the 32-bit range (the trust bank account) is read too.
	/// </summary>
	[Fact]
	public async Task Extract_EveryTable_StoresEachRecordWithItsLinks()
	{
		// Collects the run's log entries; the test makes no assertion on it.
		var Log = new RunLog();
		// Only this one client is enabled, so every read goes to the in-memory handler. Enabling
		// the cache path is what makes the run fetch attachment bodies and save them as files
		// under Cache.
		await EngineRun.RunAsync(EngineRun.EveryInclude(new Module.MigrationEngineOptions { Authorization_ApiClients = new() { Enabled = true, Value = [new TestClient()] }, Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache } }), Store, Log);

		// The context is disposed at the end of the test, before xUnit calls Dispose on the class.
		using var Context = Store.Connect();
		// Loads every row of one packet type, renders each with Of and sorts them ordinally.
		// Assertions are therefore independent of insert order, uppercase sorts before lowercase
		// and "E1 ..." sorts before "E2 ...".
		async Task<List<string>> Rows<T>(Func<Frame<T>, string> Of) where T : Packet, new() => [.. (await Context.DbSet<T>().ToListAsync()).Select(Of).Order(StringComparer.Ordinal)];
		// Composite ids are built with the same helper the extractor uses, so expectations don't
		// depend on its joining format.
		static string Id(params string[] Values) => Frame.AggregateId(Values);
		// Table names stand for the Type of a parent or participant reference in the expected
		// strings.
		string Contact = MigrationDbContextTables.ContactPacket, Matter = MigrationDbContextTables.MatterPacket, User = MigrationDbContextTables.UserPacket;

		// A disabled user is kept as inactive; roles and teams are user categories with their
		// members.
		Assert.Equal([$"U1 Ann {PacketStatus.Active}", $"U2 Bob {PacketStatus.Inactive}"], await Rows<UserPacket>(x => $"{x.Id} {x.Final.FirstName} {x.Final.Status}"));
		// Roles and teams share one packet type, and their ids (R1, R2, T1, T2) keep them apart
		// after sorting.
		Assert.Equal(["R1 Partner", "R2 Clerk", "T1 Litigation", "T2 Probate"], await Rows<UserCategoryPacket>(x => $"{x.Id} {x.Final.Subject}"));
		// Each row comes from one role assignment or team membership, with the category as the
		// role or team id and the participant as the user.
		Assert.Equal(["R1 U1", "R2 U2", "T1 U1", "T2 U2"], await Rows<UserCategoryParticipatingEntityPacket>(x => $"{x.Final.UserCategory.Id} {x.Final.Participant.Id}"));

		// Accounts are organisations beside the people, with their addresses; a contact's employer
		// and a connection between two contacts are related contacts.
		Assert.Equal([$"A1 {ContactPacketKind.Company} Dow Ltd", $"A2 {ContactPacketKind.Company} Roe Inc", $"C1 {ContactPacketKind.Person} ", $"C2 {ContactPacketKind.Person} Jo Judge"], await Rows<ContactPacket>(x => $"{x.Id} {x.Final.Kind} {x.Final.FullName}"));
		// Only A2 and C1 carry emailaddress1, so exactly two rows are expected.
		Assert.Equal(["A2 info@roe.test", "C1 cy@dow.test"], await Rows<EmailAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.Value}"));
		// The phone rows come from telephone1 on A1 and C2.
		Assert.Equal(["A1 555-0100", "C2 555-0200"], await Rows<PhoneAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.PhoneNumber}"));
		// Only C1 has address1 fields, so it gives the one postal row.
		Assert.Equal(["C1 Perth"], await Rows<PostalAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.City}"));
		// A1's primarytwitterid becomes a social alias and C2's websiteurl a web address; each
		// list is sorted on its own and then concatenated, so the social rows come first.
		Assert.Equal(["A1 dowltd", "C2 judge.test"], [.. (await Rows<SocialAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.Alias}")).Concat(await Rows<WebAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.Value}"))]);
		// The employer link takes a composite id from the child C2 plus "employer", with the
		// account A1 as parent; CN1 keeps its connection id and the record2 role label.
		Assert.Equal([$"{Id("C2", "employer")} A1 C2 Judge", "CN1 C1 C2 Witness"], await Rows<ContactRelatedEntityPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.Child.Id} {x.Final.Child.Role}"));

		// Field definitions: the fixed ones, and the tables' custom fields with a choice list's
		// presets (from the global choice list where the field's own has none); the gender and
		// marital status choices are presets too.
		var Definitions = await Rows<CustomFieldDefinitionPacket>(x => $"{x.Id} {x.Final.Kind} {x.Final.Subject}");
		// A custom string field from the contact field list becomes a text line definition keyed
		// by table and field name.
		Assert.Contains($"{Id("contact", "curo_referral")} {CustomFieldDefinitionPacketKind.TextLine} Referral", Definitions);
		// The printed kind for a choice field is the preset packet's table name; its presets come
		// from the global OS9 list, because its own option set is empty.
		Assert.Contains($"{Id("account", "curo_tier")} {MigrationDbContextTables.CustomFieldPresetPacket} Tier", Definitions);
		// A DateTime attribute maps to the DateTime kind.
		Assert.Contains($"{Id("curo_matter", "curo_hearing")} {CustomFieldDefinitionPacketKind.DateTime} Hearing", Definitions);
		// Fixed definitions are keyed by the packet table and a fixed name; here the kind column
		// shows the contact table, so the Judge value holds a contact id.
		Assert.Contains($"{Id(Matter, CustomFieldDefinitionPacketNames.Judge)} {Contact} {CustomFieldDefinitionPacketNames.Judge}", Definitions);
		// Exactly six presets are expected: OS8 is a global list that no field uses, so it
		// produces none. The expected array is sorted ordinally to match Rows.
		Assert.Equal(new[] { $"{Id("account", "curo_tier", "1")} Gold", $"{Id("account", "curo_tier", "2")} Silver", $"{Frame.PrefixId(Genders.Packet, 1)} Male", $"{Frame.PrefixId(Genders.Packet, 2)} Female", $"{Frame.PrefixId(MaritalStatuses.Packet, 1)} Single", $"{Frame.PrefixId(MaritalStatuses.Packet, 2)} Married" }.Order(StringComparer.Ordinal),
			await Rows<CustomFieldPresetPacket>(x => $"{x.Id} {x.Final.Subject}"));
		// Each value is rendered as parent id, definition id and value, and the assertions below
		// pick single entries out of this list.
		var Values = await Rows<CustomFieldValuePacket>(x => $"{x.Final.Parent.Id} {x.Final.CustomFieldDefinition.Id} {x.Final.Value}");
		// The account's primarycontactid lookup becomes the fixed primary point of contact value,
		// pointing at C1.
		Assert.Contains($"A1 {Id(Contact, CustomFieldDefinitionPacketNames.PrimaryPointOfContact)} C1", Values);
		// A picklist value of 1 is stored as the id of the matching preset, not as the number.
		Assert.Contains($"A1 {Id("account", "curo_tier")} {Id("account", "curo_tier", "1")}", Values);
		// A2's custom string field curo_region is stored as its plain text.
		Assert.Contains($"A2 {Id("account", "curo_region")} North", Values);
		// curo_ssn on the contact feeds the fixed social security number field.
		Assert.Contains($"C1 {Id(Contact, CustomFieldDefinitionPacketNames.SocialSecurityNumber)} 123-45-6789", Values);
		// gendercode 1 maps to the first gender preset id.
		Assert.Contains($"C1 {Id(Contact, CustomFieldDefinitionPacketNames.Gender)} {Frame.PrefixId(Genders.Packet, 1)}", Values);
		Assert.Contains($"C1 {Id("contact", "curo_referral")} Web", Values);
		// The matter's curo_judgeid lookup becomes the fixed Judge field value.
		Assert.Contains($"M1 {Id(Matter, CustomFieldDefinitionPacketNames.Judge)} C2", Values);
		// curo_billingrecipient points at an account and still lands in the fixed billing
		// recipient field.
		Assert.Contains($"M1 {Id(Matter, CustomFieldDefinitionPacketNames.BillingRecipient)} A1", Values);
		// A matter's custom field is read the same way as a contact's.
		Assert.Contains($"M1 {Id("curo_matter", "curo_court")} Supreme", Values);

		// A matter's client is a contact or an account, its stage the choice of
		// its status; a closed matter is closed when it was last changed. Its users, the connected
		// user and contact and the opposing party and counsel take part in it.
		Assert.Equal([$"M1 2024-001 Dow v. Roe C1 1 PA1 {PacketStatus.Active} ", $"M2 2024-002 Roe estate A2 2 PA2 {PacketStatus.Closed} 2024-05-01"], await Rows<MatterPacket>(x => $"{x.Id} {x.Final.ReferenceCode} {x.Final.Subject} {x.Final.ClientContact.Id} {x.Final.MatterStage.Id} {x.Final.PracticeArea.Id} {x.Final.Status} {x.Final.Date_Closed:yyyy-MM-dd}"));
		// Stages are taken from the matters' status values 1 and 2, practice areas and rate
		// classes from their own tables; the three sorted lists are concatenated in that order.
		Assert.Equal(["1 Active", "2 Closed", "PA1 Litigation", "PA2 Estates", "RC1 Standard", "RC2 Discount"], [.. (await Rows<MatterStagePacket>(x => $"{x.Id} {x.Final.Subject}")).Concat(await Rows<PracticeAreaPacket>(x => $"{x.Id} {x.Final.Subject}")).Concat(await Rows<RateClassPacket>(x => $"{x.Id} {x.Final.Subject}"))]);
		// Each matter's _curo_ratetypeid_value gives one rate class assignment.
		Assert.Equal(["M1 RC1", "M2 RC2"], await Rows<RateClassAssignedToEntityPacket>(x => $"{x.Final.AssignedTo.Id} {x.Final.RateClass.Id}"));
		// Rows are ordered by matter, then participant type, then packet id rather than
		// participant id, which is why C2 Expert comes before C1 under M2. M1 holds U2 as
		// Paralegal twice, once from CN2 and once from its reverse CN5. OP2's counsel is a user
		// and gives no opposing attorney row.
		Assert.Equal([$"M1 {Contact} A2 {CustomFieldDefinitionPacketNames.OpposingAttorney}", $"M1 {Contact} C2 {CustomFieldDefinitionPacketNames.OpposingParty}", $"M1 {User} U2 Paralegal", $"M1 {User} U2 Paralegal", $"M1 {User} U2 {CustomFieldDefinitionPacketNames.OriginatingAttorney}", $"M1 {User} U1 {CustomFieldDefinitionPacketNames.ResponsibleAttorney}", $"M2 {Contact} C2 Expert", $"M2 {Contact} C1 {CustomFieldDefinitionPacketNames.OpposingParty}"],
			[.. (await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).OrderBy(x => x.Final.Matter.Id).ThenBy(x => x.Final.Participant.Type, StringComparer.Ordinal).ThenBy(x => x.Id, StringComparer.Ordinal).Select(x => $"{x.Final.Matter.Id} {x.Final.Participant.Type} {x.Final.Participant.Id} {x.Final.Participant.Role}")]);
		// The reverse record of a user's connection to a matter is marked as the duplicate of its pair.
		Assert.Equal([$"CN2 {PacketStatus.Default}", $"CN3 {PacketStatus.Default}", $"CN5 {PacketStatus.Deleted}"], (await Rows<MatterParticipatingEntityPacket>(x => $"{x.Id} {x.Final.Status}")).Where(x => x.StartsWith("CN")));
		// CN4 links a role to a team, which matches neither a matter nor a contact pairing, so it
		// is kept as an unmapped relationship.
		Assert.Equal(["CN4 R1 T1"], await Rows<UnmappedRelationshipPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.Child.Id}"));

		// Notes of a contact and of a matter, and a contact's description.
		Assert.Equal([$"{Id("C1", "description")} {Contact} C1  Key client", $"N1 {Contact} C1 Intake Met the client", $"N2 {Matter} M1 Filing Filed the claim"],
			await Rows<NotePacket>(x => $"{x.Id} {x.Final.Parent.Type} {x.Final.Parent.Id} {x.Final.Subject} {x.Final.Description.Text}"));

		// Tasks with their owner and the matter or contact they regard.
		Assert.Equal([$"K1 File brief {TaskEntryPacketStage.Completed}", $"K2 Call client {TaskEntryPacketStage.Incomplete}"], await Rows<TaskEntryPacket>(x => $"{x.Id} {x.Final.Subject} {x.Final.Stage}"));
		// The assignee comes from each task's _owninguser_value.
		Assert.Equal(["K1 U1", "K2 U2"], await Rows<TaskEntryAssignedToEntityPacket>(x => $"{x.Final.TaskEntry.Id} {x.Final.AssignedTo.Id}"));
		// The lookuplogicalname of regardingobjectid decides whether the related record is a
		// matter or a contact.
		Assert.Equal([$"K1 {Matter} M1", $"K2 {Contact} C1"], await Rows<TaskEntryRelatedEntityPacket>(x => $"{x.Final.TaskEntry.Id} {x.Final.RelatedTo.Type} {x.Final.RelatedTo.Id}"));

		// Appointments are calendar entries in their type's category, with their matter and their
		// attendees: users and contacts, and a deleted party kept as its address.
		Assert.Equal(["E1 Trial Court 3 2024-03-05", "E2 Intake https://meet.test/2 2024-03-06"], await Rows<CalendarEntryPacket>(x => $"{x.Id} {x.Final.Subject} {x.Final.Location} {x.Final.Date.From:yyyy-MM-dd}"));
		// Appointment types become calendar categories.
		Assert.Equal(["Y1 Hearing", "Y2 Meeting"], await Rows<CalendarEntryCategoryPacket>(x => $"{x.Id} {x.Final.Subject}"));
		// Each appointment takes part in the category named by its _curo_appointmenttype_value.
		Assert.Equal(["Y1 E1", "Y2 E2"], await Rows<CalendarEntryCategoryParticipatingEntityPacket>(x => $"{x.Final.CalendarEntryCategory.Id} {x.Final.Participant.Id}"));
		// The related matter is read from _curo_matterid_value.
		Assert.Equal(["E1 M1", "E2 M2"], await Rows<CalendarEntryRelatedEntityPacket>(x => $"{x.Final.CalendarEntry.Id} {x.Final.RelatedTo.Id}"));
		// P3 has no partyid and is flagged as deleted, so it is stored as an e-mail address
		// participant with its used address and unresolved name; the entity and address lists are
		// sorted separately and then concatenated.
		Assert.Equal([$"E1 {Contact} C1", $"E1 {User} U1", "E2 guest@mail.test Guest"],
			[.. (await Rows<CalendarEntryParticipatingEntityPacket>(x => $"{x.Final.CalendarEntry.Id} {x.Final.Participant.Type} {x.Final.Participant.Id}")).Concat(await Rows<CalendarEntryParticipatingEmailAddressPacket>(x => $"{x.Final.CalendarEntry.Id} {x.Final.Participant.Email} {x.Final.Participant.Name}"))]);

		// E-mails and phone calls are communications with what they regard, their parties (an
		// unresolved address kept as such, a matter as a related record) and the e-mails'
		// attachments as files with their content.
		Assert.Equal([$"E3 {CommunicationPacketKind.Email} Claim filed 2024-03-07", $"E4 {CommunicationPacketKind.Email} Invoice 2024-03-08", $"E5 {CommunicationPacketKind.PhoneCall} Call back 2024-03-09", $"E6 {CommunicationPacketKind.PhoneCall} Left message 2024-03-10"],
			await Rows<CommunicationPacket>(x => $"{x.Id} {x.Final.Kind} {x.Final.Subject} {x.Final.Date.From:yyyy-MM-dd}"));
		// E3 is related both by regardingobjectid and by _curo_matterid_value; E4's account is
		// typed with the contact table because accounts are contacts. E6's party S2 is a matter
		// and becomes a related record here, and E5 has no regarding record.
		Assert.Equal([$"E3 {Contact} C1", $"E3 {Matter} M1", $"E4 {Contact} A2", $"E6 {Matter} M2"], await Rows<CommunicationRelatedEntityPacket>(x => $"{x.Final.Communication.Id} {x.Final.RelatedTo.Type} {x.Final.RelatedTo.Id}"));
		// By these expectations, mask 1 gives From, 2 gives To and 3 gives CC. Q3 has only an
		// address and goes to the address packet. S2 names a matter and gives no participant. The
		// merged list is sorted again so that both sources interleave.
		Assert.Equal([$"E3 {CommunicationParticipatingPacketRole.From} U1", $"E3 {CommunicationParticipatingPacketRole.To} C1", $"E4 {CommunicationParticipatingPacketRole.CC} billing@roe.test", $"E5 {CommunicationParticipatingPacketRole.From} C2"],
			[.. (await Rows<CommunicationParticipatingEntityPacket>(x => $"{x.Final.Communication.Id} {x.Final.Role} {x.Final.Participant.Id}")).Concat(await Rows<CommunicationParticipatingEmailAddressPacket>(x => $"{x.Final.Communication.Id} {x.Final.Role} {x.Final.Participant.Email}")).Order(StringComparer.Ordinal)]);
		// AM1's file name splits into name and extension; AM2's empty name is replaced by one
		// built from its id, with an empty extension, hence the trailing space.
		Assert.Equal(["AM1 E3 claim pdf", "AM2 E4 attachment-AM2 "], await Rows<DocumentFilePacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.File.Name} {x.Final.File.Extension}"));
		// Each attachment is linked to the e-mail named by its _objectid_value.
		Assert.Equal(["AM1 E3", "AM2 E4"], await Rows<CommunicationRelatedDocumentFilePacket>(x => $"{x.Final.DocumentFile.Id} {x.Final.Communication.Id}"));
		// Each version's content path points at a file under Cache, and reading it gives back the
		// decoded body served for that attachment.
		Assert.Equal(["AM1 %PDF claim", "AM2 note"], await Rows<DocumentFileVersionPacket>(x => $"{x.Final.DocumentFile.Id} {File.ReadAllText(x.Final.Content.FromPath)}"));

		// Billing: invoices with their client, recipient, responsible party and matter, payments
		// allocated to them, the bank accounts, and the billing codes, templates and activities of
		// the matters (a disbursement is an expense with its id alone).
		Assert.Equal(["I1 INV-1 500 100", "I2 INV-2 80 0"], await Rows<ArInvoicePacket>(x => $"{x.Id} {x.Final.Subject} {x.Final.Total.Override:0} {x.Final.Outstanding.Override:0}"));
		// Each invoice gives four related rows: client, billing recipient, responsible party and
		// matter. I1 repeats C1 because client and recipient match, and I2 names A2 three times.
		Assert.Equal(["I1 A1", "I1 C1", "I1 C1", "I1 M1", "I2 A2", "I2 A2", "I2 A2", "I2 M2"], await Rows<ArInvoiceRelatedEntityPacket>(x => $"{x.Final.ArInvoice.Id} {x.Final.RelatedTo.Id}"));
		// The payment kind comes from the formatted value of curo_paymentmethod.
		Assert.Equal(["PY1 Check CHQ1 400", "PY2 Card CARD2 80"], await Rows<ArPaymentPacket>(x => $"{x.Id} {x.Final.Kind} {x.Final.ReferenceCode} {x.Final.Amount:0}"));
		// Each allocation links the invoice in _curo_billid_value to the payment in
		// _curo_paymentid_value.
		Assert.Equal(["PL1 I1 PY1 400", "PL2 I2 PY2 80"], await Rows<ArPaymentAllocationPacket>(x => $"{x.Id} {x.Final.ArInvoice.Id} {x.Final.ArInvoicePayment.Id} {x.Final.Amount:0}"));
		// The kind comes from the formatted account type. B2's version 3000000002 is above
		// 2147483647, so it reaches the store only if versions are read as 64-bit; the handler's
		// range filter also compares them as long.
		Assert.Equal(["B1 Operating 1000 Operating", "B2 Trust 2000 Client trust"], await Rows<GlBankAccountPacket>(x => $"{x.Id} {x.Final.Kind} {x.Final.ReferenceCode} {x.Final.Subject}"));
		// A UTBMS code gives an activity tag with its LEDES code as the reference code.
		Assert.Equal(["UT1 A101 Plan", "UT2 L110 Assess"], await Rows<ActivityTagPacket>(x => $"{x.Id} {x.Final.ReferenceCode} {x.Final.Subject}"));
		// Only F1, TA1 and X1 carry code lookups, and each filled lookup gives one row; X1 has
		// only its expense code.
		Assert.Equal(["F1 UT1", "F1 UT2", "TA1 UT1", "TA1 UT2", "X1 UT1"], await Rows<ActivityTagRelatedEntityPacket>(x => $"{x.Final.RelatedTo.Id} {x.Final.ActivityTag.Id}"));
		// The three template tables are read into their own packet types and concatenated in fee,
		// time, expense order.
		Assert.Equal(["FT1 Filing fee", "FT2 Search fee", "TT1 Drafting", "TT2 Research", "XT1 Postage", "XT2 Copies"],
			[.. (await Rows<FeeActivityTemplatePacket>(x => $"{x.Id} {x.Final.Subject}")).Concat(await Rows<TimeActivityTemplatePacket>(x => $"{x.Id} {x.Final.Subject}")).Concat(await Rows<ExpenseActivityTemplatePacket>(x => $"{x.Id} {x.Final.Subject}"))]);
		// D1 and D2 carry only their id, so matter and invoice are blank and the total is 0; D1's
		// Invoice_Id is not taken as an invoice. X2's total is 12 from curo_usedamount rather than
		// its curo_amount of 15.
		Assert.Equal(["D1   0", "D2   0", "X1 M1 I1 40", "X2 M2  12"], await Rows<ExpenseActivityPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.ArInvoice.Id} {x.Final.Total.Override:0}"));
		// The fee template comes from _curo_flatfeeservicetype_value; F2 has no invoice, so that
		// field is blank.
		Assert.Equal(["F1 M1 I1 FT1 150", "F2 M2  FT2 80"], await Rows<FeeActivityPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.ArInvoice.Id} {x.Final.FeeActivityTemplate.Id} {x.Final.Total.Override:0}"));
		// The duration is built from curo_totaltime in hours, so 2 and 1.5 come back as
		// TotalHours; TA2 has no invoice, so that field is blank.
		Assert.Equal(["TA1 M1 I1 U1 TT1 2 600", "TA2 M2  U2 TT2 1.5 300"], await Rows<TimeActivityPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.ArInvoice.Id} {x.Final.User.Id} {x.Final.TimeActivityTemplate.Id} {x.Final.Duration.TotalHours} {x.Final.Total.Override:0}"));
	}
}
