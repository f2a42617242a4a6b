using Autofac;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.RalteFen.Agents;
using UniversalMigrator.Extract.RalteFen.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.RalteFen;

namespace UniversalMigrator.Tests.Extract.RalteFen;

/// <summary>
/// The RalteFen extractor. The office and postal address records run their own queries against
/// a SQLite database with those tables; the user query names a schema table that is not in this
/// repository, so the users that the addresses' editors are looked up in are given as records.
/// </summary>
public sealed class ExtractRalteFenTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"raltefen-{Guid.NewGuid():N}.sqlite");

	public ExtractRalteFenTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE Office (Id, Subject, Updated_ById, Updated_At);
			INSERT INTO Office VALUES ('1', 'Austin', 'u1', '2024-01-03'), ('', 'Nowhere', '', NULL);
			CREATE TABLE PostalAddress (Id, ContactId, Location, Street, City, Region, PostalCode, Country, UpdatedBy_Username, Updated_At);
			INSERT INTO PostalAddress VALUES ('7', 'C1', 'Home', '1 Main St', 'Austin', 'TX', '78701', 'US', 'ann', '2024-01-04');
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private sealed class Users : UserCache
	{
		protected override async IAsyncEnumerable<User> GetValuesAsync()
		{
			yield return new() { Id = "U7", Contact_Id = "", Role_Id = 0, Email = "", UserName = "ann", Password = "", UpdatedBy_Username = null, Updated_At = null };
		}
	}

	private Module.MigrationEngineOptions Options => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		Include_Office = new() { Include = true },
		Include_ContactPostalAddress = new() { Include = true },
	};

	[Fact]
	public async Task Extract_OfficesAndPostalAddresses()
	{
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(), x => x.RegisterInstance(new Users { LegacyDb = null! }).As<UserCache>(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<OfficeAgent>(),
				IMigrationEngineActions.InvokeAgent<PostalAddressAgent>()));

		using var Context = Store.Connect();
		// An office without an id makes nothing; the other's members are set through their paths.
		var Office = Assert.Single(await Context.DbSet<OfficePacket>().ToListAsync());
		Assert.Equal(("Office,1", "Austin", "User,u1", new DateTime(2024, 1, 3)), (Office.Id, Office.Final.Subject, Office.Final.Updated.By.Id, Office.Final.Updated.At?.DateTime));

		// The address belongs to its contact, and its editor is the user of that user name.
		var Address = Assert.Single(await Context.DbSet<PostalAddressPacket>().ToListAsync());
		Assert.Equal(("PostalAddress,7", "Contact,C1", "Austin", "TX", "User,U7"), (Address.Id, Address.Final.Parent.Id, Address.Final.City, Address.Final.Region, Address.Final.Updated.By.Id));
	}
}
