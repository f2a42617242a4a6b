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
/// The Dorbevio extractor over a SQLite database that the test builds with the tables and columns
/// its queries name (their text is not in this repository, so each is its own name). Every agent
/// first requires the PDF library's licence, which no key makes valid here: a real run stops there,
/// so the job's rows are read through the part's own readers as its agents would list them.
/// </summary>
public sealed class ExtractDorbevioTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"dorbevio-{Guid.NewGuid():N}.sqlite");

	public ExtractDorbevioTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE Users_Object (Users_UserId, Users_UserName);
			INSERT INTO Users_Object VALUES (7, 'alee');
			CREATE TABLE Page_Object (Page_Id, Page_Sort, Page_Extension, Page_PageNumber);
			INSERT INTO Page_Object VALUES (1, 2, 'pdf', 3), (2, 1, 'tif', NULL);
			CREATE TABLE PageLink_Object (PageLink_PageId, PageLink_FileId);
			INSERT INTO PageLink_Object VALUES (1, 40), (2, 41);
			CREATE TABLE FileSystemSourcePath_Object (FileSystemSourcePath_FileId, FileSystemSourcePath_FileSystemSourcePathId, FileSystemSourcePath_Rotation);
			INSERT INTO FileSystemSourcePath_Object VALUES (41, 900, 2);
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private LegacyDatabaseConnection Target => new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite };

	[Fact]
	public async Task Extract_Users_StopsAtThePdfLibraryLicence()
	{
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Target_Database = Target,
			Include_User = new() { Include = true },
		};

		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, Log,
			x => x.RegisterInstance(new Module.LegacyDatabase { Connection = Target }).As<Module.LegacyDatabase>(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.UserAgent>()));

		// The licence check fails the agent's load, so no user is written.
		Assert.Contains(Log.Entries, x => x.Level == global::Framework.LogLevel.Error && x.Error is InvalidOperationException { Message: Legacy.Language.Aspose_is_not_valid });
		using var Context = Store.Connect();
		Assert.Empty(await Context.DbSet<UserPacket>().ToListAsync());
	}

	[Fact]
	public async Task Legacy_UsersAndPages_ReadByTheirQueries()
	{
		var Users = await Legacy.User.ListAsync(Target.ConnectionString, DatabaseConnectionType.Sqlite).ToListAsync();
		Assert.Equal([(7L, "alee")], Users.Select(x => (x.Id, x.UserName)));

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
