/*
 * Runs the Lawcus extractor end to end against an HttpListener on a loopback port that serves
 * fixed JSON, then reads the test store back and checks each kind of record it wrote. The
 * constructor picks a free port and starts AnswerAsync in the background. That loop answers GETs
 * from Gets by path plus query, falling back to path alone, and answers POSTs from Searches only
 * when the request asks for skip 0, so each paged search stops after one page. The test builds the
 * client through its non-public constructor over the ToLocalSite handler, passes it in as the
 * sign-in result, and runs every include with document content cached in a temporary folder.
 * Dispose closes the listener before dropping the store and the cache.
 */
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Lawcus;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Lawcus;

namespace UniversalMigrator.Tests.Extract.Lawcus;

/// <summary>
/// The Lawcus extractor on a local site that answers like the service, through the engine's own
/// phase list with every include on. The sign-in posts to the shard over https, which the site
/// does not speak, so the signed-in client goes in as the sign-in's result, made for the local
/// site's host (its requests are handed on over http). The client check's current-user and
/// team-load paths are texts not in this repository: each stands as its own name (`UserMePath`,
/// `UserLoadPath`), and the site answers there, so the host setting ends with a slash.
/// </summary>
public sealed class ExtractLawcusTests : IDisposable
{
	/// <summary>
	/// Store the engine writes into and the assertions read back through Connect.
	/// </summary>
	private readonly TestStore Store = new();
	/// <summary>
	/// Folder given to the run as the document content cache path; Dispose deletes it with
	/// everything inside.
	/// </summary>
	private readonly string Cache = Directory.CreateTempSubdirectory("extract-lawcus-").FullName;
	private readonly HttpListener Listener = new();
	/// <summary>
	/// Host and port without a scheme, such as "localhost:5123", shared by the listener prefix and
	/// the shard's host name.
	/// </summary>
	private readonly string HostName;

	public ExtractLawcusTests()
	{
		// Binding port 0 lets the system choose a free loopback port; the listener is started in
		// the lambda so its local endpoint carries the chosen number.
		var Port = new TcpListener(IPAddress.Loopback, 0).With(x => x.Start());
		HostName = $"localhost:{((IPEndPoint)Port.LocalEndpoint).Port}";
		// Stopping releases the port so the HttpListener below can bind the same number.
		Port.Stop();
		// The prefix is plain http and ends with a slash, as HttpListener requires; ToLocalSite
		// turns the client's https requests into http for it.
		Listener.Prefixes.Add($"http://{HostName}/");
		Listener.Start();
		// The loop runs until the listener stops listening, answering every request the run makes.
		_ = Task.Run(AnswerAsync);
	}

