/*
 * Runs the NetDocuments export end to end against a stubbed site, a test store and a temporary
 * destination folder. The site answers each request by its method and path. The window's choices
 * are turned into engine options. The engine then runs authentication, cabinet resolution and
 * account info in locked phases, and the document agent downloads files in a normal phase. Dispose
 * removes the site, the store and the folder with everything written into it.
 */
using System.Collections.Immutable;
using UniversalMigrator.Common.IxroNo.NetDocuments;
using UniversalMigrator.Common.IxroNo.Wpf;
using UniversalMigrator.Common.NetDocuments.Agents;
using UniversalMigrator.Connectivity.NetDocuments;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.IxroNo;
using UniversalMigrator.Extract.IxroNo.NetDocuments.Agents;
using UniversalMigrator.Extract.IxroNo.Wpf;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Connectivity.NetDocuments;
using IxroNoLocalizer = UniversalMigrator.Extract.IxroNo.NetDocuments.Localizer;
using WindowOptions = UniversalMigrator.Extract.IxroNo.NetDocuments.Wpf.LoadProject.MigrationHandlerOptions;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Extract.IxroNo.NetDocuments.Desktop;

/// <summary>
/// The desktop export from NetDocuments: the workspaces chosen in the export window, the cabinet of
/// its connection and its destination folder and subfolder become the engine's options, and the
/// engine's phases write the chosen workspace's documents under that subfolder.
/// </summary>
public sealed class ExtractIxroNoNetDocumentsWindowTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly NetDocumentsSite Site = new();
	private readonly string Destination = Directory.CreateTempSubdirectory("h050x-ixrono-").FullName;

	public void Dispose()
	{
		Site.Dispose();
		Store.Dispose();
		Directory.Delete(Destination, true);
	}

	[Fact]
	public async Task Export_TheChosenWorkspace_IntoTheWindowsSubfolder()
	{
		// Cabinet listing; NG-CAB1 is the id the CabinetJson passed to the window options names.
		Site.Answers["GET /V4"] = """[{"Id":"NG-CAB1","Name":"Main","RepositoryId":"CA-REPO1","RepositoryName":"Firm"}]""";
		Site.Answers["GET /Cabinets/NG-CAB1AttributesUriStem"] = "[]";
		Site.Answers["GET /V1_ContainerWS-1Attributes"] = """{"EnvId":"WS-1","Attributes":{"Name":"Lease","Created":1714557600000,"Modified":1714557600000}}""";
		// The workspace's document listing; its one document, DOC-1, is the file whose body is
		// checked at the end.
		Site.Answers["GET /V1_ContainerWS-1?IncludeOrExclude=Exclude"] = """{"Results":[{"EnvId":"DOC-1","Attributes":{"Name":"contract","Ext":"pdf","Size":4,"Created":1714557600000,"Modified":1714644000000},"Locations":{"Containers":[{"Id":"WS-1","Type":"Workspace"}]}}]}""";
		// The engine makes the workspace's folders from its folder listing.
		Site.Answers["GET /V1_ContainerWS-1?IncludeOrExclude=Include"] = """{"Results":[{"EnvId":"FO-1","Attributes":{"Name":"Letters","Ext":"","Size":4,"Created":1714557600000,"Modified":1714644000000},"Locations":{"Containers":[{"Id":"WS-1","Type":"Workspace"}]}}]}""";
		// Folder FO-1 is empty in both listings, so nothing more is fetched below it.
		Site.Answers["GET /V1_ContainerFO-1?IncludeOrExclude=Exclude"] = """{"Results":[]}""";
		Site.Answers["GET /V1_ContainerFO-1?IncludeOrExclude=Include"] = """{"Results":[]}""";
		// The download body is four bytes, the Size given for DOC-1 in its listing.
		Site.Answers["GET /v2/download/DOC-1"] = "pdf!";
		// A row that a load group made without a workspace id is not exported.
		ImmutableArray<MatterJsonView> Chosen =
		[
			new MatterJsonView<MatterId>(new EnvMatterId { EnvId = "WS-1" }) { Id = "WS-1", Matter_Id = "WS-1" },
			new MatterJsonView { Id = "WS-2", Matter_Id = "WS-2" },
		];
		// Documents and folders are both included, and everything goes under an "Export" subfolder
		// of the destination.
		var Window = new CopyFolderOptions
		{
			Documents = new() { Include = true },
			Folders = new() { Include = true },
			Import_Root_Subfolder = "Export",
		};

		// The with expression replaces two settings on the produced options: folder-then-document
		// path layout and a download concurrency of one.
		var Options = WindowOptions.ToOptions(null, await Site.ConnectAsync(), new CabinetJson { Id = "NG-CAB1" }, Chosen, Destination, Window)
			with { Path_OrganizationMode = PathOrganizationMode.ByFolderByDocument, Download_Concurrency = () => 1 };
		// The engine keeps its project data through the test store's connection.
		Options.Project_Database = Store.Connection;

		// The ids come back as EnvMatterId, so the cast reads each workspace id.
		Assert.Equal(["WS-1"], Options.Original_MatterIds.Select(x => ((EnvMatterId)x).EnvId));
		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new IxroNoLocalizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<CabinetResolverAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<DocumentFileAgent>()));

		// Any warning or error fails the test, and the failure lists each template with its error.
		Assert.Empty(Log.Entries.Where(x => x.Level >= global::Framework.LogLevel.Warning).Select(x => $"{x.Template} {x.Error}"));
		// The path is the destination, then the window's subfolder, then two folders named SpotId,
		// then the document's name and extension.
		Assert.Equal("pdf!", File.ReadAllText(Path.Combine(Destination, "Export", "SpotId", "SpotId", "contract.pdf")));
	}
}
