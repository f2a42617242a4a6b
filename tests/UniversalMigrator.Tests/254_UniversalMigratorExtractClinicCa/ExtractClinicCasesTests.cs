using Autofac;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using Legacy = UniversalMigrator.Extract.ClinicCases.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.ClinicCases;

namespace UniversalMigrator.Tests.Extract.ClinicCases;

/// <summary>
/// The ClinicCases extractor over a SQLite database holding the user and task assignment tables,
/// which the records read whole under their own names. The query and columns of the case
/// assignments sit in a text table that is not in this repository, so those rows are handed to the
/// legacy database in place of that query.
/// </summary>
public sealed class ExtractClinicCasesTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"cliniccases-{Guid.NewGuid():N}.sqlite");

	public ExtractClinicCasesTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE User (Id, Username, Password, IsActive, FirstName, LastName, Title, PhoneHome, PhoneMobile, PhoneOffice, Email, TimeZoneOffset, Created_At);
			INSERT INTO User VALUES (4, 'ann', NULL, '1', 'Ann', 'Lee', 'Professor', NULL, NULL, '555-0104', 'ann@clinic.test', 0, '2020-01-02'),
				(5, 'bo', NULL, '0', 'Bo', 'Ray', NULL, NULL, NULL, NULL, NULL, 0, NULL);
			CREATE TABLE TaskEntryAssignedUsers (Id, TaskEntry_Id, UserName, Created_At);
			INSERT INTO TaskEntryAssignedUsers VALUES (30, 12, 'ann', NULL), (31, 12, 'zed', NULL);
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	/// <summary>
	/// The legacy database with the case assignments in place of their query.
	/// </summary>
	private sealed class Database : Module.LegacyDatabase
	{
		private static Legacy.MatterParticipatingUsers Assignment(long Id, string UserName, bool Enabled) => new()
		{
			Id = Id, Matter_Id = 9, UserName = UserName, Enabled = Enabled, Created_At = null, Deleted_At = null,
		};

		private static IAsyncEnumerable<Legacy.MatterParticipatingUsers> Assignments(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[] { Assignment(1, "ann", true), Assignment(2, "bo", false) }.ToAsyncEnumerable();

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers { { Assignments } };
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	private Module.MigrationEngineOptions Options => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		Include_User = new() { Include = true },
		Include_TaskEntryAssignedToUser = new() { Include = true },
		Include_MatterParticipatingUser = new() { Include = true },
	};

	[Fact]
	public async Task Extract_UsersAndTheirAssignments()
	{
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(), x => x.RegisterType<Database>().As<Module.LegacyDatabase>().InstancePerLifetimeScope(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.UserAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.TaskEntryAssignedUsersAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterParticipatingUsersAgent>()));

		using var Context = Store.Connect();
		var Users = await Context.DbSet<UserPacket>().ToListAsync();
		Assert.Equal([("4", "ann", PacketStatus.Active, "555-0104"), ("5", "bo", PacketStatus.Disabled, "")],
			Users.Select(x => (x.Id, x.Final.UserName, x.Final.Status, x.Final.Phone ?? "")).OrderBy(x => x.Id));

		// A task's user is found by user name; an unknown name stays as it is.
		Assert.Equal(["4", "zed"], (await Context.DbSet<TaskEntryAssignedToEntityPacket>().ToListAsync()).Select(x => x.Final.AssignedTo.Id).Order());

		// Only the enabled case assignment makes the user take part in the matter.
		var Participant = Assert.Single(await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync());
		Assert.Equal(("9", MigrationDbContextTables.UserPacket, "4"), (Participant.Final.Matter.Id, Participant.Final.Participant.Type, Participant.Final.Participant.Id));
	}
}
