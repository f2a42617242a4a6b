using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Connectivity.NetDocuments;
using NetDocumentsOptions = UniversalMigrator.Inject.NetDocuments.MigrationEngineOptions;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Inject.NetDocuments;

/// <summary>
/// The NetDocuments injector through its engine's phases, on a local site that answers like the
/// service: groups, clients, matters (their workspaces), a folder and documents with their versions.
/// </summary>
public sealed class InjectNetDocumentsTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly NetDocumentsSite Site = new();

	public void Dispose()
	{
		Site.Dispose();
		Store.Dispose();
	}

	private static Frame<T> Frame<T>(T Packet, string ResultId = "") where T : Packet, new()
	{
		var Frame = new Frame<T> { Original = Packet }.Create();
		Frame.Result.Id = ResultId;
		return Frame;
	}

	[Fact]
	public async Task Inject_TheStore_MakesGroupsClientsMattersTheFolderAndTheDocumentsWithTheirVersions()
	{
		using (var Context = Store.Connect())
		{
			Context.AddRange(
				Frame(new UserCategoryPacket { Id = "c1", Kind = UserPacketKind.Internal, Subject = "Paralegals" }),
				Frame(new UserCategoryPacket { Id = "c2", Kind = UserPacketKind.External, Subject = "Clients" }),
				Frame(new ContactPacket { Id = "k1", ReferenceCode = "1001", Kind = ContactPacketKind.Person, FirstName = "Ann", LastName = "Lee" }),
				Frame(new ContactPacket { Id = "k2", ReferenceCode = "1002", Kind = ContactPacketKind.Company, FullName = "Ray Holdings" }),
				Frame(new MatterPacket { Id = "m1", ReferenceCode = "M1", Subject = "Lease", ClientContact = { Id = "k1" } }),
				// A matter number with a space: its key goes into the request paths as it is.
				Frame(new MatterPacket { Id = "m2", ReferenceCode = "M 2", Subject = "Sale", ClientContact = { Id = "k2" } }),
				// The mistake: a matter whose client is not in the store.
				Frame(new MatterPacket { Id = "m3", ReferenceCode = "M3", Subject = "Loan", ClientContact = { Id = "k9" } }),
				Frame(new DocumentFolderPacket { Id = "f1", ReferenceCode = "F-1", Parent = { Id = "m1", Type = MigrationDbContextTables.MatterPacket }, Folder = { RelativePath = "/Cases/" } }),
				Frame(new DocumentFilePacket { Id = "d1", Parent = { Id = "m1", Type = MigrationDbContextTables.MatterPacket }, Folder = { RelativePath = "/Cases/" }, File = { Name = "lease", Extension = "pdf" } }),
				Frame(new DocumentFileVersionPacket { Id = "v1", ReferenceCode = "V-1", DocumentFile = { Id = "d1" }, Content = { FromText = "lease v1" }, Created = { At = DateTimeOffset.Parse("2024-01-01T00:00:00Z") } }),
				Frame(new DocumentFileVersionPacket { Id = "v2", ReferenceCode = "V-2", DocumentFile = { Id = "d1" }, Content = { FromText = "lease v2" }, Created = { At = DateTimeOffset.Parse("2024-02-01T00:00:00Z") } }),
				// A document that an earlier run made (D2) but whose version is still to go in.
				Frame(new DocumentFilePacket { Id = "d2", Parent = { Id = "m2", Type = MigrationDbContextTables.MatterPacket }, File = { Name = "deed", Extension = "docx" } }, "D2"),
				Frame(new DocumentFileVersionPacket { Id = "v3", ReferenceCode = "V-3", DocumentFile = { Id = "d2" }, Content = { FromText = "deed v1" }, Created = { At = DateTimeOffset.Parse("2024-03-01T00:00:00Z") } }),
				Frame(new NotePacket { Id = "n1", Subject = "Signed", Parent = { Id = "v2", Type = MigrationDbContextTables.DocumentFileVersionPacket } }));
			await Context.SaveChangesAsync();
		}
		// The service's paths, id notations and attribute names that the repository holds only as
		// table names give those names: the cabinet list (V4), system rules, the cabinet's
		// attributes, a workspace or folder id (an id holding the name of its notation).
		Site.Answers["GET /V4"] = """[{"Id":"NG-CAB1","Name":"Main","RepositoryId":"CA-REPO1","RepositoryName":"Firm"}]""";
		Site.Answers["GET /V3SystemInfoApiUrl"] = """{"CustomAttribute":{"KeyCharacterLimit":30,"DescriptionCharacterLimit":100},"Documents":{"DocumentNameLength":200,"VersionDescriptionLimit":500},"Folder":{"FolderNameLength":100}}""";
		Site.Answers["GET /Cabinets/NG-CAB1AttributesUriStem"] = """
			[{"Id":1101,"Name":"Client","UseLookup":true},{"Id":1102,"Name":"aattr_sys_matterattr1","UseLookup":true,"Linked":1101},
			 {"Id":1103,"Name":"aattr_sys_commonSys_x00E1_x00E1__3912","Type":"NDText","maxLen":64},{"Id":1104,"Name":"aattr_sys_commonSys_x00F2_x00F2__3912","Type":"NDText","maxLen":64}]
			""";
		Site.Answers["GET /v1/Repository/CA-REPO1/Info"] = """{"Id":"CA-REPO1","Name":"Firm"}""";
		Site.Answers["GET /groups/CA-REPO1"] = """[{"Group":{"Guid":"GR-1","Name":"Paralegals","Type":"Internal"}},{"Group":{"Guid":"GR-9","Name":"Partners","Type":"Internal"}}]""";
		Site.Answers["POST /groups/CA-REPO1"] = """{"Group":{"Guid":"GR-2","Name":"Clients","Type":"External"}}""";
		foreach (var Path in new[] { "101/1001", "101/1002", "102/1001/M1", "102/1002/M 2" })
		{
			Site.Answers[$"PUT /v2/repositories/CA-REPO1/profile/attributes/{Path}"] = "{}";
			Site.Answers[$"GET /v2/repositories/CA-REPO1/profile/attributes/{Path}"] = $$"""{"key":"{{Path.Split('/')[^1]}}"}""";
		}
		Site.Answers["GET /panorama/cabinets/NG-CAB1/clients/1001/matters/M1/workspaces"] = """{"StandardAttributes":{"EnvId":"WorkspaceNotation1","Id":"4711-1"}}""";
		Site.Answers["GET /panorama/cabinets/NG-CAB1/clients/1002/matters/M 2/workspaces"] = """{"StandardAttributes":{"EnvId":"WorkspaceNotation2","Id":"4711-2"}}""";
		Site.Answers["GET /V1_ContainerWorkspaceNotation1Attributes"] = """{"EnvId":"WorkspaceNotation1","Attributes":{"Name":"Lease"}}""";
		Site.Answers["GET /V1_ContainerWorkspaceNotation1Contents"] = """{"Results":[]}""";
		Site.Answers["POST /V1_ContainerCreate"] = """{"StandardAttributes":{"EnvId":"FolderNotation1"}}""";
		Site.Answers["GET /V1_ContainerFolderNotation1Attributes"] = """{"EnvId":"FolderNotation1","DocId":"4711-F1","Attributes":{"Name":"Cases"}}""";
		Site.Answers["POST /uploads?lease"] = """{"StandardAttributes":{"EnvId":"D1","Id":"4711-D1"}}""";
		Site.Answers["PUT /v1/Envs/D1/Docs/0?V-1"] = """{"EnvId":"D1","Id":"4711-D1","LatestVersionNumber":1,"VersionLabel":"1"}""";
		Site.Answers["PUT /v1/Envs/D1/Docs/0?V-2"] = """{"EnvId":"D1","Id":"4711-D1","LatestVersionNumber":2,"VersionLabel":"2"}""";
		Site.Answers["PUT /v1/Envs/D2/Docs/0?V-3"] = """{"EnvId":"D2","Id":"4711-D2","LatestVersionNumber":1,"VersionLabel":"1"}""";
		// The bulk read of documents: the site holds both, the read asks for D2 alone.
		Site.Answers["POST /CabinetsId"] = """
			[{"EnvId":"D1","Locations":{"Containers":[{"Id":"FolderNotation1","Type":"Folder"}]}},
			 {"EnvId":"D2","Locations":{"Containers":[{"Id":"WorkspaceNotation2","Type":"Workspace"},{"Id":"FolderNotation9","Type":"Folder"}]}}]
			""";
		foreach (var Call in new[] { "PUT /v2/FolderNotation1/1/sec_attribute", "PUT /v2/D1/1/sec_attribute", "PUT /v2/D1/2/sec_attribute", "PUT /v2/D2/1/sec_attribute",
			"PUT /v1/Envs/D1/Docs/2", "PUT /uploads/update/D2", "POST /V1_ContainerChildrenFolderNotation1", "POST /V1_ContainerChildrenFolderNotation9" })
			Site.Answers[Call] = "{}";
		var Options = EngineRun.EveryInclude(new NetDocumentsOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [await Site.ConnectAsync()] },
			Authorization_Cabinet = "NG-CAB1",
			Data_Insert = new() { Enabled = true },
			// Updates too, so the document that an earlier run made takes its version.
			Data_Update = new() { Enabled = true },
		}) with
		{
			// The document comments attribute is never found: the cabinet's type texts give only
			// text and note attributes, and it asks for a character or memo one. With it on, each
			// document stops with the missing-attribute error before any request.
			Include_DocumentFileCustomFieldValue_Comments_DocumentFileNotes = false,
		};

		await EngineRun.RunAsync(Options, Store, new RunLog());

		// Each kind's requests, in order; the folder and the documents go in side by side.
		string[] Sent(params string[] Calls) => [.. Site.Calls.Select(x => Calls.FirstOrDefault(x.Call.StartsWith)).WhereIsNotNull()];
		string[] Folder = ["GET /V1_ContainerWorkspaceNotation1Attributes", "GET /V1_ContainerWorkspaceNotation1Contents", "GET /V1_ContainerWorkspaceNotation1Contents",
			"POST /V1_ContainerCreate", "GET /V1_ContainerFolderNotation1Attributes", "PUT /V1_ContainerFolderNotation1", "PUT /v2/FolderNotation1/1/sec_attribute"];
		Assert.Equal(Folder, Sent(Folder));
		// The new document is made in its matter's workspace, takes its two versions (the first in
		// place of the empty one, the note on the second as its description) and moves into the folder.
		string[] Document1 = ["POST /uploads", "PUT /v1/Envs/D1/Docs/0", "PUT /v2/D1/1/sec_attribute", "PUT /v1/Envs/D1/Docs/0", "PUT /v2/D1/2/sec_attribute",
			"PUT /v1/Envs/D1/Docs/2", "POST /V1_ContainerChildrenFolderNotation1"];
		Assert.Equal(Document1, Sent(Document1));
		// The document made before takes its version and its attributes, and leaves the folder that
		// the site has it in (its matter's workspace being where it belongs).
		string[] Document2 = ["PUT /v1/Envs/D2/Docs/0", "PUT /v2/D2/1/sec_attribute", "PUT /uploads/update/D2", "POST /CabinetsId", "POST /V1_ContainerChildrenFolderNotation9"];
		Assert.Equal(Document2, Sent(Document2));
		string Body(string Call, string Text = "") => Site.Calls.Single(x => x.Call.StartsWith(Call) && x.Body.Contains(Text)).Body;
		Assert.Equal("Name=Cases&EnvId=WorkspaceNotation1&Sanitize=False", Body("POST /V1_ContainerCreate"));
		Assert.Contains("CustomId=1103(f1),1104(F-1)", Site.Calls.Single(x => x.Call.StartsWith("PUT /V1_ContainerFolderNotation1")).Call);
		Assert.Contains("\"description\":\"Lee, Ann\"", Body("PUT /v2/repositories/CA-REPO1/profile/attributes/101/1001"));
		Assert.Contains("\"description\":\"Lease\"", Body("PUT /v2/repositories/CA-REPO1/profile/attributes/102/1001/M1"));
		Assert.Contains("WorkspaceNotation1", Body("POST /uploads"));
		Assert.Contains("\"Created_At\":1704067200000", Body("PUT /v2/D1/1/sec_attribute"));
		Assert.Equal(["lease v1", "lease v2"], Site.Calls.Where(x => x.Call == "PUT /v1/Envs/D1/Docs/0").Select(x => x.Body));
		Assert.Equal("deed v1", Body("PUT /v1/Envs/D2/Docs/0"));
		Assert.Equal("""{"DocumentType":"Signed"}""", Body("PUT /v1/Envs/D1/Docs/2"));
		Assert.StartsWith("""{"ids":["D2"],""", Body("POST /CabinetsId"));
		Assert.Equal("Action=Remove&Children=D2", Body("POST /V1_ContainerChildrenFolderNotation9"));
		Assert.Equal("Action=Add&InheritProfile=True&InheritAct=True&Children=D1", Body("POST /V1_ContainerChildrenFolderNotation1"));
		Assert.DoesNotContain(Site.Calls, x => x.Call.Contains("/M3"));

		using var Check = Store.Connect();
		List<(string, string, string)> Results<T>() where T : Packet, new() => [.. Check.DbSet<T>().AsEnumerable().OrderBy(x => x.Id).Select(x => (x.Id, x.Result.Id, x.Result.ReferenceCode.Replace("\n", "").Replace(" ", "")))];
		// Only the missing category is added, as a group for external users.
		Assert.Equal([("c1", "GR-1", "GR-1"), ("c2", "GR-2", "GR-2")], Results<UserCategoryPacket>());
		Assert.Contains("\"Type\":2", Body("POST /groups/CA-REPO1"));
		Assert.Equal([("k1", "1001", "1001"), ("k2", "1002", "1002")], Results<ContactPacket>());
		Assert.Equal([("m1", "WorkspaceNotation1", "4711-1"), ("m2", "WorkspaceNotation2", "4711-2"), ("m3", "", "")], Results<MatterPacket>());
		Assert.StartsWith("No final k9 has been assigned to column Final_ClientContact_Id", Check.DbSet<MatterPacket>().Single(x => x.Id == "m3").Error.Subject);
		Assert.Equal([("f1", "FolderNotation1", "4711-F1")], Results<DocumentFolderPacket>());
		// The document made before keeps its id; the service gives its update no new record.
		Assert.Equal([("d1", "D1", "4711-D1"), ("d2", "D2", "")], Results<DocumentFilePacket>());
		Assert.Equal([("v1", "D1", """{"Id":"4711-D1","VersionLabel":"1"}"""), ("v2", "D1", """{"Id":"4711-D1","VersionLabel":"2"}"""), ("v3", "D2", """{"Id":"4711-D2","VersionLabel":"1"}""")],
			Results<DocumentFileVersionPacket>());
	}
}
