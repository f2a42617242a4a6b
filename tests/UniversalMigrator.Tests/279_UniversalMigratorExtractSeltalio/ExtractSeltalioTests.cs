/*
 * Runs the extractor with every include on against an in-memory service for a Salesforce package,
 * then checks the packets it stored. Host sits in front of the service handler: it answers content
 * version downloads and ContentDocumentLink queries itself and passes everything else on. The test
 * builds the service's tables, records and picklists, connects a client, and replaces its sender
 * and cached ForceClient by reflection so every request goes through Host. Downloaded content
 * lands in a fresh temporary cache. Each packet kind is read back ordered by Id, so the expected
 * lists follow id order.
 */
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using Microsoft.EntityFrameworkCore;
using NetCoreForce.Client;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Connectivity.Seltalio;
using Module = UniversalMigrator.Extract.Seltalio;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Extract.Seltalio;

/// <summary>
/// The Seltalio extractor (a package on Salesforce) through its engine with every include on,
/// against an in-memory service, which the test's host stands before for the content version
/// downloads and the content document link queries. Not served: the content of DocRio files and
/// their versions (the DocRio service's host and routes and the Aura action names are hidden text)
/// and of questionnaire outputs (its route is hidden text). Users have no agent in the engine.
/// </summary>
public sealed class ExtractSeltalioTests : IDisposable
{
	/// <summary>
	/// The store the run writes into and the checks read from; Dispose releases it.
	/// </summary>
	private readonly TestStore Store = new();
	/// <summary>
	/// A new temporary directory per test instance, given to the engine as the content cache path
	/// and deleted with everything in it by Dispose.
	/// </summary>
	private readonly string Cache = Directory.CreateTempSubdirectory("extract-seltalio-").FullName;

