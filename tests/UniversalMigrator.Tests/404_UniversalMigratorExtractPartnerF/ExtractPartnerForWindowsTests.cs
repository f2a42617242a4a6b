using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.PartnerForWindows;

namespace UniversalMigrator.Tests.Extract.PartnerForWindows;

/// <summary>
/// The extractor's users, read by the user record's own query from a local SQLite database in place
/// of the legacy server, through the module's own database and agent.
/// </summary>
public sealed class ExtractPartnerForWindowsTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"p4w-{Guid.NewGuid():N}.sqlite");

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private void CreateSource()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE tblAuthorisations (c_UserName TEXT, c_UserType INTEGER, d_DefaultStaffRole INTEGER, d_StaffBranch INTEGER,
				d_StaffWorkGroup INTEGER, d_StaffGrade INTEGER, m_StaffName TEXT, x_StaffSalutation TEXT, x_ContactEmail TEXT,
				x_StaffEmail TEXT, x_ContactNo TEXT, x_ContactMob TEXT);
			INSERT INTO tblAuthorisations VALUES ('ANN', 1, 0, 3, 7, 2, 'Ann Lee', 'Ms', '', 'ann@firm.test', '555 1', '');
			INSERT INTO tblAuthorisations VALUES ('BOB', 2, 0, 3, 7, 2, 'Bob Stone', 'Mr', 'bob@firm.test', 'b2@firm.test', '', '555 9');
			INSERT INTO tblAuthorisations VALUES ('BOB', 2, 0, 3, 7, 2, 'Bob Stone', 'Mr', 'bob@firm.test', 'b2@firm.test', '', '555 9');
			""";
		Command.ExecuteNonQuery();
	}

	private Module.MigrationEngineOptions Options => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		Include_User = new() { Include = true },
		Include_OfficeParticipatingUser = new() { Include = true },
	};

	[Fact]
	public async Task Extract_UsersWithTheirStatusEmailAndOffices()
	{
		CreateSource();

		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.UserAgent>()));

		using var Context = Store.Connect();
		// A duplicated row gives one user; one who has left is inactive, and the staff e-mail stands
		// in for a blank contact e-mail.
		Assert.Equal([("Ann", "Lee", "ann@firm.test", PacketStatus.Active), ("Bob", "Stone", "bob@firm.test", PacketStatus.Inactive)],
			(await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Final.FirstName, x.Final.LastName, x.Final.Email, x.Final.Status)).Order());

		// Each user takes part in its work group and its branch; two users in one office keep
		// links of their own.
		Assert.Equal(4, (await Context.DbSet<OfficeParticipatingEntityPacket>().ToListAsync()).Select(x => x.Id).Distinct().Count());
	}
}
