using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity.Yapp;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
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
				  {"Id":"P1","Type":"people","Attributes":{"first-name":"Cy","last-name":"Dow","Company":"Acme","Title":"CTO","Email":"cy@acme.test","Phone":"555-0100","Mobile":"555-0101","Website":"https://dow.test","twitter-handle":"cydow"}},
				  {"Id":"P2","Type":"people","Attributes":{"first-name":"Di","last-name":"Ray","Company":"ACME","Email":"di@acme.test","linkedin-url":"https://in.test/diray"}},
				  {"Id":"P3","Type":"people","Attributes":{"first-name":"Ed","last-name":"","Company":" "}},
				  {"Id":"E1","Type":"events","Attributes":{"Title":"Keynote","Location":"Hall","Description":"Opening","date-and-time":"202405011000-202405011130"}},
				  {"Id":"E2","Type":"events","Attributes":{"Title":"Panel","Location":"Room 2","date-and-time":"202405011400-202405011500"}},
				  {"Id":"C1","Type":"event-categories","Attributes":{"Name":"Talks","sort-order":2},"Relationships":{"schedule-items":{"data":[{"id":"E1","type":"events"}]}}},
				  {"Id":"C2","Type":"event-categories","Attributes":{"Name":"Panels","sort-order":1},"Relationships":{"schedule-items":{"data":[{"id":"E2","type":"events"}]}}}]}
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
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [Connect()] },
		});

		await EngineRun.RunAsync(Options, Store, new RunLog());

		using var Context = Store.Connect();
		// One employer per company name, whatever its case; both its people work for it. A blank
		// company (the mistake) makes no employer and no link.
		var Contacts = (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Kind, x.Final.FullName));
		Assert.Equal([("ACME", ContactPacketKind.Company, "Acme"), ("P1", ContactPacketKind.Person, "Cy Dow"), ("P2", ContactPacketKind.Person, "Di Ray"), ("P3", ContactPacketKind.Person, "Ed")], Contacts);
		var Employers = (await Context.DbSet<ContactRelatedEntityPacket>().ToListAsync()).OrderBy(x => x.Final.Child.Id).Select(x => (x.Final.Parent.Id, x.Final.Child.Id, x.Final.Child.Role));
		Assert.Equal([("ACME", "P1", "CTO"), ("ACME", "P2", "")], Employers);
		// Each address that a person has, by its kind; the ones a person lacks do not come out.
		Assert.Equal([("cy@acme.test", "P1"), ("di@acme.test", "P2")], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Value, x.Final.Parent.Id)).Order());
		Assert.Equal([("555-0100", AddressPacketLocation.Work, "P1"), ("555-0101", AddressPacketLocation.Mobile, "P1")], (await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => (x.Final.PhoneNumber, x.Final.Location, x.Final.Parent.Id)).Order());
		Assert.Equal([("https://dow.test", "P1")], (await Context.DbSet<WebAddressPacket>().ToListAsync()).Select(x => (x.Final.Value, x.Final.Parent.Id)));
		Assert.Equal([("cydow", SocialAddressPacketPlatforms.X, "P1"), ("https://in.test/diray", SocialAddressPacketPlatforms.LinkedIn, "P2")],
			(await Context.DbSet<SocialAddressPacket>().ToListAsync()).Select(x => (x.Final.Alias, x.Final.Platform, x.Final.Parent.Id)).Order());

		// A session's date-and-time text gives its start and end.
		var Sessions = (await Context.DbSet<CalendarEntryPacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal([("E1", "Keynote", "Hall", "Opening"), ("E2", "Panel", "Room 2", "")], Sessions.Select(x => (x.Id, x.Final.Subject, x.Final.Location, x.Final.Description.Text)));
		Assert.Equal((new DateTimeOffset(2024, 5, 1, 10, 0, 0, TimeSpan.Zero), new DateTimeOffset(2024, 5, 1, 11, 30, 0, TimeSpan.Zero)), (Sessions[0].Final.Date.From, Sessions[0].Final.Date.Till));
		Assert.Equal([("C1", "Talks", 2L), ("C2", "Panels", 1L)], (await Context.DbSet<CalendarEntryCategoryPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject, x.Final.DisplayOrder ?? 0)));
		// Unserved: a category's sessions are its schedule items of a type whose name is hidden
		// text that is not in this repository, so no category names its sessions.
		Assert.Empty(await Context.DbSet<CalendarEntryCategoryParticipatingEntityPacket>().ToListAsync());
	}
}
