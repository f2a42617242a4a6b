/*
 * Runs the vault extractor end to end against an in-memory imitation of the vault's REST service
 * and checks what lands in the store. The handler routes each request by path, and object reads by
 * path segments, to canned JSON built by small string helpers. It throws on any path it does not
 * know, so an unexpected request fails the run. The options combine the handler, the vault guid as
 * scope and a temporary cache folder for downloaded content. After the run the test reads users,
 * lists, contacts, matters, custom fields, documents and versions back from the store, and reads
 * each version's content from the cache.
 */
using System.Net;
using System.Net.Http;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity.MFiles;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using MFilesOptions = UniversalMigrator.Extract.MFiles.MigrationEngineOptions;

namespace UniversalMigrator.Tests.Extract.MFiles;

/// <summary>
/// The vault extractor: a vault served from memory into the store, through the engine's own phase
/// list with every include on.
/// </summary>
public sealed class ExtractMFilesTests : IDisposable
{
	/// <summary>
	/// The same guid is listed by the server's vault answer and set as the authorization scope, so
	/// the vault the server offers matches the scope.
	/// </summary>
	private const string Vault = "{VAULT-1}";

	private readonly TestStore Store = new();
	/// <summary>
	/// A fresh temporary folder per test instance receives the downloaded file content. Dispose
	/// deletes it together with its contents.
	/// </summary>
	private readonly string Cache = Directory.CreateTempSubdirectory("extract-mfiles-").FullName;

