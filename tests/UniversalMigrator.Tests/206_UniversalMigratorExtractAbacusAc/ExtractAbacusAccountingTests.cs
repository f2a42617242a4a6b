using Autofac;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.AbacusAccounting.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.AbacusAccounting;

namespace UniversalMigrator.Tests.Extract.AbacusAccounting;

/// <summary>
/// The Abacus Accounting extractor. The offices are read by the module's own query from a SQLite
/// database the test builds; the users' query names a SQL Server schema, so their rows are put in
/// place of it.
/// </summary>
public sealed class ExtractAbacusAccountingTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"abacus-accounting-{Guid.NewGuid():N}.sqlite");

	public ExtractAbacusAccountingTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE Office (Office, Description, Street_1, Street_2, City, Region, PostalCode, FedTaxID, Phone, Fax, DataNumber);
			INSERT INTO Office VALUES ('01 ', 'Head office', '', '', '', '', '', '12-345', '', '', '');
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private sealed class Database : Module.LegacyDatabase
	{
		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (_, _, _) => new[] { new User { Id = "AL", FirstName = "Ann", MiddleName = "", LastName = "Lee", IsActive = true } }.ToAsyncEnumerable() },
			};
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	[Fact]
	public async Task Extract_OfficesAndUsers()
	{
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
			Include_Office = new() { Include = true },
			Include_User = new() { Include = true },
		};
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			Builder => Builder.RegisterInstance(new Database { Connection = Options.Target_Database }).As<Module.LegacyDatabase>(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.OfficeAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.UserAgent>()));

		using var Context = Store.Connect();
		// The office code is read trimmed, under the office prefix.
		var Office = Assert.Single(await Context.DbSet<OfficePacket>().ToListAsync());
		Assert.Equal((Frame.PrefixId("Office", "01"), "Head office"), (Office.Id, Office.Final.Description));
		var User = Assert.Single(await Context.DbSet<UserPacket>().ToListAsync());
		Assert.Equal(("AL", "Ann Lee", PacketStatus.Active), (User.Id, User.Final.FullName, User.Final.Status));
	}
}
