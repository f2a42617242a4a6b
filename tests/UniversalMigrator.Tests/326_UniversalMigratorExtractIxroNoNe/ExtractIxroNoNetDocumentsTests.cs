using UniversalMigrator.Common.IxroNo.NetDocuments;
using UniversalMigrator.Common.NetDocuments.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.IxroNo;
using UniversalMigrator.Extract.IxroNo.NetDocuments.Agents;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Connectivity.NetDocuments;
using IxroNoLocalizer = UniversalMigrator.Extract.IxroNo.NetDocuments.Localizer;
using IxroNoOptions = UniversalMigrator.Extract.IxroNo.NetDocuments.MigrationEngineOptions;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Extract.IxroNo.NetDocuments;

/// <summary>
/// The IxroNo export from NetDocuments: a workspace's documents and folders, read from a local site
/// that answers like the service, are written to a folder on disk, keeping the folder tree.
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

	private static string Item(string EnvId, string Name, string Ext, string ParentId, string ParentType)
		=> $$$"""{"EnvId":"{{{EnvId}}}","Attributes":{"Name":"{{{Name}}}","Ext":"{{{Ext}}}","Size":4,"Created":1714557600000,"Modified":1714644000000},"Locations":{"Containers":[{"Id":"{{{ParentId}}}","Type":"{{{ParentType}}}"}]}}""";

	[Fact]
	public async Task Export_AWorkspace_WritesItsDocumentsIntoItsFolderTree()
	{
		// The cabinet, container and attribute paths and the listing's query keys are texts of the
		// service that the repository does not hold; the tables give their own names.
		Site.Answers["GET /V4"] = """[{"Id":"NG-CAB1","Name":"Main","RepositoryId":"CA-REPO1","RepositoryName":"Firm"}]""";
		Site.Answers["GET /Cabinets/NG-CAB1AttributesUriStem"] = "[]";
		Site.Answers["GET /V1_ContainerWS-1Attributes"] = """{"EnvId":"WS-1","Attributes":{"Name":"Lease","Created":1714557600000,"Modified":1714557600000}}""";
		Site.Answers["GET /V1_ContainerWS-1?IncludeOrExclude=Exclude"] = $$"""{"Results":[{{Item("DOC-1", "contract", "pdf", "WS-1", "Workspace")}}]}""";
		Site.Answers["GET /V1_ContainerWS-1?IncludeOrExclude=Include"] = $$"""{"Results":[{{Item("FO-1", "Letters", "", "WS-1", "Workspace")}}]}""";
		Site.Answers["GET /V1_ContainerFO-1?IncludeOrExclude=Exclude"] = $$"""{"Results":[{{Item("DOC-2", "note", "txt", "FO-1", "Folder")}}]}""";
		Site.Answers["GET /V1_ContainerFO-1?IncludeOrExclude=Include"] = """{"Results":[]}""";
		Site.Answers["GET /v2/download/DOC-1"] = "pdf!";
		Site.Answers["GET /v2/download/DOC-2"] = "txt!";
		var Options = new IxroNoOptions
		{
			Project_Database = Store.Connection,
			Authorization_ApiClients = new() { Enabled = true, Value = [await Site.ConnectAsync()] },
			Authorization_Cabinet = "NG-CAB1",
			Original_MatterIds = [new EnvMatterId { EnvId = "WS-1" }],
			Destination_Path = Destination,
			FileOptions = new() { Include = true },
			FolderOptions = new() { Include = true },
			Path_OrganizationMode = PathOrganizationMode.ByFolderByDocument,
			Download_Concurrency = () => 1,
		};

		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new IxroNoLocalizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<CabinetResolverAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<DocumentFileAgent>()));

		Assert.Empty(Log.Entries.Where(x => x.Level >= global::Framework.LogLevel.Warning).Select(x => $"{x.Template} {x.Error}"));
		// Without contact and matter attributes the client and matter folders take the stand-in
		// name (a table's text, here its own name). The files take the documents' modified time.
		var Workspace = Path.Combine(Destination, "SpotId", "SpotId");
		Assert.Equal("pdf!", File.ReadAllText(Path.Combine(Workspace, "contract.pdf")));
		Assert.Equal("txt!", File.ReadAllText(Path.Combine(Workspace, "Letters", "note.txt")));
		Assert.Equal(DateTimeOffset.FromUnixTimeMilliseconds(1714644000000).UtcDateTime, File.GetLastWriteTimeUtc(Path.Combine(Workspace, "contract.pdf")));
	}
}