	public void Dispose()
	{
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// Answers a content version's data and the links of the content documents a query names;
	/// the service answers the rest.
	/// </summary>
	private sealed class Host(SeltalioService Service) : DelegatingHandler(Service)
	{
		/// <summary>
		/// Three links: document 069000000000001AAA to a matter and an account, 069000000000002AAA
		/// to a matter, and none to 069000000000003AAA. The service's ContentDocumentLink records
		/// are the same texts, so Host and the service answer alike.
		/// </summary>
		public static string[] Links { get; } = [
			"""{"Id":"06A000000000001AAA","ContentDocumentId":"069000000000001AAA","LinkedEntityId":"a0M000000000001AAA"}""",
			"""{"Id":"06A000000000002AAA","ContentDocumentId":"069000000000001AAA","LinkedEntityId":"001000000000001AAA"}""",
			"""{"Id":"06A000000000003AAA","ContentDocumentId":"069000000000002AAA","LinkedEntityId":"a0M000000000002AAA"}"""];

		protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			// The path and the "q" query parameter, the SOQL text of a query request, are all that
			// Host looks at; a request without "q" gets an empty text.
			var Path = Request.RequestUri!.AbsolutePath;
			var Soql = System.Web.HttpUtility.ParseQueryString(Request.RequestUri.Query)["q"] ?? "";
			// A VersionData download for version 068000000000002AAA answers the HTML of the call
			// memo. Other versions answer "data of " plus the version id, e.g. "data of
			// 068000000000001AAA", which the content assertion reads back from the cached file.
			if (Regex.Match(Path, "/sobjects/ContentVersion/(\\w+)/VersionData$") is { Success: true } Data)
				return Task.FromResult(new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Data.Groups[1].Value == "068000000000002AAA" ? "<p>Called the <b>client</b></p>" : $"data of {Data.Groups[1].Value}") });
			// A link query is recognised by the object name with a space on each side, as it
			// stands in a FROM clause.
			if (Soql.Contains(" FROM ContentDocumentLink "))
			{
				// A link is returned when the query names its document id in single quotes. A
				// query naming '069000000000001AAA' gets the first two links; one naming only
				// '069000000000003AAA' gets none.
				var Found = Links.Where(x => Soql.Contains($"'{JsonDocument.Parse(x).RootElement.GetProperty("ContentDocumentId").GetString()}'"));
				// Answers in the query result shape with done true, so the result is a single
				// page, and totalSize is the number of links found.
				return Task.FromResult(new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent($$"""{"totalSize":{{Found.Count()}},"done":true,"records":[{{string.Join(",", Found)}}]}""", Encoding.UTF8, "application/json") });
			}
			// Every other request goes to the service handler.
			return base.SendAsync(Request, Token);
		}
	}

	[Fact]
	public async Task Extract_EveryInclude()
	{
		// Tables gives each object its three-character id prefix, matching the ids of its records,
		// e.g. "a0M" for matters. Records holds each object's rows as JSON texts, and Picklists
		// gives the values of a field by table and field name.
		var Service = new SeltalioService
		{
			Tables =
			{
				["User"] = "005", ["RecordType"] = "012", ["Account"] = "001", ["seltalio_pm__Matter__c"] = "a0M", ["seltalio_pm__Case_Type__c"] = "a0P", ["seltalio_pm__Role__c"] = "a0L",
				["seltalio_pm__Intake__c"] = "a0I", ["seltalio_pm__Bill__c"] = "a0B", ["seltalio_pm__Transaction__c"] = "a0X", ["seltalio_pm__Item_Template__c"] = "a0Y",
				["seltalio_pm__Matter_Stage__c"] = "a0S", ["seltalio_pm__Matter_Team_Role__c"] = "a0R", ["seltalio_pm__Matter_Team_Member__c"] = "a0T", ["seltalio_pm__Damage__c"] = "a0D",
				["seltalio_pm__Note__c"] = "a0N", ["seltalio_pm__Time_Activity__c"] = "a0A", ["seltalio_pm__Expense_Activity__c"] = "a0E", ["seltalio_docs__File__c"] = "a1F",
				["seltalio_docs__Document_Folder_Assignment__c"] = "a1A", ["seltalio_pm__Questionnaire__c"] = "a0Q", ["seltalio_pm__Questionnaire_Output__c"] = "a0O",
				["ContentVersion"] = "068", ["ContentDocumentLink"] = "06A", ["seltalio_docs__File_Version__c"] = "a1V", ["seltalio_pm__Task_Type__c"] = "a0K", ["seltalio_pm__Expense_Type__c"] = "a0J",
				["Deprecated_Bill"] = "a2B", ["Deprecated_Time_Activity"] = "a2T", ["Deprecated_Expense_Activity"] = "a2E",
				// The tables whose picklists give the note topics, transaction accounts and document categories.
				["seltalio_pm__lit_Note__c"] = "a3N", ["seltalio_fin__lit_Transaction__c"] = "a3X", ["DocumentFile"] = "a3F",
			},
			Records =
			{
				["User"] = [
					"""{"Id":"005000000000001AAA","FirstName":"Ann","LastName":"Lee","Username":"ann@firm.test","Email":"ann@firm.test","IsActive":true}""",
					"""{"Id":"005000000000002AAA","FirstName":"Cy","LastName":"Poe","Username":"cy@firm.test","Email":"cy@firm.test","IsActive":true}"""],
				["RecordType"] = ["""{"Id":"012000000000001AAA","Name":"Individual","DeveloperName":"Individual","NamespacePrefix":"seltalio_pm","SobjectType":"Account","IsActive":true}"""],
				["Account"] = [
					"""{"Id":"001000000000001AAA","Name":"Bob Roe","RecordTypeId":"012000000000001AAA","seltalio_pm__First_Name__c":"Bob","seltalio_pm__Last_Name__c":"Roe","seltalio_pm__Phone_Mobile__c":"555-0101"}""",
					"""{"Id":"001000000000002AAA","Name":"Acme Inc"}"""],
				["seltalio_pm__Case_Type__c"] = [
					"""{"Id":"a0P000000000001AAA","Name":"Injury"}""",
					"""{"Id":"a0P000000000002AAA","Name":"Leases"}"""],
				["seltalio_pm__Matter_Stage__c"] = [
					"""{"Id":"a0S000000000001AAA","Name":"Intake"}""",
					"""{"Id":"a0S000000000002AAA","Name":"Trial"}"""],
				// The second matter has no principal attorney, which the matter's user roles pass over.
				["seltalio_pm__Matter__c"] = [
					"""{"Id":"a0M000000000001AAA","Name":"MAT-1","seltalio_pm__Display_Name__c":"Roe v. Smith","seltalio_pm__Client__c":"001000000000001AAA","seltalio_pm__Status__c":"Closed","seltalio_pm__Case_Type__c":"a0P000000000001AAA","seltalio_pm__Principal_Attorney__c":"005000000000001AAA"}""",
					"""{"Id":"a0M000000000002AAA","Name":"MAT-2","seltalio_pm__Display_Name__c":"Acme lease","seltalio_pm__Client__c":"001000000000002AAA","seltalio_pm__Status__c":"Open","seltalio_pm__Case_Type__c":"a0P000000000002AAA"}"""],
				["seltalio_pm__Role__c"] = [
					"""{"Id":"a0L000000000001AAA","seltalio_pm__Matter__c":"a0M000000000001AAA","seltalio_pm__Party__c":"001000000000002AAA","seltalio_pm__Role__c":"Witness","seltalio_pm__Subtype__c":"Expert"}""",
					"""{"Id":"a0L000000000002AAA","seltalio_pm__Matter__c":"a0M000000000002AAA","seltalio_pm__Party__c":"001000000000001AAA","seltalio_pm__Role__c":"Guarantor"}"""],
				["seltalio_pm__Intake__c"] = [
					"""{"Id":"a0I000000000001AAA","seltalio_pm__Display_Name__c":"Roe inquiry","seltalio_pm__Client__c":"001000000000001AAA","seltalio_pm__Status__c":"Open","seltalio_pm__Open_Date__c":"2024-02-01T00:00:00Z"}""",
					"""{"Id":"a0I000000000002AAA","seltalio_pm__Display_Name__c":"Acme inquiry","seltalio_pm__Client__c":"001000000000002AAA","seltalio_pm__Status__c":"Open","seltalio_pm__Open_Date__c":"2024-02-02T00:00:00Z"}"""],
				["seltalio_pm__Bill__c"] = [
					"""{"Id":"a0B000000000001AAA","seltalio_time__lit_Invoice_Number__c":"INV-1","seltalio_time__lit_Invoice_Date__c":"2024-04-01T00:00:00Z","seltalio_time__lit_Bill_Total__c":500,"seltalio_time__lit_Amount_Paid_Sum__c":100,"lit_Matter__c":"a0M000000000001AAA","Customer__c":"001000000000001AAA"}""",
					"""{"Id":"a0B000000000002AAA","seltalio_time__lit_Invoice_Number__c":"INV-2","seltalio_time__lit_Invoice_Date__c":"2024-04-02T00:00:00Z","seltalio_time__lit_Bill_Total__c":80,"seltalio_time__lit_Amount_Paid_Sum__c":0,"lit_Matter__c":"a0M000000000002AAA","Customer__c":"001000000000002AAA","seltalio_time__lit_Payment_Status__c":"Paid"}"""],
				["seltalio_pm__Item_Template__c"] = ["""{"Id":"a0Y000000000001AAA","Name":"Retainer deposit"}"""],
				["seltalio_pm__Transaction__c"] = [
					"""{"Id":"a0X000000000001AAA","Name":"TX-1","seltalio_fin__lit_Transaction_Type__c":"Payment","seltalio_fin__lit_Amount__c":250,"seltalio_fin__lit_Item__c":"a0Y000000000001AAA","seltalio_fin__lit_Related_Record__c":"a0M000000000001AAA","seltalio_fin__lit_Account_Source__c":"Trust"}""",
					"""{"Id":"a0X000000000002AAA","Name":"TX-2","seltalio_fin__lit_Transaction_Type__c":"Disbursement","seltalio_fin__lit_Amount__c":100,"seltalio_fin__lit_Related_Record__c":"a0M000000000002AAA","seltalio_fin__lit_Account_Source__c":"Trust"}"""],
				["seltalio_pm__Matter_Team_Role__c"] = ["""{"Id":"a0R000000000001AAA","Name":"Paralegal"}"""],
				["seltalio_pm__Matter_Team_Member__c"] = [
					"""{"Id":"a0T000000000001AAA","seltalio_pm__Matter__c":"a0M000000000001AAA","seltalio_pm__User__c":"005000000000002AAA","seltalio_pm__Role__c":"a0R000000000001AAA","seltalio_pm__Billable_Hourly_Rate__c":150}""",
					"""{"Id":"a0T000000000002AAA","seltalio_pm__Matter__c":"a0M000000000002AAA","seltalio_pm__User__c":"005000000000001AAA","seltalio_pm__Role__c":"a0R000000000001AAA","seltalio_pm__Billable_Hourly_Rate__c":200}"""],
				["seltalio_pm__Damage__c"] = [
					"""{"Id":"a0D000000000001AAA","Name":"Hospital","seltalio_pm__Type__c":"Medical","seltalio_pm__Matter__c":"a0M000000000001AAA","seltalio_pm__Amount_Billed__c":1200.5,"seltalio_pm__Amount_Due__c":0}""",
					"""{"Id":"a0D000000000002AAA","Name":"Car","seltalio_pm__Type__c":"Property","seltalio_pm__Matter__c":"a0M000000000001AAA","seltalio_pm__Amount_Billed__c":300,"seltalio_pm__Amount_Due__c":0}"""],
				["seltalio_pm__Note__c"] = [
					"""{"Id":"a0N000000000001AAA","Name":"Called","seltalio_pm__lit_Note__c":"<p>Left a message</p>","seltalio_pm__lit_Account__c":"001000000000001AAA","seltalio_pm__lit_Topic__c":"Phone"}""",
					"""{"Id":"a0N000000000002AAA","Name":"Hearing set","seltalio_pm__lit_Note__c":"<p>May 2</p>","seltalio_pm__lit_Matter__c":"a0M000000000002AAA","seltalio_pm__lit_Topic__c":"Court"}"""],
				["seltalio_pm__Time_Activity__c"] = [
					"""{"Id":"a0A000000000001AAA","Name":"T-1","OwnerId":"005000000000001AAA","lit_Matter__c":"a0M000000000001AAA","seltalio_time__lit_Narrative__c":"Draft","seltalio_time__lit_Date__c":"2024-03-01T00:00:00Z","seltalio_time__lit_Duration__c":3600,"seltalio_time__lit_Applied_Rate__c":150,"seltalio_time__lit_Billable__c":true,"seltalio_time__lit_Billed_Amount__c":150}""",
					"""{"Id":"a0A000000000002AAA","Name":"T-2","OwnerId":"005000000000002AAA","lit_Matter__c":"a0M000000000002AAA","seltalio_time__lit_Narrative__c":"Call","seltalio_time__lit_Date__c":"2024-03-02T00:00:00Z","seltalio_time__lit_Duration__c":1800,"seltalio_time__lit_Applied_Rate__c":200,"seltalio_time__lit_Billable__c":false,"seltalio_time__lit_Billed_Amount__c":100}"""],
				["seltalio_pm__Expense_Activity__c"] = [
					"""{"Id":"a0E000000000001AAA","Name":"E-1","OwnerId":"005000000000001AAA","lit_Matter__c":"a0M000000000001AAA","seltalio_time__lit_Description__c":"Filing fee","seltalio_time__lit_Date__c":"2024-03-03T00:00:00Z","seltalio_time__lit_Amount__c":75,"seltalio_time__lit_Quantity__c":1,"seltalio_time__lit_Billable__c":true}""",
					"""{"Id":"a0E000000000002AAA","Name":"E-2","OwnerId":"005000000000002AAA","lit_Matter__c":"a0M000000000002AAA","seltalio_time__lit_Description__c":"Copies","seltalio_time__lit_Date__c":"2024-03-04T00:00:00Z","seltalio_time__lit_Amount__c":0.1,"seltalio_time__lit_Quantity__c":20,"seltalio_time__lit_Billable__c":true}"""],
				["seltalio_pm__Questionnaire__c"] = ["""{"Id":"a0Q000000000001AAA","Name":"Intake form"}"""],
				["seltalio_pm__Questionnaire_Output__c"] = [
					"""{"Id":"a0O000000000001AAA","seltalio_pm__Matter__c":"a0M000000000001AAA","seltalio_pm__Questionnaire__c":"a0Q000000000001AAA"}""",
					"""{"Id":"a0O000000000002AAA","seltalio_pm__Matter__c":"a0M000000000002AAA"}"""],
				// The third folder structure is not JSON.
				["seltalio_docs__Document_Folder_Assignment__c"] = [
					"""{"Id":"a1A000000000001AAA","seltalio_docs__Record_Id__c":"a0M000000000001AAA","seltalio_docs__Folder_Structure__c":"[{\"Name\":\"Pleadings\",\"SubFolders\":[{\"Name\":\"Drafts\"}]}]"}""",
					"""{"Id":"a1A000000000002AAA","seltalio_docs__Record_Id__c":"a0M000000000002AAA","seltalio_docs__Folder_Structure__c":"[{\"Name\":\"Leases\"}]"}""",
					"""{"Id":"a1A000000000003AAA","seltalio_docs__Record_Id__c":"a0M000000000002AAA","seltalio_docs__Folder_Structure__c":"Leases"}"""],
				["seltalio_docs__File__c"] = [
					"""{"Id":"a1F000000000001AAA","Name":"Retainer","seltalio_docs__File_Type__c":"application/pdf","seltalio_docs__Latest_Version_Formula__c":2}""",
					"""{"Id":"a1F000000000002AAA","Name":"Lease","seltalio_docs__File_Type__c":"application/msword","seltalio_docs__Latest_Version_Formula__c":1}"""],
				// The third content version's document has no links; the second is a note.
				["ContentVersion"] = [
					"""{"Id":"068000000000001AAA","ContentDocumentId":"069000000000001AAA","Title":"Engagement letter","FileExtension":"pdf","VersionNumber":"1","IsLatest":true,"ContentSize":26}""",
					"""{"Id":"068000000000002AAA","ContentDocumentId":"069000000000002AAA","Title":"Call memo","FileExtension":".note","VersionNumber":"2","IsLatest":true,"ContentSize":31,"TextPreview":"Called"}""",
					"""{"Id":"068000000000003AAA","ContentDocumentId":"069000000000003AAA","Title":"Orphan","FileExtension":"txt","VersionNumber":"1","IsLatest":false,"ContentSize":26}"""],
				["ContentDocumentLink"] = [.. Host.Links],
				// The second version has no DocRio version id.
				["seltalio_docs__File_Version__c"] = [
					"""{"Id":"a1V000000000001AAA","Name":"v1","seltalio_docs__File_Info__c":"a1F000000000001AAA","seltalio_docs__File_Type__c":"application/pdf","seltalio_docs__Version_Number__c":1,"seltalio_docs__Version_Id__c":"ver-1"}""",
					"""{"Id":"a1V000000000002AAA","Name":"v2","seltalio_docs__File_Info__c":"a1F000000000001AAA","seltalio_docs__File_Type__c":"application/pdf","seltalio_docs__Version_Number__c":2}"""],
				["seltalio_pm__Task_Type__c"] = [
					"""{"Id":"a0K000000000001AAA","Name":"Drafting","seltalio_pm__Description__c":"Drafting documents"}""",
					// The second task type has no description.
					"""{"Id":"a0K000000000002AAA","Name":"Research"}"""],
				// The second expense type has no name.
				["seltalio_pm__Expense_Type__c"] = ["""{"Id":"a0J000000000001AAA","Name":"Courier"}""", """{"Id":"a0J000000000002AAA"}"""],
				["Deprecated_Bill"] = [
					"""{"Id":"a2B000000000001AAA","seltalio_pm__Matter__c":"a0M000000000001AAA","seltalio_pm__Amount__c":300}""",
					"""{"Id":"a2B000000000002AAA","seltalio_pm__Matter__c":"a0M000000000002AAA","seltalio_pm__Amount__c":20,"IsDeleted":true}"""],
				["Deprecated_Time_Activity"] = [
					"""{"Id":"a2T000000000001AAA","Name":"TE-1","seltalio_pm__Bill__c":"a2B000000000001AAA","seltalio_pm__Billable__c":true,"seltalio_pm__Date__c":"2024-01-05T00:00:00Z","seltalio_pm__Duration__c":1.5,"seltalio_pm__Matter__c":"a0M000000000001AAA","seltalio_pm__Rate__c":200,"seltalio_pm__Amount__c":300,"seltalio_pm__Task_Type__c":"a0K000000000001AAA","seltalio_pm__Team_Member__c":"005000000000001AAA","seltalio_pm__Time_Entry_Description__c":"Drafted complaint"}""",
					"""{"Id":"a2T000000000002AAA","Name":"TE-2","seltalio_pm__Billable__c":false,"seltalio_pm__Duration__c":0.25,"seltalio_pm__Matter__c":"a0M000000000002AAA","seltalio_pm__Amount__c":0,"seltalio_pm__Note__c":"Quick call"}"""],
				["Deprecated_Expense_Activity"] = [
					"""{"Id":"a2E000000000001AAA","Name":"EX-1","seltalio_pm__Bill__c":"a2B000000000001AAA","seltalio_pm__Amount__c":45,"seltalio_pm__Expense_Description__c":"Courier","seltalio_pm__ExpenseType2__c":"a0J000000000001AAA","seltalio_pm__Matter__c":"a0M000000000001AAA"}""",
					"""{"Id":"a2E000000000002AAA","Name":"EX-2","seltalio_pm__Amount__c":12,"seltalio_pm__Note__c":"Parking","seltalio_pm__TaskType__c":"a0K000000000002AAA","seltalio_pm__Matter__c":"a0M000000000002AAA"}"""],
			},
			Picklists =
			{
				[("seltalio_pm__lit_Note__c", "seltalio_pm__Topic__c")] = ["Phone", "Court"],
				[("seltalio_fin__lit_Transaction__c", "lit_pi__Account__c")] = ["Trust", "Operating"],
				[("DocumentFile", "seltalio_docs__Document_Category__c")] = ["Pleading", "Correspondence"],
				[("seltalio_pm__Matter__c", "seltalio_pm__Status__c")] = ["Open", "Closed"],
				[("seltalio_pm__Intake__c", "seltalio_pm__Status__c")] = ["Open", "Turned Down"],
			},
		};
		// Connect gives a client wired to the service; its sender and cached ForceClient are
		// replaced below so that requests pass through Host first.
		var Client = Service.Connect();
		// An HttpClient whose handler is Host, which wraps the service handler.
		var Through = new HttpClient(new Host(Service));
		// The Sender property is set through its backing field by reflection, so the client's own
		// requests go through Host. GetField gives null if the field is not found, and the
		// null-forgiving call then throws.
		typeof(ApiClientBase).GetField("<Sender>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic)!.SetValue(Client, Through.SendUsingHttpClient());
		// Fills the cached ForceClient with one on API version "v60.0" that sends through Host, so
		// the queries it makes also reach Host's link answers.
		typeof(ApiClientBase).GetProperty("GetClientAsync_Cache", BindingFlags.Instance | BindingFlags.NonPublic)!.SetValue(Client, new ForceClient(SeltalioService.Instance, "v60.0", "token-1", Through));
		// EveryInclude turns on the extractor's includes; besides the client, only the content
		// cache path is set.
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [Client] },
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
		});
		// The log given to the run; the assertions read only the store.
		var Log = new RunLog();

		// One run performs every phase; the checks below only read the store.
		await EngineRun.RunAsync(Options, Store, Log);

		// Opened after the run, so it reads what the run saved.
		using var Context = Store.Connect();
		// Reads one packet kind sorted by Id in the query; every expected list below follows that
		// order.
		async Task<List<Frame<T>>> All<T>() where T : Packet, new() => await Context.DbSet<T>().OrderBy(x => x.Id).ToListAsync();
		// The account's record type makes the first a person.
		Assert.Equal([("001000000000001AAA", ContactPacketKind.Person, "Bob Roe", "Bob", "Roe"), ("001000000000002AAA", ContactPacketKind.Company, "Acme Inc", "", "")],
			(await All<ContactPacket>()).Select(x => (x.Id, x.Final.Kind, x.Final.FullName, x.Final.FirstName, x.Final.LastName)));
		// Only the first account carries a mobile phone field, so the run stores exactly one
		// phone.
		var Phone = Assert.Single(await All<PhoneAddressPacket>());
		// The mobile phone field maps to the Mobile location.
		Assert.Equal(("555-0101", AddressPacketLocation.Mobile), (Phone.Final.PhoneNumber, Phone.Final.Location));
		// Practice areas come from the case types, in id order.
		Assert.Equal(["Injury", "Leases"], (await All<PracticeAreaPacket>()).Select(x => x.Final.Subject));
		// Intake stages come from the intake status picklist; an intake is at the stage of its status.
		var Stages = (await All<MatterStagePacket>()).ToDictionary(x => x.Id, x => x.Final.Subject);
		// Four stages: the two matter stage records and the intake status picklist's values.
		Assert.Equal(["Intake", "Open", "Trial", "Turned Down"], Stages.Values.Order());
		// The status that is the picklist's closed value closes a matter; an intake is a matter whose
		// display name is its reference code.
		var Matters = await All<MatterPacket>();
		// Intakes sort first because their ids begin "a0I". Each keeps its display name as
		// ReferenceCode and an empty Subject, while a matter keeps its Name as ReferenceCode and
		// its display name as Subject.
		Assert.Equal([("a0I000000000001AAA", "Roe inquiry", "", "001000000000001AAA"), ("a0I000000000002AAA", "Acme inquiry", "", "001000000000002AAA"), ("a0M000000000001AAA", "MAT-1", "Roe v. Smith", "001000000000001AAA"), ("a0M000000000002AAA", "MAT-2", "Acme lease", "001000000000002AAA")],
			Matters.Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Subject, x.Final.ClientContact.Id)));
		// The two intakes are skipped. "Closed", the closed value of the matter status picklist,
		// gives Closed, and "Open" gives Active.
		Assert.Equal([PacketStatus.Closed, PacketStatus.Active], Matters.Skip(2).Select(x => x.Final.Status));
		// A matter's practice area id is its case type's record id.
		Assert.Equal(["a0P000000000001AAA", "a0P000000000002AAA"], Matters.Skip(2).Select(x => x.Final.PracticeArea.Id));
		// Both intakes have status "Open", so both sit at the stage named Open.
		Assert.All(Matters.Take(2), x => Assert.Equal("Open", Stages[x.Final.MatterStage.Id]));
		// The second matter has no principal attorney: no role for it.
		Assert.Equal([("a0M000000000001AAA", "001000000000002AAA"), ("a0M000000000002AAA", "001000000000001AAA"), ("a0M000000000001AAA", "005000000000001AAA"), ("a0M000000000001AAA", "005000000000002AAA"), ("a0M000000000002AAA", "005000000000001AAA")],
			(await All<MatterParticipatingEntityPacket>()).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id)));
		// Each team member gives a rate class participant under its matter's id, with its billable
		// hourly rate as a decimal.
		Assert.Equal([("a0M000000000001AAA", "005000000000002AAA", 150m), ("a0M000000000002AAA", "005000000000001AAA", 200m)],
			(await All<RateClassParticipatingEntityPacket>()).Select(x => (x.Final.RateClass.Id, x.Final.Participant.Id, x.Final.HourlyRate)));
		// One rate class per matter, named by the matter's Name.
		Assert.Equal(["MAT-1", "MAT-2"], (await All<RateClassPacket>()).Select(x => x.Final.Subject));
		// Damages keep the amount billed as the total override and their matter as parent, in id
		// order.
		Assert.Equal([("Hospital", "Medical", 1200.5m, "a0M000000000001AAA"), ("Car", "Property", 300m, "a0M000000000001AAA")],
			(await All<DamagePacket>()).Select(x => (x.Final.Subject, x.Final.Kind, x.Final.Total.Override, x.Final.Parent.Id)));
		// A content version that is a note gives a note of its downloaded text, under no record.
		Assert.Equal([("Call memo", "", "Called the client"), ("Called", "001000000000001AAA", "Left a message"), ("Hearing set", "a0M000000000002AAA", "May 2")],
			(await All<NotePacket>()).Select(x => (x.Final.Subject, x.Final.Parent.Id, x.Final.Description.Text.Trim())));
		// The picklists come from the tables that their caches name, which are not the tables that
		// the notes, transactions and DocRio files come from.
		Assert.Equal(["Court", "Phone"], (await All<NoteCategoryPacket>()).Select(x => x.Id));
		// A bank account takes the transaction account picklist value as both id and subject,
		// including "Operating", which no transaction uses.
		Assert.Equal([("Operating", "Operating"), ("Trust", "Trust")], (await All<GlBankAccountPacket>()).Select(x => (x.Id, x.Final.Subject)));
		// Document categories are made the same way, from the values of their picklist.
		Assert.Equal([("Correspondence", "Correspondence"), ("Pleading", "Pleading")], (await All<DocumentCategoryPacket>()).Select(x => (x.Id, x.Final.Subject)));
		// A task type is both a time and an expense template; an expense type without a name is "BLANK".
		Assert.Equal([("a0K000000000001AAA", "Drafting", "Drafting documents"), ("a0K000000000002AAA", "Research", "")], (await All<TimeActivityTemplatePacket>()).Select(x => (x.Id, x.Final.Subject, x.Final.Description)));
		// Expense templates sort by id: the expense types ("a0J") come before the task types
		// ("a0K"), and the nameless expense type appears as "BLANK".
		Assert.Equal(["Courier", "BLANK", "Drafting", "Research"], (await All<ExpenseActivityTemplatePacket>()).Select(x => x.Final.Subject));
		// Each note's topic links it to the note category of that name, in note id order.
		Assert.Equal(["Phone", "Court"], (await All<NoteCategoryParticipatingEntityPacket>()).Select(x => x.Final.NoteCategory.Id));
		// A deprecated time entry without a team member names the user "BLANK".
		Assert.Equal([("T-1", TimeSpan.FromHours(1), true, "a0M000000000001AAA", "005000000000001AAA"), ("T-2", TimeSpan.FromMinutes(30), false, "a0M000000000002AAA", "005000000000002AAA"),
				("TE-1", TimeSpan.FromHours(1.5), true, "a0M000000000001AAA", "005000000000001AAA"), ("TE-2", TimeSpan.FromMinutes(15), false, "a0M000000000002AAA", "BLANK")],
			(await All<TimeActivityPacket>()).Select(x => (x.Final.ReferenceCode, x.Final.Duration, x.Final.IsBillable, x.Final.Parent.Id, x.Final.User.Id)));
		// A deprecated expense's template is its expense type, else its task type.
		Assert.Equal([("E-1", "Filing fee", "a0M000000000001AAA", ""), ("E-2", "Copies", "a0M000000000002AAA", ""), ("EX-1", "Courier", "a0M000000000001AAA", "a0J000000000001AAA"), ("EX-2", "Parking", "a0M000000000002AAA", "a0K000000000002AAA")],
			(await All<ExpenseActivityPacket>()).Select(x => (x.Final.ReferenceCode, x.Final.Description, x.Final.Parent.Id, x.Final.ExpenseActivityTemplate.Id)));
		// A deprecated entry bills on its deprecated bill, which is an invoice of no number.
		Assert.Equal(["a2B000000000001AAA", "", "a2B000000000001AAA", ""], (await All<TimeActivityPacket>()).Where(x => x.Id.StartsWith("a2T")).Select(x => x.Final.ArInvoice.Id)
			.Concat((await All<ExpenseActivityPacket>()).Where(x => x.Id.StartsWith("a2E")).Select(x => x.Final.ArInvoice.Id)));
		// INV-1's outstanding amount is its total less the amount paid: 500 - 100 = 400. INV-2 has
		// paid nothing, but its status is "Paid" and it shows 0 outstanding.
		Assert.Equal([("INV-1", 500m, 400m), ("INV-2", 80m, 0m)], (await All<ArInvoicePacket>()).Take(2).Select(x => (x.Final.ReferenceCode, x.Final.Total.Override, x.Final.Outstanding.Override)));
		// The deprecated bills follow the invoices by id. They have no number, and the one flagged
		// IsDeleted is Deleted.
		Assert.Equal([("a2B000000000001AAA", "", PacketStatus.Active), ("a2B000000000002AAA", "", PacketStatus.Deleted)], (await All<ArInvoicePacket>()).Skip(2).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Status)));
		// Each invoice relates to both its customer account and its matter.
		Assert.Equal([("a0B000000000001AAA", "001000000000001AAA"), ("a0B000000000001AAA", "a0M000000000001AAA"), ("a0B000000000002AAA", "001000000000002AAA"), ("a0B000000000002AAA", "a0M000000000002AAA")],
			(await All<ArInvoiceRelatedEntityPacket>()).Select(x => (x.Final.ArInvoice.Id, x.Final.RelatedTo.Id)));
		// Only a payment keeps its sign.
		Assert.Equal([("TX-1", "Retainer deposit", 250m, "a0M000000000001AAA"), ("TX-2", "", -100m, "a0M000000000002AAA")],
			(await All<GlActivityPacket>()).Select(x => (x.Final.ReferenceCode, x.Final.Subject, x.Final.Amount, x.Final.Parent.Id)));
		// Folders merge by name; a structure that is not JSON gives its record errors (the exception
		// and its inner one).
		Assert.Equal([("/Leases/", "a0M000000000002AAA"), ("/Pleadings/", "a0M000000000001AAA"), ("/Pleadings/Drafts/", "a0M000000000001AAA")],
			(await All<DocumentFolderPacket>()).Select(x => (x.Final.Folder.RelativePath, x.Final.Parent.Id)).Order());
		// The download route of a questionnaire output is hidden text: each version of one has errors.
		Assert.Equal(["a0M000000000002AAA", "a0O000000000001AAA,a0M000000000001AAA", "a0O000000000002AAA,a0M000000000002AAA", "a1F000000000001AAA,1,a1V000000000001AAA", "a1F000000000001AAA,2,a1V000000000002AAA"], (await All<ErrorPacket>()).Select(x => x.Final.Parent.Id).Distinct().Order(StringComparer.Ordinal));
		// A DocRio document is a file and its latest version, both under the document's id; a
		// questionnaire output is a file under each matter it belongs to, named by its questionnaire,
		// with the extension ".json" (its version has none).
		Assert.Equal([("a0O000000000001AAA,a0M000000000001AAA", "Intake form", ".json"), ("a0O000000000002AAA,a0M000000000002AAA", "Questionnaire", ".json"), ("a1F000000000001AAA", "Retainer", "pdf"), ("a1F000000000002AAA", "Lease", "doc")], (await All<DocumentFilePacket>()).Select(x => (x.Id, x.Final.File.Name, x.Final.File.Extension)));
		// A DocRio version is a version of its file, whose content comes from the DocRio service (hidden
		// text): it has errors. A content version is a version of its document under each record it is
		// linked to; one linked to none, of its document under no record.
		var Versions = await All<DocumentFileVersionPacket>();
		// Content versions come first, one per linked record: document 069000000000001AAA twice,
		// and the unlinked 069000000000003AAA once under an aggregate id with an empty record. The
		// note version appears as a note, not here. Questionnaire output versions have no
		// extension, file a1F000000000001AAA has three versions, and the MIME types give "pdf" and
		// "doc".
		Assert.Equal([("069000000000001AAA,001000000000001AAA", "pdf"), ("069000000000001AAA,a0M000000000001AAA", "pdf"), (Frame.AggregateId("069000000000003AAA", ""), "txt"),
				("a0O000000000001AAA,a0M000000000001AAA", ""), ("a0O000000000002AAA,a0M000000000002AAA", ""), ("a1F000000000001AAA", "pdf"), ("a1F000000000001AAA", "pdf"), ("a1F000000000001AAA", "pdf"), ("a1F000000000002AAA", "doc")],
			Versions.Select(x => (x.Final.DocumentFile.Id, x.Final.File.Extension)));
		// Both versions of document 069000000000001AAA hold the download of version
		// 068000000000001AAA, and the unlinked one holds its own, each read from the cached file
		// its version points to.
		Assert.Equal(["data of 068000000000001AAA", "data of 068000000000001AAA", "data of 068000000000003AAA"], Versions.Take(3).Select(x => File.ReadAllText(x.Final.Content.FromPath)));
		// A DocRio version without a version id is deleted.
		Assert.Equal([(100L, PacketStatus.Active), (200L, PacketStatus.Deleted)], Versions.Where(x => x.Id.StartsWith("a1F000000000001AAA,")).Select(x => (x.Final.DisplayOrder ?? 0, x.Final.Status)));
	}
}
