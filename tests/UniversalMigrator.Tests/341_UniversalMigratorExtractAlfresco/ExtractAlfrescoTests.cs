using System.Net;
using System.Net.Http;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.Alfresco.Agents;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.Alfresco;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Alfresco.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using AlfrescoLocalizer = UniversalMigrator.Extract.Alfresco.Localizer;
using AlfrescoOptions = UniversalMigrator.Extract.Alfresco.MigrationEngineOptions;

namespace UniversalMigrator.Tests.Extract.Alfresco;

/// <summary>
/// The repository extractor: people, groups, sites and tags, and the document tree, served from
/// memory into the store, through the engine's own phases.
/// </summary>
public sealed class ExtractAlfrescoTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Cache = Directory.CreateTempSubdirectory("alfresco-cache-").FullName;

	public void Dispose()
	{
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// Answers like the repository's REST service; every list fits on its first page. The root
	/// folder holds "Lease.pdf" in two versions, the newest listed first.
	/// </summary>
	private sealed class RepositoryServer : HttpMessageHandler
	{
		private const string Admin = """{"id":"admin","displayName":"Administrator","firstName":"Admin","enabled":true,"capabilities":{"isAdmin":true}}""";

		private const string Smith = """{"id":"jsmith","displayName":"John Smith","firstName":"John","lastName":"Smith","enabled":true,"email":"john@smith.test","mobile":"555-0100","jobTitle":"Partner","company":{"organization":"Smith Law"}}""";

		private static string List(params string[] Entries) =>
			"{\"list\":{\"pagination\":{\"count\":" + Entries.Length + "},\"entries\":[" + string.Join(",", Entries.Select(x => "{\"entry\":" + x + "}")) + "]}}";

		private static string Answer(HttpRequestMessage Request)
		{
			var Path = Request.RequestUri!.AbsolutePath["/api".Length..];
			var Query = System.Web.HttpUtility.ParseQueryString(Request.RequestUri.Query);
			// Later pages are empty.
			if (Query["skipCount"] is { } Skip && Skip != "0")
				return List();
			return Path switch
			{
				"/people/-me-" => "{\"entry\":" + Admin + "}",
				"/people" => List(Admin, Smith),
				"/groups" => List("""{"id":"GROUP_Lawyers","displayName":"Lawyers"}"""),
				"/groups/GROUP_Lawyers/members" => List("""{"id":"jsmith","memberType":"PERSON"}""", """{"id":"GROUP_Partners","memberType":"GROUP"}"""),
				"/sites" => List("""{"id":"smith-estate","title":"Smith Estate"}"""),
				"/sites/smith-estate/people" => List("""{"id":"jsmith","role":"SiteManager"}"""),
				"/tags" => List("""{"id":"t1","tag":"urgent"}"""),
				"/search" or "/sites/smith-estate/containers" => List(),
				"/nodes/-root-" => """{"entry":{"id":"root","name":"Company Home","isFolder":true}}""",
				"/nodes/root/children" => List("""{"id":"f1","name":"Lease.pdf","isFile":true}"""),
				"/nodes/f1/versions" => List("""{"id":"2.0","name":"Lease.pdf","isFile":true}""", """{"id":"1.0","name":"Lease.pdf","isFile":true}"""),
				"/nodes/f1/versions/2.0/content" => "lease v2",
				"/nodes/f1/versions/1.0/content" => "lease v1",
				"/resources/content-management/dictionary/versions/1/types" or "/resources/content-management/dictionary/versions/1/aspects" => List(),
				_ => throw new InvalidOperationException(Path),
			};
		}

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token) =>
			new(HttpStatusCode.OK) { Content = new StringContent(Answer(Request)) };
	}

	private static ApiClient Connect()
	{
		var Sender = HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(new RepositoryServer()));
		return ApiClient.FromApiClientToken(new Shard { Name = "repo.example", ApiHost = ShardHosts.CreateHttps("repo.example/api") }, ApiClientTokens.FromUser("admin", "secret"), Sender, Sender, Sender, Sender);
	}

	private AlfrescoOptions Options() => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Authorization_ApiClients = new() { Enabled = true, Value = [Connect()] },
		Include_User = new() { Include = true },
		Include_Contact = new() { Include = true },
		Include_ContactEmailAddress = new() { Include = true },
		Include_ContactPhoneNumber = new() { Include = true },
		Include_ContactCustomFieldDefinition = new() { Include = true },
		Include_ContactCustomFieldValue = new() { Include = true },
		Include_UserCategory = new() { Include = true },
		Include_UserCategoryParticipatingUser = new() { Include = true },
		Include_Matter = new() { Include = true },
		Include_MatterParticipatingUser = new() { Include = true },
		Include_Tag = new() { Include = true },
	};

	/// <summary>
	/// The engine's phases: connections, their users, then the extracting agents.
	/// </summary>
	private Task<List<object>> ExtractAsync(RunLog Log) => EngineRun.RunAsync(Options(), new AlfrescoLocalizer(), Store, Log,
		IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
		IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
		IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
		IMigrationEnginePhases.Create(
			IMigrationEngineActions.InvokeAgent<StaticDataAgent>(),
			IMigrationEngineActions.InvokeAgent<PersonAgent>(),
			IMigrationEngineActions.InvokeAgent<GroupAgent>(),
			IMigrationEngineActions.InvokeAgent<GroupMemberAgent>(),
			IMigrationEngineActions.InvokeAgent<SiteAgent>(),
			IMigrationEngineActions.InvokeAgent<SitePersonAgent>(),
			IMigrationEngineActions.InvokeAgent<TagAgent>(),
			IMigrationEngineActions.InvokeAgent<CustomFieldCategoryAgent>(),
			IMigrationEngineActions.InvokeAgent<CustomFieldDefinitionAgent>()));

	[Fact]
	public async Task Extract_TheRepository_MakesPeopleGroupsSitesAndTags()
	{
		var Log = new RunLog();

		await ExtractAsync(Log);

		Assert.DoesNotContain(Log.Entries, x => x.Error is not null);
		using var Context = Store.Connect();
		var Users = await Context.DbSet<UserPacket>().ToListAsync();
		Assert.Equal(["Administrator", "John Smith"], Users.Select(x => x.Final.FullName).Order());
		var Smith = Assert.Single(await Context.DbSet<ContactPacket>().Where(x => x.Final.LastName == "Smith").ToListAsync());
		Assert.Equal(["john@smith.test"], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Where(x => x.Final.Parent.Id == Smith.Id).Select(x => x.Final.Value));
		Assert.Equal(["555-0100"], (await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Where(x => x.Final.Parent.Id == Smith.Id).Select(x => x.Final.PhoneNumber));

		// The employer and job title values point at the two fixed contact fields.
		var Fields = await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync();
		var Values = (await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Where(x => x.Final.Parent.Id == Smith.Id)
			.ToDictionary(x => Fields.Single(y => y.Id == x.Final.CustomFieldDefinition.Id).Final.Subject, x => x.Final.Value);
		Assert.Equal("Smith Law", Values[CustomFieldDefinitionPacketNames.Employer_Name]);
		Assert.Equal("Partner", Values[CustomFieldDefinitionPacketNames.Job_Title]);

		// A person in a group joins the group's user category by the person's id.
		var Group = Assert.Single(await Context.DbSet<UserCategoryPacket>().ToListAsync());
		Assert.Equal("Lawyers", Group.Final.Subject);
		var Members = await Context.DbSet<UserCategoryParticipatingEntityPacket>().ToListAsync();
		Assert.Contains(Members, x => x.Final.UserCategory.Id == Group.Id && x.Final.Participant.Id == Smith.Id);

		// A site is a matter, and its people are the matter's users by the same ids.
		var Matter = Assert.Single(await Context.DbSet<MatterPacket>().ToListAsync());
		Assert.Equal("Smith Estate", Matter.Final.Subject);
		var Participant = Assert.Single(await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync());
		Assert.Equal((Matter.Id, Smith.Id, "SiteManager"), (Participant.Final.Matter.Id, Participant.Final.Participant.Id, Participant.Final.Participant.Role));

		Assert.Equal(["urgent"], await Context.DbSet<TagPacket>().Select(x => x.Final.Subject).ToListAsync());
	}

	[Fact]
	public async Task Extract_TheDocumentTree_MakesEachFileWithItsDownloadedVersions()
	{
		var Log = new RunLog();

		await EngineRun.RunAsync(Options() with
		{
			Include_DocumentFolder = new() { Include = true },
			Include_DocumentFile = new() { Include = true },
			Include_DocumentFileVersion = new() { Latest = new() { Include = true }, Historical = new() { Include = true } },
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
		}, new AlfrescoLocalizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<DocumentTreeAgent>()));

		Assert.DoesNotContain(Log.Entries, x => x.Error is not null);
		using var Context = Store.Connect();
		// The file sits in its folder's path; its versions keep their place in the listing, the
		// newest first, each with its own downloaded content.
		var File = Assert.Single(await Context.DbSet<DocumentFilePacket>().ToListAsync());
		Assert.Equal(("Lease", "pdf", "/Company Home/", "Alfresco"), (File.Final.File.Name, File.Final.File.Extension, File.Final.Folder.RelativePath, File.Source.Provider));
		var Versions = (await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).OrderBy(x => x.Final.DisplayOrder);
		Assert.Equal([(File.Id, 0L, "2.0", "lease v2"), (File.Id, 1L, "1.0", "lease v1")],
			Versions.Select(x => (x.Final.DocumentFile.Id, x.Final.DisplayOrder ?? -1, x.Final.ReferenceCode, System.IO.File.ReadAllText(x.Final.Content.FromPath))));
	}
}
