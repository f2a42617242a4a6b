using System.Net;
using System.Net.Http;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.MFiles.Agents;
using UniversalMigrator.Connectivity.MFiles;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.MFiles.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using MFilesLocalizer = UniversalMigrator.Extract.MFiles.Localizer;
using MFilesOptions = UniversalMigrator.Extract.MFiles.MigrationEngineOptions;

namespace UniversalMigrator.Tests.Extract.MFiles;

/// <summary>
/// The vault extractor: a vault served from memory into the store, through the engine's own phases.
/// </summary>
public sealed class ExtractMFilesTests : IDisposable
{
	private const string Vault = "{VAULT-1}";

	private readonly TestStore Store = new();
	private readonly string Cache = Directory.CreateTempSubdirectory("extract-mfiles-").FullName;

	public void Dispose()
	{
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// Answers like the vault's REST service: a client, a matter with its client, practice area and
	/// court, and a document of the matter with two versions.
	/// </summary>
	private sealed class VaultServer : HttpMessageHandler
	{
		private static string Lookup(long ObjectType, long Item, string Display) =>
			$$"""{"Item":{{Item}},"ObjectType":{{ObjectType}},"DisplayValue":"{{Display}}","Deleted":false,"Hidden":false,"Version":null,"VersionType":1}""";

		private static string Text(long Property, string Value) =>
			$$$"""{"PropertyDef":{{{Property}}},"TypedValue":{"DataType":1,"HasValue":true,"Value":"{{{Value}}}","DisplayValue":"{{{Value}}}"}}""";

		private static string Single(long Property, string Lookup) =>
			$$$"""{"PropertyDef":{{{Property}}},"TypedValue":{"DataType":9,"HasValue":true,"Lookup":{{{Lookup}}}}}""";

		private static string Multi(long Property, string Lookup) =>
			$$$"""{"PropertyDef":{{{Property}}},"TypedValue":{"DataType":10,"HasValue":true,"Lookups":[{{{Lookup}}}]}}""";

		private static string PropertyDef(long Id, string Name, int DataType, long ObjectType, long ValueList = 0) =>
			$$"""{"ID":{{Id}},"Name":"{{Name}}","DataType":{{DataType}},"ObjectType":{{ObjectType}},"ValueList":{{ValueList}},"AllObjectTypes":false,"BasedOnValueList":{{(ValueList != 0 ? "true" : "false")}},"Guid":"g{{Id}}","SortAscending":true,"UpdateType":0,"ValueListSortingType":0,"IsOwnerPropertyDef":false,"SortingType":0,"AutomaticValue":"","AutomaticValueType":0,"DependencyPd":0,"DependencyRelation":0,"Predefined":false,"ThisIsDefaultPd":false,"ThisIsOwnerPd":false,"ContentType":0}""";

		private static string File(long Version) =>
			$$"""{"ID":30,"Name":"Engagement Letter","Extension":"pdf","Size":2,"Version":{{Version}}}""";

		private static string Object(long Type, long Id, long Version, string Title, string Properties, string Files = "") =>
			$$"""{"ObjectGuid":"{G{{Id}}}","Title":"{{Title}}","DisplayId":"{{Id}}","ObjVer":{"ID":{{Id}},"Type":{{Type}},"Version":{{Version}}},"Files":[{{Files}}],"Properties":[{{Properties}}]}""";

		private static readonly string Client = Object(102, 1, 1, "John Smith", Text(1103, "john@smith.test"));

		private static readonly string Matter = Object(101, 2, 1, "Smith Estate", string.Join(",",
			Single(1100, Lookup(102, 1, "John Smith")), Text(1101, "M-001"), Single(1102, Lookup(150, 3, "Family Law")), Single(1104, Lookup(160, 5, "High Court"))));

		private static string Document(long Version) => Object(0, 3, Version, "Engagement Letter", Multi(1105, Lookup(101, 2, "Smith Estate")), File(Version));

		private static readonly Dictionary<long, string> ValueListItems = new()
		{
			[1] = """{"ID":0,"Name":"Unclassified Document","DisplayId":"0","ValueListId":1}""",
			[6] = """{"ID":7,"Name":"Ann Lee","DisplayId":"7","ValueListId":6}""",
			[16] = """{"ID":1,"Name":"All internal users","DisplayId":"1","ValueListId":16}""",
			[150] = """{"ID":3,"Name":"Family Law","DisplayId":"FAM","ValueListId":150}""",
			[160] = """{"ID":5,"Name":"High Court","DisplayId":"HC","ValueListId":160}""",
		};

		private static string Answer(HttpRequestMessage Request)
		{
			var Path = Request.RequestUri!.AbsolutePath["/REST".Length..];
			var Query = System.Web.HttpUtility.ParseQueryString(Request.RequestUri.Query);
			var Segments = Path.Split('/', StringSplitOptions.RemoveEmptyEntries);
			return Path switch
			{
				"/server/vaults" => $$"""[{"GUID":"{{Vault}}","Name":"Firm Vault"}]""",
				"/users/current" => """{"UserId":1,"AccountName":"admin","IsAdminUser":true}""",
				"/structure/objecttypes" => """[{"ID":0,"Name":"Document","CanHaveFiles":true,"RealObjectType":true},{"ID":101,"Name":"Legal Matters","RealObjectType":true},{"ID":102,"Name":"Clients","RealObjectType":true}]""",
				"/structure/valuelists" => """[{"ID":1,"Name":"Classes"},{"ID":6,"Name":"Users"},{"ID":101,"Name":"Legal Matters","RealObjectType":true},{"ID":102,"Name":"Clients","RealObjectType":true},{"ID":150,"Name":"Practice Areas"},{"ID":160,"Name":"Courts"}]""",
				"/PropertyDef" => "[" + string.Join(",", PropertyDef(1100, "Client", 9, 101, 102), PropertyDef(1101, "Case Number", 1, 101), PropertyDef(1102, "Practice Area", 9, 101, 150),
					PropertyDef(1103, "Email", 1, 102), PropertyDef(1104, "Court", 9, 101, 160), PropertyDef(1105, "Legal Matter", 10, 0, 101)) + "]",
				"/valuelistitems" => $$"""{"Items":[{{ValueListItems.GetValueOrDefault(long.Parse(Query["valuelistid"]!))}}]}""",
				// One window of ids holds every object; the windows after it are empty.
				"/objects" => $$"""{"Items":[{{(long.Parse(Query["ID>="]!) == 0 && Query["Limit"] != "1" ? string.Join(",", Client, Matter, Document(2)) : "")}}]}""",
				_ when Segments is ["objects", "0", "3", "history"] => $"[{Document(1)},{Document(2)}]",
				_ when Segments is ["objects", "0", "3", var Version, "files", "30"] => $"v{Version}",
				_ when Segments is ["objects", "0", "3", _] => Document(2),
				_ when Segments is ["objects", "101", "2", _] => Matter,
				_ when Segments is ["objects", "102", "1", _] => Client,
				_ => throw new InvalidOperationException(Path),
			};
		}

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token) =>
			new(HttpStatusCode.OK) { Content = new StringContent(Answer(Request)) };
	}

