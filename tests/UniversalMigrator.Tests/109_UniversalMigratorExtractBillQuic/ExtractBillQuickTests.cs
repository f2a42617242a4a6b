using Autofac;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.BillQuick.Agents;
using UniversalMigrator.Extract.BillQuick.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using LegacyDatabase = UniversalMigrator.Extract.BillQuick.LegacyDatabase;
using Module = UniversalMigrator.Extract.BillQuick;

namespace UniversalMigrator.Tests.Extract.BillQuick;

/// <summary>
/// The BillQuick extractor. Its queries and column names sit in text tables that are not in this
/// repository, so the legacy database hands the agents rows given as records, in place of its
/// readers; the agents convert them as a run does.
/// </summary>
public sealed class ExtractBillQuickTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	private sealed class Rows : LegacyDatabase
	{
		protected override LegacyDatabaseInvokers GetSources() => new()
		{
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => new[]
			{
				new UserCategory { Id = "A", Subject = "Partners", IsInactive = false, Updated_At = new DateOnly(2024, 1, 2) },
				new UserCategory { Id = "B", Subject = "Retired", IsInactive = true, Updated_At = null },
			}.ToAsyncEnumerable() },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => new[]
			{
				new UserCategoryDetail { Id = "1", GroupId = "A", MemberId = "E7", IsInactive = false, Updated_At = null },
				new UserCategoryDetail { Id = "2", GroupId = "B", MemberId = "E8", IsInactive = true, Updated_At = null },
			}.ToAsyncEnumerable() },
		};
	}

	private Module.MigrationEngineOptions Options => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Include_UserCategory = new() { Include = true },
		Include_UserCategoryParticipatingUser = new() { Include = true },
	};

	[Fact]
	public async Task Extract_UserCategoriesAndTheirMembers()
	{
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			x => x.RegisterInstance(new Rows { Connection = new() { ConnectionString = "", ConnectionType = DatabaseConnectionType.Sqlite } }).As<LegacyDatabase>(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<UserCategoryAgent>(),
				IMigrationEngineActions.InvokeAgent<UserCategoryDetailAgent>()));

		using var Context = Store.Connect();
		// An inactive category is archived, and an inactive membership obsolete; each member is
		// the user of its employee id, in the category of its group.
		var Categories = (await Context.DbSet<UserCategoryPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Final.Subject, x.Final.Status));
		Assert.Equal([("Partners", PacketStatus.Active), ("Retired", PacketStatus.Archived)], Categories);
		var Members = (await Context.DbSet<UserCategoryParticipatingEntityPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Final.UserCategory.Id, x.Final.Participant.Id, x.Final.Status));
		Assert.Equal([
			(Frame.PrefixId("EEOCategory.EEOCategory", "A"), Frame.PrefixId("EmployeeInfo.EmployeeID", "E7"), PacketStatus.Active),
			(Frame.PrefixId("EEOCategory.EEOCategory", "B"), Frame.PrefixId("EmployeeInfo.EmployeeID", "E8"), PacketStatus.Obsolete)], Members);
	}
}
