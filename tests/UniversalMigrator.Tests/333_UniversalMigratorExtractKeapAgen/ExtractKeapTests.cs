using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Connectivity.Keap;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Keap;

namespace UniversalMigrator.Tests.Extract.Keap;

/// <summary>
/// The Keap extractor against an in-memory service: the given client is read for its user, then the
/// users, contacts with their notes and the opportunities (matters) are extracted through the
/// engine's phases into the store.
/// </summary>
public sealed class ExtractKeapTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	/// <summary>
	/// The resource paths and query names are hidden text that is not in this repository, so every
	/// list but the contacts' asks the API host with only the page's skip and take ("0", "1000")
	/// after it; one answer holds all those lists. Later pages are empty.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Body = Request.RequestUri!.GetLeftPart(UriPartial.Path) switch
			{
				"https://keap.test/" => """{"sub":"s1","email":"ann@keap.test"}""",
				"https://keap.test01000/" => """
					{"users":[
					  {"id":1,"given_name":"Ann","family_name":"Lee","email_address":"ann@keap.test","status":"Active"},
					  {"id":2,"given_name":"Bob","family_name":"Ray","email_address":"bob@keap.test","status":"Inactive"}],
					 "notes":[{"id":30,"contact_id":10,"user_id":1,"title":"Call","body":"Called back"}],
					 "opportunities":[{"id":40,"opportunity_title":"Lee v. Ray","contact":{"id":10},"stage":{"id":5},"user":{"id":1},"next_action_notes":"File the answer"}]}
					""",
				"https://keap.test/v1/contacts01000" => """
					{"contacts":[{"id":10,"given_name":"Cy","family_name":"Dow","company":{"id":20},
					  "email_addresses":[{"email":"cy@dow.test","field":"EMAIL1"}]}]}
					""",
				_ => "{}",
			};
			return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Body, Encoding.UTF8, "application/json") };
		}
	}

	/// <summary>
	/// The client builds its own sender; it is swapped for one over the in-memory service.
	/// </summary>
	private static ApiClient Connect()
	{
		var Client = new ApiClient(new Shard { ApiHostName = "keap.test" }, "token-1");
		typeof(ApiClient).GetField("<Sender>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic)!.SetValue(Client, new HttpClient(new Service()).SendUsingHttpClient());
		return Client;
	}

	[Fact]
	public async Task Extract_UsersContactsNotesAndOpportunities()
	{
		Module.MigrationEngineOptions Options = new()
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [Connect()] },
			Include_User = new() { Include = true },
			Include_Contact = new() { Include = true },
			Include_ContactEmailAddress = new() { Include = true },
			Include_ContactRelatedContact = new() { Include = true },
			Include_ContactNote = new() { Include = true },
			Include_Matter = new() { Include = true },
			Include_TaskEntry = new() { Include = true },
			Include_TaskEntryRelatedMatter = new() { Include = true },
		};

		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(), _ => { },
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<Module.Agents.ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<Module.Agents.ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.UserAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.ContactAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.ContactNoteAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterAgent>()));

		using var Context = Store.Connect();
		// An inactive account is kept, marked deleted.
		Assert.Equal([("1", "Ann", PacketStatus.Active), ("2", "Bob", PacketStatus.Deleted)], (await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.FirstName, x.Final.Status)));

		// Contacts and companies share one id space, told apart by their prefixes.
		var Contact = Assert.Single(await Context.DbSet<ContactPacket>().ToListAsync());
		var ContactId = Frame.PrefixId("C", 10);
		Assert.Equal((ContactId, "Cy Dow", ContactPacketKind.Person), (Contact.Id, Contact.Final.FullName, Contact.Final.Kind));
		Assert.Equal([("cy@dow.test", ContactId)], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Value, x.Final.Parent.Id)));
		var Employer = Assert.Single(await Context.DbSet<ContactRelatedEntityPacket>().ToListAsync());
		Assert.Equal((Frame.PrefixId("Comp", 20), ContactId), (Employer.Final.Parent.Id, Employer.Final.Child.Id));
		var Note = Assert.Single(await Context.DbSet<NotePacket>().ToListAsync());
		Assert.Equal(("Call", ContactId), (Note.Final.Subject, Note.Final.Parent.Id));

		// The opportunity is the matter of its contact; its next action becomes an open task on it.
		var Matter = Assert.Single(await Context.DbSet<MatterPacket>().ToListAsync());
		Assert.Equal(("40", "Lee v. Ray", ContactId, "5"), (Matter.Id, Matter.Final.Subject, Matter.Final.ClientContact.Id, Matter.Final.MatterStage.Id));
		var Task = Assert.Single(await Context.DbSet<TaskEntryPacket>().ToListAsync());
		Assert.Equal(TaskEntryPacketStage.Incomplete, Task.Final.Stage);
		Assert.Equal([(Task.Id, "40")], (await Context.DbSet<TaskEntryRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.TaskEntry.Id, x.Final.RelatedTo.Id)));
	}
}
