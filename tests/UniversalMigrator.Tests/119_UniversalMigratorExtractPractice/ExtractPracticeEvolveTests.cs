using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using Autofac;
using Framework;
using JalravelAgents = UniversalMigrator.Extract.Jalravel;
using Legacy = UniversalMigrator.Extract.PracticeEvolve.Legacy;
using Module = UniversalMigrator.Extract.PracticeEvolve;

namespace UniversalMigrator.Tests.Extract.PracticeEvolveLegacy;

/// <summary>
/// The PracticeEvolve extractor over a SQLite database holding the Jalravel link table, whose query
/// the link record gives. The other queries and columns sit in tables that are not in this
/// repository, so the clients and users are handed to the legacy database in their place.
/// </summary>
public sealed class ExtractPracticeEvolveTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"practiceevolve-{Guid.NewGuid():N}.sqlite");

	public ExtractPracticeEvolveTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE JalravelMap (Id, InternalId, InternalType, JalravelId, UniqueId, CreatedOn, CreatedBy, LastUpdatedOn, LastUpdatedBy);
			INSERT INTO JalravelMap VALUES
				(1, 3, 'client', 30, 'u1', '2024-01-02', 'abell', '2024-01-03', 'abell'),
				(2, 7, 'EMPLOYEE', 70, 'u2', '2024-01-02', 'abell', '2024-01-03', 'abell'),
				(3, 9, 'Widget', 90, 'u3', '2024-01-02', 'abell', '2024-01-03', 'abell');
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
	/// The legacy database with the rows whose queries cannot run here in place of those queries.
	/// </summary>
	private sealed class Database : Module.LegacyDatabase
	{
		private static IAsyncEnumerable<T> Rows<T>(params T[] Items) => Items.ToAsyncEnumerable();

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (Connection, Type, Token) => Rows(new Legacy.User
				{
					Id = 7, UserName = "abell", Email = "ann@firm.test", IsActive = true, IsDeleted = false,
					UniqueId = "", Created_At = null, Created_By_UserName = null, Updated_At = null, Updated_By_UserName = null,
				}) },
				{ (Connection, Type, Token) => Rows(
					new Legacy.Client
					{
						Id = 3, EntityId = 40, Notes = "Prefers email", IsDeleted = false, ClientNumber = "C-3",
						UniqueId = "", Created_At = new(2024, 1, 2), Created_By_UserName = "abell", Updated_At = null, Updated_By_UserName = null,
					},
					new Legacy.Client
					{
						Id = 4, EntityId = 41, Notes = "", IsDeleted = true, ClientNumber = "C-4",
						UniqueId = "", Created_At = null, Created_By_UserName = null, Updated_At = null, Updated_By_UserName = null,
					}) },
			};
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	[Fact]
	public async Task Extract_ClientsAndTheirJalravelLinks()
	{
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
			Include_ContactNote = new() { Include = true },
			Include_ContactCustomFieldValue = new() { Include = true },
		};
		var Log = new ListLogger();

		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, Log,
			x => x.RegisterType<Database>().As<Module.LegacyDatabase>().InstancePerLifetimeScope(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.ClientAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.JalravelMapAgent>()));

		Assert.DoesNotContain(Log.Entries, x => x.Level >= LogLevel.Error);
		using var Context = Store.Connect();
		var Contact40 = Module.AgentExtensions.GetEntityId(40);

		// A client's note stands on the contact of its entity; a blank note makes none.
		var Note = Assert.Single(await Context.DbSet<NotePacket>().ToListAsync());
		Assert.Equal((Contact40, "Prefers email", PacketStatus.Active), (Note.Final.Parent.Id, Note.Final.Description.Text, Note.Final.Status));

		// The deleted client's number stays, marked deleted.
		var Deleted = Assert.Single(await Context.DbSet<CustomFieldValuePacket>().ToListAsync(), x => x.Final.Parent.Id == Module.AgentExtensions.GetEntityId(41));
		Assert.Equal(("C-4", PacketStatus.Deleted), (Deleted.Final.Value, Deleted.Final.Status));

		// The client number and the client's Jalravel id are custom field values of the contact;
		// the employee's link finds no user custom field values included and the link of an unknown
		// type none at all.
		var Values = (await Context.DbSet<CustomFieldValuePacket>().ToListAsync())
			.Where(x => x.Final.Parent.Id == Contact40)
			.ToDictionary(x => x.Final.CustomFieldDefinition.Id, x => x.Final.Value);
		Assert.Equal(2, Values.Count);
		Assert.Equal(JalravelAgents.AgentExtensions.GetClientId(30), Values[JalravelAgents.AgentExtensions.Jalravel_Id_Client]);
		Assert.Single(Values, x => x.Value == "C-3");
		Assert.DoesNotContain(await Context.DbSet<CustomFieldValuePacket>().ToListAsync(), x => x.Final.Parent.Type == MigrationDbContextTables.UserPacket);
		Assert.Equal(3, (await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Count);
	}
}
