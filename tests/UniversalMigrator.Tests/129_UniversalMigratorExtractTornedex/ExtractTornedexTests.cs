using System.Net;
using System.Net.Http;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.Tornedex.Agents;
using UniversalMigrator.Connectivity.DynamicsBase;
using UniversalMigrator.Connectivity.Tornedex;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Extract.AmazonS3;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Extract.Tornedex;

namespace UniversalMigrator.Tests.Extract.Tornedex;

/// <summary>
/// The Tornedex extractor against an in-memory service that answers like the CRM's Web API: the
/// signed-in user, then the users, contacts, accounts and matters are extracted through the
/// engine's phases into the store.
/// </summary>
public sealed class ExtractTornedexTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	private static readonly Shard TestShard = new() { Name = "Test", HostName = "org.crm.test" };

	/// <summary>
	/// Answers a table's rows by its name (one page); the signed-in user's id and row by their
	/// addresses; every other request (metadata) with no rows.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		private static readonly Dictionary<string, string> Rows = new()
		{
			["/Data/WhoAmI"] = """{"UserId":"U1"}""",
			["/Data/Tables/systemuser('U1')"] = """{"SystemUserId":"U1","firstname":"Ann","lastname":"Lee","internalemailaddress":"ann@lee.test","organizationid":"O1"}""",
			["/Data/Tables/systemuser"] = """{"value":[{"SystemUserId":"U1","firstname":"Ann","lastname":"Lee","internalemailaddress":"ann@lee.test","isdisabled":false},{"SystemUserId":"U2","firstname":"Bob","lastname":"Ray","isdisabled":true}]}""",
			["/Data/Tables/contact"] = """{"value":[{"contactid":"C1","firstname":"Cy","lastname":"Dow","emailaddress1":"cy@dow.test","curo_ssn":"123-45-6789","versionnumber":5}]}""",
			["/Data/Tables/account"] = """{"value":[{"accountid":"A1","name":"Dow Ltd","telephone1":"555-0100","_primarycontactid_value":"C1","_primarycontactid_value@Microsoft.Dynamics.CRM.lookuplogicalname":"contact","versionnumber":7}]}""",
			["/Data/Tables/curo_matter"] = """{"value":[{"curo_matterid":"M1","curo_matternumber":"2024-001","curo_name":"Dow v. Roe","_curo_clientid_value":"C1","_curo_clientid_value@Microsoft.Dynamics.CRM.lookuplogicalname":"contact","_curo_judgeid_value":"C2","_curo_judgeid_value@Microsoft.Dynamics.CRM.lookuplogicalname":"contact","versionnumber":9}]}""",
		};

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Path = Uri.UnescapeDataString(Request.RequestUri!.AbsolutePath);
			var Body = Rows.GetValueOrDefault(Path) ?? """{"value":[]}""";
			return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Body, Encoding.UTF8, "application/json") };
		}
	}

	/// <summary>
	/// A client over the in-memory service, signed in with a session cookie.
	/// </summary>
	private sealed class TestClient() : ApiClient(TestShard, new ApiClientToken { CrmOwinAuth = "cookie-1" }, new HttpClient(new Service()).SendUsingHttpClient());

	private Module.MigrationEngineOptions Options() => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Authorization_ApiClients = new() { Enabled = true, Value = [new TestClient()] },
		Include_User = new() { Include = true },
		Include_Contact = new() { Include = true },
		Include_ContactEmailAddress = new() { Include = true },
		Include_ContactPhoneNumber = new() { Include = true },
		Include_ContactCustomFieldValue = new() { Include = true },
		Include_Matter = new() { Include = true },
		Include_MatterCustomFieldValue = new() { Include = true },
	};

	[Fact]
	public async Task Extract_UsersContactsAccountsAndMatters()
	{
		var Log = new RunLog();
		await EngineRun.RunAsync(Options(), new Module.Localizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.SystemUserAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.ContactAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.AccountAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterAgent>()));

		using var Context = Store.Connect();
		// A disabled user is kept as inactive.
		Assert.Equal([("U1", "Ann", PacketStatus.Active), ("U2", "Bob", PacketStatus.Inactive)], (await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.FirstName, x.Final.Status)));

		// The account is an organisation beside the person; its primary contact is its point-of-contact value.
		Assert.Equal([("A1", ContactPacketKind.Company, "Dow Ltd"), ("C1", ContactPacketKind.Person, "")], (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Kind, x.Final.FullName)));
		Assert.Equal(["cy@dow.test"], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => x.Final.Value));
		Assert.Equal(["555-0100"], (await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => x.Final.PhoneNumber));
		var Values = await Context.DbSet<CustomFieldValuePacket>().ToListAsync();
		Assert.Contains(Values, x => x.Final.Parent.Id == "A1" && x.Final.CustomFieldDefinition.Id == Frame.AggregateId(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.PrimaryPointOfContact) && x.Final.Value == "C1");
		Assert.Contains(Values, x => x.Final.Parent.Id == "C1" && x.Final.CustomFieldDefinition.Id == Frame.AggregateId(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.SocialSecurityNumber) && x.Final.Value == "123-45-6789");

		// The matter's client is the contact; its judge, a contact too, is a custom field value.
		var Matter = Assert.Single(await Context.DbSet<MatterPacket>().ToListAsync());
		Assert.Equal(("M1", "2024-001", "Dow v. Roe", "C1"), (Matter.Id, Matter.Final.ReferenceCode, Matter.Final.Subject, Matter.Final.ClientContact.Id));
		Assert.Contains(Values, x => x.Final.Parent.Id == "M1" && x.Final.CustomFieldDefinition.Id == Frame.AggregateId(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Judge) && x.Final.Value == "C2");
	}
}
