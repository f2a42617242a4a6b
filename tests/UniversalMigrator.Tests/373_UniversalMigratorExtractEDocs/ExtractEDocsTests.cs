using Autofac;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.EDocs;
using Records = UniversalMigrator.Extract.EDocs.Legacy;

namespace UniversalMigrator.Tests.Extract.EDocs;

/// <summary>
/// The EDocs extractor's group memberships. The ordering its queries append is in a text that is
/// not in this repository, so the rows are handed to the database in place of the query; the
/// agent's conversion and the store run as the engine joins them.
/// </summary>
public sealed class ExtractEDocsTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"edocs-{Guid.NewGuid():N}.sqlite");

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private sealed class Database : Module.Legacy.LegacyDatabase
	{
		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (Connection, Type, Token) => new[]
				{
					new Records.UserCategoryParticipatingUser { UserCategoryId = 7, UserId = 3, Updated_At_Local = null },
					new Records.UserCategoryParticipatingUser { UserCategoryId = 8, UserId = 3, Updated_At_Local = null },
				}.ToAsyncEnumerable() },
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
		Include_UserCategoryParticipatingUser = new() { Include = true },
	};

	[Fact]
	public async Task Extract_UserGroupMemberships()
	{
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(), x => x.RegisterType<Database>().As<Module.Legacy.LegacyDatabase>().InstancePerLifetimeScope(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.UserCategoryParticipatingUserAgent>()));

		using var Context = Store.Connect();
		// One user in two groups takes part in each of them, as a user.
		Assert.Equal([("7", "3", MigrationDbContextTables.UserPacket), ("8", "3", MigrationDbContextTables.UserPacket)],
			(await Context.DbSet<UserCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.UserCategory.Id, x.Final.Participant.Id, x.Final.Participant.Type)).Order());
	}
}
