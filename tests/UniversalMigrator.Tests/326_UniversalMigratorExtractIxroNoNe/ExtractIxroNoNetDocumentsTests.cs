using UniversalMigrator.Common.IxroNo.NetDocuments;
using UniversalMigrator.Extract.IxroNo;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Connectivity.NetDocuments;
using IxroNoOptions = UniversalMigrator.Extract.IxroNo.NetDocuments.MigrationEngineOptions;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Extract.IxroNo.NetDocuments;

/// <summary>
/// The IxroNo export from NetDocuments through its engine's phases: the workspaces' documents and
/// folders, read from a local site that answers like the service, are written to a folder on disk
/// under their client and matter, keeping the folder tree and the documents' categories.
/// </summary>
public sealed class ExtractIxroNoNetDocumentsTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly NetDocumentsSite Site = new();
	private readonly string Destination = Directory.CreateTempSubdirectory("i14-ixrono-").FullName;

	public void Dispose()
	{
		Site.Dispose();
		Store.Dispose();
		Directory.Delete(Destination, true);
	}

	private static string Workspace(string EnvId, string Client, string ClientName, string Matter, string MatterName)
		=> $$$"""{"EnvId":"{{{EnvId}}}","DocId":"4711-{{{EnvId}}}","Attributes":{"Name":"{{{MatterName}}}","Created":1714557600000,"Modified":1714557600000},"CustomAttributes":[{"Id":1101,"Value":["{{{Client}}}"],"Description":["{{{ClientName}}}"]},{"Id":1102,"Value":["{{{Matter}}}"],"Description":["{{{MatterName}}}"]}]}""";

	private static string Item(string EnvId, string Name, string Ext, string Parent, string Category = "")
		=> $$$"""{"EnvId":"{{{EnvId}}}","DocId":"4711-{{{EnvId}}}","Attributes":{"Name":"{{{Name}}}","Ext":"{{{Ext}}}","Size":4,"Created":1714557600000,"Modified":1714644000000},"Locations":{"Containers":[{"Id":"{{{Parent}}}","Type":"{{{(Parent.StartsWith("WS") ? "Workspace" : "Folder")}}}"}]},"CustomAttributes":[{{{(Category == "" ? "" : $$"""{"Id":1103,"Value":["{{Category}}"],"Description":["{{Category}} papers"]}""")}}}]}""";

	private void Container(string EnvId, string[] Documents, string[] Folders)
	{
		Site.Answers[$"GET /V1_Container{EnvId}?IncludeOrExclude=Exclude"] = $$"""{"Results":[{{string.Join(",", Documents)}}]}""";
		Site.Answers[$"GET /V1_Container{EnvId}?IncludeOrExclude=Include"] = $$"""{"Results":[{{string.Join(",", Folders)}}]}""";
	}

	[Fact]
	public async Task Export_TheWorkspaces_WritesTheirDocumentsIntoTheirFolderTrees()
	{
		// The cabinet, container and attribute paths and the listing's query keys are texts of the
		// service that the repository does not hold; the tables give their own names. The cabinet
		// names its workspace (matter) attribute, a lookup under the client one, and its
		// organizing (category) attribute.
		Site.Answers["GET /V4"] = """[{"Id":"NG-CAB1","Name":"Main","RepositoryId":"CA-REPO1","RepositoryName":"Firm","WsAttrNum":1102,"WsOrgAttrNum":1103}]""";
		Site.Answers["GET /Cabinets/NG-CAB1AttributesUriStem"] = """
			[{"Id":1101,"Name":"Client","UseLookup":true},{"Id":1102,"Name":"Matter","UseLookup":true,"Linked":1101},{"Id":1103,"Name":"Doc Type","UseLookup":true}]
			""";
		// The search for the cabinet's workspaces (every matter is included).
		Site.Answers["GET /v4/repositories/NG-CAB1/search"] = """{"Results":[{"EnvId":"WS-1"},{"EnvId":"WS-2"}]}""";
		Site.Answers["GET /V1_ContainerWS-1Attributes"] = Workspace("WS-1", "1001", "Lee", "M1", "Lease");
		Site.Answers["GET /V1_ContainerWS-2Attributes"] = Workspace("WS-2", "1002", "Ray", "M2", "Sale");
		Container("WS-1", [Item("D-1", "contract", "pdf", "WS-1", "COR"), Item("D-2", "plan", "txt", "WS-1")], [Item("FO-1", "Letters", "", "WS-1")]);
		Container("FO-1", [Item("D-3", "note", "txt", "FO-1", "COR")], []);
		// The mistake: a folder without a name, which takes the stand-in name for a blank one.
		Container("WS-2", [Item("D-4", "deed", "pdf", "WS-2", "PLD")], [Item("FO-2", "", "", "WS-2")]);
		Container("FO-2", [Item("D-5", "map", "txt", "FO-2")], []);
		foreach (var (Id, Text) in new[] { ("D-1", "pdf!"), ("D-2", "plan"), ("D-3", "txt!"), ("D-4", "deed"), ("D-5", "map!") })
			Site.Answers[$"GET /v2/download/{Id}"] = Text;
		var Options = EngineRun.EveryInclude(new IxroNoOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [await Site.ConnectAsync()] },
			Authorization_Cabinet = "NG-CAB1",
			Original_MatterIds_Include_All = true,
			Destination_Path = Destination,
			FileOptions = new() { Include = true },
			FolderOptions = new() { Include = true },
			Path_OrganizationMode = PathOrganizationMode.ByFolderByCategoryByDocument,
			Path_Matter_Id_Include = true,
			Path_Document_Id_Include = true,
			Path_Document_Metadata_Include = true,
		});

		await EngineRun.RunAsync(Options, Store, new RunLog());

		// Each workspace goes under its client and matter (key and name), the matter with its
		// workspace's document id; a document under its folder path, then its category (a document
		// without one goes under the blank category's stand-in name, a table's text, here its own
		// name), with its own document id in its name. The files take the documents' modified time.
		// The metadata go beside each file as named streams (on this system, files named
		// "file:stream").
		var Files = Directory.EnumerateFiles(Destination, "*", SearchOption.AllDirectories)
			.Select(x => (Path.GetRelativePath(Destination, x), File.ReadAllText(x))).Where(x => x.Item1.Contains(':') == false).Order().ToList();
		Assert.Equal([
			("1001 - Lee/M1 - Lease - 4711-WS-1/COR papers/contract - 4711-D-1.pdf", "pdf!"),
			("1001 - Lee/M1 - Lease - 4711-WS-1/Letters/COR papers/note - 4711-D-3.txt", "txt!"),
			("1001 - Lee/M1 - Lease - 4711-WS-1/Name/plan - 4711-D-2.txt", "plan"),
			("1002 - Ray/M2 - Sale - 4711-WS-2/<BLANK>/Name/map - 4711-D-5.txt", "map!"),
			("1002 - Ray/M2 - Sale - 4711-WS-2/PLD papers/deed - 4711-D-4.pdf", "deed")], Files);
		Assert.All(Files, x => Assert.Equal(DateTimeOffset.FromUnixTimeMilliseconds(1714644000000).UtcDateTime, File.GetLastWriteTimeUtc(Path.Combine(Destination, x.Item1))));
		var Contract = Path.Combine(Destination, Files[0].Item1);
		Assert.Contains("\"EnvId\":\"WS-1\"", File.ReadAllText(Contract + ":MatterJson"));
		Assert.Contains("\"EnvId\":\"D-1\"", File.ReadAllText(Contract + ":DocumentJson"));
		Assert.Matches("^[0-9A-F]{40}$", File.ReadAllText(Contract + ":SHA1"));
	}
}
