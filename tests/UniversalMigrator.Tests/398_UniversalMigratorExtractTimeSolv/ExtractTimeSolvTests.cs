using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.Json.Nodes;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity.TimeSolv;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Extract.TimeSolv;

namespace UniversalMigrator.Tests.Extract.TimeSolv;

/// <summary>
/// The time-and-billing extractor, as its engine joins its agents with every include on, against a
/// stand-in for the service's host (the client builds its addresses on https and its own sender, so
/// the stand-in answers in its place on that sender): users, client categories, contacts with their
/// associations, matters with their staff, trust accounts and transactions, calendar entries, tasks
/// with their assignees, abbreviations, task and expense codes, time and expense entries and
/// invoices. The clients stay unread: their record names two members "id" and "Id", which the
/// reader, blind to case, refuses (the error is expected), so no client contact or category link is
/// stored. The time entries' billed amount, rate and task code members carry names from a table not
/// in this repository, so the test leaves them unset.
/// </summary>
public sealed class ExtractTimeSolvTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	/// <summary>
	/// Each list's first page from the test's data (later pages are empty), the signed-in user by id,
	/// and the associations of a contact.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		private static readonly Dictionary<string, string> Lists = new()
		{
			["Users"] = """[{"Id":3,"UserStatus":"Active","FirstName":"Ann","LastName":"Lee","BillingInitials":"AL","Email":"ann@firm.test"},{"Id":4,"UserStatus":"Inactive","FirstName":"Cal","LastName":"Fox"}]""",
			["ClientCategory1s"] = """[{"Id":1,"Name":"Corporate"},{"Id":2,"Name":"Private"}]""",
			["ClientCategory2s"] = """[{"Id":1,"Name":"Gold"},{"Id":2,"Name":"Silver"}]""",
			// Client 6 names no category: it takes part in none.
			["Clients"] = """[{"Id":5,"id":"C-5","name":"Bob Roe","status":"Active","category_id":1,"subcategory_id":2},{"Id":6,"id":"C-6","name":"Acme Inc","status":"Inactive","category_id":0}]""",
			// Contact 8 has no first name, e-mail, phone or address.
			["Contacts"] = """[{"Id":7,"FirstName":"Ann","LastName":"Lee","Email":"ann@lee.test","CellPhone":"555-0101","AddressLine1":"1 Main St","City":"Austin","Notes":"Met at fair"},{"Id":8,"LastName":"Smith"}]""",
			// Matter 10 names no originating attorney.
			["Projects"] = """[{"Id":9,"projectID":"M-9","projectName":"Lease","clientId":5,"isActive":true,"responsibleTimeKeeperID":3,"originatingTimeKeeperID":4},{"Id":10,"projectID":"M-10","projectName":"Will","clientId":6,"isActive":false,"responsibleTimeKeeperID":4}]""",
			["ProjectAssignments"] = """[{"Id":21,"FirmUserId":3,"ProjectId":9},{"Id":22,"FirmUserId":4,"ProjectId":10}]""",
			["TrustBankAccounts"] = """[{"Id":31,"AccountName":"IOLTA","AccountDescription":"Main trust","IsActive":true},{"Id":32,"AccountName":"Old","IsActive":false}]""",
			["TrustTransactions"] = """[{"Id":41,"Amount":100.5,"Date":"2024-02-01T00:00:00","Notes":"Retainer","ProjectId":9,"Reference":"R1"},{"Id":42,"Amount":-20,"Date":"2024-02-02T00:00:00","ProjectId":10,"Reference":"R2"}]""",
			["CalendarEntrys"] = """[{"Id":51,"ProjectId":9,"Title":"Hearing","StartDateTime":"2024-03-01T09:00:00","EndDateTime":"2024-03-01T10:00:00","Users":[{"UserId":3},{"UserId":4}]},{"Id":52,"ProjectId":10,"Title":"Signing","StartDateTime":"2024-03-02T00:00:00","EndDateTime":"2024-03-02T00:00:00","IsAllDayEvent":true}]""",
			["TaskEntrys"] = """[{"id":61,"name":"File brief","projectId":9,"dueDate":"2024-03-05T00:00:00","isCompleted":false},{"id":62,"name":"Sign will","projectId":10,"dueDate":"2024-03-06T00:00:00","isCompleted":true}]""",
			["TaskEntryAssignments"] = """[{"id":71,"planTaskId":61,"firmUserId":3},{"id":72,"planTaskId":62,"firmUserId":4}]""",
			// Abbreviation 82 belongs to the firm, not to a user.
			["Abbreviations"] = """[{"Id":81,"FirmUserId":3,"Code":"tc","Description":"telephone call","IsActive":true},{"Id":82,"Code":"lt","Description":"letter","IsActive":false}]""",
			["TaskCode1s"] = """[{"id":91,"code":"L100","description":"Assessment","narrative":"Assess the case","isActive":true},{"id":92,"code":"L200","description":"Pleadings","isActive":false}]""",
			["ExpenseCodes"] = """[{"Id":101,"Code":"E1","Description":"Copies","DefaultPricePerUnit":0.1,"DefaultQuantity":1,"IsHardCost":true,"IsActive":true},{"Id":102,"Code":"E2","Description":"Travel","IsActive":true}]""",
			["TimeActivitys"] = """[{"Id":111,"Notes":"Drafting","ProjectId":9,"TotalAmount":300,"FirmUserId":3,"InvoiceId":131,"Date":"2024-01-10T00:00:00","Duration":1.5},{"Id":112,"Notes":"Call","ProjectId":10,"TotalAmount":50,"FirmUserId":4,"InvoiceId":0,"Date":"2024-01-11T00:00:00","Duration":0.25}]""",
			["ExpenseActivitys"] = """[{"Id":121,"Notes":"Copies","ProjectId":9,"TotalAmount":5,"FirmUserId":3,"InvoiceId":131,"ExpenseCodeId":101,"PricePerUnit":0.1,"Quantity":50},{"Id":122,"Notes":"Taxi","ProjectId":10,"TotalAmount":30,"FirmUserId":4,"InvoiceId":0,"ExpenseCodeId":102,"PricePerUnit":30,"Quantity":1}]""",
			["Invoices"] = """[{"Id":131,"InvoiceNumber":1001,"Reference":"January","BalanceDue":100,"InvoiceAmount":305,"ClientId":5,"Projects":[{"ProjectId":9}]},{"Id":132,"InvoiceNumber":1002,"BalanceDue":0,"InvoiceAmount":50,"ClientId":6,"Projects":[{"ProjectId":10}]}]""",
		};

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Uri = Request.RequestUri!;
			var Name = Uri.AbsolutePath["/api/Reporting/".Length..];
			var Page = Request.Content is null ? null : (int?)JsonNode.Parse(await Request.Content.ReadAsStringAsync(Token))?["PageNumber"];
			var Text = (Name, Uri.Query) switch
			{
				("User", "?UserId=3") => """{"User":{"Id":3,"FirstName":"Ann"}}""",
				("Associations", "?ContactId=7") => """{"ContactAssociation":[{"Id":11,"ContactId":7,"ContactType":"Spouse","ClientId":5},{"Id":12,"ContactId":7,"ContactType":"Witness","ClientId":5,"ProjectId":9}]}""",
				// A reply's status: a success that lists no errors.
				("Users", _) when Page == 1 => $$"""{"Status":{"ResponseCode":200,"Message":"OK","Errors":[]},"PagedUsers":{{Lists["Users"]}}}""",
				// The contacts' page node lacks the plural ending of the others.
				_ when Lists.TryGetValue(Name, out var Items) => $$"""{"Paged{{(Name == "Contacts" ? "Contact" : Name)}}":{{(Page == 1 ? Items : "[]")}}}""",
				_ => "{}",
			};
			return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Text, Encoding.UTF8, "application/json") };
		}
	}

	[Fact]
	public async Task Extract_EveryKind_FromTheService()
	{
		var Client = new ApiClient(new Shard { Name = "Test", HostName = "timesolv.test/" }, "token-1");
		typeof(ApiClient).GetField("<DefaultSender>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic)!
			.SetValue(Client, HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(new Service())));
		await EngineRun.RunAsync(EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [Client] },
		}), Store, new RunLog(), x => x is InvalidOperationException && x.Message.Contains(nameof(ClientJson)));

		using var Context = Store.Connect();
		async Task<List<string>> Rows<T>(Func<Frame<T>, string> Of) where T : Packet, new() => [.. (await Context.DbSet<T>().ToListAsync()).Select(Of).Order(StringComparer.Ordinal)];

		var (Active, Inactive, Archived) = (PacketStatus.Active, PacketStatus.Inactive, PacketStatus.Archived);
		Assert.Equal([$"3 {Active} Ann Lee AL", $"4 {Inactive} Cal Fox "], await Rows<UserPacket>(x => $"{x.Id} {x.Original.Status} {x.Original.FirstName} {x.Original.LastName} {x.Original.ReferenceCode}"));
		Assert.Equal(["kw,1 Corporate", "kw,2 Private", "kx,1 Gold", "kx,2 Silver"], await Rows<ContactCategoryPacket>(x => $"{x.Id} {x.Original.Subject}"));

		// Contacts with their e-mail, phone, address and note; blank ones make none.
		Assert.Equal(["ku,7 Ann Lee Ann Lee", "ku,8 Smith  Smith"], await Rows<ContactPacket>(x => $"{x.Id} {x.Original.FullName} {x.Original.FirstName} {x.Original.LastName}"));
		Assert.Equal(["ku,7 ann@lee.test"], await Rows<EmailAddressPacket>(x => $"{x.Original.Parent.Id} {x.Original.Value}"));
		Assert.Equal([$"ku,7 555-0101 {AddressPacketLocation.Mobile}"], await Rows<PhoneAddressPacket>(x => $"{x.Original.Parent.Id} {x.Original.PhoneNumber} {x.Original.Location}"));
		Assert.Equal(["ku,7 1 Main St Austin"], await Rows<PostalAddressPacket>(x => $"{x.Original.Parent.Id} {x.Original.Street1} {x.Original.City}"));
		Assert.Equal(["ku,7 Met at fair"], await Rows<NotePacket>(x => $"{x.Original.Parent.Id} {x.Original.Description.Text}"));
		// A link without a matter relates the contact to its client; a link with one takes its
		// parent from the link's own id and makes the contact a participant of that matter.
		Assert.Equal(["11 kt,5 ku,7 Spouse", "12 kt,12 ku,7 Witness"], await Rows<ContactRelatedEntityPacket>(x => $"{x.Id} {x.Original.Parent.Id} {x.Original.Child.Id} {x.Original.Child.Kind}"));

		// Matters come under their ids only: the project record's members are read-only fields that
		// the reader leaves unset, so no attorney of a matter is linked either.
		Assert.Equal(["10 kt,0", "9 kt,0"], await Rows<MatterPacket>(x => $"{x.Id} {x.Original.ClientContact.Id}"));
		Assert.Equal(["12 9 ku,7 Witness", "21,MatterParticipatingUser 9 3 ", "22,MatterParticipatingUser 10 4 "],
			await Rows<MatterParticipatingEntityPacket>(x => $"{x.Id} {x.Original.Matter.Id} {x.Original.Participant.Id} {x.Original.Participant.Role}"));

		// Trust accounts and transactions (a deposit is a negative amount) under their matters.
		Assert.Equal([$"31 IOLTA Main trust {Active}", $"32 Old  {Archived}"], await Rows<GlBankAccountPacket>(x => $"{x.Id} {x.Original.Subject} {x.Original.Description} {x.Original.Status}"));
		Assert.Equal(["41 R1 -100.5 9", "42 R2 20.0 10"], await Rows<GlActivityPacket>(x => $"{x.Id} {x.Original.ReferenceCode} {x.Original.Amount} {x.Original.Parent.Id}"));

		// Calendar entries with their users and matters; tasks with their matters and assignees.
		Assert.Equal([$"51 Hearing {CalendarEntryPacketKind.IsAllDay(false)}", $"52 Signing {CalendarEntryPacketKind.IsAllDay(true)}"], await Rows<CalendarEntryPacket>(x => $"{x.Id} {x.Original.Subject} {x.Original.Kind}"));
		Assert.Equal(["51 3", "51 4"], await Rows<CalendarEntryParticipatingEntityPacket>(x => $"{x.Original.CalendarEntry.Id} {x.Original.Participant.Id}"));
		Assert.Equal(["51 9", "52 10"], await Rows<CalendarEntryRelatedEntityPacket>(x => $"{x.Original.CalendarEntry.Id} {x.Original.RelatedTo.Id}"));
		Assert.Equal([$"61 File brief {TaskEntryPacketStage.Incomplete}", $"62 Sign will {TaskEntryPacketStage.Completed}"], await Rows<TaskEntryPacket>(x => $"{x.Id} {x.Original.Subject} {x.Original.Stage}"));
		Assert.Equal(["61 9", "62 10"], await Rows<TaskEntryRelatedEntityPacket>(x => $"{x.Original.TaskEntry.Id} {x.Original.RelatedTo.Id}"));
		Assert.Equal(["61 3", "62 4"], await Rows<TaskEntryAssignedToEntityPacket>(x => $"{x.Original.TaskEntry.Id} {x.Original.AssignedTo.Id}"));

		// Abbreviations (the firm's own is assigned to no user), task and expense codes.
		Assert.Equal([$"81 tc telephone call {Active}", $"82 lt letter {Archived}"], await Rows<TextSnippetPacket>(x => $"{x.Id} {x.Original.ReferenceCode} {x.Original.Description} {x.Original.Status}"));
		Assert.Equal(["81 3"], await Rows<TextSnippetAssignedToEntityPacket>(x => $"{x.Original.TextSnippet.Id} {x.Original.AssignedTo.Id}"));
		Assert.Equal([$"91 L100 Assessment {Active}", $"92 L200 Pleadings {Inactive}"], await Rows<TimeActivityTemplatePacket>(x => $"{x.Id} {x.Original.ReferenceCode} {x.Original.Subject} {x.Original.Status}"));
		Assert.Equal([$"101 E1 Copies {ExpenseActivityPacketKind.HardCost} 0.1", "102 E2 Travel  0.0"], await Rows<ExpenseActivityTemplatePacket>(x => $"{x.Id} {x.Original.ReferenceCode} {x.Original.Subject} {x.Original.Kind} {x.Original.Unit.Rate}"));

		// Time and expense entries under their matters, users and invoices (an invoiced time entry
		// takes its billed amount, an unbilled one its total); invoices with their matters and clients.
		Assert.Equal(["111 01:30:00 0.0 9 131 3", "112 00:15:00 50.0 10  4"], await Rows<TimeActivityPacket>(x => $"{x.Id} {x.Original.Duration} {x.Original.Total.Override} {x.Original.Parent.Id} {x.Original.ArInvoice.Id} {x.Original.User.Id}"));
		Assert.Equal(["121 5.0 9 131 3 101", "122 30.0 10  4 102"], await Rows<ExpenseActivityPacket>(x => $"{x.Id} {x.Original.Total.Override} {x.Original.Parent.Id} {x.Original.ArInvoice.Id} {x.Original.User.Id} {x.Original.ExpenseActivityTemplate.Id}"));
		Assert.Equal(["131 1001 January 305.0 100.0", "132 1002  50.0 0.0"], await Rows<ArInvoicePacket>(x => $"{x.Id} {x.Original.ReferenceCode} {x.Original.Description} {x.Original.Total.Override} {x.Original.Outstanding.Override}"));
		Assert.Equal([$"131 {MigrationDbContextTables.ContactPacket} kt,5", $"131 {MigrationDbContextTables.MatterPacket} 9", $"132 {MigrationDbContextTables.ContactPacket} kt,6", $"132 {MigrationDbContextTables.MatterPacket} 10"],
			await Rows<ArInvoiceRelatedEntityPacket>(x => $"{x.Original.ArInvoice.Id} {x.Original.RelatedTo.Type} {x.Original.RelatedTo.Id}"));
	}
}
