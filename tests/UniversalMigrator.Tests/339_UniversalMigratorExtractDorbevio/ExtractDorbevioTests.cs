using Autofac;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Dorbevio;
using Legacy = UniversalMigrator.Extract.Dorbevio.Legacy;

namespace UniversalMigrator.Tests.Extract.Dorbevio;

/// <summary>
/// The Dorbevio extractor over a SQLite database that the test builds with two rows of each table its
/// readers name: those whose query is in this repository (archive, annotation, category, the
/// document, folder-link and external-document tables) and those whose table and column names are in
/// text tables that are not (`Legacy/TextTables.cs`: each name is its own; the users, pages and
/// matters). Every agent first requires the PDF library's licence, which no key makes valid here: a
/// real run stops there before any agent lists a row, so the job's test asserts that stop, and the
/// rows are read through the part's own readers as its agents would list them.
/// </summary>
public sealed class ExtractDorbevioTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"dorbevio-{Guid.NewGuid():N}.sqlite");
	private readonly string Cache = Directory.CreateTempSubdirectory("dorbevio-cache-").FullName;

	public ExtractDorbevioTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE Users_Object (Users_UserId, Users_UserName);
			INSERT INTO Users_Object VALUES (7, 'alee'), (8, 'bray');
			CREATE TABLE Page_Object (Page_Id, Page_Sort, Page_Extension, Page_PageNumber);
			INSERT INTO Page_Object VALUES (1, 2, 'pdf', 3), (2, 1, 'tif', NULL);
			CREATE TABLE PageLink_Object (PageLink_PageId, PageLink_FileId);
			INSERT INTO PageLink_Object VALUES (1, 40), (2, 41);
			CREATE TABLE FileSystemSourcePath_Object (FileSystemSourcePath_FileId, FileSystemSourcePath_FileSystemSourcePathId, FileSystemSourcePath_Rotation);
			INSERT INTO FileSystemSourcePath_Object VALUES (41, 900, 2);
			CREATE TABLE Matters_Object (Matters_MatterId, Matters_FolderId, Matters_ReferenceCode, Matters_Description, Matters_CreatedAt, Matters_UpdatedAt);
			INSERT INTO Matters_Object VALUES (20, 1, 'M-20', 'Lee v. Ray', '2024-01-02', '2024-01-03'), (21, 2, 'M-21', 'Fox estate', '2024-01-02', '2024-01-03');
			CREATE TABLE archive (id, type, title, comments, path, folder_id);
			INSERT INTO archive VALUES (1, 1, 'Old', '', 'old', 2), (2, 1, 'Older', '', 'older', 3);
			CREATE TABLE category (id, description);
			INSERT INTO category VALUES (1, 'Letters'), (2, 'Pleadings');
			CREATE TABLE annotation (id, document_id, page_id, created_at, created_by, updated_at, content, comments, pos_top, pos_left, pos_height, pos_width, color, signature, type);
			INSERT INTO annotation VALUES (1, 40, 1, '2024-01-02', 'alee', '2024-01-03', 'Note', '', 1, 1, 10, 10, 0, 0, 1), (2, 41, 2, '2024-01-02', 'bray', '2024-01-03', '', '', 1, 1, 10, 10, 0, 1, 1);
			CREATE TABLE documenttable (Sheet, Created, Parent, Deleted, Start, "End", Arrival, Failed, emails, warningsCount, Extension, Path, Stop, Process, DocumentId, PageId, ExternalDocumentId);
			INSERT INTO documenttable VALUES (1, 40, 0, 0, '2024-01-02', '2024-01-03', '2024-01-01', 0, 0, 0, 'pdf', 'a.pdf', '2024-01-03', 0, 40, 1, 40), (2, 41, 1, 0, '2024-01-02', '2024-01-03', '2024-01-01', 0, 0, 0, 'tif', 'b.tif', '2024-01-03', 0, 41, 2, 41);
			CREATE TABLE documentfoldertable (Sheet, Created, Parent, Deleted, Start, "End", Arrival, Failed, emails, warningsCount, Extension, Path, Stop, Process, DocumentId, PageId, ExternalDocumentId);
			INSERT INTO documentfoldertable VALUES (1, 40, 0, 0, '2024-01-02', '2024-01-03', '2024-01-01', 0, 0, 0, 'pdf', 'a.pdf', '2024-01-03', 0, 40, 1, 40), (2, 41, 1, 0, '2024-01-02', '2024-01-03', '2024-01-01', 0, 0, 0, 'tif', 'b.tif', '2024-01-03', 0, 41, 2, 41);
			CREATE TABLE externaldocument (Sheet, Created, Parent, Deleted, Start, "End", Arrival, Failed, emails, warningsCount, Extension, Path, Stop, Process, DocumentId, PageId, ExternalDocumentId);
			INSERT INTO externaldocument VALUES (1, 40, 0, 0, '2024-01-02', '2024-01-03', '2024-01-01', 0, 0, 0, 'pdf', 'a.pdf', '2024-01-03', 0, 40, 1, 40), (2, 41, 1, 0, '2024-01-02', '2024-01-03', '2024-01-01', 0, 0, 0, 'tif', 'b.tif', '2024-01-03', 0, 41, 2, 41);
			CREATE TABLE externaldocumentfoldertable (Sheet, Created, Parent, Deleted, Start, "End", Arrival, Failed, emails, warningsCount, Extension, Path, Stop, Process, DocumentId, PageId, ExternalDocumentId);
			INSERT INTO externaldocumentfoldertable VALUES (1, 40, 0, 0, '2024-01-02', '2024-01-03', '2024-01-01', 0, 0, 0, 'pdf', 'a.pdf', '2024-01-03', 0, 40, 1, 40), (2, 41, 1, 0, '2024-01-02', '2024-01-03', '2024-01-01', 0, 0, 0, 'tif', 'b.tif', '2024-01-03', 0, 41, 2, 41);
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
		Directory.Delete(Cache, true);
	}

	private LegacyDatabaseConnection Target => new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite };

	/// <summary>
	/// The engine's own run with every include on: each agent first loads the PDF library's licence,
	/// which fails, so every agent stops before it lists a row and the store stays empty.
	/// </summary>
	[Fact]
	public async Task Extract_EveryInclude_StopsAtThePdfLibraryLicence()
	{
		var Log = new RunLog();
		await EngineRun.RunAsync(EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = Target,
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
			Include_DiagnosticContent_CachePath = new() { Enabled = true, Value = Cache },
			Include_DocumentContent_InFolder_WithPath_Value = ["Clients"],
		}), Store, Log, x => x is InvalidOperationException { Message: Legacy.Language.Aspose_is_not_valid });

		Assert.Contains(Log.Entries, x => x.Error is InvalidOperationException { Message: Legacy.Language.Aspose_is_not_valid });
		using var Context = Store.Connect();
		Assert.Empty(await Context.DbSet<UserPacket>().ToListAsync());
		Assert.Empty(await Context.DbSet<MatterPacket>().ToListAsync());
		Assert.Empty(await Context.DbSet<DocumentCategoryPacket>().ToListAsync());
		Assert.Empty(await Context.DbSet<DocumentFolderPacket>().ToListAsync());
		Assert.Empty(await Context.DbSet<DocumentFilePacket>().ToListAsync());
	}

	[Fact]
	public async Task Legacy_UsersAndPages_ReadByTheirQueries()
	{
		var Users = await Legacy.User.ListAsync(Target.ConnectionString, DatabaseConnectionType.Sqlite).ToListAsync();
		Assert.Equal([(7L, "alee"), (8L, "bray")], Users.Select(x => (x.Id, x.UserName)));

		// Pages come in sort order. A pdf page is a page of its own file (index one less than its
		// number); any other page takes its file from its source-path row, whose code 2 turns it a
		// half turn, while a pdf page without a row stays unturned.
		var Pages = await Legacy.Page.ListAsync(Target.ConnectionString, DatabaseConnectionType.Sqlite).ToListAsync();
		var Tif = Assert.IsType<Legacy.Page_Tif>(Pages[0]);
		var Pdf = Assert.IsType<Legacy.Page_Pdf>(Pages[1]);
		Assert.Equal((41L, 900L, Legacy.PageRotation.Right_180), (Tif.DocumentFileId, Tif.FileSystemSourcePathId, Tif.FileSystemSourcePathRotation));
		Assert.Equal((40L, 40L, 2, Legacy.PageRotation.None), (Pdf.DocumentFileId, Pdf.FileSystemSourcePathId, Pdf.PageIndex, Pdf.FileSystemSourcePathRotation));
	}

	[Fact]
	public void FileSystem_SplitsTheZeroPaddedIdIntoFolders()
	{
		var Root = Path.GetTempPath();
		Assert.Equal(Path.Combine(Root, "01", "23", "45"), Path.GetDirectoryName(Legacy.FileSystem.FileName(Root, 12345, "tif")));
		Assert.EndsWith(".tif", Legacy.FileSystem.FileName(Root, 12345, "tif"));
		Assert.Equal("", Legacy.FileSystem.FileName("", 12345, "tif"));
	}
}