	private MFilesOptions Options() => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Authorization_ApiClients = new() { Enabled = true, Value = [new ApiClient(new Shard { Uri = "https://vault.example/REST" }, HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(new VaultServer())), new ApiClientToken { Value = "token-1" })] },
		Authorization_Scope = new() { Enabled = true, Value = Vault },
		Include_User = new() { Include = true },
		Include_UserCategory = new() { Include = true },
		Include_PracticeArea = new() { Include = true },
		Include_DocumentCategory = new() { Include = true },
		Include_CustomObjectDefinition = new() { Include = true },
		Include_CustomObjectInstance = new() { Include = true },
		Include_Contact = new() { Include = true },
		Include_ContactEmailAddress = new() { Include = true },
		Include_Matter = new() { Include = true },
		Include_MatterCustomFieldDefinition = new() { Include = true },
		Include_MatterCustomFieldValue = new() { Include = true },
		Include_DocumentFile = new() { Include = true },
		Include_DocumentFileVersion = new(new() { Include = true }, new() { Include = true }),
		Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
	};

	/// <summary>
	/// The engine's phases: connections, their users, the vault, then the extracting agents.
	/// </summary>
	private Task<List<object>> ExtractAsync(RunLog Log) => EngineRun.RunAsync(Options(), new MFilesLocalizer(), Store, Log,
		IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
		IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
		IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
		IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ScopeResolverAgent>()),
		IMigrationEnginePhases.Create(
			IMigrationEngineActions.InvokeAgent<CustomFieldDefinitionAgent>(),
			IMigrationEngineActions.InvokeAgent<CustomObjectDefinitionAgent>(),
			IMigrationEngineActions.InvokeAgent<DocumentCategoryAgent>(),
			IMigrationEngineActions.InvokeAgent<ObjectAgent>(),
			IMigrationEngineActions.InvokeAgent<PracticeAreaAgent>(),
			IMigrationEngineActions.InvokeAgent<UserAgent>(),
			IMigrationEngineActions.InvokeAgent<UserCategoryAgent>()));

	[Fact]
	public async Task Extract_TheVault_MakesUsersListsContactsMattersAndDocuments()
	{
		var Log = new RunLog();

		await ExtractAsync(Log);

		Assert.DoesNotContain(Log.Entries, x => x.Error is not null);
		using var Context = Store.Connect();
		Assert.Equal([("Ann Lee", "Ann", "Lee")], (await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Final.FullName, x.Final.FirstName, x.Final.LastName)));
		Assert.Equal(["All internal users"], await Context.DbSet<UserCategoryPacket>().Select(x => x.Final.Subject).ToListAsync());
		Assert.Equal(["Unclassified Document"], await Context.DbSet<DocumentCategoryPacket>().Select(x => x.Final.Subject).ToListAsync());
		// The value list that is no known kind is a custom object with its items.
		Assert.Equal(["Courts"], await Context.DbSet<CustomObjectDefinitionPacket>().Select(x => x.Final.Subject).ToListAsync());
		var Court = Assert.Single(await Context.DbSet<CustomObjectInstancePacket>().ToListAsync());

		var Client = Assert.Single(await Context.DbSet<ContactPacket>().ToListAsync());
		Assert.Equal(("John Smith", ContactPacketKind.Person, "Smith"), (Client.Final.FullName, Client.Final.Kind, Client.Final.LastName));
		Assert.Equal(["john@smith.test"], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Where(x => x.Final.Parent.Id == Client.Id).Select(x => x.Final.Value));

		// The matter points at its client and practice area by the ids they were extracted under.
		var PracticeArea = Assert.Single(await Context.DbSet<PracticeAreaPacket>().ToListAsync());
		var Matter = Assert.Single(await Context.DbSet<MatterPacket>().ToListAsync());
		Assert.Equal(("Smith Estate", "M-001", Client.Id, PracticeArea.Id), (Matter.Final.Subject, Matter.Final.ReferenceCode, Matter.Final.ClientContact.Id, Matter.Final.PracticeArea.Id));
		var Fields = await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync();
		var Values = (await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Where(x => x.Final.Parent.Id == Matter.Id)
			.ToDictionary(x => Fields.Single(y => y.Id == x.Final.CustomFieldDefinition.Id).Final.Subject, x => x.Final.Value);
		Assert.Equal(Court.Id, Values["Court"]);
		Assert.Equal("M-001", Values["Case Number"]);

		// The document hangs under the matter, and each of its versions is downloaded.
		var Document = Assert.Single(await Context.DbSet<DocumentFilePacket>().ToListAsync());
		Assert.Equal(("Engagement Letter", "pdf", Matter.Id), (Document.Final.File.Name, Document.Final.File.Extension, Document.Final.Parent.Id));
		var Versions = (await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).OrderBy(x => x.Final.DisplayOrder).ToList();
		Assert.Equal(["v1", "v2"], Versions.Select(x => File.ReadAllText(x.Final.Content.FromPath)));
		Assert.All(Versions, x => Assert.Equal(Document.Id, x.Final.DocumentFile.Id));
	}
}