	public void Dispose()
	{
		// Closing the listener ends IsListening, which stops the answering loop before the store
		// and cache go away.
		Listener.Close();
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// The signed-in user returned at the current-user path; id 3 is the responsible attorney,
	/// creator and assignee in the data below.
	/// </summary>
	private const string Ann = """{"id":3,"uuid":"u-3","first_name":"Ann","last_name":"Lee","email":"ann@firm.example","role":"Administrator"}""";
	/// <summary>
	/// The inactive member of the team list; the test expects user 4 to be stored as Removed.
	/// </summary>
	private const string Bob = """{"id":4,"uuid":"u-4","first_name":"Bob","last_name":"Ray","email":"bob@firm.example","role":"Attorney","is_inactive":true}""";

	/// <summary>
	/// A matter or lead as the searches give it: every member that the record requires, null but
	/// for those given.
	/// </summary>
	private static string Matter(long Id, string Uuid, string Name, string Status, long Client, string ClientUuid, params (string Name, object? Value)[] Values)
	{
		// Collects every property marked required, plus every property declared on MatterJsonBase
		// itself, each starting null. The serialized object therefore carries each of those keys,
		// and the record can be read back even where a test gives no value.
		var Members = typeof(MatterJsonBase).GetProperties()
			.Where(x => x.GetCustomAttribute<System.Runtime.CompilerServices.RequiredMemberAttribute>() is not null || x.DeclaringType == typeof(MatterJsonBase))
			.ToDictionary(x => x.Name, x => (object?)null);
		// These six always come from the parameters; named pairs in Values are written afterwards
		// and can overwrite them or add keys outside the collected set.
		Members["Id"] = Id;
		Members["Uuid"] = Uuid;
		Members["Name"] = Name;
		Members["Status"] = Status;
		Members["Matter_Client_Id"] = Client;
		Members["Matter_Client_Uuid"] = ClientUuid;
		// For example, ("Tags", new[] { new { Id = 22L, Name = "Pro bono" } }) becomes
		// "Tags":[{"Id":22,"Name":"Pro bono"}] in the output.
		foreach (var (Key, Value) in Values)
			Members[Key] = Value;
		// Dictionary keys are written as given, so each JSON member name matches its CLR property
		// name, for example Matter_Client_Id.
		return JsonSerializer.Serialize(Members);
	}

	/// <summary>
	/// GET answers, keyed by path or by path plus query. The three activity searches share one path
	/// and differ only in their filter query, so they need the longer key.
	/// </summary>
	private static readonly Dictionary<string, string> Gets = new()
	{
		["/UserMePath"] = Ann,
		["/UserLoadPath"] = $$"""{"team":[{{Ann}},{{Bob}}]}""",
		["/user_categories"] = """[{"id":1,"name":"Partners","users":[3,4]},{"id":2,"name":"Staff","users":[4]}]""",
		["/user-data"] = """
			{"Contact_Sources":[{"Id":1,"Name":"Referral"},{"Id":2,"Name":"Web"}],
			 "Contact_Tags":[{"Id":11,"Name":"VIP"},{"Id":12,"Name":"Slow payer"}],
			 "Matter_Tags":[{"Id":21,"Name":"Urgent"},{"Id":22,"Name":"Pro bono"}],
			 "Task_Tags":[{"Id":31,"Name":"Call"},{"Id":32,"Name":"Draft"}],
			 "Event_Tags":[{"Id":41,"Name":"Hearing"},{"Id":42,"Name":"Meeting"}]}
			""",
		["/api/integration/v6.3/activitycategory/listall"] = """[{"Id":"A1","Name":"Research","Description":"Legal research","Rate":150},{"Id":"A2","Name":"Filing"}]""",
		["/api/integration/v6.3/customfielddefinition/listall"] = """
			[{"Id":"T1","Name":"Default","template":{
			 "Contact":[{"type":"Text","name":"Hobby","isDefault":true,"groups":["Personal"]},{"type":"Group","name":"Personal"},{"type":"Dropdown","name":"Tier","option":"Gold, Silver, Gold"}],
			 "Matter":[{"type":"Text","name":"Court","isRequired":true},{"type":"Date","name":"Filed"}]}}]
			""",
		["/api/integration/v6.3/calendar/listall"] = """[{"Id":1,"User_Id":3,"Name":"Ann","Uuid":"cal-1"},{"Id":2,"User_Id":4,"Name":"Bob","Uuid":"cal-2"}]""",
		["/api/integration/v6.3/calendarentry/ListBetweenForAllCalendarsWithIds"] = """[{"Id":51,"Uuid":"e-51"},{"Id":52,"Uuid":"e-52"}]""",
		["/api/integration/v6.3/calendarentry/get/e-51"] = """{"Id":51,"Uuid":"e-51","Title":"Hearing","Description":"<p>Bring <b>files</b></p>","Location":"Court","Start":"2024-03-01T09:00:00Z","End":"2024-03-01T10:00:00Z","Created_By":3,"Matter_Id":7,"Contact_Ids":[5],"Member_Ids":[3,4],"Tags":[{"Id":41,"Name":"Hearing"}]}""",
		["/api/integration/v6.3/calendarentry/get/e-52"] = """{"Id":52,"Uuid":"e-52","Title":"Call Acme","Start":"2024-03-02T09:00:00Z","End":"2024-03-02T09:30:00Z","Created_By":4,"Matter_Id":8,"Contact_Ids":[6],"Member_Ids":[4],"Tags":[{"Id":42,"Name":"Meeting"}]}""",
		["/api/integration/v6.3/contact/get/c-9"] = """{"Id":9,"Uuid":"c-9","Type":"Person","First_Name":"Dee","Last_Name":"Roe","Is_Lead":true}""",
		["/activities/search?filter[only]=time"] = """
			[{"Id":"T1","Description":"Drafting","Date":"2024-03-01T00:00:00Z","Timestamp":5400000,"Rate":200,"Total":300,"Is_Non_Billable":false,"Matter_Id":7,"Invoice_Id":"I1","Activity_Id":"A1","User_Id":3,"Created_By":3},
			 {"Id":"T2","Description":"Call","Date":"2024-03-02T00:00:00Z","Timestamp":1800000,"Rate":100,"Total":50,"Is_Non_Billable":true,"Matter_Id":8,"User_Id":4,"Created_By":4}]
			""",
		["/activities/search?filter[only]=expense"] = """
			[{"Id":"X1","Public_Note":"Filing fee","Private_Note":"court","Quantity":1,"Rate":75,"Total":75,"Date":"2024-03-01T00:00:00Z","Matter_Id":7,"Invoice_Id":"I1","User_Id":3},
			 {"Id":"X2","Public_Note":"Copies","Quantity":10,"Rate":0.5,"Total":5,"Date":"2024-03-02T00:00:00Z","Matter_Id":8,"User_Id":4}]
			""",
		["/activities/search?filter[only]=fee"] = """
			[{"Id":"F1","Description":"Flat fee","Quantity":1,"Rate":500,"Total":500,"Date":"2024-03-01T00:00:00Z","Matter_Id":7,"Invoice_Id":"I1","User_Id":3},
			 {"Id":"F2","Description":"Review","Quantity":2,"Rate":50,"Total":100,"Date":"2024-03-02T00:00:00Z","Matter_Id":8,"User_Id":4}]
			""",
		["/matters/m-7/documents/search"] = """[{"Id":31,"File_Location":"files/31","Title":"Lease.pdf","File_Extension":"pdf","Size":5,"Note_Id":12,"Created_By":3,"Modified_By":4,"Modified_At":"2024-02-03T04:05:06Z"},{"Id":32,"Title":"Link only"}]""",
		["/matters/m-8/documents/search"] = """[{"Id":33,"File_Location":"files/33","Title":"Deed.docx","File_Extension":"docx","Size":4,"Created_By":4,"Modified_By":4}]""",
		["/api/integration/v6.3/matter/model/m-7/comment/list"] = """{"Items":[{"Id":61,"User_Id":3,"Subject":"Call","Body":"<p>Called the court</p>","Subtype":"Conversation","Created_At":"2024-03-01T00:00:00Z"},{"Id":62,"User_Id":3,"Subject":"Stage","Subtype":"StageChange"}]}""",
		["/api/integration/v6.3/matter/model/m-8/comment/list"] = """{"Items":[{"Id":63,"User_Id":4,"Subject":"Deed","Body":"Signed","Subtype":"Conversation","Created_At":"2024-03-02T00:00:00Z"}]}""",
		["/api/integration/v6.3/matter/model/m-9/comment/list"] = """{"Items":[]}""",
		["/api/integration/v6.3/document/content/donwload/token"] = """{"token":"t-1"}""",
		["/api/integration/v6.3/document/content/download/files%2F31/token/t-1"] = "lease",
		["/api/integration/v6.3/document/content/download/files%2F33/token/t-1"] = "deed",
	};

	/// <summary>
	/// The first page (skip 0) of each search; every later page is empty.
	/// </summary>
	private static readonly Dictionary<string, string> Searches = new()
	{
		["/api/integration/v6.3/contact/search"] = """
			[{"Id":5,"Uuid":"c-5","Type":"Person","Number":"C-5","First_Name":"Cy","Last_Name":"Dow","Company_Id":6,"Source_Id":1,"Ledes_Client_Id":"L5","Note":"Prefers mail",
			  "Emails":[{"Type":"Work","Value":"cy@dow.test"},{"Type":"Other","Value":" "}],"Phones":[{"Is_Primary":true,"Type":"Mobile","Value":"555-0100"}],
			  "Addresses":[{"Type":"Mailing","Street":"1 Main St","City":"Austin","State":"TX","Zip":"78701","Country":"US"}],
			  "Custom_Fields":[{"Name":"Hobby","Type":"Text","Value":" Chess "},{"Name":"Tier","Type":"Dropdown","Value":"Gold"}],"Tags":[{"Id":11,"Name":"VIP"}]},
			 {"Id":6,"Uuid":"c-6","Type":"Company","Name":"Acme","Tags":[{"Id":12,"Name":"Slow payer"}]}]
			""",
		["/v1/matters/search"] = $"""
			[{Matter(7, "m-7", "Lee v. Acme", "Open", 5, "c-5", ("Display_Number", "M-7"), ("Practice", 2L), ("Stage_Id", 3L), ("Responsible_Attorney_Id", 3L), ("Billing_Attorney_Id", 4L), ("Number", "0007"),
				("Relations", new[] { new { Contact_Id = 6L, Type = "Opposing party" } }), ("Custom_Fields", new[] { new { Name = "Court", Type = "Text", Value = "District" } }), ("Tags", new[] { new { Id = 21L, Name = "Urgent" } }))},
			 {Matter(8, "m-8", "Acme lease", "Closed", 6, "c-6", ("Display_Number", "M-8"), ("Tags", new[] { new { Id = 22L, Name = "Pro bono" } }))}]
			""",
		["/v1/leads/search"] = $"""[{Matter(9, "m-9", "Roe intake", "Lead", 9, "c-9", ("Not_Hire_Reason", "Conflict"))}]""",
		// The second task's assignee is nobody known: it is assigned to no one.
		["/v1/tasks/search"] = """
			[{"Id":"K1","Name":"File motion","Due_Date":"2024-03-05T00:00:00Z","Is_Completed":true,"Created_By":3,"Matter_Id":7,"Assign_Id":["u-3","c-5"],"Tags":[{"Id":31,"Name":"Call"}]},
			 {"Id":"K2","Name":"Sign lease","Created_By":4,"Matter_Id":8,"Assign_Id":["u-9"],"Tags":[{"Id":32,"Name":"Draft"}]}]
			""",
		// A paid invoice is left out.
		["/v1/invoices/search"] = """
			[{"Id":"I1","Number":"1001","Issue_Date":"2024-03-31T00:00:00Z","Amount_Due":100,"Total":875,"Status":"Sent","Matter_Id":7,"Client_Id":5},
			 {"Id":"I2","Number":"1002","Total":80,"Amount_Due":80,"Status":"Draft","Matter_Id":8,"Client_Id":6},
			 {"Id":"I3","Number":"1003","Total":20,"Status":"Paid","Matter_Id":8,"Client_Id":6}]
			""",
	};

	/// <summary>
	/// Serves one request at a time until the listener closes; every answer goes out with the
	/// default status 200.
	/// </summary>
	private async Task AnswerAsync()
	{
		while (Listener.IsListening)
		{
			var Context = await Listener.GetContextAsync();
			// Strips any run of leading slashes down to one, so a request built from the host
			// name's trailing slash, such as "//UserMePath", still matches the "/UserMePath" key.
			var Path = "/" + Context.Request.Url!.AbsolutePath.TrimStart('/');
			string Body;
			// Searches are POSTs with a JSON body. Every other method is answered from Gets, first
			// by path plus query and then by path, and an unknown path gets an empty array.
			if (Context.Request.HttpMethod == "POST")
			{
				// Every POST is expected to carry a JSON body; an empty or non-JSON body makes the
				// parse throw and ends the loop.
				using var Request = await JsonDocument.ParseAsync(Context.Request.InputStream);
				// A body without "pagination" gets skip -1, so it receives the empty list just as
				// any later page does.
				var Skip = Request.RootElement.TryGetProperty("pagination", out var Page) ? Page.GetProperty("skip").GetInt64() : -1;
				// Skip 0 returns the first page from Searches, or an empty list for an unknown
				// path; any other skip returns an empty list. For example, skip 0 on
				// /v1/invoices/search yields the three invoices, and skip 50 yields []. Total is
				// always 0.
				Body = $$"""{"List":{{(Skip == 0 ? Searches.GetValueOrDefault(Path, "[]") : "[]")}},"Total":0}""";
			}
			else
				Body = Gets.GetValueOrDefault(Path + Context.Request.Url.Query) ?? Gets.GetValueOrDefault(Path, "[]");
			await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Body));
			// Close sends the written body and frees the context before the next request is taken.
			Context.Response.Close();
		}
	}

	/// <summary>
	/// Hands the client's https requests on to the local site over http.
	/// </summary>
	private sealed class ToLocalSite() : DelegatingHandler(new SocketsHttpHandler())
	{
		protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			Request.RequestUri = new UriBuilder(Request.RequestUri!) { Scheme = Uri.UriSchemeHttp }.Uri;
			return base.SendAsync(Request, Token);
		}
	}

	[Fact]
	public async Task Extract_Everything()
	{
		var Token = new ApiClientToken { User_Name = "ann@firm.example", Access_Token = "secret", Device_Token = "device", Teams = ["Firm"] };
		// The constructor taking shard, token and sender is non-public, so it is reached through
		// Activator. The shard's host name ends with a slash so the paths resolve at the site's
		// root, and its sender goes through ToLocalSite.
		var Client = (ApiClient)Activator.CreateInstance(typeof(ApiClient), BindingFlags.NonPublic | BindingFlags.Instance, null,
			[new Shard { Name = "local", HostName = $"{HostName}/" }, Token, HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(new ToLocalSite()))], null)!;
		// The ready client goes in as the result of signing in, so the run uses it instead of
		// signing in against the shard.
		var SignedIn = new AuthenticationAgentResults<Authorization_UserAccount, ApiClient>(new Authorization_UserAccount { UserName = "ann@firm.example" }) { Client = Client };

		// EveryInclude switches on each include of the options, and the cache path enables
		// document content downloads into Cache.
		await EngineRun.RunAsync(EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
		}), Store, new RunLog(), SignedIn);

		using var Context = Store.Connect();
		// Reads every row of one packet type and maps each to a pair. The pairs are sorted, so
		// comparisons do not depend on the store's row order.
		async Task<List<(string, string)>> Links<T>(Func<Frame<T>, (string, string)> Select) where T : Packet, new() => (await Context.DbSet<T>().ToListAsync()).Select(Select).Order().ToList();
		// Sorts the expected pairs as well, so they can be listed in any order.
		static void Same(IEnumerable<(string, string)> Expected, List<(string, string)> Actual) => Assert.Equal(Expected.Order(), Actual);
		// Table names used as note parent types and as the parent part of custom field ids.
		string Contact = MigrationDbContextTables.ContactPacket, Matter = MigrationDbContextTables.MatterPacket;
		// Tags, task categories and calendar entry categories all take their number under
		// TagJson's prefix, as the next assertions show.
		static string Tag(long Id) => Frame.PrefixId(nameof(TagJson), Id);

		// An inactive user is removed; a category lists its users.
		Assert.Equal([("3", "Ann", PacketStatus.Active), ("4", "Bob", PacketStatus.Removed)], (await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.FirstName, x.Final.Status)));
		Same([("1", "Partners"), ("2", "Staff")], await Links<UserCategoryPacket>(x => (x.Id, x.Final.Subject)));
		// Category 1 lists users 3 and 4 and category 2 lists user 4, giving three links.
		Same([("1", "3"), ("1", "4"), ("2", "4")], await Links<UserCategoryParticipatingEntityPacket>(x => (x.Final.UserCategory.Id, x.Final.Participant.Id)));

		// Contact and matter tags are tags; task tags are task categories, event tags calendar entry
		// categories.
		Same([(Tag(11), "VIP"), (Tag(12), "Slow payer"), (Tag(21), "Urgent"), (Tag(22), "Pro bono")], await Links<TagPacket>(x => (x.Id, x.Final.Subject)));
		// Built from the Task_Tags list of /user-data.
		Same([(Tag(31), "Call"), (Tag(32), "Draft")], await Links<TaskEntryCategoryPacket>(x => (x.Id, x.Final.Subject)));
		// Built from the Event_Tags list of /user-data.
		Same([(Tag(41), "Hearing"), (Tag(42), "Meeting")], await Links<CalendarEntryCategoryPacket>(x => (x.Id, x.Final.Subject)));
		// Only contact and matter tags link to their records: tag 11 to contact 5, tag 12 to
		// contact 6, tag 21 to matter 7, and tag 22 to matter 8.
		Same([(Tag(11), "5"), (Tag(12), "6"), (Tag(21), "7"), (Tag(22), "8")], await Links<TagRelatedEntityPacket>(x => (x.Final.Tag.Id, x.Final.RelatedTo.Id)));

		// The lead's client is fetched by its uuid and is a draft contact; a company is the
		// employer of the person that names it.
		Assert.Equal([("5", "Cy Dow", PacketStatus.Active), ("6", "Acme", PacketStatus.Active), ("9", "Dee Roe", PacketStatus.Draft)],
			(await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.FullName, x.Final.Status)));
		// Contact 5 names Company_Id 6, so company 6 is the parent and person 5 the child.
		Same([("6", "5")], await Links<ContactRelatedEntityPacket>(x => (x.Final.Parent.Id, x.Final.Child.Id)));
		// The blank e-mail address makes none.
		Same([("5", "cy@dow.test")], await Links<EmailAddressPacket>(x => (x.Final.Parent.Id, x.Final.Value)));
		// The primary mobile number of contact 5 is its only phone; contact 6 has none.
		Same([("5", "555-0100")], await Links<PhoneAddressPacket>(x => (x.Final.Parent.Id, x.Final.PhoneNumber)));
		Same([("5", "Austin")], await Links<PostalAddressPacket>(x => (x.Final.Parent.Id, x.Final.City)));

		// Custom fields: a divider is a category of the fields that name it; a drop-down's options are
		// its presets, and a contact's source a preset of the marketing source. Values name their
		// definition (the fixed ones, such as the LEDES id, by name) and a drop-down value its preset.
		string Field(string Parent, string Name) => Frame.AggregateId(Parent, nameof(CustomFieldDefinitionJson), Name);
		// Definitions come from the template's Contact and Matter lists; the "Group" entry
		// Personal is not among them.
		Same([(Field(Contact, "Hobby"), "Hobby"), (Field(Contact, "Tier"), "Tier"), (Field(Matter, "Court"), "Court"), (Field(Matter, "Filed"), "Filed")], await Links<CustomFieldDefinitionPacket>(x => (x.Id, x.Final.Subject)));
		// Personal becomes a category because Hobby lists it in its groups.
		Same([(Field(Contact, "Personal"), "Personal")], await Links<CustomFieldCategoryPacket>(x => (x.Id, x.Final.Subject)));
		Same([(Field(Contact, "Personal"), Field(Contact, "Hobby"))], await Links<CustomFieldCategoryParticipatingEntityPacket>(x => (x.Final.CustomFieldCategory.Id, x.Final.Participant.Id)));
		// The option text "Gold, Silver, Gold" yields only two presets, so the repeated Gold
		// counts once. The two contact sources, Referral and Web, become presets of the fixed
		// marketing source definition.
		Same([(Frame.AggregateId(Contact, CustomFieldDefinitionPacketNames.Marketing_Source), "Referral"), (Frame.AggregateId(Contact, CustomFieldDefinitionPacketNames.Marketing_Source), "Web"),
			(Field(Contact, "Tier"), "Gold"), (Field(Contact, "Tier"), "Silver")], await Links<CustomFieldPresetPacket>(x => (x.Final.CustomFieldDefinition.Id, x.Final.Subject)));
		// Fixed values are keyed under CustomFieldValueJson's name, unlike the template
		// definitions, which use CustomFieldDefinitionJson.
		string Fixed(string Parent, string Name) => Frame.AggregateId(Parent, nameof(CustomFieldValueJson), Name);
		// " Chess " is stored trimmed, and the Tier value points at its Gold preset's id. Contact
		// 5's Ledes_Client_Id and Source_Id 1 give two fixed values, with the source mapped to
		// ContactSourceJson's prefixed id. Matter 7's Number "0007" becomes its reference code,
		// and the lead's Not_Hire_Reason becomes the intake lost reason.
		Same([(Field(Contact, "Hobby"), "Chess"), (Field(Contact, "Tier"), Frame.AggregateId(Field(Contact, "Tier"), "Gold")), (Field(Matter, "Court"), "District"),
			(Fixed(Contact, CustomFieldDefinitionPacketNames.Ledes_ClientId), "L5"), (Fixed(Contact, CustomFieldDefinitionPacketNames.Marketing_Source), Frame.PrefixId(nameof(ContactSourceJson), 1)),
			(Fixed(Matter, CustomFieldDefinitionPacketNames.Custom_ReferenceCode), "0007"), (Fixed(Matter, CustomFieldDefinitionPacketNames.Intake_Lost_Reason), "Conflict")],
			await Links<CustomFieldValuePacket>(x => (x.Final.CustomFieldDefinition.Id, x.Final.Value)));

		// Matters and leads are matters, with their clients, practice area, stage and staff.
		Assert.Equal([("7", "Lee v. Acme", "5", Frame.PrefixId(nameof(PracticeAreaJson), 2), Frame.PrefixId(nameof(UserDataJsonWorkflowStage), 3)), ("8", "Acme lease", "6", "", ""), ("9", "Roe intake", "9", "", "")],
			(await Context.DbSet<MatterPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject, x.Final.ClientContact.Id, x.Final.PracticeArea.Id, x.Final.MatterStage.Id)));
		// Matter 7 gives three participants: relation contact 6 keeps its own type,
		// Responsible_Attorney_Id 3 is the responsible attorney, and Billing_Attorney_Id 4 is
		// expected under the SupervisingAttorney role.
		Assert.Equal([("6", "Opposing party"), ("3", CustomFieldDefinitionPacketNames.ResponsibleAttorney), ("4", CustomFieldDefinitionPacketNames.SupervisingAttorney)],
			(await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Final.Participant.Id, x.Final.Participant.Role)));
		// A comment that is no conversation makes no note.
		Assert.Equal([("5", Contact, "Prefers mail"), ("7", Matter, "Called the court"), ("8", Matter, "Signed")],
			(await Context.DbSet<NotePacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Parent.Type, x.Final.Description.Text.Trim())).Order());

		// Calendar entries come through their calendars, each read again by its uuid.
		Assert.Equal([("51", "Hearing", "Bring files"), ("52", "Call Acme", "")], (await Context.DbSet<CalendarEntryPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject, x.Final.Description.Text.Trim())));
		// Each entry is related to the matter named by its Matter_Id.
		Same([("51", "7"), ("52", "8")], await Links<CalendarEntryRelatedEntityPacket>(x => (x.Final.CalendarEntry.Id, x.Final.RelatedTo.Id)));
		// Participants combine Member_Ids and Contact_Ids: entry 51 gets users 3 and 4 plus
		// contact 5, and entry 52 gets user 4 plus contact 6.
		Same([("51", "3"), ("51", "4"), ("51", "5"), ("52", "4"), ("52", "6")], await Links<CalendarEntryParticipatingEntityPacket>(x => (x.Final.CalendarEntry.Id, x.Final.Participant.Id)));
		Same([(Tag(41), "51"), (Tag(42), "52")], await Links<CalendarEntryCategoryParticipatingEntityPacket>(x => (x.Final.CalendarEntryCategory.Id, x.Final.Participant.Id)));

		// A task's assignees are found by uuid among users and contacts; an unknown one is left out.
		Assert.Equal([("K1", "File motion", TaskEntryPacketStage.Complete), ("K2", "Sign lease", TaskEntryPacketStage.Active)], (await Context.DbSet<TaskEntryPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject, x.Final.Stage)));
		// Each task is related to its Matter_Id. K1, marked Is_Completed, is expected as Complete,
		// and K2 as Active.
		Same([("K1", "7"), ("K2", "8")], await Links<TaskEntryRelatedEntityPacket>(x => (x.Final.TaskEntry.Id, x.Final.RelatedTo.Id)));
		// K1's "u-3" and "c-5" resolve to user 3 and contact 5; K2's "u-9" matches nobody and
		// yields no row.
		Same([("K1", "3"), ("K1", "5")], await Links<TaskEntryAssignedToEntityPacket>(x => (x.Final.TaskEntry.Id, x.Final.AssignedTo.Id)));
		Same([(Tag(31), "K1"), (Tag(32), "K2")], await Links<TaskEntryCategoryParticipatingEntityPacket>(x => (x.Final.TaskEntryCategory.Id, x.Final.Participant.Id)));

		// An activity category is a template of each kind; an activity without an invoice is unbilled.
		Same([("A1", "Research"), ("A2", "Filing")], await Links<TimeActivityTemplatePacket>(x => (x.Id, x.Final.Subject)));
		// The same two categories appear again, as expense templates.
		Same([("A1", "Research"), ("A2", "Filing")], await Links<ExpenseActivityTemplatePacket>(x => (x.Id, x.Final.Subject)));
		// The same two categories appear a third time, as fee templates.
		Same([("A1", "Research"), ("A2", "Filing")], await Links<FeeActivityTemplatePacket>(x => (x.Id, x.Final.Subject)));
		// T2 has no Invoice_Id or Activity_Id, so both references read as empty strings.
		Assert.Equal([("T1", "7", "I1", "A1"), ("T2", "8", "", "")], (await Context.DbSet<TimeActivityPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Parent.Id, x.Final.ArInvoice.Id, x.Final.TimeActivityTemplate.Id)));
		// X2 has no Invoice_Id, so its invoice reference reads as an empty string.
		Same([("X1", "I1"), ("X2", "")], await Links<ExpenseActivityPacket>(x => (x.Id, x.Final.ArInvoice.Id)));
		// F2 has no Invoice_Id, so its invoice reference reads as an empty string.
		Same([("F1", "I1"), ("F2", "")], await Links<FeeActivityPacket>(x => (x.Id, x.Final.ArInvoice.Id)));

		// A paid invoice is left out; the others name their client and matter.
		Same([("I1", "1001"), ("I2", "1002")], await Links<ArInvoicePacket>(x => (x.Id, x.Final.ReferenceCode)));
		// Each kept invoice links to both its Client_Id and its Matter_Id; I3, being Paid, has no
		// links.
		Same([("I1", "5"), ("I1", "7"), ("I2", "6"), ("I2", "8")], await Links<ArInvoiceRelatedEntityPacket>(x => (x.Final.ArInvoice.Id, x.Final.RelatedTo.Id)));

		// A document with a file location is downloaded (through a download token) and named after
		// the downloaded content, which stays in the temporary folder; the agent gives it no parent
		// and makes no versions.
		var Files = (await Context.DbSet<DocumentFilePacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		// Document 32 has no File_Location, so only 31 and 33 make file packets.
		try
		{
			// The extension keeps its leading dot and Title survives as a property. Each file's
			// text is the body of its download route: "lease" for files/31 and "deed" for
			// files/33.
			Assert.Equal([("31", ".pdf", "Lease.pdf", "lease"), ("33", ".docx", "Deed.docx", "deed")],
				Files.Select(x => (x.Id, x.Final.File.Extension, x.Final.GetProperty<string>("Title"), File.ReadAllText(Path.Combine(Path.GetTempPath(), x.Final.File.Name)))));
		}
		finally
		{
			// The downloads sit in the system temporary folder rather than Cache, which Dispose
			// removes, so they are deleted here even when the assertion fails.
			Files.ForEach(x => File.Delete(Path.Combine(Path.GetTempPath(), x.Final.File.Name)));
		}
		// The agent writes no version packets, even for downloaded documents.
		Assert.Empty(await Context.DbSet<DocumentFileVersionPacket>().ToListAsync());
	}
}
