using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Connectivity.NetDocuments;
using NetDocumentsOptions = UniversalMigrator.Extract.NetDocuments.MigrationEngineOptions;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Extract.NetDocuments;

/// <summary>
/// The NetDocuments extractor through its engine's phases, on a local site that answers like the
/// service: the repository's users and groups, the cabinet's lookups (clients, matters, document
/// types and a custom one), its workspaces, a folder and documents with their versions, history and
/// custom values.
/// </summary>
public sealed class ExtractNetDocumentsTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly NetDocumentsSite Site = new();
	private readonly string Cache = Directory.CreateTempSubdirectory("extract-netdocuments-").FullName;

	public void Dispose()
	{
		Site.Dispose();
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	private static string Workspace(string EnvId, string Client, string Matter)
		=> $$$"""{"EnvId":"{{{EnvId}}}","DocId":"4711-{{{EnvId}}}","Attributes":{"Name":"{{{Matter}}}","Ext":".ndwd"},"CustomAttributes":[{"Id":1101,"Value":["{{{Client}}}"]},{"Id":1102,"Value":["{{{Matter}}}"]}]}""";

	private const string Folder = """{"EnvId":"FO-1","DocId":"4711-FO-1","Attributes":{"Name":"Letters","Ext":".ndfd"},"Locations":{"Containers":[{"Id":"WS-1","Name":"M1","Type":"Workspace"}]}}""";

	private const string Document1 = """
		{"EnvId":"D-1","DocId":"4711-D-1","Attributes":{"Name":"lease","Ext":"docx","Created":1714557600000,"CreatedByGuid":"G1","Modified":1714644000000,"ModifiedByGuid":"G1"},
		 "CustomAttributes":[{"Id":1101,"Value":["1001"]},{"Id":1102,"Value":["M1"]},{"Id":1103,"Value":["COR"]},{"Id":1104,"Value":["LTR"]},{"Id":1105,"Value":["Ann Lee"]},{"Id":1107,"Value":["RE"]}],
		 "Locations":{"Containers":[{"Id":"FO-1","Name":"Letters","Type":"Folder"}]},
		 "Versions":{"Versions":[{"Number":1,"Label":"1","Ext":"docx","Size":8,"Created":1714557600000,"CreatedByGuid":"G1"},{"Number":2,"Label":"2","Description":"Signed copy","Ext":"docx","Size":8,"Created":1714644000000,"CreatedByGuid":"G1"}]}}
		""";

	private const string Document2 = """
		{"EnvId":"D-2","DocId":"4711-D-2","Attributes":{"Name":"motion","Ext":"pdf","Created":1714557600000,"CreatedByGuid":"G2"},
		 "CustomAttributes":[{"Id":1101,"Value":["1002"]},{"Id":1102,"Value":["M2"]},{"Id":1103,"Value":["PLD"]},{"Id":1104,"Value":["MOT"]}],
		 "Status":{"Archived":true},
		 "Versions":{"Versions":[{"Number":1,"Label":"1","Ext":"pdf","Size":6,"Created":1714557600000,"CreatedByGuid":"G2"}]}}
		""";

	[Fact]
	public async Task Extract_TheCabinet_MakesEveryKind()
	{
		// The cabinet list (V4), the cabinet's attributes and a workspace's overview have paths that
		// the repository holds only as table names; the tables give those names.
		Site.Answers["GET /V4"] = """[{"Id":"NG-CAB1","Name":"Main","RepositoryId":"CA-REPO1","RepositoryName":"Firm"}]""";
		Site.Answers["GET /v1/CA-REPO1/users"] = """
			{"InternalMembers":[{"Guid":"G1","FirstName":"Ann","LastName":"Lee","Email":"ann@firm.test","Username":"ann","IsInternal":true}],
			 "ExternalMembers":[{"Guid":"G2","FirstName":"Bob","LastName":"Ray","Email":"bob@client.test","Username":"bob","IsInternal":false,"InactivateUser":true}]}
			""";
		Site.Answers["GET /groups/CA-REPO1"] = """[{"Group":{"Guid":"GR-1","Name":"Paralegals","Type":"Internal"}},{"Group":{"Guid":"GR-2","Name":"Clients","Type":"External"},"HideInUserGroupsList":true}]""";
		Site.Answers["GET /v2/repositories/CA-REPO1/groups/GR-1/members"] = """[{"Guid":"G1"}]""";
		Site.Answers["GET /v2/repositories/CA-REPO1/groups/GR-2/members"] = """[{"Guid":"G2"},{"Guid":"G1"}]""";
		Site.Answers["GET /Cabinets/NG-CAB1AttributesUriStem"] = """
			[{"Id":1101,"Name":"Client","UseLookup":true},{"Id":1102,"Name":"Matter","UseLookup":true,"Linked":1101},
			 {"Id":1103,"Name":"Doc Type","UseLookup":true},{"Id":1104,"Name":"Sub Type","UseLookup":true,"Linked":1103},
			 {"Id":1105,"Name":"Author","Type":"NDText","maxLen":64},{"Id":1106,"Name":"Remarks","Type":"NDNote"},
			 {"Id":1107,"Name":"Practice","UseLookup":true}]
			""";
		// The lookups' values: clients, document types and a custom lookup (a page each, then an empty
		// one), the clients' matters and the types' sub types.
		foreach (var (Id, Listed) in new[] { ("101", """[{"Key":"1001","Description":"Lee, Ann"},{"Key":"1002","Description":"Ray Holdings"}]"""),
			("103", """[{"Key":"COR","Description":"Correspondence"},{"Key":"PLD","Description":"Pleadings"}]"""), ("107", """[{"Key":"LIT","Description":"Litigation"},{"Key":"RE","Description":"Real estate"}]""") })
		{
			Site.Answers[$"GET /v2/repositories/CA-REPO1/profile/attributes/{Id}?$skip=0&"] = $$"""{"Rows":{{Listed}}}""";
			Site.Answers[$"GET /v2/repositories/CA-REPO1/profile/attributes/{Id}?$skip=500&"] = """{"Rows":[]}""";
		}
		Site.Answers["GET /v2/repositories/CA-REPO1/profile/attributes/102/children"] = """
			{"Rows":[{"PKey":"1001","CKey":"M1","CDescription":"Lease","PHold":false,"CHold":false},{"PKey":"1002","CKey":"M2","CDescription":"Sale","PHold":false,"CHold":true}]}
			""";
		Site.Answers["GET /v2/repositories/CA-REPO1/profile/attributes/104/children"] = """
			{"Rows":[{"PKey":"COR","CKey":"LTR","CDescription":"Letter","PHold":false,"CHold":false},{"PKey":"PLD","CKey":"MOT","CDescription":"Motion","PHold":false,"CHold":false}]}
			""";
		// The cabinet's listing (active, then purged), and its items read by their ids.
		Site.Answers["GET /v1/cabinets/NG-CAB1?includePurgeInfo=False"] = """{"List":[{"EnvId":"WS-1"},{"EnvId":"WS-2"},{"EnvId":"FO-1"},{"EnvId":"D-1"},{"EnvId":"D-2"}]}""";
		Site.Answers["GET /v1/cabinets/NG-CAB1?includePurgeInfo=True"] = """{"PurgedDocs":[]}""";
		Site.Answers["POST /CabinetsId"] = $"[{string.Join(",", Workspace("WS-1", "1001", "M1"), Workspace("WS-2", "1002", "M2"), Folder, Document1, Document2)}]";
		// The search for workspaces: its path is a text of the service that the repository does not
		// hold; the table gives its own name.
		Site.Answers["GET /SearchNamecabinetNG-CAB1searchq=11:WildcardMany.ndwdWildcardManynlpageSize=500nlprofile=countTotalnlselect=envId"] = """{"Results":[{"EnvId":"WS-1"},{"EnvId":"WS-2"}]}""";
		Site.Answers["GET /V1_ContainerWS-1Overview"] = """{"Description":"The lease of the shop"}""";
		Site.Answers["GET /V1_ContainerWS-2Overview"] = """{"Description":"The sale of the house"}""";
		// The mistake: the second document's history is not found.
		Site.Answers["POST /v2/objects/D-1/jobhistory"] = """{"history":[{"userGuid":"G1","activitydatetime":"2024-05-01T10:00:00Z","description":"Created","code":"1"},{"userGuid":"G1","activitydatetime":"2024-05-02T10:00:00Z","description":"Edited","code":"2","version":"2"}]}""";
		Site.Answers["GET /v2/download/D-1?version=1"] = "lease v1";
		Site.Answers["GET /v2/download/D-1?version=2"] = "lease v2";
		Site.Answers["GET /v2/download/D-2?version=1"] = "motion";
		var Options = EngineRun.EveryInclude(new NetDocumentsOptions
		{
			Configure_CustomContactAttributeName = new() { Enabled = true, Value = "Client" },
			Configure_CustomMatterAttributeName = new() { Enabled = true, Value = "Matter" },
			Configure_CustomCategory1AttributeName = new() { Enabled = true, Value = "Doc Type" },
			Configure_CustomCategory2AttributeName = new() { Enabled = true, Value = "Sub Type" },
			Authorization_ApiClients = new() { Enabled = true, Value = [await Site.ConnectAsync()] },
			Authorization_Cabinet = "NG-CAB1",
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
		});

		// Unserved: a document's note (the comments attribute is never found: the cabinet's type texts
		// give only text and note attributes, and it asks for a character or memo one), and a matter's
		// type and closing (the lookup lists carry neither).
		await EngineRun.RunAsync(Options, Store, new RunLog());

		using var Context = Store.Connect();
		List<T> Rows<T>() where T : Packet, new() => [.. Context.DbSet<T>().AsEnumerable().OrderBy(x => x.Id).Select(x => (T)x.Final)];
		// The member whose account is to be inactivated is kept as a locked (archived) user.
		Assert.Equal([("G1", UserPacketKind.Internal, PacketStatus.Queued, "ann@firm.test"), ("G2", UserPacketKind.External, PacketStatus.Locked, "bob@client.test")],
			Rows<UserPacket>().Select(x => (x.Id, x.Kind, x.Status, x.Email)));
		Assert.Equal([("GR-1", UserPacketKind.Internal, PacketStatus.Visible, "Paralegals"), ("GR-2", UserPacketKind.External, PacketStatus.Invisible, "Clients")],
			Rows<UserCategoryPacket>().Select(x => (x.Id, x.Kind, x.Status, x.Subject)));
		Assert.Equal([("GR-1", "G1"), ("GR-2", "G1"), ("GR-2", "G2")], Rows<UserCategoryParticipatingEntityPacket>().Select(x => (x.UserCategory.Id, x.Participant.Id)));
		Assert.Equal([("1001", "Lee, Ann", "Ann"), ("1002", "Ray Holdings", "Ray")], Rows<ContactPacket>().Select(x => (x.Id, x.FullName, x.FirstName)));
		// A matter is known by its client's key and its own, and takes its workspace's description.
		Assert.Equal([("1001,M1", "M1", "Lease", "The lease of the shop", "1001"), ("1002,M2", "M2", "Sale", "The sale of the house", "1002")],
			Rows<MatterPacket>().Select(x => (x.Id, x.ReferenceCode, x.Subject, x.Description, x.ClientContact.Id)));
		Assert.Equal([("COR", "", "Correspondence"), ("COR,LTR", "COR", "Letter"), ("PLD", "", "Pleadings"), ("PLD,MOT", "PLD", "Motion")],
			Rows<DocumentCategoryPacket>().Select(x => (x.Id, x.ParentDocumentCategory.Id, x.Subject)));
		// The cabinet's other attributes become document fields (a lookup with its values as presets),
		// beside the fixed matter and e-mail fields.
		var Definitions = Rows<CustomFieldDefinitionPacket>();
		Assert.Equal([("1105", "Author", "TextLine"), ("1106", "Remarks", "TextLine"), ("1107", "Practice", MigrationDbContextTables.CustomFieldPresetPacket)],
			Definitions.Where(x => x.Id.StartsWith("11")).Select(x => (x.Id, x.Subject, $"{x.Kind}")));
		Assert.Contains(Definitions, x => x.Id == "mm_mat_Matter,NetDocuments_Workspace_Id");
		Assert.Equal([("1107, .,LIT", "Litigation"), ("1107, .,RE", "Real estate")], Rows<CustomFieldPresetPacket>().Select(x => (x.Id, x.Subject)));
		var Values = Rows<CustomFieldValuePacket>().Where(x => x.Value != "Missing").ToList();
		Assert.All(Values, x => Assert.Contains(Definitions, y => y.Id == x.CustomFieldDefinition.Id));
		Assert.Equal([
			("1001,M1", "mm_mat_Matter,Litigation_Hold", "False"), ("1001,M1", "mm_mat_Matter,NetDocuments_Workspace_Id", "WS-1"),
			("1002,M2", "mm_mat_Matter,Litigation_Hold", "True"), ("1002,M2", "mm_mat_Matter,NetDocuments_Workspace_Id", "WS-2"),
			("D-1", "1105", "Ann Lee"), ("D-1", "1107", "1107, .,RE")], Values.Select(x => (x.Parent.Id, x.CustomFieldDefinition.Id, x.Value)));
		// Each document sits in its matter (from its attributes) and in the folder that holds it.
		Assert.Equal([("D-1", "lease", "/Letters/", "1001,M1", "COR,LTR", PacketStatus.Active), ("D-2", "motion", "/", "1002,M2", "PLD,MOT", PacketStatus.Archived)],
			Rows<DocumentFilePacket>().Select(x => (x.Id, x.File.Name, x.Folder.RelativePath, x.Parent.Id, x.DocumentCategory.Id, x.Status)));
		Assert.Equal([("D-1,1", "D-1", "lease v1"), ("D-1,2", "D-1", "lease v2"), ("D-2,1", "D-2", "motion")],
			Rows<DocumentFileVersionPacket>().Select(x => (x.Id, x.DocumentFile.Id, File.ReadAllText(x.Content.FromPath))));
		Assert.Equal([("D-1,2", "Signed copy")], Rows<NotePacket>().Select(x => (x.Parent.Id, x.Description.Text)));
		// The history's entries go to the document or to the version that they name; the second
		// document, whose history is not found, is kept without one.
		Assert.Equal([("D-1", "Created"), ("D-1,2", "Edited")], Rows<LogPacket>().Where(x => x.Parent.Id != "").Select(x => (x.Parent.Id, x.Subject)).OrderBy(x => x));
	}
}
