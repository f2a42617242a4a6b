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
/// The Tornedex extractor with every include on, against an in-memory service that answers like
/// the CRM's Web API: the signed-in user, then users, roles and teams with their members, contacts,
/// accounts, notes, tasks, bank accounts and matters come into the store.
/// </summary>
public sealed class ExtractTornedexTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Cache = Directory.CreateTempSubdirectory("extract-tornedex-").FullName;

	public void Dispose()
	{
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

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
			["/Data/Tables/contact"] = """{"value":[{"contactid":"C1","firstname":"Cy","lastname":"Dow","emailaddress1":"cy@dow.test","curo_ssn":"123-45-6789","versionnumber":5},{"contactid":"C2","fullname":"Jo Judge","firstname":"Jo","lastname":"Judge","telephone1":"555-0200","versionnumber":6}]}""",
			["/Data/Tables/account"] = """{"value":[{"accountid":"A1","name":"Dow Ltd","telephone1":"555-0100","_primarycontactid_value":"C1","_primarycontactid_value@Microsoft.Dynamics.CRM.lookuplogicalname":"contact","versionnumber":7},{"accountid":"A2","name":"Roe Inc","emailaddress1":"info@roe.test","versionnumber":8}]}""",
			["/Data/Tables/curo_bankaccount"] = """{"value":[{"curo_fundaccountid":"B1","curo_name":"Operating","curo_description":"Main account","curo_accountnumber":"1000","curo_fundaccounttype@OData.Community.Display.V1.FormattedValue":"Operating","versionnumber":1},{"curo_fundaccountid":"B2","curo_name":"Client trust","curo_description":"IOLTA","curo_accountnumber":"2000","curo_fundaccounttype@OData.Community.Display.V1.FormattedValue":"Trust","versionnumber":2}]}""",
			["/Data/Tables/role"] = """{"value":[{"roleid":"R1","name":"Partner"},{"roleid":"R2","name":"Clerk"}]}""",
			["/Data/Tables/siteroleassignment"] = """{"value":[{"systemuserroleid":"RM1","systemuserid":"U1","roleid":"R1"},{"systemuserroleid":"RM2","systemuserid":"U2","roleid":"R2"}]}""",
			["/Data/Tables/team"] = """{"value":[{"teamid":"T1","name":"Litigation","description":"Trial team"},{"teamid":"T2","name":"Probate","description":"Estates"}]}""",
			["/Data/Tables/teammembership"] = """{"value":[{"teammembershipid":"TM1","systemuserid":"U1","teamid":"T1"},{"teammembershipid":"TM2","systemuserid":"U2","teamid":"T2"}]}""",
			["/Data/Tables/task"] = """{"value":[{"activityid":"K1","subject":"File brief","description":"Due soon","scheduledend":"2024-04-01T00:00:00Z","percentcomplete":100,"_owninguser_value":"U1","_regardingobjectid_value":"M1","_regardingobjectid_value@Microsoft.Dynamics.CRM.lookuplogicalname":"curo_matter"},{"activityid":"K2","subject":"Call client","_owninguser_value":"U2","_regardingobjectid_value":"C1","_regardingobjectid_value@Microsoft.Dynamics.CRM.lookuplogicalname":"contact"}]}""",
			["/Data/Tables/annotation"] = """{"value":[{"annotationid":"N1","subject":"Intake","notetext":"Met the client","_objectid_value":"C1","_objectid_value@Microsoft.Dynamics.CRM.lookuplogicalname":"contact"},{"annotationid":"N2","subject":"Filing","notetext":"Filed the claim","_objectid_value":"M1","_objectid_value@Microsoft.Dynamics.CRM.lookuplogicalname":"curo_matter"}]}""",
			["/Data/Tables/curo_matter"] = """{"value":[{"curo_matterid":"M1","curo_matternumber":"2024-001","curo_name":"Dow v. Roe","_curo_clientid_value":"C1","_curo_clientid_value@Microsoft.Dynamics.CRM.lookuplogicalname":"contact","_curo_judgeid_value":"C2","_curo_judgeid_value@Microsoft.Dynamics.CRM.lookuplogicalname":"contact","versionnumber":9},{"curo_matterid":"M2","curo_matternumber":"2024-002","curo_name":"Roe estate","_curo_clientid_value":"A2","_curo_clientid_value@Microsoft.Dynamics.CRM.lookuplogicalname":"account","versionnumber":10}]}""",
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

	[Fact]
	public async Task Extract_UsersContactsAccountsAndMatters()
	{
		var Log = new RunLog();
		await EngineRun.RunAsync(EngineRun.EveryInclude(new Module.MigrationEngineOptions { Authorization_ApiClients = new() { Enabled = true, Value = [new TestClient()] }, Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache } }), Store, Log);

		using var Context = Store.Connect();
		async Task<List<string>> Rows<T>(Func<Frame<T>, string> Of) where T : Packet, new() => [.. (await Context.DbSet<T>().ToListAsync()).Select(Of).Order(StringComparer.Ordinal)];
		// A disabled user is kept as inactive; roles and teams are user categories with their
		// members.
		Assert.Equal([("U1", "Ann", PacketStatus.Active), ("U2", "Bob", PacketStatus.Inactive)], (await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.FirstName, x.Final.Status)));

		Assert.Equal(["R1 Partner", "R2 Clerk", "T1 Litigation", "T2 Probate"], await Rows<UserCategoryPacket>(x => $"{x.Id} {x.Final.Subject}"));
		Assert.Equal(["R1 U1", "R2 U2", "T1 U1", "T2 U2"], await Rows<UserCategoryParticipatingEntityPacket>(x => $"{x.Final.UserCategory.Id} {x.Final.Participant.Id}"));

		// Accounts are organisations beside the people; an account's primary contact is its
		// point-of-contact value, a contact's number its social security number.
		Assert.Equal([$"A1 {ContactPacketKind.Company} Dow Ltd", $"A2 {ContactPacketKind.Company} Roe Inc", $"C1 {ContactPacketKind.Person} ", $"C2 {ContactPacketKind.Person} Jo Judge"], await Rows<ContactPacket>(x => $"{x.Id} {x.Final.Kind} {x.Final.FullName}"));
		Assert.Equal(["A2 info@roe.test", "C1 cy@dow.test"], await Rows<EmailAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.Value}"));
		Assert.Equal(["A1 555-0100", "C2 555-0200"], await Rows<PhoneAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.PhoneNumber}"));
		var Values = await Rows<CustomFieldValuePacket>(x => $"{x.Final.Parent.Id} {x.Final.CustomFieldDefinition.Id} {x.Final.Value}");
		Assert.Contains($"A1 {Frame.AggregateId(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.PrimaryPointOfContact)} C1", Values);
		Assert.Contains($"C1 {Frame.AggregateId(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.SocialSecurityNumber)} 123-45-6789", Values);

		// A matter's client is a contact or an account; a judge, a contact too, is a custom field
		// value.
		Assert.Equal(["M1 2024-001 Dow v. Roe C1", "M2 2024-002 Roe estate A2"], await Rows<MatterPacket>(x => $"{x.Id} {x.Final.ReferenceCode} {x.Final.Subject} {x.Final.ClientContact.Id}"));
		Assert.Contains($"M1 {Frame.AggregateId(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Judge)} C2", Values);

		// Notes of a contact and of a matter.
		Assert.Equal([$"N1 {MigrationDbContextTables.ContactPacket} C1 Intake Met the client", $"N2 {MigrationDbContextTables.MatterPacket} M1 Filing Filed the claim"],
			await Rows<NotePacket>(x => $"{x.Id} {x.Final.Parent.Type} {x.Final.Parent.Id} {x.Final.Subject} {x.Final.Description.Text}"));

		// Tasks with their owner and the matter or contact they regard.
		Assert.Equal([$"K1 File brief {TaskEntryPacketStage.Completed}", $"K2 Call client {TaskEntryPacketStage.Incomplete}"], await Rows<TaskEntryPacket>(x => $"{x.Id} {x.Final.Subject} {x.Final.Stage}"));
		Assert.Equal(["K1 U1", "K2 U2"], await Rows<TaskEntryAssignedToEntityPacket>(x => $"{x.Final.TaskEntry.Id} {x.Final.AssignedTo.Id}"));
		Assert.Equal([$"K1 {MigrationDbContextTables.MatterPacket} M1", $"K2 {MigrationDbContextTables.ContactPacket} C1"], await Rows<TaskEntryRelatedEntityPacket>(x => $"{x.Final.TaskEntry.Id} {x.Final.RelatedTo.Type} {x.Final.RelatedTo.Id}"));

		Assert.Equal(["B1 Operating 1000 Operating", "B2 Trust 2000 Client trust"], await Rows<GlBankAccountPacket>(x => $"{x.Id} {x.Final.Kind} {x.Final.ReferenceCode} {x.Final.Subject}"));
	}
}
