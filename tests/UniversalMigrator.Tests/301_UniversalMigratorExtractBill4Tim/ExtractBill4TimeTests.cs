using System.Net;
using System.Net.Http;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Bill4Time;
using UniversalMigrator.Connectivity.Bill4Time;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using Module = UniversalMigrator.Extract.Bill4Time;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Extract.Bill4Time;

/// <summary>
/// The Bill4Time extractor against a local stand-in for the service's host (the client builds its
/// addresses on https, so the stand-in answers in its place on the client's own sender): the
/// signed-in user, one client and its closed matter, whose practice area is its matter type.
/// </summary>
public sealed class ExtractBill4TimeTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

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
				var x when x.EndsWith("lists/users") => """[{"id":3,"userType":"staff","status":"Active","fname":"Ann","lname":"Lee","email":"ann@firm.test"}]""",
				var x when x.EndsWith("lists/clients") => """[{"id":11,"clientName":"Bob Roe","customId":"C-11","status":"Active","creationDate":"2024-01-02T00:00:00Z"}]""",
				var x when x.EndsWith("lists/matters") => """[{"id":21,"projectName":"Lease","clientId":11,"projectType":"Property","status":"Closed","assignedTo":3,"createdDate":"2024-01-03T00:00:00Z","closedDate":"2024-05-06T00:00:00Z"}]""",
				var x when x.EndsWith("lists/contact-relationships") => """[{"id":1,"contactId":31,"clientId":11,"projectId":21},{"id":2,"contactId":32,"clientId":11,"projectId":0}]""",
				_ => "[]",
			};
			return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent($$"""{"data":{{Data}}}""", Encoding.UTF8, "application/json") };
		}
	}

	private async Task<RunLog> RunAsync(Module.MigrationEngineOptions Options, params IMigrationEngineAction[] Agents)
	{
		var Client = ApiClient.FromAccessToken(new Host().SendUsingHttpClient(), new Shard { Name = "local", HostName = "b4t.test/" }, "t1");
		using (var Setup = Store.Connect())
			await Setup.EnsureCreatedAsync();
		var Log = new RunLog();
		await EngineRun.RunAsync(Options with { Project_Database = Store.Connection, Authorization_ApiClients = new() { Enabled = true, Value = [Client!] } }, new Module.Localizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(Agents));
		Assert.Empty(Log.Entries.Where(x => x.Level >= global::Framework.LogLevel.Warning).Select(x => $"{x.Template} {x.Error}"));
		return Log;
	}

	[Fact]
	public async Task Extract_ClientsAndMatters()
	{
		await RunAsync(new Module.MigrationEngineOptions
			{
				Include_Contact = new() { Include = true },
				Include_Matter = new() { Include = true },
				Include_PracticeArea = new() { Include = true },
			},
			IMigrationEngineActions.InvokeAgent<Module.Agents.ClientAgent>(),
			IMigrationEngineActions.InvokeAgent<Module.Agents.MatterAgent>(),
			IMigrationEngineActions.InvokeAgent<Module.Agents.PracticeAreaAgent>());

		using var Context = Store.Connect();
		var Contact = (await Context.DbSet<ContactPacket>().SingleAsync()).Original;
		Assert.Equal(("Bob", "Roe", "C-11"), (Contact.FirstName, Contact.LastName, Contact.ReferenceCode));
		var Matter = (await Context.DbSet<MatterPacket>().SingleAsync()).Original;
		// The matter names its client by the client's contact id, and a closed matter is inactive.
		Assert.Equal(("Lease", Contact.Id, "Property", PacketStatus.Inactive), (Matter.Subject, Matter.ClientContact.Id, Matter.PracticeArea.Id, Matter.Status));
		Assert.Equal("Property", (await Context.DbSet<PracticeAreaPacket>().SingleAsync()).Original.Subject);
	}

	/// <summary>
	/// A contact linked on a matter takes part in the matter; one linked on no matter works for the
	/// client; both name the contact and the client by their contact ids.
	/// </summary>
	[Fact]
	public async Task Extract_ContactRelationships()
	{
		await RunAsync(new Module.MigrationEngineOptions
			{
				Include_MatterParticipatingContact = new() { Include = true },
				Include_ContactRelatedContact = new() { Include = true },
			},
			IMigrationEngineActions.InvokeAgent<Module.Agents.ContactRelationshipAgent>());

		using var Context = Store.Connect();
		var Participant = (await Context.DbSet<MatterParticipatingEntityPacket>().SingleAsync()).Original;
		var Related = (await Context.DbSet<ContactRelatedEntityPacket>().SingleAsync()).Original;
		Assert.Equal("21", Participant.Matter.Id);
		Assert.EndsWith("31", Participant.Participant.Id);
		Assert.Equal((ContactRelatedEntityPacketKind.Employer, ContactRelatedEntityPacketKind.Employee), (Related.Parent.Kind, Related.Child.Kind));
		// A client and a contact of the same number stay apart: each id carries its kind.
		Assert.Equal((Participant.Participant.Id[..^2], "11", "32"), (Related.Child.Id[..^2], Related.Parent.Id[^2..], Related.Child.Id[^2..]));
		Assert.NotEqual(Related.Parent.Id[..^2], Related.Child.Id[..^2]);
	}
}
