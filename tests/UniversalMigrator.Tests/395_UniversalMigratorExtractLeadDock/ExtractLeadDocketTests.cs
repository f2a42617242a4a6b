using System.Collections.Immutable;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.LeadDocket;
using UniversalMigrator.Extract.LeadDocket;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using LeadDocketOptions = UniversalMigrator.Extract.LeadDocket.MigrationEngineOptions;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Extract.LeadDocket;

/// <summary>
/// The LeadDocket extractor, as its engine joins its agents with every include on: an API key signs
/// in to a local site that answers the routes whose paths are in this repository (users, offices,
/// practice areas, referral sources, tags, contacts one by one and lead forms) and the file
/// downloads (the file id after the root, the download path's text not being in this repository).
/// Rows are handed in place of the readers whose paths are in tables that are not in this
/// repository (`src/a` of 271): the stages, lead and marketing sources, the leads of each stage and
/// each lead's detail, the contact and matter custom field definitions and the expenses.
/// </summary>
public sealed class ExtractLeadDocketTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly HttpListener Listener = new();
	private readonly string HostName;
	private readonly string Cache = Directory.CreateTempSubdirectory("leaddocket-").FullName;

	public ExtractLeadDocketTests()
	{
		var Port = new TcpListener(IPAddress.Loopback, 0).With(x => x.Start());
		HostName = $"localhost:{((IPEndPoint)Port.LocalEndpoint).Port}";
		Port.Stop();
		Listener.Prefixes.Add($"http://{HostName}/");
		Listener.Start();
		_ = Task.Run(AnswerAsync);
	}

	public void Dispose()
	{
		Listener.Close();
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// Answers each route from the test's data; the contacts are listed on their first page only.
	/// </summary>
	private async Task AnswerAsync()
	{
		while (Listener.IsListening)
		{
			var Context = await Listener.GetContextAsync();
			_ = Task.Run(() => AnswerAsync(Context));
		}
	}

	/// <summary>
	/// A request that its sender gave up (the contact pages are asked for side by side, and those
	/// after an empty one are cancelled) goes unanswered.
	/// </summary>
	private static async Task AnswerAsync(HttpListenerContext Context)
	{
		var Url = Context.Request.Url!;
		var Body = Url.AbsolutePath switch
		{
			"/users" => """[{"id":7,"firstname":"Ann","lastname":"Lee","email":"ann@firm.example"},{"id":8,"firstname":"Bo","lastname":"Kim","email":"bo@firm.example"}]""",
			"/office/add-data" => """[{"id":5,"officeName":"Downtown"},{"id":6,"officeName":"Uptown"}]""",
			"/practice-type/add-data" => """[{"id":3,"typeName":"Auto Accident"},{"id":4,"typeName":"Slip and Fall"}]""",
			"/user/user" => """[{"id":61,"name":"Dr Reed","city":"Austin","phone_number":"555-0161"},{"id":62,"name":"Law Line","email":"refer@line.example"}]""",
			"/tags" => """[{"id":71,"tag_name":"VIP"},{"id":72,"tag_name":"Spanish"}]""",
			"/contacts" when Url.Query.Contains("page=1") => """{"records":[{"id":20,"firstName":"Cy","lastName":"Dow","email":"cy@dow.example","mobilePhone":"555-0120","address":"1 Main St","city":"Austin","state":"TX","zip":"78701"},{"id":21,"firstName":"Eve","lastName":"Fox","homePhone":"555-0121"}]}""",
			"/contacts" => """{"records":[]}""",
			"/contact/20" => """{"id":20,"firstName":"Cy","lastName":"Dow","customFields":[{"customFieldId":81,"name":"Referred","value":"Yes"}],"tags":[{"id":71,"tagText":"VIP"}]}""",
			"/contact/21" => """{"id":21,"firstName":"Eve","lastName":"Fox","customFields":[{"customFieldId":82,"name":"Language","value":"Spanish"}],"tags":[{"id":72,"tagText":"Spanish"}]}""",
			"/Rest/LeadForm/List" => """[{"data":{"LeadFormId":91,"formName":"Intake","enabled":true}},{"data":{"LeadFormId":92,"formName":"Follow-up","enabled":true}}]""",
			"/Rest/LeadForm/91" => """{"data":{"LeadFormId":91,"formName":"Intake","enabled":true,"leadFormFields":[{"data":{"LeadFormFieldId":1,"displayName":"Injured","fieldType":1}}]}}""",
			"/Rest/LeadForm/92" => """{"data":{"LeadFormId":92,"formName":"Follow-up","enabled":true,"leadFormFields":[{"data":{"LeadFormFieldId":2,"displayName":"Callback","fieldType":3,"listItems":[{"value":"am","text":"Morning"},{"value":"pm","text":"Afternoon"}]}}]}}""",
			"/10" => "lead ten",
			"/11" => "lead eleven",
			"/30" => "file thirty",
			"/31" => "file thirty-one",
			_ => "[]",
		};
		try
		{
			await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Body));
			Context.Response.Close();
		}
		catch (Exception Error) when (Error is HttpListenerException or IOException or ObjectDisposedException)
		{
		}
	}

	/// <summary>
	/// The rows of a stand-in query, read from JSON as the client reads the service's answers. The
	/// stand-ins read nothing else (their other required members stay unset).
	/// </summary>
	private static IAsyncEnumerable<T> Json<T>(string Text) => ApiClientSerializer.Instance.Deserialize<ImmutableArray<T>>(Text).ToAsyncEnumerable();

	private sealed class Stages : MatterStage1ApiQuery
	{
		protected override IAsyncEnumerable<MatterStage1Json> GetValuesAsync(CancellationToken Token) => Json<MatterStage1Json>("""
			[{"id":1,"statusName":"Intake","isWanted":true,"subStatuses":[{"id":2,"subStatusName":"Signed","isClosed":true}]},{"id":3,"statusName":"Closed","subStatuses":[]}]
			""");
	}

	private sealed class LeadSources : LeadSourceApiQuery
	{
		protected override IAsyncEnumerable<LeadSourceJson> GetValuesAsync(CancellationToken Token) => Json<LeadSourceJson>("""[{"id":41,"sourceName":"Web"},{"id":42,"sourceName":"Radio"}]""");
	}

	private sealed class MarketingSources : MarketingSourceApiQuery
	{
		protected override IAsyncEnumerable<MarketingSourceJson> GetValuesAsync(CancellationToken Token) => Json<MarketingSourceJson>("""[{"id":43,"sourceName":"Billboard"},{"id":44,"sourceName":"TV"}]""");
	}

	private sealed class Leads : LeadSummaryApiQuery
	{
		protected override IAsyncEnumerable<LeadSummaryJson> GetValuesAsync(CancellationToken Token) => Json<LeadSummaryJson>("""
			[{"id":10,"caseType":"Auto Accident","contactId":20,"statusId":1},{"id":11,"caseType":"Other","contactId":21,"statusId":1,"subStatusId":2}]
			""");
	}

	/// <summary>
	/// The second lead's office is unknown: it makes no office link, and its secondary attorney and
	/// case manager are no users: they make no participation. The first names its office both ways,
	/// has two e-mail notes of one text on two dates, names Ann Lee as primary both by name and by
	/// e-mail, and its contact twice in one list and once in the other: each gives one participation;
	/// its participant of an e-mail that is no user's gives none.
	/// The second lead has a file of the first lead's id (the lead's document and a file are read
	/// from one route by their ids).
	/// </summary>
	private sealed class LeadDetails : LeadDetailApiQuery
	{
		protected override IAsyncEnumerable<LeadDetailJson> GetValuesAsync(CancellationToken Token) => Json<LeadDetailJson>("""
			[{"id":10,"matter_Description":"Car crash intake","matter_Status":"Active","name":"Intake","file_Type":"application/pdf","file_Size":8,"added":"2024-01-02T00:00:00+00:00",
			  "custom_Office_Name":"Downtown","office":"Downtown","custom_Primary_Attorney":"Ann Lee","marketingSource":"Billboard","contactSource":"Web","medicare_Eligible_Date":"2024-05-01T00:00:00",
			  "matterParticipants":[{"email":"bo@firm.example","role":"Paralegal"},{"email":"ann@firm.example","role":"Primary"},{"email":"co@counsel.example","role":"Paralegal"}],"relatedContact":[{"contactId":21,"role":"Witness"},{"contactId":21,"role":"Witness"}],
			  "relatedContacts":[{"relationship":"Friend","contact":{"id":21}}],
			  "relatedTask":[{"description":"Get police report","due":"2024-01-10","is_Completed":true,"completed_On":"2024-01-09","assigned_To":"7"}],
			  "relatedMessage":[{"summary":"Welcome","body":"Hello Cy","date":"2024-01-05"}],
			  "relatedNote":[{"type":"General Note","summary":"Called","body":"Left a message","date":"2024-01-03"},{"type":"Correspondence","summary":"Letter","body":"Sent a letter","date":"2024-01-06"},{"type":"Other","summary":"Skipped"},
			                 {"type":"Email","summary":"Update","body":"Case update","date":"2024-01-07"},{"type":"Email","summary":"Update","body":"Case update","date":"2024-01-08"}],
			  "files":[{"id":30,"fileName":"police report.pdf","uploadOn":"2024-01-04T00:00:00+00:00"}]},
			 {"id":11,"matter_Description":"Fall at store","matter_Status":"Active","name":"Fall intake","added":"2024-02-02T00:00:00+00:00",
			  "custom_Office_Name":"Nowhere","custom_Primary_Attorney":"Bo Kim","custom_Secondary_Attorney":"Nobody One","custom_Case_Manager":"Nobody Two","office":"Uptown","attorney":{"id":7},"incidentDate":"2024-01-20T00:00:00+00:00",
			  "relatedContacts":[{"relationship":"Spouse","contact":{"id":20}}],"customFields":[{"customFieldId":83,"value":"Wrist"},{"customFieldId":84,"value":"None"}],
			  "tasks":[{"id":95,"summary":"Order records","details":"From the clinic","taskStartDate":"2024-02-12T00:00:00+00:00","userAssigned":7}],
			  "notes":[{"id":96,"summary":"Intake call","note":"<p>Spoke with Eve</p>","createdOn":"2024-02-05T00:00:00+00:00","createdBy":"Ann Lee"}],
			  "messages":[{"id":97,"subject":"Forms","body":"Please sign","createdOn":"2024-02-06T00:00:00+00:00","sendFrom":"ann@firm.example","sendTo":"eve@fox.example"}],
			  "relatedTask":[{"description":"Call store","due":"2024-02-10","is_Completed":false,"assigned_To":"8"}],
			  "relatedNote":[{"type":"General Note","summary":"Visited","body":"Took photos","date":"2024-02-03"}],
			  "files":[{"id":31,"fileName":"photos.zip","uploadOn":"2024-02-04T00:00:00+00:00"},{"id":10,"fileName":"scan.pdf","uploadOn":"2024-02-05T00:00:00+00:00"}]}]
			""");
	}

	private sealed class ContactFields : ContactCustomFieldDefinitionApiQuery
	{
		protected override IAsyncEnumerable<ContactCustomFieldDefinitionJson> GetValuesAsync(CancellationToken Token) => Json<ContactCustomFieldDefinitionJson>("""
			[{"id":81,"fieldName":"Referred","displayOrder":1,"fieldType":"IndividualField"},{"id":82,"fieldName":"Language","displayOrder":2,"fieldType":"IndividualField"}]
			""");
	}

	private sealed class MatterFields : MatterCustomFieldDefinitionApiQuery
	{
		protected override IAsyncEnumerable<MatterCustomFieldDefinitionJson> GetValuesAsync(CancellationToken Token) => Json<MatterCustomFieldDefinitionJson>("""
			[{"id":83,"fieldName":"Injury","displayOrder":1,"fieldType":"IndividualField"},{"id":84,"fieldName":"Vehicle","displayOrder":2,"fieldType":"IndividualField"}]
			""");
	}

	private sealed class Expenses : ExpenseApiQuery
	{
		protected override IAsyncEnumerable<ExpenseJson> GetValuesAsync(CancellationToken Token) => Json<ExpenseJson>("""
			[{"id":51,"amount":120.5,"expenseDate":"2024-03-01T00:00:00+00:00","expenseDescription":"Billboard March","marketingSourceId":43,"caseTypeId":3,"officeId":5,"vendor":"Signs Co"},
			 {"id":52,"amount":80,"expenseDate":"2024-03-02T00:00:00+00:00","expenseDescription":"TV spot","marketingSourceId":44,"caseTypeId":4,"officeId":6,"vendor":"TV Co"}]
			""");
	}

	[Fact]
	public async Task Extract_EveryKind_FromTheSiteAndTheRowsHandedIn()
	{
		var Options = EngineRun.EveryInclude(new LeadDocketOptions
		{
			Authorization_Shard = new() { Enabled = true, Value = new Shard { Name = "local", ApiHost = ShardHosts.Create("http", HostName) } },
			Authorization_AccessTokens = new() { Enabled = true, Value = ["key"] },
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
		});
		await EngineRun.RunAsync(Options, Store, new RunLog(),
			new Stages { ApiClients = new() }, new LeadSources { ApiClients = new() }, new MarketingSources { ApiClients = new() }, new Leads { ApiClients = new(), MatterStage1s = null! },
			new LeadDetails { ApiClients = new(), Leads = null! }, new ContactFields { ApiClients = new() }, new MatterFields { ApiClients = new() }, new Expenses { ApiClients = new() });

		using var Context = Store.Connect();
		async Task<List<string>> Rows<T>(Func<Frame<T>, string> Of) where T : Packet, new() => [.. (await Context.DbSet<T>().ToListAsync()).Select(Of).Order(StringComparer.Ordinal)];

		// Users, offices, practice areas, tags and stages (a sub-stage under its stage).
		Assert.Equal(["7 Ann Lee ann@firm.example", "8 Bo Kim bo@firm.example"], await Rows<UserPacket>(x => $"{x.Id} {x.Final.FirstName} {x.Final.LastName} {x.Final.Email}"));
		Assert.Equal(["5 Downtown", "6 Uptown"], await Rows<OfficePacket>(x => $"{x.Id} {x.Final.Subject}"));
		Assert.Equal(["3 Auto Accident", "4 Slip and Fall"], await Rows<PracticeAreaPacket>(x => $"{x.Id} {x.Final.Subject}"));
		Assert.Equal(["Spanish", "VIP"], await Rows<TagPacket>(x => x.Id));
		Assert.Equal(["MatterStage1,1 Intake ", "MatterStage1,3 Closed ", "MatterStage2,2 Signed MatterStage1,1"], await Rows<MatterStagePacket>(x => $"{x.Id} {x.Final.Subject} {x.Final.ParentMatterStage.Id}"));

		// Contacts (read one by one after their list) with their emails, phones, addresses, tags and
		// custom field values, and the referral sources as contacts.
		Assert.Equal(["Contact,20 Cy Dow", "Contact,21 Eve Fox", "ReferralSource,61 Dr Reed", "ReferralSource,62 Law Line"], await Rows<ContactPacket>(x => $"{x.Id} {x.Final.FullName}"));
		Assert.Equal(["Contact,20 cy@dow.example", "ReferralSource,62 refer@line.example"], await Rows<EmailAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.Value}"));
		Assert.Equal(["Contact,20 555-0120", "Contact,21 555-0121", "ReferralSource,61 555-0161"], await Rows<PhoneAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.PhoneNumber}"));
		Assert.Equal(["Contact,20 1 Main St Austin"], await Rows<PostalAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.Street1} {x.Final.City}"));
		Assert.Equal(["Contact,20 VIP", "Contact,21 Spanish"], await Rows<TagRelatedEntityPacket>(x => $"{x.Final.RelatedTo.Id} {x.Final.Tag.Id}"));
		Assert.Equal(["mm_cnt_Contact,81 Referred", "mm_cnt_Contact,82 Language", "mm_mat_Matter,83 Injury", "mm_mat_Matter,84 Vehicle"],
			(await Rows<CustomFieldDefinitionPacket>(x => $"{x.Id} {x.Final.Subject}")).Where(x => x.Split(',')[1][0] is '8'));
		Assert.Equal(["Contact,20 mm_cnt_Contact,81 Yes", "Contact,21 mm_cnt_Contact,82 Spanish"], (await Rows<CustomFieldValuePacket>(x => $"{x.Final.Parent.Id} {x.Final.CustomFieldDefinition.Id} {x.Final.Value}")).Where(x => x.StartsWith("Contact") && x.Contains(",8")));

		// Lead forms are custom objects with their fields.
		Assert.Equal(["LeadFormDefinition,91 Intake", "LeadFormDefinition,92 Follow-up"], await Rows<CustomObjectDefinitionPacket>(x => $"{x.Id} {x.Final.Subject}"));
		Assert.Equal([$"LeadFormFieldDefinition,91,1 Injured LeadFormDefinition,91 {CustomFieldDefinitionPacketKind.TextLine}", $"LeadFormFieldDefinition,92,2 Callback LeadFormDefinition,92 {MigrationDbContextTables.CustomFieldPresetPacket}"],
			(await Rows<CustomFieldDefinitionPacket>(x => $"{x.Id} {x.Final.Subject} {x.Final.Parent.Type} {x.Final.Kind}")).Where(x => x.StartsWith("LeadForm")));
		Assert.Equal(["LeadFormFieldDefinition,92,2,am Morning", "LeadFormFieldDefinition,92,2,pm Afternoon"], (await Rows<CustomFieldPresetPacket>(x => $"{x.Id} {x.Final.Subject}")).Where(x => x.StartsWith("LeadForm")));

		// A matter per lead under its client contact: the second lead's sub-stage, and its case type
		// names no practice area. The lead and marketing sources are presets of the matter's fields.
		Assert.Equal(["Lead,10 Contact,20 MatterStage1,1 3", "Lead,11 Contact,21 MatterStage2,2 "], await Rows<MatterPacket>(x => $"{x.Id} {x.Final.ClientContact.Id} {x.Final.MatterStage.Id} {x.Final.PracticeArea.Id}"));
		Assert.Equal(["Lead,10 mm_mat_Matter,IsMedicare 2024-05-01T00:00:00.0000000+00:00", "Lead,10 mm_mat_Matter,Lead_Source mm_mat_Matter,Lead_Source,41", "Lead,10 mm_mat_Matter,Marketing_Source mm_mat_Matter,Marketing_Source,43",
			"Lead,11 mm_mat_Matter,83 Wrist", "Lead,11 mm_mat_Matter,84 None", "Lead,11 mm_mat_Matter,Incident_Date 2024-01-20T00:00:00.0000000+00:00"],
			(await Rows<CustomFieldValuePacket>(x => $"{x.Final.Parent.Id} {x.Final.CustomFieldDefinition.Id} {x.Final.Value}")).Where(x => x.StartsWith("Lead")));
		Assert.Equal(["mm_mat_Matter,Lead_Source,41 Web", "mm_mat_Matter,Lead_Source,42 Radio", "mm_mat_Matter,Marketing_Source,43 Billboard", "mm_mat_Matter,Marketing_Source,44 TV"],
			(await Rows<CustomFieldPresetPacket>(x => $"{x.Id} {x.Final.Subject}")).Where(x => x.Contains("_Source")));

		// The lead detail, read twice over: by its case-file lists (the office by its custom name, the
		// second lead's being unknown, users by full name and email, related contacts, tasks, notes,
		// correspondence and messages as notes, e-mail notes as communications, one per date) and by
		// its own lists (the office unless the custom name links it already, the attorney and
		// related contacts, tasks, notes, messages as communications); the lead's own document and its
		// files with their downloaded content, and the expenses.
		Assert.Equal(["5 Lead,10", "6 Lead,11"], await Rows<OfficeParticipatingEntityPacket>(x => $"{x.Final.Office.Id} {x.Final.Participant.Id}"));
		Assert.Equal(["Lead,10 7 Primary", "Lead,10 8 Other", "Lead,10 Contact,21 Witness", "Lead,11 7 Attorney", "Lead,11 8 Primary", "Lead,11 Contact,20 Spouse"],
			await Rows<MatterParticipatingEntityPacket>(x => $"{x.Final.Matter.Id} {x.Final.Participant.Id} {x.Final.Participant.Role}"));
		Assert.Equal(["File,10 Car crash intake Lead,10", "File,11 Fall at store Lead,11", "LeadFile,10 scan Lead,11", "LeadFile,30 police report Lead,10", "LeadFile,31 photos Lead,11"], await Rows<DocumentFilePacket>(x => $"{x.Id} {x.Final.File.Name} {x.Final.Parent.Id}"));
		Assert.Equal(["File,10 lead ten", "File,11 lead eleven", "LeadFile,10 lead ten", "LeadFile,30 file thirty", "LeadFile,31 file thirty-one"], await Rows<DocumentFileVersionPacket>(x => $"{x.Final.DocumentFile.Id} {File.ReadAllText(x.Final.Content.FromPath)}"));
		Assert.Equal(["Call store 8 Lead,11 open", "Get police report 7 Lead,10 done", "Order records 7 Lead,11 open"], await Rows<TaskEntryPacket>(x => $"{x.Final.Subject} {Context.DbSet<TaskEntryAssignedToEntityPacket>().ToList().Single(y => y.Final.TaskEntry.Id == x.Id).Final.AssignedTo.Id} {Context.DbSet<TaskEntryRelatedEntityPacket>().ToList().Single(y => y.Final.TaskEntry.Id == x.Id).Final.RelatedTo.Id} {(x.Final.Completed.At is null ? "open" : "done")}"));
		Assert.Equal(["Lead,10 Called  Left a message", "Lead,10 Letter  Sent a letter", "Lead,10 Welcome  Hello Cy", "Lead,11 Intake call 7", "Lead,11 Visited  Took photos"],
			await Rows<NotePacket>(x => $"{x.Final.Parent.Id} {x.Final.Subject} {x.Final.Created.By.Id} {(x.Id.StartsWith("Note,96") ? "" : x.Final.Description.Text.Trim())}".TrimEnd()));
		Assert.Equal(["Communication Update Lead,10", "Communication Update Lead,10", "Letter,97 Forms Lead,11"], await Rows<CommunicationPacket>(x => $"{(x.Id.StartsWith("Letter") ? x.Id : x.Id.Split(',')[0])} {x.Final.Subject} {Context.DbSet<CommunicationRelatedEntityPacket>().ToList().Single(y => y.Final.Communication.Id == x.Id).Final.RelatedTo.Id}"));
		Assert.Equal([$"ann@firm.example {CommunicationParticipatingPacketRole.From}", $"eve@fox.example {CommunicationParticipatingPacketRole.To}"], await Rows<CommunicationParticipatingEmailAddressPacket>(x => $"{x.Final.Participant.Email} {x.Final.Role}"));
		Assert.Equal(["Expense,51 mm_mat_Matter,Marketing_Source,43 120.5", "Expense,52 mm_mat_Matter,Marketing_Source,44 80.0"], await Rows<GlActivityPacket>(x => $"{x.Id} {x.Final.GlCategory.Id} {x.Final.Amount}"));
		Assert.Equal(["mm_mat_Matter,Marketing_Source,43 Billboard", "mm_mat_Matter,Marketing_Source,44 TV"], await Rows<GlCategoryPacket>(x => $"{x.Id} {x.Final.Subject}"));
	}
}
