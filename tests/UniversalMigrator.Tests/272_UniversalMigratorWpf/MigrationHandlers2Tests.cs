/*
 * Checks the wizard's project-database gates. Verification accepts an existing SQLite file and
 * refuses an unknown type or a missing file, and project creation refuses an unknown type.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Tests.UniversalMigratorWpf;

/// <summary>
/// The checks the wizard runs on a project database before it goes on.
/// </summary>
public class MigrationHandlers2Tests
{
	[Fact]
	public async Task VerifyDatabase_AcceptsAnExistingSqliteFile()
	{
		var Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), $"{Guid.NewGuid():N}.sqlite");
		try
		{
			await using (var Connection = new Microsoft.Data.Sqlite.SqliteConnection($"Data Source={Path}"))
			{
				// Opening the connection creates the empty database file.
				await Connection.OpenAsync();
			}
			// Clearing the pools closes the pooled connection, so the later check and the delete
			// see a file with no open handle.
			Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();

			Assert.True(await MigrationHandlers2.VerifyDatabaseAsync(null, DatabaseConnectionType.Sqlite, $"Data Source={Path}"));
		}
		finally
		{
			// Runs even when the check fails, so no temporary file is left behind.
			File.Delete(Path);
		}
	}

	[Theory]
	[InlineData(DatabaseConnectionType.Unknown, "Data Source=x.sqlite")]
	[InlineData(DatabaseConnectionType.Sqlite, "Data Source=/no/such/file.sqlite")]
	public async Task VerifyDatabase_RefusesNoTypeOrAMissingFile(DatabaseConnectionType Type, string ConnectionString)
	{
		Assert.False(await MigrationHandlers2.VerifyDatabaseAsync(null, Type, ConnectionString));
	}

	[Fact]
	public async Task CreateProject_RefusesNoType()
	{
		Assert.False(await MigrationHandlers2.CreateProjectAsync(null, DatabaseConnectionType.Unknown, "Data Source=x.sqlite"));
	}
}
