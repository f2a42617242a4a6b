using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.LollyLaw;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Extract.AmazonS3;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.LollyLaw;

namespace UniversalMigrator.Tests.Extract.LollyLaw;

/// <summary>
/// The LollyLaw extractor against an in-memory service: the signed-in client's user is read, then
/// the users, the contacts (each read in full), the matters and the activities are extracted
/// through the engine's phases into the store.
/// </summary>
public sealed class ExtractLollyLawTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	/// <summary>
	/// The routes of most listings are hidden text that is not in this repository, so requests are
	/// told apart by what is left: the signed-in user's account at the root, the user listing by its
	/// named page keys, a listing's first page by its first query value (later pages are empty), the
	/// matter listing by its third (status) key, a contact by its id as the path.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Url = Request.RequestUri!;
			var Query = Url.Query.TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries);
			var FirstPage = Query.FirstOrDefault()?.EndsWith("=0") ?? false;
			var Body = (Url.AbsolutePath, Query.Length) switch
			{
				("/", 0) => """{"Data":{"User":{"Id":1,"FirstName":"Ann","LastName":"Lee","Status":"Active"}}}""",
				("/", _) when Query[0].StartsWith("Page=") => FirstPage
					? """{"Data":[{"Id":1,"FirstName":"Ann","LastName":"Lee","Status":"Active"},{"Id":2,"FirstName":"Bob","LastName":"Ray","Status":"Suspended"}]}"""
					: """{"Data":[]}""",
				("/", 3) => FirstPage
					? """{"Data":[{"Id":20,"Name":"M-20","Title":"Dow visa","Status":"Open","MatterContacts":[{"Contact":{"Id":10},"IsClient":true}]},{"Id":21,"Name":"M-21","Title":"Old filing","Status":"Close"}]}"""
					: """{"Data":[]}""",
				("/", _) => FirstPage ? """{"Data":[{"Id":10},{"Id":11}]}""" : """{"Data":[]}""",
				("/10", _) => """{"Data":{"Id":10,"Person":true,"FirstName":"Cy","LastName":"Dow","Company":"Dow LLC"}}""",
				("/11", _) => """{"Data":{"Id":11,"Person":false,"Company":"Roe Inc","FirstName":"Al"}}""",
				("/activity/query", _) => FirstPage
					? """
						{"Data":[
						 {"Id":30,"Type":"time","Title":"Call","Duration":5400000,"Rate":100,"Total":150,"Status":"Open","Matter":{"Id":20},"User":{"Id":1}},
						 {"Id":31,"Type":"event","Title":"Hearing","StartTime":"2024-03-01T09:00:00Z","Duration":3600000,"Matter":{"Id":20}}]}
						"""
					: """{"Data":[]}""",
				_ => "{}",
			};
			return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Body, Encoding.UTF8, "application/json") };
		}
	}

	/// <summary>
	/// A client over the in-memory service, made the way the access-token sign-in makes one once the
	/// service accepts the token.
	/// </summary>
	private static ApiClient Connect()
	{
		var Shard = new Shard { ApiHost = ShardHosts.CreateHttps("api.lollylaw.test"), WebHost = ShardHosts.CreateHttps("app.lollylaw.test") };
		var Sender = new HttpClient(new Service()).SendUsingHttpClient();
		return (ApiClient)typeof(ApiClient).GetMethod("FromSessionToken", BindingFlags.Static | BindingFlags.NonPublic)!.Invoke(null, [Sender, Sender, Shard, ApiClientTokens.FromValue("token-1")])!;
	}

	private Module.MigrationEngineOptions Options() => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Authorization_ApiClients = new() { Enabled = true, Value = [Connect()] },
		Include_User = new() { Include = true },
		Include_Contact = new() { Include = true },
		Include_Matter = new() { Include = true },
		Include_MatterParticipatingContact = new() { Include = true },
		Include_TimeActivity = new() { Unbilled = new() { Include = true } },
		Include_CalendarEntry = new() { Include = true },
	};

	[Fact]
	public async Task Extract_UsersContactsMattersAndActivities()
	{
		await EngineRun.RunAsync(Options(), new Module.Localizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<Module.Agents.ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<Module.Agents.ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.UserAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.ContactAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.ActivityAgent>()));

		using var Context = Store.Connect();
		string User(long Id) => Frame.PrefixId(MigrationDbContextTables.UserPacket, Id);
		string Contact(long Id) => Frame.PrefixId(MigrationDbContextTables.ContactPacket, Id);
		string Matter(long Id) => Frame.PrefixId(MigrationDbContextTables.MatterPacket, Id);

		// A suspended user is inactive.
		Assert.Equal([(User(1), "Ann", PacketStatus.Active), (User(2), "Bob", PacketStatus.Inactive)], (await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.FirstName, x.Final.Status)));

		// A person is named by its name parts; an organization by its company alone.
		var Contacts = (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Kind, x.Final.FullName, x.Final.FirstName));
		Assert.Equal([(Contact(10), ContactPacketKind.Person, "Cy Dow", "Cy"), (Contact(11), ContactPacketKind.Organization, "Roe Inc", "")], Contacts);

		// A closed matter is inactive; its only client is its client contact, not a participant.
		var Matters = (await Context.DbSet<MatterPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject, x.Final.Status, x.Final.ClientContact.Id));
		Assert.Equal([(Matter(20), "Dow visa", PacketStatus.Active, Contact(10)), (Matter(21), "Old filing", PacketStatus.Inactive, Frame.PrefixId(MigrationDbContextTables.ContactPacket, (long?)null))], Matters);
		Assert.Empty(await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync());

		// A time activity is a time entry on its matter; an event is a calendar entry.
		var Time = Assert.Single(await Context.DbSet<TimeActivityPacket>().ToListAsync());
		Assert.Equal(("Call", TimeSpan.FromMinutes(90), Matter(20), User(1)), (Time.Final.Subject, Time.Final.Duration, Time.Final.Parent.Id, Time.Final.User.Id));
		var Entry = Assert.Single(await Context.DbSet<CalendarEntryPacket>().ToListAsync());
		Assert.Equal("Hearing", Entry.Final.Subject);
	}
}
