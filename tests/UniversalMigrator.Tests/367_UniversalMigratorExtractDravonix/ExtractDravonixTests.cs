using Autofac;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Dravonix;
using Records = UniversalMigrator.Extract.Dravonix.Legacy;

namespace UniversalMigrator.Tests.Extract.Dravonix;

/// <summary>
/// The Dravonix extractor's users. The user query is in a text table that is not in this
/// repository, so the user rows are handed to the database in place of that query; the user cache,
/// the agent's conversion and the store run as the engine joins them.
/// </summary>
public sealed class ExtractDravonixTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"dravonix-{Guid.NewGuid():N}.sqlite");

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private sealed class Database : Module.LegacyDatabase
	{
		private static Records.User User(long Id, bool IsActive, long? OfficeId) => new()
		{
			Id = Id, OfficeId = OfficeId, UserCategoryDisplayNumber = "P", IsActive = IsActive, FullName = $"Ann B User{Id}",
			DefaultRate = 100, DisplayNumber = $"U{Id}", Phone = "", Fax = "", Email = $"u{Id}@firm.test",
		};

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (Connection, Type, Token) => new[] { User(1, true, 4), User(2, false, null) }.ToAsyncEnumerable() },
			};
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
		Include_OfficeParticipatingUser = new() { Include = true },
	};

	[Fact]
	public async Task Extract_UsersWithTheirStatusNamesAndOffices()
	{
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(), x => x.RegisterType<Database>().As<Module.LegacyDatabase>().InstancePerLifetimeScope(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.UserAgent>()));

		using var Context = Store.Connect();
		// An inactive user is kept as inactive; the full name is split into its parts.
		Assert.Equal([("1", PacketStatus.Active, "Ann", "User1"), ("2", PacketStatus.Inactive, "Ann", "User2")],
			(await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Status, x.Final.FirstName, x.Final.LastName)).Order());

		// Only the user with an office takes part in it.
		Assert.Equal("1", Assert.Single(await Context.DbSet<OfficeParticipatingEntityPacket>().ToListAsync()).Final.Participant.Id);
	}
}
