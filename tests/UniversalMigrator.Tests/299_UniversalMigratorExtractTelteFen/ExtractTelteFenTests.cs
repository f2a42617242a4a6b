using Autofac;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.TelteFen;

namespace UniversalMigrator.Tests.Extract.TelteFen;

/// <summary>
/// The case database extractor. The matter stages, participant roles and related defendants are
/// read by the records' own queries from a SQLite database the test builds; the agents run through
/// the engine's phases into the store. A real run stops at the readers whose query and column texts
/// are in tables that are not in this repository (matters, notes, calendar, e-mail, expenses,
/// incidents and the participant kinds read through the hidden resource table).
/// </summary>
public sealed class ExtractTelteFenTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"teltefen-{Guid.NewGuid():N}.sqlite");

	public ExtractTelteFenTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE tblMatterStatus (kMatterStatusID, acMatterStatusRefCode, acMatterStatusDescr, kSAUserID_Create, dSACreateDateTime, kSAUserID_Update, dSAUpdateDateTime);
			INSERT INTO tblMatterStatus VALUES (4, 'OPEN', 'Open file', 1, '2024-01-02', 1, '2024-01-03');
			CREATE TABLE tblParticipantRole (kParticipantRoleID, acRefCode, acSubject, kSAUserID_Create, dSACreateDateTime, kSAUserID_Update, dSAUpdateDateTime);
			INSERT INTO tblParticipantRole VALUES (3, 'DRV', 'Driver', 1, '2024-01-02', 1, '2024-01-03');
			CREATE TABLE MatterRelatedDefendant (Id, MatterId, ContactKind, ContactId, ContactRoleId, IsPrimary, DateFrom, DateTill, Created_ById, Created_At, Updated_ById, Updated_At);
			INSERT INTO MatterRelatedDefendant VALUES
				(5, 70, 1, 11, 3, 1, NULL, NULL, 1, '2024-01-02', 1, '2024-01-03'),
				(6, 70, 2, 12, 0, 0, '2020-01-01', '2020-06-01', 1, '2024-01-02', 1, '2024-01-03');
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private Module.MigrationEngineOptions Options => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		Include_MatterStage = new() { Include = true },
		Include_MatterParticipatingContact = new() { Include = true },
	};

	[Fact]
	public async Task Extract_MatterStagesAndRelatedDefendants()
	{
		var Options = this.Options;
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			Builder => Builder.RegisterInstance(new Module.LegacyDatabase { Connection = Options.Target_Database }).As<Module.LegacyDatabase>(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterStageAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterRelatedDefendantAgent>()));

		using var Context = Store.Connect();
		var Stage = Assert.Single(await Context.DbSet<MatterStagePacket>().ToListAsync());
		Assert.Equal((MigrationDbContextTables.MatterStagePacket.PrefixId(4L), "OPEN", "Open file"), (Stage.Id, Stage.Final.ReferenceCode, Stage.Final.Description));

		// Each defendant is a participant of its matter under the defendant kind's prefix, pointing at
		// its person or company; the cached role names the first, the second has none. The second's
		// dates lie in the past, so it is kept apart as sequestered.
		var Participants = (await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		string Prefix = MigrationDbContextTables.MatterParticipatingEntityPacket_MatterRelatedDefendant;
		Assert.Equal(
			[
				(Prefix.PrefixId(5L), "70", MigrationDbContextTables.PersonContactPacket.PrefixId(11L), "Driver", PacketStatus.Active),
				(Prefix.PrefixId(6L), "70", MigrationDbContextTables.CompanyContactPacket.PrefixId(12L), (string?)null, PacketStatus.Sequestered),
			],
			Participants.Select(x => (x.Id, x.Final.Matter.Id, x.Final.Participant.Id, string.IsNullOrEmpty(x.Final.Participant.Role) ? null : x.Final.Participant.Role, x.Final.Status)));
	}
}
