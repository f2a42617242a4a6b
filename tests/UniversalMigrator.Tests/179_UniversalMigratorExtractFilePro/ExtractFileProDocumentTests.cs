using Autofac;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.FilePro.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.FilePro;

namespace UniversalMigrator.Tests.Extract.FilePro;

/// <summary>
/// The FilePro extractor's document files. The document file query's text cannot run outside the
/// product's server, so the rows are put in place of it through the database's list of readers; the
/// engine's phase converts them into the store.
/// </summary>
public sealed class ExtractFileProDocumentTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	private static DocumentFile Row(long Key, long Version, long FolderId, string ContentPath, string VersionNote) => new()
	{
		Id = new(Key, Version), MatterId = "M-1", FolderId = FolderId, TemplateId = 0, IsDeleted = false, DocumentVersion = Version,
		FileName = "ignored", DocumentCategoryId = "", OwnerUserId = "U1", ContentPath = ContentPath, ReferenceCode = $"{Key}",
		File_Notes = "", VersionNote = VersionNote, DocumentDate = null, Created_At = null, Created_ById = "U1",
		Updated_At = new DateTime(2024, 5, 6, 7, 8, 9), Updated_ById = "U2", Deleted_At = null,
	};

	private sealed class Database : LegacyDatabase
	{
		protected override LegacyDatabaseInvokers GetSources() => new()
		{
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => new[]
				{
					Row(17, 3, 4, @"\\server\docs\M-1\Letter.docx", "Signed copy"),
					Row(18, 1, 0, "docs/Memo.txt", ""),
				}.ToAsyncEnumerable() },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Array.Empty<DocumentFolder>().ToAsyncEnumerable() },
		};
	}

	[Fact]
	public async Task Extract_DocumentFiles_WithTheirCurrentVersionAndItsNote()
	{
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Target_Database = new() { ConnectionString = "Data Source=none", ConnectionType = DatabaseConnectionType.Sqlite },
			Include_DocumentFile = new() { Include = true },
			Include_DocumentFileVersion = new() { Latest = new() { Include = true } },
			Include_DocumentFileNote = new() { Include = true },
			Include_DocumentContent_RootPath = new() { Enabled = true, Value = "/data" },
		};

		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			Builder => Builder.RegisterInstance(new Database { Connection = Options.Target_Database }).As<LegacyDatabase>(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.DocumentFileAgent>()));

		using var Context = Store.Connect();
		// The file takes its name from the last step of its content path; a file in a folder has
		// that folder as its parent, one in none has no parent.
		var Files = (await Context.DbSet<DocumentFilePacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal([("17", "Letter", "docx", "4"), ("18", "Memo", "txt", "")],
			Files.Select(x => (x.Id, x.Final.File.Name, x.Final.File.Extension, x.Final.Parent.Id)));
		Assert.Equal(MigrationDbContextTables.DocumentFolderPacket, Files[0].Final.Parent.Type);
		// The current version is keyed by file and revision, points at its file and reads its
		// content under the root path.
		var Versions = (await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).OrderBy(x => x.Final.DocumentFile.Id).ToList();
		Assert.Equal([("17", 3L, Path.Combine("/data", "server", "docs", "M-1", "Letter.docx")), ("18", 1L, Path.Combine("/data", "docs", "Memo.txt"))],
			Versions.Select(x => (x.Final.DocumentFile.Id, x.Final.DisplayOrder ?? 0, x.Final.Content.FromPath)));
		// Only the version with a note gets one, under that version.
		var Note = Assert.Single((await Context.DbSet<NotePacket>().ToListAsync()).Where(x => x.Final.Parent.Type == MigrationDbContextTables.DocumentFileVersionPacket));
		Assert.Equal(("Signed copy", Versions[0].Id), (Note.Final.Description.Text, Note.Final.Parent.Id));
	}
}
