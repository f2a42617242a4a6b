using System.Net;
using System.Net.Http;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity.Bill4Time;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using Module = UniversalMigrator.Extract.Bill4Time;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Extract.Bill4Time;

/// <summary>
/// The Bill4Time extractor, as its engine joins its agents with every include on, against a local
/// stand-in for the service's host (the client builds its addresses on https, so the stand-in answers
/// in its place on the client's own sender): users, clients, matters with their practice areas and
/// contact relationships and client notes, matter notes, tasks, time and expense activities,
/// invoices, payments and their allocations. Documents answer empty: the document walk starts from
/// the host's name as its root folder, which no listed record names as its parent.
/// </summary>
public sealed class ExtractBill4TimeTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Cache = Directory.CreateTempSubdirectory("b4t-cache-").FullName;

	public void Dispose()
	{
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// Answers the first page of each list from the test's data; later pages and other lists are empty.
	/// </summary>
	private sealed class Host : HttpMessageHandler
	{
		public readonly System.Collections.Concurrent.ConcurrentQueue<Uri> Requests = new();

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Uri = Request.RequestUri!;
			Requests.Enqueue(Uri);
			var FirstPage = !System.Text.RegularExpressions.Regex.IsMatch(Uri.UnescapeDataString(Uri.Query), @"\$skip=[1-9]");
			var Data = !FirstPage ? "[]" : Uri.AbsolutePath switch
			{
				var x when x.EndsWith("lists/users") => """[{"id":3,"userType":"staff","status":"Active","fname":"Ann","lname":"Lee","email":"ann@firm.test"},{"id":4,"userType":"staff","status":"Active","fname":"Cal","lname":"Fox","email":"cal@firm.test"}]""",
				var x when x.EndsWith("lists/clients") => """[{"id":11,"clientName":"Bob Roe","customId":"C-11","status":"Active","creationDate":"2024-01-02T00:00:00Z","address1":"1 Main St","city":"Austin","state":"TX","postalCode":"78701","phone":"555-0101","email":"bob@roe.test"},{"id":12,"clientName":"Dee Kay","customId":"C-12","status":"Active","creationDate":"2024-01-04T00:00:00Z","address1":"9 Elm Rd","city":"Waco","state":"TX","postalCode":"76701","phone":"555-0102","email":"dee@kay.test"}]""",
				// Matter 23 names no matter type: it makes no practice area.
				var x when x.EndsWith("lists/matters") => """[{"id":21,"projectName":"Lease","clientId":11,"projectType":"Property","status":"Closed","assignedTo":3,"createdDate":"2024-01-03T00:00:00Z","closedDate":"2024-05-06T00:00:00Z"},{"id":22,"projectName":"Divorce","clientId":12,"projectType":"Family","status":"Active","assignedTo":4,"createdDate":"2024-02-03T00:00:00Z"},{"id":23,"projectName":"Will","clientId":12,"projectType":"","status":"Active","assignedTo":4,"createdDate":"2024-03-03T00:00:00Z"}]""",
				var x when x.EndsWith("lists/contact-relationships") => """[{"id":1,"contactId":31,"clientId":11,"projectId":21},{"id":2,"contactId":32,"clientId":11,"projectId":0},{"id":3,"contactId":33,"clientId":12,"projectId":22},{"id":4,"contactId":34,"clientId":12,"projectId":0}]""",
				var x when x.EndsWith("client/11/notes") => """[{"id":41,"employeeId":3,"date":"2024-01-05T00:00:00Z","text":"Called"},{"id":42,"employeeId":4,"date":"2024-01-06T00:00:00Z","text":"Wrote"}]""",
				var x when x.EndsWith("+list/log_notes_presenter") => """[{"logId":"n1","projectId":21,"employeeId":3,"logText":"Filed the lease","logDate":"2024-02-01T00:00:00Z"},{"logId":"n2","projectId":22,"employeeId":4,"logText":"Met the spouse","logDate":"2024-02-02T00:00:00Z"}]""",
				var x when x.EndsWith("task-presenter") => """[{"id":51,"title":"File brief","projectId":21,"clientId":11,"assignee":3,"isComplete":true,"completionDate":"2024-03-01T00:00:00Z","dueDate":"2024-02-28T00:00:00Z"},{"id":52,"title":"Call court","projectId":22,"clientId":12,"assignee":4,"isDeleted":true}]""",
				// Time entry 62 is on no invoice.
				var x when x.EndsWith("lists/time-activities") => """[{"id":61,"projectId":21,"clientId":11,"userId":3,"invoiceId":71,"isBillable":true,"billableTime":1.5,"hourlyRate":200,"billableAmount":300,"entryDate":"2024-03-05T00:00:00Z","descriptionPublic":"Drafting","activityType":"Draft","rateType":"","customFields":"","createdDate":"2024-03-05T00:00:00Z"},{"id":62,"projectId":22,"clientId":12,"userId":4,"isBillable":false,"billableTime":0.25,"hourlyRate":100,"billableAmount":25,"entryDate":"2024-03-06T00:00:00Z","descriptionPublic":"Call","activityType":"Call","rateType":"","customFields":"","createdDate":"2024-03-06T00:00:00Z"}]""",
				var x when x.EndsWith("lists/expense-activities") => """[{"id":81,"projectId":21,"clientId":11,"userId":3,"invoiceId":71,"isBillable":true,"sellPrice":50,"unitPrice":50,"quantity":1,"expenseDate":"2024-03-07T00:00:00","descriptionPublic":"Filing fee","expenseType":"Fees","createdDate":"2024-03-07T00:00:00Z"},{"id":82,"projectId":22,"clientId":12,"userId":4,"invoiceId":72,"isBillable":true,"sellPrice":30,"unitPrice":10,"quantity":3,"expenseDate":"2024-03-08T00:00:00","descriptionPublic":"Copies","expenseType":"Copies","createdDate":"2024-03-08T00:00:00Z"}]""",
				var x when x.EndsWith("lists/invoices") => """[{"id":71,"customId":"INV-71","clientId":11,"projectId":21,"description":"March","invoice_amount":350,"invoiceDate":"2024-04-01T00:00:00Z","createdDate":"2024-04-01T00:00:00Z"},{"id":72,"customId":"INV-72","clientId":12,"projectId":22,"description":"Copies","invoice_amount":30,"invoiceDate":"2024-04-02T00:00:00Z","createdDate":"2024-04-02T00:00:00Z"}]""",
				var x when x.EndsWith("lists/invoice-payments") => """[{"id":91,"clientId":11,"projectId":21,"paymentAmount":200,"checkNumber":"1001","publicNote":"Part","paymentDate":"2024-04-10T00:00:00Z","createdBy":3,"createdDate":"2024-04-10T00:00:00Z"},{"id":92,"clientId":12,"projectId":22,"paymentAmount":30,"checkNumber":"1002","publicNote":"Full","paymentDate":"2024-04-11T00:00:00Z","createdBy":4,"createdDate":"2024-04-11T00:00:00Z"}]""",
				var x when x.EndsWith("lists/invoice-payment-allocations") => """[{"id":95,"paymentId":91,"invoiceId":71,"amountApplied":200,"dateCreated":"2024-04-10T00:00:00Z"},{"id":96,"paymentId":92,"invoiceId":72,"amountApplied":30,"dateCreated":"2024-04-11T00:00:00Z"}]""",
				_ => "[]",
			};
			// A client's notes come as a bare list, the other lists inside a data envelope.
			var Body = Uri.AbsolutePath.EndsWith("/notes") ? Data : $$"""{"data":{{Data}}}""";
			return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Body, Encoding.UTF8, "application/json") };
		}
	}

	[Fact]
	public async Task Extract_UsersClientsMattersActivitiesAndInvoices()
	{
		var Host = new Host();
		var Client = ApiClient.FromAccessToken(Host.SendUsingHttpClient(), new Shard { Name = "local", HostName = "b4t.test" }, "t1");
		await EngineRun.RunAsync(EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [Client!] },
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
		}), Store, new RunLog());

		// Lists are asked for under the host's api/v2 path, the token in the query.
		Assert.Contains(Host.Requests, x => x.GetLeftPart(UriPartial.Path) == "https://b4t.test/api/v2/lists/users" && x.Query.StartsWith("?access_token=t1&"));
		using var Context = Store.Connect();
		Assert.Equal([("3", "Ann Lee"), ("4", "Cal Fox")], (await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Original.FullName)).Order());
		var Contacts = (await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => x.Original).OrderBy(x => x.ReferenceCode).ToList();
		Assert.Equal([("Bob", "Roe", "C-11"), ("Dee", "Kay", "C-12")], Contacts.Select(x => (x.FirstName, x.LastName, x.ReferenceCode)));
		// Each client's address, phone and e-mail stand on its contact.
		Assert.Equal([(Contacts[0].Id, "1 Main St", "Austin"), (Contacts[1].Id, "9 Elm Rd", "Waco")],
			(await Context.DbSet<PostalAddressPacket>().ToListAsync()).Select(x => (x.Original.Parent.Id, x.Original.Street1, x.Original.City)).Order());
		Assert.Equal([(Contacts[0].Id, "555-0101"), (Contacts[1].Id, "555-0102")], (await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => (x.Original.Parent.Id, x.Original.PhoneNumber)).Order());
		Assert.Equal([(Contacts[0].Id, "bob@roe.test"), (Contacts[1].Id, "dee@kay.test")], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Original.Parent.Id, x.Original.Value)).Order());
		// A matter names its client by the client's contact id, and a closed matter is inactive.
		var Matters = (await Context.DbSet<MatterPacket>().ToListAsync()).Select(x => x.Original).OrderBy(x => x.Id).ToList();
		Assert.Equal([("21", "Lease", Contacts[0].Id, "Property", PacketStatus.Inactive), ("22", "Divorce", Contacts[1].Id, "Family", PacketStatus.Active), ("23", "Will", Contacts[1].Id, "", PacketStatus.Active)],
			Matters.Select(x => (x.Id, x.Subject, x.ClientContact.Id, x.PracticeArea.Id, x.Status)));
		Assert.Equal(["Family", "Property"], (await Context.DbSet<PracticeAreaPacket>().ToListAsync()).Select(x => x.Original.Subject).Order());

		// Client notes stand on the client's contact, matter notes on their matter.
		Assert.Equal([("21", "Filed the lease", "3"), ("22", "Met the spouse", "4"), (Contacts[0].Id, "Called", "3"), (Contacts[0].Id, "Wrote", "4")],
			(await Context.DbSet<NotePacket>().ToListAsync()).Select(x => (x.Original.Parent.Id, x.Original.Description.Text, x.Original.Created.By.Id)).Order());

		// A task links its client's contact and its matter, and is assigned to its user.
		Assert.Equal([("51", "File brief", PacketStatus.Present, TaskEntryPacketStage.Completed), ("52", "Call court", PacketStatus.Deleted, TaskEntryPacketStage.Active)],
			(await Context.DbSet<TaskEntryPacket>().ToListAsync()).Select(x => (x.Id, x.Original.Subject, x.Original.Status, x.Original.Stage)).Order());
		Assert.Equal([("51", "21"), ("51", Contacts[0].Id), ("52", "22"), ("52", Contacts[1].Id)],
			(await Context.DbSet<TaskEntryRelatedEntityPacket>().ToListAsync()).Select(x => (x.Original.TaskEntry.Id, x.Original.RelatedTo.Id)).Order());
		Assert.Equal([("51", "3"), ("52", "4")], (await Context.DbSet<TaskEntryAssignedToEntityPacket>().ToListAsync()).Select(x => (x.Id, x.Original.AssignedTo.Id)).Order());

		// Time and expenses stand on their matter and invoice; time entry 62 is on no invoice.
		Assert.Equal([("61", "21", TimeSpan.FromMinutes(90), "71", "3", 300m), ("62", "22", TimeSpan.FromMinutes(15), "", "4", 25m)],
			(await Context.DbSet<TimeActivityPacket>().ToListAsync()).Select(x => (x.Id, x.Original.Parent.Id, x.Original.Duration, x.Original.ArInvoice.Id ?? "", x.Original.User.Id, x.Original.Total.Override)).Order());
		Assert.Equal([("81", "21", "71", 50m), ("82", "22", "72", 30m)],
			(await Context.DbSet<ExpenseActivityPacket>().ToListAsync()).Select(x => (x.Id, x.Original.Parent.Id, x.Original.ArInvoice.Id, x.Original.Total.Override)).Order());

		// An invoice's outstanding amount is its total less the payments applied to it.
		Assert.Equal([("71", "INV-71", 350m, 150m), ("72", "INV-72", 30m, 0m)],
			(await Context.DbSet<ArInvoicePacket>().ToListAsync()).Select(x => (x.Id, x.Original.ReferenceCode, x.Original.Total.Override, x.Original.Outstanding.Override)).Order());
		Assert.Equal([("71", "21"), ("71", Contacts[0].Id), ("72", "22"), ("72", Contacts[1].Id)],
			(await Context.DbSet<ArInvoiceRelatedEntityPacket>().ToListAsync()).Select(x => (x.Original.ArInvoice.Id, x.Original.RelatedTo.Id)).Order());
		Assert.Equal([("91", "1001", 200m, "3"), ("92", "1002", 30m, "4")],
			(await Context.DbSet<ArPaymentPacket>().ToListAsync()).Select(x => (x.Id, x.Original.ReferenceCode, x.Original.Amount, x.Original.Created.By.Id)).Order());
		Assert.Equal([("95", "71", "91", 200m), ("96", "72", "92", 30m)],
			(await Context.DbSet<ArPaymentAllocationPacket>().ToListAsync()).Select(x => (x.Id, x.Original.ArInvoice.Id, x.Original.ArInvoicePayment.Id, x.Original.Amount)).Order());

		// Each matter's assigned user is its responsible attorney; a contact linked on a matter takes
		// part in it, one linked on no matter works for the client.
		var Participants = (await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).Select(x => x.Original).ToList();
		Assert.Equal([("21", "3"), ("22", "4"), ("23", "4")], Participants.Where(x => x.Participant.Type == MigrationDbContextTables.UserPacket).Select(x => (x.Matter.Id, x.Participant.Id)).Order());
		Assert.Equal([("21", "31"), ("22", "33")], Participants.Where(x => x.Participant.Type == MigrationDbContextTables.ContactPacket).Select(x => (x.Matter.Id, x.Participant.Id[^2..])).Order());
		var Related = (await Context.DbSet<ContactRelatedEntityPacket>().ToListAsync()).Select(x => x.Original).ToList();
		Assert.All(Related, x => Assert.Equal((ContactRelatedEntityPacketKind.Employer, ContactRelatedEntityPacketKind.Employee), (x.Parent.Kind, x.Child.Kind)));
		// A client and a contact of the same number stay apart: each id carries its kind.
		Assert.Equal([(Contacts[0].Id, "32"), (Contacts[1].Id, "34")], Related.Select(x => (x.Parent.Id, x.Child.Id[^2..])).Order());
		Assert.All(Related, x => Assert.NotEqual(Contacts[0].Id[..^2], x.Child.Id[..^2]));
	}
}
