using System.Net;
using System.Net.Http;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.Dynamics.Agents;
using UniversalMigrator.Connectivity.Dynamics;
using UniversalMigrator.Connectivity.DynamicsBase;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Extract.AmazonS3;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Extract.Dynamics;

namespace UniversalMigrator.Tests.Extract.Dynamics;

/// <summary>
/// The Dynamics extractor against an in-memory service that answers like the Web API: the signed-in
/// user, then the users, contacts and e-mails with their parties, and the e-mails' attachments, are
/// extracted through the engine's phases into the store.
/// </summary>
public sealed class ExtractDynamicsTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Cache = Directory.CreateTempSubdirectory("dynamics-cache-").FullName;

	public void Dispose()
	{
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	private static readonly Shard TestShard = new() { Name = "Test", HostName = "org.crm.test" };

	/// <summary>
	/// Answers a table's rows by its name (one page); the signed-in user's id and row, and the
	/// attachment's row with its content ("hello", in base 64), by their addresses; every other
	/// request (metadata) with no rows.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		private static readonly Dictionary<string, string> Rows = new()
		{
			["/Data/WhoAmI"] = """{"UserId":"U1"}""",
			["/Data/Tables/systemuser('U1')"] = """{"SystemUserId":"U1","firstname":"Ann","lastname":"Lee","internalemailaddress":"ann@lee.test","organizationid":"O1"}""",
			["/Data/Tables/systemuser"] = """{"value":[{"SystemUserId":"U1","firstname":"Ann","lastname":"Lee","internalemailaddress":"ann@lee.test"}]}""",
			["/Data/Tables/contact"] = """{"value":[{"contactid":"C1","firstname":"Cy","lastname":"Dow","fullname":"Cy Dow","emailaddress1":"cy@dow.test"}]}""",
			["/Data/Tables/email"] = """{"value":[{"activityid":"E1","subject":"Hello","description":"<p>Hi Cy</p>","_regardingobjectid_value":"C1","_regardingobjectid_value@Microsoft.Dynamics.CRM.lookuplogicalname":"contact"}]}""",
			["/Data/Tables/activityparty"] = """
				{"value":[
				 {"activitypartyid":"P1","_activityid_value":"E1","_partyid_value":"U1","_partyid_value@Microsoft.Dynamics.CRM.lookuplogicalname":"systemuser","addressused":"ann@lee.test","participationtypemask":1},
				 {"activitypartyid":"P2","_activityid_value":"E1","_partyid_value":"C1","_partyid_value@Microsoft.Dynamics.CRM.lookuplogicalname":"contact","addressused":"cy@dow.test","participationtypemask":2},
				 {"activitypartyid":"P3","_activityid_value":"X9","_partyid_value":"C1","_partyid_value@Microsoft.Dynamics.CRM.lookuplogicalname":"contact","addressused":"cy@dow.test","participationtypemask":2}]}
				""",
			["/Data/Tables/activitymimeattachment"] = """{"value":[{"activitymimeattachmentid":"A1","_objectid_value":"E1","filename":"Report.PDF","mimetype":"application/pdf","filesize":5}]}""",
			["/Data/Tables/activitymimeattachment('A1')"] = """{"activitymimeattachmentid":"A1","body":"aGVsbG8="}""",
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
		Include_Communication = new() { Include = true },
		Include_CommunicationParticipatingUser = new() { Include = true },
		Include_CommunicationParticipatingContact = new() { Include = true },
		Include_CommunicationRelatedContact = new() { Include = true },
	};

	[Fact]
	public async Task Extract_UsersContactsAndEmails()
	{
		var Log = new RunLog();
		await EngineRun.RunAsync(Options(), new Module.Localizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.SystemUserAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.ContactAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.CommunicationAgent>()));

		using var Context = Store.Connect();
		Assert.Equal([("U1", "Ann", "ann@lee.test")], (await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Final.FirstName, x.Final.Email)));
		Assert.Equal([("C1", ContactPacketKind.Person, "Cy Dow")], (await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Kind, x.Final.FullName)));
		Assert.Equal(["cy@dow.test"], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => x.Final.Value));

		// The e-mail's parties become its sender (a user) and recipient (a contact); a party of
		// another activity is not its participant.
		var Email = Assert.Single(await Context.DbSet<CommunicationPacket>().ToListAsync());
		Assert.Equal(("E1", "Hello"), (Email.Id, Email.Final.Subject));
		var Participants = (await Context.DbSet<CommunicationParticipatingEntityPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Role, x.Final.Participant.Type, x.Final.Participant.Id));
		Assert.Equal([("P1", CommunicationParticipatingPacketRole.From, MigrationDbContextTables.UserPacket, "U1"), ("P2", CommunicationParticipatingPacketRole.To, MigrationDbContextTables.ContactPacket, "C1")], Participants);
		var Related = Assert.Single(await Context.DbSet<CommunicationRelatedEntityPacket>().ToListAsync());
		Assert.Equal(("E1", "C1", MigrationDbContextTables.ContactPacket), (Related.Final.Communication.Id, Related.Final.RelatedTo.Id, Related.Final.RelatedTo.Type));
	}

	[Fact]
	public async Task Extract_EmailAttachments_MakesFilesOfTheEmail_WithTheirDownloadedVersions()
	{
		await EngineRun.RunAsync(Options() with
		{
			Include_CommunicationRelatedDocumentFile = new() { Include = true },
			Include_DocumentFile = new() { Include = true },
			Include_DocumentFileVersion_Latest = new() { Include = true },
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
		}, new Module.Localizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.CommunicationDocumentFileAgent>()));

		using var Context = Store.Connect();
		// The attachment is a file of its e-mail, linked to it; its one version keeps the lower-case
		// format and the downloaded content.
		var File = Assert.Single(await Context.DbSet<DocumentFilePacket>().ToListAsync());
		Assert.Equal(("Report", "PDF", "E1", MigrationDbContextTables.CommunicationPacket), (File.Final.File.Name, File.Final.File.Extension, File.Final.Parent.Id, File.Final.Parent.Type));
		var Link = Assert.Single(await Context.DbSet<CommunicationRelatedDocumentFilePacket>().ToListAsync());
		Assert.Equal(("E1", File.Id, CommunicationRelatedDocumentFilePacketKind.Attachment), (Link.Final.Communication.Id, Link.Final.DocumentFile.Id, Link.Final.DocumentFile.Kind));
		var Version = Assert.Single(await Context.DbSet<DocumentFileVersionPacket>().ToListAsync());
		Assert.Equal((File.Id, "pdf", "hello"), (Version.Final.DocumentFile.Id, Version.Final.File.Extension, System.IO.File.ReadAllText(Version.Final.Content.FromPath)));
	}
}