	public void Dispose()
	{
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// Answers like the vault's REST service: two clients, two matters each with its client, practice
	/// area and court, and a document of each matter, the first with two versions.
	/// </summary>
	private sealed class VaultServer : HttpMessageHandler
	{
		/// <summary>
		/// Builds a lookup that names item Item of object type or list ObjectType with its display
		/// text, for use inside Single and Multi.
		/// </summary>
		private static string Lookup(long ObjectType, long Item, string Display) =>
			$$"""{"Item":{{Item}},"ObjectType":{{ObjectType}},"DisplayValue":"{{Display}}","Deleted":false,"Hidden":false,"Version":null,"VersionType":1}""";

		/// <summary>
		/// A text property value, with the same string used as both Value and DisplayValue.
		/// </summary>
		private static string Text(long Property, string Value) =>
			$$$"""{"PropertyDef":{{{Property}}},"TypedValue":{"DataType":1,"HasValue":true,"Value":"{{{Value}}}","DisplayValue":"{{{Value}}}"}}""";

		/// <summary>
		/// Wraps one lookup as a single-lookup value under the Lookup key.
		/// </summary>
		private static string Single(long Property, string Lookup) =>
			$$$"""{"PropertyDef":{{{Property}}},"TypedValue":{"DataType":9,"HasValue":true,"Lookup":{{{Lookup}}}}}""";

		/// <summary>
		/// Wraps one lookup in the Lookups array of a multi-lookup value. Documents use it to point
		/// at their matter.
		/// </summary>
		private static string Multi(long Property, string Lookup) =>
			$$$"""{"PropertyDef":{{{Property}}},"TypedValue":{"DataType":10,"HasValue":true,"Lookups":[{{{Lookup}}}]}}""";

		/// <summary>
		/// A property definition on ObjectType. BasedOnValueList is true only when ValueList is
		/// non-zero: for example, Client (1100) draws from 102, while Case Number (1101) has no
		/// list.
		/// </summary>
		private static string PropertyDef(long Id, string Name, int DataType, long ObjectType, long ValueList = 0) =>
			$$"""{"ID":{{Id}},"Name":"{{Name}}","DataType":{{DataType}},"ObjectType":{{ObjectType}},"ValueList":{{ValueList}},"AllObjectTypes":false,"BasedOnValueList":{{(ValueList != 0 ? "true" : "false")}},"Guid":"g{{Id}}","SortAscending":true,"UpdateType":0,"ValueListSortingType":0,"IsOwnerPropertyDef":false,"SortingType":0,"AutomaticValue":"","AutomaticValueType":0,"DependencyPd":0,"DependencyRelation":0,"Predefined":false,"ThisIsDefaultPd":false,"ThisIsOwnerPd":false,"ContentType":0}""";

		/// <summary>
		/// A file entry whose Version matches the object version, so each history version has its
		/// own downloadable file.
		/// </summary>
		private static string File(long Id, string Name, long Version) =>
			$$"""{"ID":{{Id}},"Name":"{{Name}}","Extension":"pdf","Size":2,"Version":{{Version}}}""";

		/// <summary>
		/// An object of Type whose ObjectGuid and DisplayId are derived from Id. Properties and
		/// Files are pasted in as JSON lists, and Files defaults to none.
		/// </summary>
		private static string Object(long Type, long Id, long Version, string Title, string Properties, string Files = "") =>
			$$"""{"ObjectGuid":"{G{{Id}}}","Title":"{{Title}}","DisplayId":"{{Id}}","ObjVer":{"ID":{{Id}},"Type":{{Type}},"Version":{{Version}}},"Files":[{{Files}}],"Properties":[{{Properties}}]}""";

		/// <summary>
		/// A matter object (type 101, version 1) with four properties: a client lookup into 102,
		/// its case number as text, a practice-area lookup into list 150 and a court lookup into
		/// list 160.
		/// </summary>
		private static string Matter(long Id, string Title, long Client, string ClientName, string Number, long Area, string AreaName, long Court, string CourtName) => Object(101, Id, 1, Title, string.Join(",",
			Single(1100, Lookup(102, Client, ClientName)), Text(1101, Number), Single(1102, Lookup(150, Area, AreaName)), Single(1104, Lookup(160, Court, CourtName))));

		/// <summary>
		/// Id 3 gives the document linked to matter 2, and any other id gives the document linked
		/// to matter 5. Version sets both the object version and the file version.
		/// </summary>
		private static string Document(long Id, long Version) => Id == 3
			? Object(0, 3, Version, "Engagement Letter", Multi(1105, Lookup(101, 2, "Smith Estate")), File(30, "Engagement Letter", Version))
			: Object(0, 6, Version, "Trust Deed", Multi(1105, Lookup(101, 5, "Jones Trust")), File(31, "Trust Deed", Version));

		// The second client has no e-mail address: it gets none.
		private static readonly Dictionary<(long, long), string> Objects = new()
		{
			[(102, 1)] = Object(102, 1, 1, "John Smith", Text(1103, "john@smith.test")),
			[(102, 4)] = Object(102, 4, 1, "Mary Jones", ""),
			[(101, 2)] = Matter(2, "Smith Estate", 1, "John Smith", "M-001", 3, "Family Law", 5, "High Court"),
			[(101, 5)] = Matter(5, "Jones Trust", 4, "Mary Jones", "M-002", 4, "Tax", 6, "District Court"),
			[(0, 3)] = Document(3, 2),
			[(0, 6)] = Document(6, 1),
		};

		/// <summary>
		/// Items for each value list id, answered for /valuelistitems. A list id absent here yields
		/// an empty Items array, because the missing value interpolates as nothing.
		/// </summary>
		private static readonly Dictionary<long, string> ValueListItems = new()
		{
			[1] = """{"ID":0,"Name":"Unclassified Document","DisplayId":"0","ValueListId":1},{"ID":1,"Name":"Letter","DisplayId":"1","ValueListId":1}""",
			[6] = """{"ID":7,"Name":"Ann Lee","DisplayId":"7","ValueListId":6},{"ID":8,"Name":"Bob Ray","DisplayId":"8","ValueListId":6}""",
			[16] = """{"ID":1,"Name":"All internal users","DisplayId":"1","ValueListId":16},{"ID":2,"Name":"Partners","DisplayId":"2","ValueListId":16}""",
			[150] = """{"ID":3,"Name":"Family Law","DisplayId":"FAM","ValueListId":150},{"ID":4,"Name":"Tax","DisplayId":"TAX","ValueListId":150}""",
			[160] = """{"ID":5,"Name":"High Court","DisplayId":"HC","ValueListId":160},{"ID":6,"Name":"District Court","DisplayId":"DC","ValueListId":160}""",
		};

		private static string Answer(HttpRequestMessage Request)
		{
			// The shard URI ends in /REST, so that prefix is cut off before routing. For example,
			// /REST/objects/0/3/history routes on /objects/0/3/history.
			var Path = Request.RequestUri!.AbsolutePath["/REST".Length..];
			var Query = System.Web.HttpUtility.ParseQueryString(Request.RequestUri.Query);
			// Segments drive the object routes. Empty entries are dropped so the leading slash
			// produces no empty first segment.
			var Segments = Path.Split('/', StringSplitOptions.RemoveEmptyEntries);
			// Case order matters: a history path also has four segments and would match the
			// generic object read if that case came first.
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
				"/objects" => $$"""{"Items":[{{(long.Parse(Query["ID>="]!) == 0 && Query["Limit"] != "1" ? string.Join(",", Objects.Values) : "")}}]}""",
				_ when Segments is ["objects", "0", "3", "history"] => $"[{Document(3, 1)},{Document(3, 2)}]",
				_ when Segments is ["objects", "0", "6", "history"] => $"[{Document(6, 1)}]",
				_ when Segments is ["objects", "0", var Id, var Version, "files", _] => $"{Id}v{Version}",
				_ when Segments is ["objects", var Type, var Id, _] => Objects[(long.Parse(Type), long.Parse(Id))],
				_ => throw new InvalidOperationException(Path),
			};
		}

		/// <summary>
		/// Every answer has status 200. An unknown path throws from Answer inside SendAsync, so the
		/// request fails instead of getting an empty body.
		/// </summary>
		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token) =>
			new(HttpStatusCode.OK) { Content = new StringContent(Answer(Request)) };
	}

	/// <summary>
	/// Built anew on each access. The shard URI supplies the /REST prefix that Answer strips, and
	/// the sender goes through an HttpClient over the in-memory server.
	/// </summary>
	private MFilesOptions Options => EngineRun.EveryInclude(new MFilesOptions
	{
		Authorization_ApiClients = new() { Enabled = true, Value = [new ApiClient(new Shard { Uri = "https://vault.example/REST" }, HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(new VaultServer())), new ApiClientToken { Value = "token-1" })] },
		Authorization_Scope = new() { Enabled = true, Value = Vault },
		Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
	});

	[Fact]
	public async Task Extract_TheVault_MakesUsersListsContactsMattersAndDocuments()
	{
		// Runs every phase with the options above; the store is read only after the run finishes.
		await EngineRun.RunAsync(Options, Store, new RunLog());

		using var Context = Store.Connect();
		// Users come from the items of list 6, each name split into a first and a last name.
		Assert.Equal([("Ann Lee", "Ann", "Lee"), ("Bob Ray", "Bob", "Ray")], (await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Final.FullName, x.Final.FirstName, x.Final.LastName)).Order());
		// User categories come from the items of list 16, a list the structure listing does not
		// name.
		Assert.Equal(["All internal users", "Partners"], (await Context.DbSet<UserCategoryPacket>().Select(x => x.Final.Subject).ToListAsync()).Order());
		// Document categories come from the items of list 1, item 0 included.
		Assert.Equal(["Letter", "Unclassified Document"], (await Context.DbSet<DocumentCategoryPacket>().Select(x => x.Final.Subject).ToListAsync()).Order());
		// The value list that is no known kind is a custom object with its items.
		var Courts = await Context.DbSet<CustomObjectDefinitionPacket>().ToListAsync();
		Assert.Equal(["Courts"], Courts.Select(x => x.Final.Subject));
		// Both court items hang on the single definition, so Courts[0] is the only id they may
		// name.
		Assert.Equal([("District Court", Courts[0].Id), ("High Court", Courts[0].Id)], (await Context.DbSet<CustomObjectInstancePacket>().ToListAsync()).Select(x => (x.Final.Subject, x.Final.CustomObjectDefinition.Id)).Order());

		// Sorted by full name, so the first client is object 1, the one carrying the e-mail
		// property.
		var Clients = (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Final.FullName).ToList();
		Assert.Equal([("John Smith", ContactPacketKind.Person, "Smith"), ("Mary Jones", ContactPacketKind.Person, "Jones")], Clients.Select(x => (x.Final.FullName, x.Final.Kind, x.Final.LastName)));
		// Only object 1 carries property 1103, so exactly one e-mail address exists and it belongs
		// to the first client.
		Assert.Equal([("john@smith.test", Clients[0].Id)], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Value, x.Final.Parent.Id)));

		// A matter points at its client and practice area by the ids they were extracted under; a
		// value names a stored definition, a lookup value the stored record.
		var Areas = (await Context.DbSet<PracticeAreaPacket>().ToListAsync()).ToDictionary(x => x.Final.Subject, x => x.Id);
		// Practice areas are the items of list 150, and the dictionary maps each name to its
		// stored id.
		Assert.Equal(["Family Law", "Tax"], Areas.Keys.Order());
		// Ordered by reference code, which is the case-number text, so M-001 comes first.
		var Matters = (await Context.DbSet<MatterPacket>().ToListAsync()).OrderBy(x => x.Final.ReferenceCode).ToList();
		// The client lookup into 102 resolves to the stored contact id, and the practice-area
		// lookup resolves to the stored area id. For example, matter 2 points at client 1 and area
		// 3.
		Assert.Equal([("Smith Estate", "M-001", Clients[0].Id, Areas["Family Law"]), ("Jones Trust", "M-002", Clients[1].Id, Areas["Tax"])],
			Matters.Select(x => (x.Final.Subject, x.Final.ReferenceCode, x.Final.ClientContact.Id, x.Final.PracticeArea.Id)));
		var Fields = (await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync()).ToDictionary(x => x.Id);
		var Values = await Context.DbSet<CustomFieldValuePacket>().ToListAsync();
		// Every value names a definition that was itself stored.
		Assert.All(Values, x => Assert.Contains(x.Final.CustomFieldDefinition.Id, Fields.Keys));
		var Court = (await Context.DbSet<CustomObjectInstancePacket>().ToListAsync()).ToDictionary(x => x.Final.Subject, x => x.Id);
		// Text values keep their string, while each court lookup holds the stored id of the court
		// instance. Only the Case Number and Court definitions are compared here.
		Assert.Equal([("Case Number", "M-001"), ("Case Number", "M-002"), ("Court", Court["High Court"]), ("Court", Court["District Court"])],
			Values.Where(x => x.Final.Parent.Type == MigrationDbContextTables.MatterPacket && Fields[x.Final.CustomFieldDefinition.Id].Final.Subject is "Court" or "Case Number")
				.Select(x => (Fields[x.Final.CustomFieldDefinition.Id].Final.Subject, x.Final.Value)).Order());

		// A document hangs under its matter, and each of its versions is downloaded.
		var Documents = (await Context.DbSet<DocumentFilePacket>().ToListAsync()).OrderBy(x => x.Final.File.Name).ToList();
		// Each document's Legal Matter multi-lookup makes that matter its parent. The name and
		// extension come from the file entry.
		Assert.Equal([("Engagement Letter", "pdf", Matters[0].Id), ("Trust Deed", "pdf", Matters[1].Id)], Documents.Select(x => (x.Final.File.Name, x.Final.File.Extension, x.Final.Parent.Id)));
		// Versions are ordered by document and then by DisplayOrder, so the expected contents
		// follow each document's history order.
		var Versions = (await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).OrderBy(x => x.Final.DocumentFile.Id).ThenBy(x => x.Final.DisplayOrder).ToList();
		// Content is read back from each version's FromPath. Document 3 has two history versions,
		// giving 3v1 and 3v2, and document 6 has one, giving 6v1; each is the body the files route
		// returned.
		Assert.Equal([(Documents[0].Id, "3v1"), (Documents[0].Id, "3v2"), (Documents[1].Id, "6v1")], Versions.Select(x => (x.Final.DocumentFile.Id, File.ReadAllText(x.Final.Content.FromPath))));
	}
}
