using Framework;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.PracticePanther.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.PracticePanther.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Extract.PracticePanther;

namespace UniversalMigrator.Tests.Extract.PracticePanther;

/// <summary>
/// The extractor's document agent against an in-memory service that lists the documents and
/// answers each download with the document's file, or not at all for a file it does not hold.
/// </summary>
public sealed class ExtractPracticePantherDocumentTests : IDisposable
{
	private readonly TestStore Store = new();

	private readonly string Cache = Directory.CreateTempSubdirectory("pp-cache-").FullName;

	public void Dispose()
	{
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// Each document becomes a file in the folder that holds it and one latest version, named by a
	/// cache record; the reported size wins over the downloaded length, which stands in where none
	/// is reported; a download that fails still gives the file and its version, and an error.
	/// </summary>
	[Fact]
	public async Task Extract_Documents_WriteFilesTheirLatestVersionsAndCachePaths()
	{
		var Service = new PracticePantherService(new()
		{
			["documents"] = """[{"id":"d1","name":"Lease.v2.pdf","parent_id":"f1","is_folder":false,"created_at":"2024-01-05T10:00:00Z","updated_at":"2024-02-01T09:00:00Z","description":"Signed lease","is_encrypted":true},{"id":"d2","name":"Notes.txt","parent_id":"f2","file_size":99,"created_at":"2024-03-01T00:00:00Z","updated_at":"2024-03-02T00:00:00Z"}]""",
			["documents/d1"] = "lease text",
		});
		var Log = new RunLog();
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [Service.Connect()] },
			Include_DocumentFile = new() { Include = true },
			Include_DocumentFileVersion_Latest = new() { Include = true },
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
		};

		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<DocumentFileAgent>()));

		Assert.Equal(["documents/d1", "documents/d2"], Service.Downloads.Order());
		using var Context = Store.Connect();

		var Files = (await Context.DbSet<DocumentFilePacket>().ToListAsync()).OrderBy(x => x.Id)
			.Select(x => (x.Id, x.Final.File.Name, x.Final.File.Extension, x.Final.IsFolder, x.Final.Parent.Id, x.Final.Parent.Type, x.Final.Created.At)).ToList();
		Assert.Equal([
			("d1", "Lease.v2.pdf", ".pdf", (bool?)false, "f1", MigrationDbContextTables.DocumentFolderPacket, (DateTimeOffset?)new DateTimeOffset(2024, 1, 5, 10, 0, 0, TimeSpan.Zero)),
			("d2", "Notes.txt", ".txt", null, "f2", MigrationDbContextTables.DocumentFolderPacket, new DateTimeOffset(2024, 3, 1, 0, 0, 0, TimeSpan.Zero))], Files);

		// d1 reports no size, so its length is that of the downloaded file; d2's reported size
		// stands although its download failed.
		var Versions = (await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).OrderBy(x => x.Id)
			.Select(x => (x.Id, x.Final.DocumentFile.Id, x.Final.DisplayOrder, x.Final.IsActiveVersion, x.Final.IsEncrypted, x.Final.Description, x.Final.File.Name, x.Final.File.Extension, x.Final.Meta.ContentSize)).ToList();
		Assert.Equal([
			("d1", "d1", (long?)1, (bool?)true, (bool?)true, "Signed lease", "Lease.v2", ".pdf", (long?)"lease text".Length),
			("d2", "d2", 1, true, false, "", "Notes", ".txt", 99)], Versions);

		// Only the downloaded file is named by a cache record; the failed download is an error.
		var CachePath = Assert.Single(await Context.DbSet<DocumentContentCachePathPacket>().ToListAsync());
		Assert.Equal(("d1", "d1"), (CachePath.Id, CachePath.Final.DocumentFileVersion.Id));
		var Error = Assert.Single(await Context.DbSet<ErrorPacket>().ToListAsync(), x => x.Final.Subject.StartsWith("ConvertItemAsync:"));
		Assert.Contains("gave no file", Error.Final.Subject);
	}
}
