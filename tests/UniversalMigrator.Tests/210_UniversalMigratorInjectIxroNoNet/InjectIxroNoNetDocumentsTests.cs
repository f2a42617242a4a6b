using UniversalMigrator.Common.NetDocuments.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Inject.IxroNo;
using UniversalMigrator.Inject.IxroNo.NetDocuments.Agents;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Connectivity.NetDocuments;
using IxroNoLocalizer = UniversalMigrator.Inject.IxroNo.NetDocuments.Localizer;
using IxroNoOptions = UniversalMigrator.Inject.IxroNo.NetDocuments.MigrationEngineOptions;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Inject.IxroNo.NetDocuments;

/// <summary>
/// The IxroNo import into NetDocuments: the folders of a tree on disk are made in a workspace on a
/// local site that answers like the service.
/// </summary>
public sealed class InjectIxroNoNetDocumentsTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly NetDocumentsSite Site = new();
	private readonly string Source = Directory.CreateTempSubdirectory("i14-import-").FullName;

	public void Dispose()
	{
		Site.Dispose();
		Store.Dispose();
		Directory.Delete(Source, true);
	}

	[Fact]
	public async Task Import_AFolderTree_MakesItsFoldersInTheWorkspace()
	{
		Directory.CreateDirectory(Path.Combine(Source, "Letters"));
		// The cabinet, container and system information paths and the form keys are texts of the
		// service that the repository does not hold; the tables give their own names.
		Site.Answers["GET /V4"] = """[{"Id":"NG-CAB1","Name":"Main","RepositoryId":"CA-REPO1","RepositoryName":"Firm"}]""";
		Site.Answers["GET /V3SystemInfoApiUrl"] = """{"Folder":{"FolderNameLength":100}}""";
		Site.Answers["GET /V1_ContainerWS-1Attributes"] = """{"EnvId":"WS-1","Attributes":{"Name":"Lease"}}""";
		Site.Answers["POST /V1_ContainerCreate"] = """{"StandardAttributes":{"EnvId":"FO-9"}}""";
		Site.Answers["GET /V1_ContainerFO-9Attributes"] = """{"EnvId":"FO-9","Attributes":{"Name":"Letters"}}""";
		var Options = new IxroNoOptions
		{
			Project_Database = Store.Connection,
			Authorization_ApiClients = new() { Enabled = true, Value = [await Site.ConnectAsync()] },
			Authorization_Repository = "CA-REPO1",
			Authorization_Cabinet = "NG-CAB1",
			FileSystemOptions = new ImportTreeOptions { Source_Path = Source, Destination_MatterId = "WS-1", Folders_Filter = new() { Include = true } },
		};

		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new IxroNoLocalizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<CabinetResolverAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<DocumentFileAgent>()));

		Assert.Empty(Log.Entries.Where(x => x.Level >= global::Framework.LogLevel.Warning).Select(x => $"{x.Template} {x.Error}"));
		// The folder is made once, by its name, in the workspace.
		var Made = Assert.Single(Site.Calls, x => x.Call == "POST /V1_ContainerCreate");
		Assert.Contains("Name=Letters", Made.Body);
		Assert.Contains("EnvId=WS-1", Made.Body);
	}
}
