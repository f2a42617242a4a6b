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
/// contact relationships and client notes. This test gives no matter notes, tasks, time and expense
/// activities, invoices, payments, allocations or documents: those lists answer empty.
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
		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Uri = Request.RequestUri!;
			var FirstPage = !System.Text.RegularExpressions.Regex.IsMatch(Uri.UnescapeDataString(Uri.Query), @"\$skip=[1-9]");
			var Data = !FirstPage ? "[]" : Uri.AbsolutePath switch
			{
				var x when x.EndsWith("lists/users") => """[{"id":3,"userType":"staff","status":"Active","fname":"Ann","lname":"Lee","email":"ann@firm.test"},{"id":4,"userType":"staff","status":"Active","fname":"Cal","lname":"Fox","email":"cal@firm.test"}]""",
				var x when x.EndsWith("lists/clients") => """[{"id":11,"clientName":"Bob Roe","customId":"C-11","status":"Active","creationDate":"2024-01-02T00:00:00Z"},{"id":12,"clientName":"Dee Kay","customId":"C-12","status":"Active","creationDate":"2024-01-04T00:00:00Z"}]""",
				// Matter 23 names no matter type: it makes no practice area.
				var x when x.EndsWith("lists/matters") => """[{"id":21,"projectName":"Lease","clientId":11,"projectType":"Property","status":"Closed","assignedTo":3,"createdDate":"2024-01-03T00:00:00Z","closedDate":"2024-05-06T00:00:00Z"},{"id":22,"projectName":"Divorce","clientId":12,"projectType":"Family","status":"Active","assignedTo":4,"createdDate":"2024-02-03T00:00:00Z"},{"id":23,"projectName":"Will","clientId":12,"projectType":"","status":"Active","assignedTo":4,"createdDate":"2024-03-03T00:00:00Z"}]""",
				var x when x.EndsWith("lists/contact-relationships") => """[{"id":1,"contactId":31,"clientId":11,"projectId":21},{"id":2,"contactId":32,"clientId":11,"projectId":0},{"id":3,"contactId":33,"clientId":12,"projectId":22},{"id":4,"contactId":34,"clientId":12,"projectId":0}]""",
				var x when x.EndsWith("client/11/notes") => """[{"id":41,"employeeId":3,"date":"2024-01-05T00:00:00Z","text":"Called"},{"id":42,"employeeId":4,"date":"2024-01-06T00:00:00Z","text":"Wrote"}]""",
				_ => "[]",
			};
			// A client's notes come as a bare list, the other lists inside a data envelope.
			var Body = Uri.AbsolutePath.EndsWith("/notes") ? Data : $$"""{"data":{{Data}}}""";
			return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Body, Encoding.UTF8, "application/json") };
		}
	}

	[Fact]
	public async Task Extract_UsersClientsMattersAndRelationships()
	{
		var Client = ApiClient.FromAccessToken(new Host().SendUsingHttpClient(), new Shard { Name = "local", HostName = "b4t.test/" }, "t1");
		await EngineRun.RunAsync(EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [Client!] },
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
		}), Store, new RunLog());

		using var Context = Store.Connect();
		Assert.Equal([("3", "Ann Lee"), ("4", "Cal Fox")], (await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Original.FullName)).Order());
		var Contacts = (await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => x.Original).OrderBy(x => x.ReferenceCode).ToList();
		Assert.Equal([("Bob", "Roe", "C-11"), ("Dee", "Kay", "C-12")], Contacts.Select(x => (x.FirstName, x.LastName, x.ReferenceCode)));
		// A matter names its client by the client's contact id, and a closed matter is inactive.
		var Matters = (await Context.DbSet<MatterPacket>().ToListAsync()).Select(x => x.Original).OrderBy(x => x.Id).ToList();
		Assert.Equal([("21", "Lease", Contacts[0].Id, "Property", PacketStatus.Inactive), ("22", "Divorce", Contacts[1].Id, "Family", PacketStatus.Active), ("23", "Will", Contacts[1].Id, "", PacketStatus.Active)],
			Matters.Select(x => (x.Id, x.Subject, x.ClientContact.Id, x.PracticeArea.Id, x.Status)));
		Assert.Equal(["Family", "Property"], (await Context.DbSet<PracticeAreaPacket>().ToListAsync()).Select(x => x.Original.Subject).Order());

		Assert.Equal([(Contacts[0].Id, "Called", "3"), (Contacts[0].Id, "Wrote", "4")], (await Context.DbSet<NotePacket>().ToListAsync()).Select(x => (x.Original.Parent.Id, x.Original.Description.Text, x.Original.Created.By.Id)).Order());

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
