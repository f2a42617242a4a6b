using Autofac;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.PcLaw2014;
using Shared = UniversalMigrator.Extract.PcLaw2021;

namespace UniversalMigrator.Tests.Extract.PcLaw2014;

/// <summary>
/// The PcLaw 2014 contacts. Their query is in a text table that is not in this repository, so the
/// contact rows are handed to the database in place of it (and no addresses to the shared one); the
/// people and clients are read by their own queries from a local SQLite database.
/// </summary>
public sealed class ExtractPcLaw2014Tests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"pclaw2014-{Guid.NewGuid():N}.sqlite");

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private sealed class Database : Module.LegacyDatabase
	{
		private static Module.Legacy.Contact Contact(long Id, long PersonId, string Name) => new()
		{
			Id = Id, Status = Shared.Legacy.RecordStatus.Active, PersonId = PersonId, DisplayName = Name, CompanyName = "", IsCompany = false, Notes = "",
		};

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (Connection, Type, Token) => new[] { Contact(1, 10, "Ann Lee"), Contact(2, 20, "Bob Stone") }.ToAsyncEnumerable() },
			};
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	private sealed class SharedDatabase : Shared.LegacyDatabase
	{
		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers { { (Connection, Type, Token) => AsyncEnumerable.Empty<Shared.Legacy.ContactAddress>() } };
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	private void CreateSource()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE PEOPLE (PERSONNO INTEGER, ABBREV TEXT, STATUS INTEGER, ADDRESSID1_ADDRESSES INTEGER, ADDRESSID2_ADDRESSES INTEGER, ADDRESSID3_ADDRESSES INTEGER, ADDRESSID4_ADDRESSES INTEGER);
			INSERT INTO PEOPLE VALUES (10, 'ALEE', 0, 0, 0, 0, 0), (20, 'BSTONE', 0, 0, 0, 0, 0);
			CREATE TABLE CLIENTS (CLIENTNO INTEGER, ABBREV TEXT, STATUS INTEGER, PERSONNO INTEGER, MATTER_ID TEXT, BIG_CLIENT TEXT);
			INSERT INTO CLIENTS VALUES (5, 'Lee', 0, 10, '', 'C-5');
			""";
		Command.ExecuteNonQuery();
	}

	private Module.MigrationEngineOptions Options => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		Include_Contact = new() { Include = true },
	};

	[Fact]
	public async Task Extract_ContactsWithTheirClientsReference()
	{
		CreateSource();

		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			x =>
			{
				x.RegisterType<Database>().As<Module.LegacyDatabase>().InstancePerLifetimeScope();
				x.RegisterType<SharedDatabase>().As<Shared.LegacyDatabase>().InstancePerLifetimeScope();
			},
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.ContactAgent>()));

		using var Context = Store.Connect();
		// A contact goes by its person's name; one whose person is a client takes the client's code,
		// one without a client has none.
		Assert.Equal([("ALEE", "C-5"), ("BSTONE", "")],
			(await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => (x.Final.FullName, x.Final.ReferenceCode ?? "")).Order());
	}
}
