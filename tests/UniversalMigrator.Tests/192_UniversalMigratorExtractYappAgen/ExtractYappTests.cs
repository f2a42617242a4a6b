using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.Yapp.Agents;
using UniversalMigrator.Connectivity.Yapp;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Extract.AmazonS3;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Yapp;

namespace UniversalMigrator.Tests.Extract.Yapp;

/// <summary>
/// The event-app extractor against an in-memory service: the application is read with its people,
/// sessions and session categories beside it, and extracted through the engine's phases into the
/// store.
/// </summary>
public sealed class ExtractYappTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	/// <summary>
	/// Answers the current application (its members named as the shared reader binds them).
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			Assert.Equal("/yapps/current", Request.RequestUri!.AbsolutePath);
			var Body = """
				{"data":{"Id":"APP1","Type":"applications","Attributes":{"Name":"Expo"}},
				 "included":[
				  {"Id":"P1","Type":"people","Attributes":{"first-name":"Cy","last-name":"Dow","Company":"Acme","Title":"CTO","Email":"cy@acme.test","Phone":"555-0100"}},
				  {"Id":"P2","Type":"people","Attributes":{"first-name":"Di","last-name":"Ray","Company":"ACME"}},
				  {"Id":"E1","Type":"events","Attributes":{"Title":"Keynote","Location":"Hall","date-and-time":"202405011000-202405011130"}},
				  {"Id":"C1","Type":"event-categories","Attributes":{"Name":"Talks","sort-order":2}}]}
				""";
			return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Body, Encoding.UTF8, "application/json") };
		}
	}

	/// <summary>
	/// A client sending through the in-memory service (the client has no public constructor: it
	/// probes the application with its own sender, so the test builds it as its factory does).
	/// </summary>
	private static ApiClient Connect() => (ApiClient)Activator.CreateInstance(typeof(ApiClient), BindingFlags.Instance | BindingFlags.NonPublic, null,
		[new Shard { Name = "Test", HostName = "yapp.test" }, new ApiClientApplication { Id = "APP1" }, HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(new Service()))], null)!;

	[Fact]
	public async Task Extract_PeopleSessionsAndCategories()
	{
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [Connect()] },
			Include_Contact = new() { Include = true },
			Include_ContactRelatedContact = new() { Include = true },
			Include_ContactEmailAddress = new() { Include = true },
			Include_ContactPhoneNumber = new() { Include = true },
			Include_CalendarEntryCategory = new() { Include = true },
			Include_CalendarEntry = new() { Include = true },
		};

		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<Module.Agents.ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.ApplicationAgent>()));

		using var Context = Store.Connect();
		// One employer per company name, whatever its case; both people work for it.
		var Contacts = (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Kind, x.Final.FullName));
		Assert.Equal([("ACME", ContactPacketKind.Company, "Acme"), ("P1", ContactPacketKind.Person, "Cy Dow"), ("P2", ContactPacketKind.Person, "Di Ray")], Contacts);
		var Employers = (await Context.DbSet<ContactRelatedEntityPacket>().ToListAsync()).OrderBy(x => x.Final.Child.Id).Select(x => (x.Final.Parent.Id, x.Final.Child.Id, x.Final.Child.Role));
		Assert.Equal([("ACME", "P1", "CTO"), ("ACME", "P2", "")], Employers);
		Assert.Equal([("cy@acme.test", "P1")], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Value, x.Final.Parent.Id)));
		Assert.Equal([("555-0100", "P1")], (await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => (x.Final.PhoneNumber, x.Final.Parent.Id)));

		// The session's date-and-time text gives its start and end.
		var Session = Assert.Single(await Context.DbSet<CalendarEntryPacket>().ToListAsync());
		Assert.Equal(("Keynote", "Hall"), (Session.Final.Subject, Session.Final.Location));
		Assert.Equal((new DateTimeOffset(2024, 5, 1, 10, 0, 0, TimeSpan.Zero), new DateTimeOffset(2024, 5, 1, 11, 30, 0, TimeSpan.Zero)), (Session.Final.Date.From, Session.Final.Date.Till));
		var Category = Assert.Single(await Context.DbSet<CalendarEntryCategoryPacket>().ToListAsync());
		Assert.Equal(("Talks", 2L), (Category.Final.Subject, Category.Final.DisplayOrder));
	}
}
