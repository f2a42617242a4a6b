using Autofac;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Elite.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Elite;

namespace UniversalMigrator.Tests.Extract.Elite;

/// <summary>
/// The Elite extractor. Its queries are SQL Server's or sit in text tables that are not in this
/// repository, so the offices and users are put in place of them and run through the module's own
/// caches and agents.
/// </summary>
public sealed class ExtractEliteTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	private sealed class Database : LegacyDatabase
	{
		private static IAsyncEnumerable<T> Rows<T>(params T[] Values) => Values.ToAsyncEnumerable();

		protected override LegacyDatabaseInvokers GetSources() => new()
		{
			{ (_, _, _) => Rows(new Office { Id = "NY", Subject = "New York" }) },
			{ (_, _, _) => Rows(new User { Id = "AL", OfficeId = "NY", DepartmentId = "", Title = "Partner", FirstName = "Ann", LastName = "Lee", Initials = "AL", IsActive = false, Email = "ann@lee.test", Created_At = null, Created_By = null, Updated_At = null, Updated_By = null }) },
		};
	}

	[Fact]
	public async Task Extract_OfficesAndUsersWithTheirOffice()
	{
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Target_Database = new() { ConnectionString = "unused", ConnectionType = DatabaseConnectionType.SqlServer },
			Include_Office = new() { Include = true },
			Include_User = new() { Include = true },
			Include_OfficeParticipatingUser = new() { Include = true },
		};
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			Builder => Builder.RegisterInstance(new Database { Connection = Options.Target_Database }).As<LegacyDatabase>(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.OfficeAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.UserAgent>()));

		using var Context = Store.Connect();
		var Office = Assert.Single(await Context.DbSet<OfficePacket>().ToListAsync());
		Assert.Equal("New York", Office.Final.Subject);
		// An inactive user is kept, inactive, and joins the office that its row names.
		var User = Assert.Single(await Context.DbSet<UserPacket>().ToListAsync());
		Assert.Equal(("AL", PacketStatus.Inactive, "ann@lee.test"), (User.Id, User.Final.Status, User.Final.Email));
		var Member = Assert.Single(await Context.DbSet<OfficeParticipatingEntityPacket>().ToListAsync());
		Assert.Equal((Office.Id, "AL", MigrationDbContextTables.UserPacket), (Member.Final.Office.Id, Member.Final.Participant.Id, Member.Final.Participant.Type));
	}
}
