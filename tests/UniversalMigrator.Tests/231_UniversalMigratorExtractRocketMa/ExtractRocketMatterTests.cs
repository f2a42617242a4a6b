using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.Json.Nodes;
using Framework;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Connectivity.RocketMatter;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.RocketMatter.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using ContactAgent = UniversalMigrator.Extract.RocketMatter.Agents.ContactAgent;
using UniversalMigrator.Tests.Extract.AmazonS3;
using ApiClientInfoAgent = UniversalMigrator.Common.RocketMatter.Agents.ApiClientInfoAgent;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Extract.RocketMatter;

namespace UniversalMigrator.Tests.Extract.RocketMatter;

/// <summary>
/// The practice-management extractor's contacts: the contact list merged with each contact's own
/// record; and a matter's documents, downloaded into the cache path; through the engine's own
/// phases, against an in-memory service.
/// </summary>
public sealed class ExtractRocketMatterTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Cache = Directory.CreateTempSubdirectory("rocket-cache-").FullName;

	public void Dispose()
	{
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// Answers the signed-in user, the contact list (a person and a company) and each contact's own
	/// record; the person's record holds a note that the list does not. Matter 5 holds the folder
	/// "Drafts" with "Lease.pdf" in it, whose signed link the document sender downloads.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		private static string Answer(string Data = "") => $$"""{"Success":true,"Message":"","ErrorMessage":"","ErrorNumber":0{{Data}}}""";

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Path = Request.RequestUri!.AbsolutePath;
			var Body = Request.Content is null ? null : JsonNode.Parse(await Request.Content.ReadAsStringAsync(Token));
			var Text = Path switch
			{
				_ when Path.EndsWith("/user/GetCurrentUser") => Answer(""","User":{"Id":1,"ContactId":10,"FullName":"Ann Lee","Email":"ann@firm.test"}"""),
				_ when Path.EndsWith("/contact/GetAllContacts") => Answer(""","Contacts":[{"Id":10,"FullName":"Ann Lee","Name":"Ann","LastName":"Lee","WorkEmail":"ann@firm.test"},{"Id":11,"IsCompany":true,"FullName":"Acme Ltd"}]"""),
				_ when Path.EndsWith("/contact/GetContactById") && (long)Body!["Id"]! == 10 => Answer(""","Contact":{"Id":10,"FullName":"Ann Lee","Notes":"Prefers mail"}"""),
				_ when Path.EndsWith("/GetReportData") => Answer(""","ReportData":[{"Matter_MatterLinkId":5,"Client_ContactLinkId":10}]"""),
				_ when Path.EndsWith("/document/GetAllDocuments") && (long)Body!["Filter"]!["ParentDocumentId"]! == 0 => Answer(""","Documents":[{"Id":1,"DocumentId":20,"Name":"Drafts","IsFolder":true,"MatterId":5}]"""),
				_ when Path.EndsWith("/document/GetAllDocuments") && (long)Body!["Filter"]!["ParentDocumentId"]! == 20 => Answer(""","Documents":[{"Id":2,"DocumentId":21,"Name":"Lease.pdf","MatterId":5,"CreatedDate":"2024-03-01T10:00:00"}]"""),
				_ when Path.EndsWith("/document/GetDocumentDownloadUrl") => Answer(""","Url":"https://files.rocketmatter.test/doc/21" """),
				"/doc/21" => "lease",
				_ => Answer(),
			};
			return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Text, Encoding.UTF8, "application/json") };
		}
	}

	/// <summary>
	/// A client of one firm, sending through the in-memory service (the client builds its own
	/// sender, so the test puts its own in place).
	/// </summary>
	private static ApiClient Connect(Service Service)
	{
		var Client = new ApiClient(new Tenant { Shard = Shards.Production, HostName = ".rocketmatter.test", Install = "firm/" }, "token-1");
		foreach (var Sender in new[] { "<DefaultSender>k__BackingField", "<DocumentSender>k__BackingField" })
			typeof(ApiClient).GetField(Sender, BindingFlags.Instance | BindingFlags.NonPublic)!
				.SetValue(Client, HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(Service)));
		return Client;
	}

	[Fact]
	public async Task Extract_Contacts_MakesAContactPerListedContactWithItsOwnRecordsNote()
	{
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [Connect(new Service())] },
			Include_Contact = new() { Include = true },
			Include_ContactEmailAddress = new() { Include = true },
			Include_ContactNote = new() { Include = true },
		};

		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<ContactAgent>()));

		using var Context = Store.Connect();
		var Contacts = (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal([("10", ContactPacketKind.Person, "Ann Lee"), ("11", ContactPacketKind.Company, "Acme Ltd")], Contacts.Select(x => (x.Id, x.Final.Kind, x.Final.FullName)));
		Assert.Equal(["ann@firm.test"], await Context.DbSet<EmailAddressPacket>().Select(x => x.Final.Value).ToListAsync());
		// The note comes from the contact's own record; the company's record has none, so it gets no note.
		var Notes = await Context.DbSet<NotePacket>().ToListAsync();
		Assert.Equal("10", Assert.Single(Notes).Final.Parent.Id);
	}

	[Fact]
	public async Task Extract_Documents_MakesTheMattersFoldersAndFiles_WithTheirDownloadedVersions()
	{
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [Connect(new Service())] },
			Include_DocumentFolder = new() { Include = true },
			Include_DocumentFile = new() { Include = true },
			Include_DocumentFileVersion_Latest = new() { Include = true },
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
		};

		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<DocumentContentAgent>()));

		using var Context = Store.Connect();
		var Folder = Assert.Single(await Context.DbSet<DocumentFolderPacket>().ToListAsync());
		Assert.Equal(("20", "/Drafts/", "5"), (Folder.Id, Folder.Final.Folder.RelativePath, Folder.Final.Parent.Id));
		// The file keeps its folder's path; its one version is the downloaded content.
		var File = Assert.Single(await Context.DbSet<DocumentFilePacket>().ToListAsync());
		Assert.Equal(("21", "Lease", "pdf", "/Drafts/", "5"), (File.Id, File.Final.File.Name, File.Final.File.Extension, File.Final.Folder.RelativePath, File.Final.Parent.Id));
		var Version = Assert.Single(await Context.DbSet<DocumentFileVersionPacket>().ToListAsync());
		Assert.Equal(("21", "lease"), (Version.Final.DocumentFile.Id, System.IO.File.ReadAllText(Version.Final.Content.FromPath)));
	}
}
