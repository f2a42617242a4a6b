using System.Net;
using System.Net.Http;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.Galnonix.Agents;
using UniversalMigrator.Connectivity.Galnonix;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Extract.AmazonS3;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Extract.Galnonix;

namespace UniversalMigrator.Tests.Extract.Galnonix;

/// <summary>
/// The Galnonix extractor against an in-memory service: the signed-in user is found by the firm's
/// correspondence e-mail, then the users, the contacts (with the phone list split into phone
/// numbers and e-mail addresses) and the case files are extracted through the engine's phases.
/// </summary>
public sealed class ExtractGalnonixTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	/// <summary>
	/// Answers by path and query; the preferences have no path of their own (the shard's root), and
	/// every other listing is empty.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		private static readonly Dictionary<string, string> Answers = new()
		{
			["/"] = GalnonixService.Preferences,
			["/User/Data/ListInternalAsync/0/1/asc/0.json?record_deleted=False"] = """
				[{"Id":"u1","FullName":"Ann Lee","DisplayName":"alee","EMail":"ann@firm.test","Groups":["g1"]},
				 {"Id":"u2","FullName":"Bob Ray","DisplayName":"bray","EMail":"bob@firm.test","Disabled":true}]
				""",
			["/dynamic/API/V1/contacts"] = """
				[{"Id":"k1","ActivityStatus":"Active","DisplayName":"Cy Dow","ContactNumber":"C-7",
				  "Phones":[{"PhoneType":"Work","Value":"555-0100"},{"PhoneType":"Home","Value":"cy@dow.test"}]}]
				""",
			["/dynamic/API/V1/casefiles"] = """
				[{"Id":"f1","ActivityStatus":"Active","CasefileNumber":"M-1","Description":"Lease dispute","ContactId":"k1","OpenDate":20240315,
				  "Staff":[{"UserId":"u1","Responsible":true},{"UserId":"u2","Responsible":false}]},
				 {"Id":"f2","ActivityStatus":"Inactive","CasefileNumber":"M-2","Description":"Old claim","ContactId":"k1"}]
				""",
		};

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
			=> new(HttpStatusCode.OK) { Content = new StringContent(Answers.GetValueOrDefault(Request.RequestUri!.PathAndQuery, "[]"), Encoding.UTF8, "application/json") };
	}

	[Fact]
	public async Task Extract_UsersContactsAndCaseFiles()
	{
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [GalnonixService.Connect(new Service())] },
			Include_User = new() { Include = true },
			Include_Contact = new() { Include = true },
			Include_ContactPhoneNumber = new() { Include = true },
			Include_ContactEmailAddress = new() { Include = true },
			Include_Matter = new() { Include = true },
			Include_MatterParticipatingUser = new() { Include = true },
		};

		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(
				IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>(),
				IMigrationEngineActions.InvokeAgent<BotClickerAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.UserAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.ContactAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterAgent>()));

		using var Context = Store.Connect();
		var Users = (await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Final.FullName).ToList();
		Assert.Equal([("Ann", "Lee", PacketStatus.Active), ("Bob", "Ray", PacketStatus.Inactive)], Users.Select(x => (x.Final.FirstName, x.Final.LastName, x.Final.Status)));

		var Contact = Assert.Single(await Context.DbSet<ContactPacket>().ToListAsync());
		Assert.Equal(("Cy", "Dow", "C-7"), (Contact.Final.FirstName, Contact.Final.LastName, Contact.Final.ReferenceCode));
		// A "Home" entry holding an e-mail address becomes an e-mail address, not a phone number.
		Assert.Equal(["555-0100"], (await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => x.Final.PhoneNumber));
		var Email = Assert.Single(await Context.DbSet<EmailAddressPacket>().ToListAsync());
		Assert.Equal(("cy@dow.test", AddressPacketLocation.Home, Contact.Id), (Email.Final.Value, Email.Final.Location, Email.Final.Parent.Id));

		// Only an active case file migrates; the client is the contact, the responsible staff its only participant.
		var Matters = (await Context.DbSet<MatterPacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal([("f1", PacketStatus.Active, Contact.Id), ("f2", PacketStatus.Inactive, Contact.Id)], Matters.Select(x => (x.Id, x.Final.Status, x.Final.ClientContact.Id)));
		Assert.Equal(new DateTime(2024, 3, 15), Matters[0].Final.Date_Opened);
		var Participant = Assert.Single(await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync());
		Assert.Equal(("f1", Users[0].Id), (Participant.Final.Matter.Id, Participant.Final.Participant.Id));
	}
}
