/*
 * Runs the practice-management extraction with every include on through the engine against an
 * in-memory handler, then reads each packet table back from the test store and compares it with
 * the rows the handler's answers should produce. The handler picks its answer from the request
 * path and from fields in the JSON body. Connect builds a real API client and swaps its senders,
 * so that every request reaches that handler, downloads included. The run finishes before any
 * table is read.
 */
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.Json.Nodes;
using Framework;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity.RocketMatter;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Extract.RocketMatter;

namespace UniversalMigrator.Tests.Extract.RocketMatter;

/// <summary>
/// The practice-management extractor, every include on, through the engine's own phase list
/// against an in-memory service.
/// </summary>
public sealed class ExtractRocketMatterTests : IDisposable
{
	/// <summary>
	/// A fresh store for each test instance, released in Dispose.
	/// </summary>
	private readonly TestStore Store = new();
	/// <summary>
	/// A temporary folder that receives downloaded document content through the cache path option.
	/// </summary>
	private readonly string Cache = Directory.CreateTempSubdirectory("rocket-cache-").FullName;

	/// <summary>
	/// The store is disposed first; the cache folder is then deleted with the recursive flag,
	/// because the run leaves downloaded files in it and a plain delete fails on a folder that is
	/// not empty.
	/// </summary>
	public void Dispose()
	{
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// Answers each route the extraction reads with two items of its kind: users, tags, contacts
	/// (each with its own record), contact and matter custom fields with their values, the trust
	/// balance and matter reports, matters, tasks, invoices, activities, clients, trust accounts
	/// with their ledger lines, and matter 5's folder "Drafts" with two files. The calendar route's
	/// text is encoded (not in the repository): the events answer the blank route it comes to here.
	/// The chats (communications) stay unserved: their route and request field names are encoded
	/// too, so a request does not even tell which matter it is for.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		/// <summary>
		/// Data is spliced in right after the error number, so each caller passes a fragment that
		/// starts with a comma, such as ,"Tags":[...]. With the default empty fragment it returns
		/// the bare success envelope, which the final arm sends for any route not listed.
		/// </summary>
		private static string Answer(string Data = "") => $$"""{"Success":true,"Message":"","ErrorMessage":"","ErrorNumber":0{{Data}}}""";

		/// <summary>
		/// Every request, API call and file download alike, comes through here, because both of the
		/// client's senders use this handler.
		/// </summary>
		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			// Unescaped so that routes containing spaces, such as the contact custom field route,
			// match their literal text instead of the percent-encoded form.
			var Path = Uri.UnescapeDataString(Request.RequestUri!.AbsolutePath);
			var BodyText = Request.Content is null ? "" : await Request.Content.ReadAsStringAsync(Token);
			// An empty body leaves Body null, so every Number lookup on that request returns -1.
			var Body = BodyText == "" ? null : JsonNode.Parse(BodyText);
			// Walks the body one name at a time, reading an array element by its parsed index or
			// an object property by its name; any missing step gives -1. For example,
			// Number("UserIds", "0") on {"UserIds":[2]} gives 2.
			long Number(params string[] Names) => Names.Aggregate(Body, (x, y) => x is JsonArray List ? List.ElementAtOrDefault(int.Parse(y)) : (x as JsonObject)?[y]) is JsonValue Value ? Value.GetValue<long>() : -1;
			// A task or trust account list page: the rows after SkipCount, at most MaximumResultCount of them.
			string Slice(params string[] Rows) => string.Join(",", Rows.Skip((int)Number("Input", "SkipCount")).Take((int)Number("Input", "MaximumResultCount")));
			// Arms are tried in order and the first match wins, so the trust balance report arm
			// must come before the general report arm; both match the same path and differ only in
			// body text. Slice on a request with SkipCount 1 and MaximumResultCount 5 returns only
			// the second row; if the maximum is missing, Take gets -1 and returns nothing.
			// Invoices answer only the page with Skip 0, and a later page gets the bare envelope.
			// Matter 7 matches neither matter arm, so it also gets the bare envelope.
			var Text = Path switch
			{
				_ when Path.EndsWith("/user/GetCurrentUser") => Answer(""","User":{"Id":1,"ContactId":10,"FullName":"Ann Lee","Email":"ann@firm.test"}"""),
				_ when Path.EndsWith("/user/GetAllUsers") => Answer(""","Users":[{"Id":1,"ContactId":10,"FirstName":"Ann","LastName":"Lee"},{"Id":2,"ContactId":12,"FirstName":"Bo","LastName":"Ray","IsInactive":true}]"""),
				_ when Path.EndsWith("/GetTags") => Answer(""","Tags":[{"Id":70,"Name":"Urgent"},{"Id":71,"Name":"Pro bono"}]"""),
				_ when Path.EndsWith("/contact/GetAllContacts") => Answer(""","Contacts":[{"Id":10,"FullName":"Ann Lee","Name":"Ann","LastName":"Lee","WorkEmail":"ann@firm.test"},{"Id":11,"IsCompany":true,"FullName":"Acme Ltd"},{"Id":12,"FullName":"Bo Ray","Name":"Bo","LastName":"Ray"}]"""),
				_ when Path.EndsWith("/user/GetUserById") && Number("Id") is 1 or 2 => Answer($$""","User":{"Id":{{Number("Id")}},"ContactId":{{Number("Id") switch { 1 => 10, _ => 12 }}},"FirstName":"{{Number("Id") switch { 1 => "Ann", _ => "Bo" }}}","IsInactive":{{(Number("Id") == 2 ? "true" : "false")}}}"""),
				_ when Path.EndsWith("/contact/GetContactById") && Number("Id") == 10 => Answer(""","Contact":{"Id":10,"FullName":"Ann Lee","Notes":"Prefers mail"}"""),
				_ when Path.EndsWith("/Get custom fields by contact") && Number("Value") == 10 => Answer(""","CustomFields":[{"ContactFieldId":"00000000-0000-0000-0000-0000000000c1","Value":"Gold"},{"ContactFieldId":"00000000-0000-0000-0000-0000000000c2","Value":"Ann's text"},{"ContactFieldId":"00000000-0000-0000-0000-0000000000c2","Value":" "}]"""),
				_ when Path.EndsWith("/contact/custom-fieldsGet all contact custom fields") => Answer(""","ContactGlobalFields":[{"Guid":"00000000-0000-0000-0000-0000000000c1","Name":"Tier","Type":2,"SelectListOptions":[{"OptionText":"Gold"},{"OptionText":"Silver"}]},{"Guid":"00000000-0000-0000-0000-0000000000c2","Name":"Remark","Type":1}]"""),
				_ when Path.EndsWith("/MatterCustomFieldsMatterCustomFieldsRetrieve") => Answer(""","MatterGlobalFields":[{"Guid":"00000000-0000-0000-0000-0000000000d1","Name":"Court","Type":1},{"Guid":"00000000-0000-0000-0000-0000000000d2","Name":"Filed","Type":3}]"""),
				_ when Path.EndsWith("/GetReportData") && BodyText.Contains("Trust Balance") => Answer(""","ReportData":[{"First Name / Company Name_ContactLinkId":10,"Trust Balance_Currency":120.5},{"First Name / Company Name_ContactLinkId":11,"Trust Balance_Currency":80}]"""),
				// Matter 7 is listed but its details cannot be read (the mistake): an error row stands for it.
				_ when Path.EndsWith("/GetReportData") => Answer(""","ReportData":[{"Matter_MatterLinkId":5,"Client_ContactLinkId":10},{"Matter_MatterLinkId":6,"Client_ContactLinkId":11},{"Matter_MatterLinkId":7,"Client_ContactLinkId":11}]"""),
				_ when Path.EndsWith("/Matter/GetMatterByMatterLinkID") && Number("MatterLinkId") is 5 => Answer(""","Matter":{"Id":5,"Name":"Lee lease","MatterStatusTypeId":1,"OpenDate":"2024-01-02T00:00:00","Tags":["Urgent","Unknown tag"],"RelatedContacts":[{"Id":50,"ContactId":12,"Role":"Witness"},{"Id":51,"ContactId":11,"Role":"Opponent"}],"ShareInvoiceSettings":[{"ContactId":11}],"CustomFields":[{"MatterFieldId":"00000000-0000-0000-0000-0000000000d1","Value":"High court"},{"MatterFieldId":"00000000-0000-0000-0000-0000000000d2","Value":""}]}"""),
				_ when Path.EndsWith("/Matter/GetMatterByMatterLinkID") && Number("MatterLinkId") is 6 => Answer(""","Matter":{"Id":6,"Name":"Acme audit","MatterStatusTypeId":3,"Tags":["Pro bono"]}"""),
				_ when Path.EndsWith("/GetAllFilteredTaskEntries") => Answer($$""","Tasks":[{{Slice("""{"Id":30,"Title":"Call court","MatterId":5,"AssignedToId":1,"DueDate":"2024-05-01"}""", """{"Id":31,"Title":"File","IsComplete":true,"AssignedToId":2,"AssignedToIsRole":true}""")}}]"""),
				_ when Path.EndsWith("/invoice/GetAllInvoices") && Number("Paging", "Skip") == 0 => Answer(""","InvoiceDetails":[{"Id":40,"MatterId":5,"Date":"2024-04-01T00:00:00","Amount":300,"Balance":100,"Fees":250,"Cost":50},{"Id":41,"MatterId":6,"Date":"2024-04-02T00:00:00","Amount":90,"Fees":90}]"""),
				_ when Path.EndsWith("/GetOtherRecent") && Number("MatterId") == 5 && Number("Skip") == 0 => Answer(""","Activities":[{"Id":60,"MatterId":5,"UserId":1,"Title":"Drafting","ActivityTypeId":2,"TotalSeconds":3600,"BillableUnits":1,"Amount":200,"Rate":200,"DateAndTime":"2024-03-01T09:00:00"},{"Id":61,"MatterId":5,"UserId":2,"Title":"Copies","ActivityTypeId":5,"Amount":12,"DateAndTime":"2024-03-02T09:00:00"}]"""),
				_ when Path.EndsWith("/clientspage") => Answer(""","Clients":[{"Id":100,"ContactId":10},{"Id":101,"ContactId":11}]"""),
				_ when Path.EndsWith("/GetAllTrustAccountsForUser") && Number("Input", "Id") == 80 => Answer(""","ClientTrustAccountDetail":{"ClientId":100},"TrustAccounts":[{"Id":800,"LedgerId":900,"Credit":700,"Description":"Deposit"},{"Id":801,"LedgerId":901,"Debit":20,"Description":"Fee"}]"""),
				_ when Path.EndsWith("/GetAllTrustAccountsForUser") && Number("Input", "Id") == -1 => Answer($$""","TrustAccounts":[{{Slice("""{"Id":80,"AccountName":"Client trust","Balance":1000}""", """{"Id":81,"AccountName":"Escrow","Balance":50}""")}}]"""),
				_ when Path.EndsWith("/firm/") && Number("UserIds", "0") is 1 or 2 => Answer($$""","Events":[{"Id":{{90 + Number("UserIds", "0")}},"Title":"Hearing {{Number("UserIds", "0")}}","MatterId":5,"OwnerId":{{Number("UserIds", "0")}},"StartDate":"2024-06-01T09:00:00","EndDate":"2024-06-01T10:00:00","Attendees":[{"ContactId":12},{"UserId":2}]}]"""),
				_ when Path.EndsWith("/document/GetAllDocuments") && Number("Filter", "ParentDocumentId") == 0 && Number("MatterId") == 5 => Answer(""","Documents":[{"Id":1,"DocumentId":20,"Name":"Drafts","IsFolder":true,"MatterId":5}]"""),
				_ when Path.EndsWith("/document/GetAllDocuments") && Number("Filter", "ParentDocumentId") == 20 => Answer(""","Documents":[{"Id":2,"DocumentId":21,"Name":"Lease.pdf","MatterId":5,"CreatedDate":"2024-03-01T10:00:00"},{"Id":3,"DocumentId":22,"Name":"Notes.txt","MatterId":5}]"""),
				_ when Path.EndsWith("/document/GetDocumentDownloadUrl") => Answer($$""","Url":"https://files.rocketmatter.test/doc/{{Number("DocumentId")}}" """),
				"/doc/21" => "lease",
				"/doc/22" => "notes",
				_ => Answer(),
			};
			// The status is always OK with a JSON content type, even for the plain download texts.
			return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Text, Encoding.UTF8, "application/json") };
		}
	}

	/// <summary>
	/// A client of one firm, sending through the in-memory service (the client builds its own
	/// sender, so the test puts its own in place).
	/// </summary>
	private static ApiClient Connect(Service Service)
	{
		// The events arm matches paths ending in this install segment.
		var Client = new ApiClient(new Tenant { Shard = Shards.Production, HostName = ".rocketmatter.test", Install = "firm/" }, "token-1");
		// Replaces both senders through reflection, each with a client over the same handler, so
		// the download URLs on the files host reach the /doc/ arms too.
		foreach (var Sender in new[] { "<DefaultSender>k__BackingField", "<DocumentSender>k__BackingField" })
			typeof(ApiClient).GetField(Sender, BindingFlags.Instance | BindingFlags.NonPublic)!
				.SetValue(Client, HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(Service)));
		return Client;
	}

	/// <summary>
	/// Each expected array is written in sorted order, because Rows sorts the projected strings
	/// before they are compared.
	/// </summary>
	[Fact]
	public async Task Extract_EveryInclude_StoresEachKindTheServiceHolds()
	{
		var Service = new Service();
		// Three options are set beyond what EveryInclude enables: the client, the cache folder,
		// and a date range covering 2024, which contains both events' dates.
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [Connect(Service)] },
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
			Include_CalendarEntry_DateRange = new() { Enabled = true, Value = new() { From = new DateTimeOffset(2024, 1, 1, 0, 0, 0, TimeSpan.Zero), Till = new DateTimeOffset(2025, 1, 1, 0, 0, 0, TimeSpan.Zero) } },
		});

		// Awaited to the end, so every table is complete before it is read.
		await EngineRun.RunAsync(Options, Store, new RunLog());

		using var Context = Store.Connect();
		// Loads every row of one packet type and shows each row's final packet as a short string,
		// sorted.
		async Task<string[]> Rows<T>(Func<T, string> Show) where T : Packet, new()
			=> [.. (await Context.DbSet<T>().ToListAsync()).Select(x => Show(x.Final)).Order()];
		// Each custom field id in the answers is this prefix followed by c1, c2, d1 or d2.
		const string Guid = "00000000-0000-0000-0000-0000000000";
		// Only contact 11 carries IsCompany, so it is the one company.
		Assert.Equal(["10 Person Ann Lee", "11 Company Acme Ltd", "12 Person Bo Ray"], await Rows<ContactPacket>(x => $"{x.Id} {(x.Kind == ContactPacketKind.Person ? "Person" : "Company")} {x.FullName}"));
		// The note comes from the contact's own record.
		Assert.Equal(["10"], await Rows<NotePacket>(x => x.Parent.Id));
		// Only contact 10 has a work email in the contact list.
		Assert.Equal(["ann@firm.test"], await Context.DbSet<EmailAddressPacket>().Select(x => x.Final.Value).ToListAsync());
		// User 2 is marked inactive and has no email, so its row ends in a space.
		Assert.Equal(["1 True Ann ann@firm.test", "2 False Bo "], await Rows<UserPacket>(x => $"{x.Id} {x.Status == PacketStatus.Active} {x.FirstName} {x.Email}"));
		Assert.Equal(["70 Urgent", "71 Pro bono"], await Rows<TagPacket>(x => $"{x.Id} {x.Subject}"));
		// Matter 5 has status type 1 and matter 6 has type 3; their clients come from the report
		// rows, 5→10 and 6→11.
		Assert.Equal(["5 True Lee lease 10", "6 False Acme audit 11"], await Rows<MatterPacket>(x => $"{x.Id} {x.Status == PacketStatus.Active} {x.Subject} {x.ClientContact.Id}"));
		// Matter 7 is listed but its details cannot be read (the mistake): an error row stands for it.
		Assert.Equal(["DataNotFound 7"], await Rows<ErrorPacket>(x => $"{x.Kind} {x.Parent.Id}"));
		// A tag name that no tag has is dropped.
		Assert.Equal(["70 5", "71 6"], await Rows<TagRelatedEntityPacket>(x => $"{x.Tag.Id} {x.RelatedTo.Id}"));
		// Definition type 2 with select options maps to the preset kind, type 1 to TextLine and
		// type 3 to Date; the parent type separates contact fields from matter fields.
		Assert.Equal([$"{Guid}c1 {MigrationDbContextTables.CustomFieldPresetPacket} Tier Contact", $"{Guid}c2 TextLine Remark Contact", $"{Guid}d1 TextLine Court Matter", $"{Guid}d2 Date Filed Matter"],
			await Rows<CustomFieldDefinitionPacket>(x => $"{x.Id} {x.Kind} {x.Subject} {(x.Parent.Type == MigrationDbContextTables.ContactPacket ? "Contact" : "Matter")}"));
		// Each select option of Tier becomes one preset under definition c1.
		Assert.Equal([$"Gold {Guid}c1", $"Silver {Guid}c1"], await Rows<CustomFieldPresetPacket>(x => $"{x.Subject} {x.CustomFieldDefinition.Id}"));
		// A blank value gives no row; a select-list value points at its preset.
		Assert.Equal([$"{Guid}c1,Gold 10 {Guid}c1", $"Ann's text 10 {Guid}c2", $"High court 5 {Guid}d1"], await Rows<CustomFieldValuePacket>(x => $"{x.Value} {x.Parent.Id} {x.CustomFieldDefinition.Id}"));
		// The related party whose contact (12) is user 2's becomes a user participant.
		Assert.Equal(["5 Contact 11 BillingRecipient", "5 Contact 11 Opponent", "5 User 2 Witness"], await Rows<MatterParticipatingEntityPacket>(x => $"{x.Matter.Id} {(x.Participant.Type == MigrationDbContextTables.UserPacket ? "User" : "Contact")} {x.Participant.Id} {x.Participant.Role}"));
		// Only task 31 has IsComplete set.
		Assert.Equal(["30 False Call court", "31 True File"], await Rows<TaskEntryPacket>(x => $"{x.Id} {x.Stage == TaskEntryPacketStage.Complete} {x.Subject}"));
		// Task 31 has no matter, so only task 30 is linked to one.
		Assert.Equal(["30 5"], await Rows<TaskEntryRelatedEntityPacket>(x => $"{x.Id} {x.RelatedTo.Id}"));
		// Task 31 is assigned to a role, not a user: no assignee row.
		Assert.Equal(["30 1"], await Rows<TaskEntryAssignedToEntityPacket>(x => $"{x.Id} {x.AssignedTo.Id}"));
		// The events arm is asked once for each user; event ids are 90 plus the user id, so user 2
		// gives event 92, "Hearing 2", created by owner 2.
		Assert.Equal(["91 Hearing 1 1", "92 Hearing 2 2"], await Rows<CalendarEntryPacket>(x => $"{x.Id} {x.Subject} {x.Created.By.Id}"));
		Assert.Equal(["91 5", "92 5"], await Rows<CalendarEntryRelatedEntityPacket>(x => $"{x.Id} {x.RelatedTo.Id}"));
		// Each event lists contact 12 and user 2 as attendees, and its owner is added as a user
		// participant; in event 92 the owner is user 2 as well, and that user appears once.
		Assert.Equal(["91 Contact 12", "91 User 1", "91 User 2", "92 Contact 12", "92 User 2"], await Rows<CalendarEntryParticipatingEntityPacket>(x => $"{x.CalendarEntry.Id} {(x.Participant.Type == MigrationDbContextTables.UserPacket ? "User" : "Contact")} {x.Participant.Id}"));
		// Activity 60 has type 2 with tracked seconds and is stored as time; activity 61, type 5,
		// becomes an expense row in the next check.
		Assert.Equal(["Activity,60 5"], await Rows<TimeActivityPacket>(x => $"{x.Id} {x.Parent.Id}"));
		// Invoice 40 has both fees and cost, so it yields one expense row and one fee row, while
		// invoice 41 has fees only.
		Assert.Equal(["40,Cost 5", "Activity,61 5"], await Rows<ExpenseActivityPacket>(x => $"{x.Id} {x.Parent.Id}"));
		Assert.Equal(["40,Fee 5", "41,Fee 6"], await Rows<FeeActivityPacket>(x => $"{x.Id} {x.Parent.Id}"));
		Assert.Equal(["40", "41"], await Rows<ArInvoicePacket>(x => x.Id));
		// Each invoice is linked to the matter named in it.
		Assert.Equal(["40 5", "41 6"], await Rows<ArInvoiceRelatedEntityPacket>(x => $"{x.Id} {x.RelatedTo.Id}"));
		// Trust balances by contact, and the ledger lines of account 80, whose client is contact 10.
		Assert.Equal(["10 120.5 10", "11 80.0 11", "900 700.0 10 80", "901 -20.0 10 80"], await Rows<GlActivityPacket>(x => $"{x.Id} {x.Amount} {x.Parent.Id} {x.GlBankAccount.Id}".TrimEnd()));
		// Account 80's ledger lines, checked above, reach contact 10 through client 100, which the
		// clients page maps to contact 10; credit 700 is stored as 700 and debit 20 as -20.
		Assert.Equal(["80 Client trust", "81 Escrow"], await Rows<GlBankAccountPacket>(x => $"{x.Id} {x.Subject}"));
		// No answer carries communications, so the table stays empty.
		Assert.Empty(await Rows<CommunicationPacket>(x => x.Id));
		var Folder = Assert.Single(await Context.DbSet<DocumentFolderPacket>().ToListAsync());
		// The folder's id is its DocumentId, 20, not its list Id, 1, and its path is relative to
		// matter 5.
		Assert.Equal(("20", "/Drafts/", "5"), (Folder.Id, Folder.Final.Folder.RelativePath, Folder.Final.Parent.Id));
		// File ids also come from DocumentId, and each name is split at its dot into a name and an
		// extension.
		Assert.Equal(["21 Lease pdf /Drafts/ 5", "22 Notes txt /Drafts/ 5"], await Rows<DocumentFilePacket>(x => $"{x.Id} {x.File.Name} {x.File.Extension} {x.Folder.RelativePath} {x.Parent.Id}"));
		// Each file's one version is its downloaded content.
		Assert.Equal(["21 lease", "22 notes"], await Rows<DocumentFileVersionPacket>(x => $"{x.DocumentFile.Id} {File.ReadAllText(x.Content.FromPath)}"));
	}
}
