using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Connectivity.NetDocuments;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Inject.IxroNo.NetDocuments;

namespace UniversalMigrator.Tests.Inject.IxroNo.NetDocuments;

/// <summary>
/// The IxroNo import into NetDocuments through the engine's phases: the folders of a tree on disk
/// are made in a workspace on a local site that answers like the service.
/// </summary>
public sealed class InjectIxroNoNetDocumentsTests : IDisposable
{
	private readonly NetDocumentsSite Site = new();
	private readonly TestStore Store = new();
	private readonly string Source = Directory.CreateTempSubdirectory("i14-import-").FullName;

	public void Dispose()
	{
		Site.Dispose();
		Store.Dispose();
		Directory.Delete(Source, true);
	}

	/// <summary>
	/// Each folder is made once by its name under its parent (a name met again under the same parent
	/// is reused), the hidden folder that the filter leaves out is not made, and the tree's files are
	/// not uploaded: the import tree's file jobs are empty (first commit, 197 ImportTreeGenerator).
	/// </summary>
	[Fact]
	public async Task Import_AFolderTree_MakesItsFoldersInTheWorkspace()
	{
		foreach (var Folder in new[] { "Letters", "Leases/Drafts", "Leases/Signed", ".cache" })
			Directory.CreateDirectory(Path.Combine(Source, Folder));
		File.WriteAllText(Path.Combine(Source, "Letters", "a.txt"), "A");
		File.WriteAllText(Path.Combine(Source, "index.txt"), "I");
		// The cabinet, container and system information paths and the form keys are texts of the
		// service that the repository does not hold; the tables give their own names.
		Site.Answers["GET /V4"] = """[{"Id":"NG-CAB1","Name":"Main","RepositoryId":"CA-REPO1","RepositoryName":"Firm"}]""";
		Site.Answers["GET /V3SystemInfoApiUrl"] = """{"Folder":{"FolderNameLength":100}}""";
		Site.Answers["GET /V1_ContainerWS-1Attributes"] = """{"EnvId":"WS-1","Attributes":{"Name":"Lease"}}""";
		var Made = new Dictionary<string, string> { ["Letters"] = "FO-1", ["Leases"] = "FO-2", ["Drafts"] = "FO-3", ["Signed"] = "FO-4" };
		foreach (var (Name, Id) in Made)
		{
			Site.Answers[$"POST /V1_ContainerCreate?Name={Name}"] = $$$"""{"StandardAttributes":{"EnvId":"{{{Id}}}"}}""";
			Site.Answers[$"GET /V1_Container{Id}Attributes"] = $$$"""{"EnvId":"{{{Id}}}","Attributes":{"Name":"{{{Name}}}"}}""";
		}

		await EngineRun.RunAsync(EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [await Site.ConnectAsync()] },
			Authorization_Repository = "CA-REPO1",
			Authorization_Cabinet = "NG-CAB1",
			FileSystemOptions = new()
			{
				Source_Path = Source,
				Destination_MatterId = "WS-1",
				Files_Filter = new() { Include = true },
				Folders_Filter = new() { Include = true, Exclude_Hidden = true },
			},
			PostMigration_SetAttribute_ReadOnly = true,
			PostMigration_SetFileInfo_Rename = true,
			PostMigration_SetFileInfo_AlternateDataStreams = true,
		}), Store, new RunLog());

		// A folder's subfolders go first, each made under the id that the site gave its parent;
		// Leases is made once, though both of them and the folder job of its own ask for it.
		// Siblings come in the order that the disk lists them.
		var Creates = Site.Calls.Where(x => x.Call == "POST /V1_ContainerCreate").Select(x => Sent(x.Body)).ToList();
		Assert.Equal("EnvId=WS-1 Name=Leases", Creates[0]);
		Assert.Equal(["EnvId=FO-2 Name=Drafts", "EnvId=FO-2 Name=Signed", "EnvId=WS-1 Name=Leases", "EnvId=WS-1 Name=Letters"], Creates.Order(StringComparer.Ordinal));
		Assert.DoesNotContain(Site.Calls, x => x.Body.Contains("cache") || x.Call.Contains("Document") || x.Call.Contains("Version"));
	}

	/// <summary>
	/// The parent and the name of a folder that the site is asked to make.
	/// </summary>
	private static string Sent(string Body)
	{
		var Fields = Body.Split('&').Select(Uri.UnescapeDataString).ToList();
		return $"{Fields.Single(x => x.StartsWith("EnvId="))} {Fields.Single(x => x.StartsWith("Name="))}";
	}
}
