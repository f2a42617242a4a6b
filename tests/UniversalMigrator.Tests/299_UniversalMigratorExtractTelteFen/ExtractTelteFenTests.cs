using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.TelteFen;

namespace UniversalMigrator.Tests.Extract.TelteFen;

/// <summary>
/// The case database extractor through its engine's own phase list with every include on, against
/// a SQLite database the test builds: the matter stages, participant roles and related defendants
/// are read by the records' own queries. Unserved here: the kinds whose query texts are hidden text
/// not in this repository (activity templates, calendar, companies, contacts and their categories,
/// e-mail, SMS, matter notes and the related contacts, case staff, court, co-counsel and deceased
/// defendants), whose readers log a syntax error, and the other kinds whose tables this test does
/// not make (people, users, offices, practice areas, presets, vehicles, time, tasks, documents and
/// the other related participants), whose readers log the missing table.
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
			INSERT INTO tblMatterStatus VALUES (4, 'OPEN', 'Open file', 1, '2024-01-02', 1, '2024-01-03'), (5, 'CLOSED', 'Closed file', 1, '2024-01-02', 1, '2024-01-03');
			CREATE TABLE tblParticipantRole (kParticipantRoleID, acRefCode, acSubject, kSAUserID_Create, dSACreateDateTime, kSAUserID_Update, dSAUpdateDateTime);
			INSERT INTO tblParticipantRole VALUES (3, 'DRV', 'Driver', 1, '2024-01-02', 1, '2024-01-03'), (4, 'OWN', 'Owner', 1, '2024-01-02', 1, '2024-01-03');
			CREATE TABLE MatterRelatedDefendant (Id, MatterId, ContactKind, ContactId, ContactRoleId, IsPrimary, DateFrom, DateTill, Created_ById, Created_At, Updated_ById, Updated_At);
			INSERT INTO MatterRelatedDefendant VALUES
				(5, 70, 1, 11, 3, 1, NULL, NULL, 1, '2024-01-02', 1, '2024-01-03'),
				(6, 70, 2, 12, 4, 0, '2020-01-01', '2020-06-01', 1, '2024-01-02', 1, '2024-01-03'),
				(7, 71, 1, 13, 99, 0, NULL, NULL, 1, '2024-01-02', 1, '2024-01-03');
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	[Fact]
	public async Task Extract_MatterStagesAndRelatedDefendants()
	{
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		});

		// A hidden query text or a table the test does not make is an expected error of its reader.
		await EngineRun.RunAsync(Options, Store, new RunLog(), x => x is SqliteException { SqliteErrorCode: 1 });

		using var Context = Store.Connect();
		Assert.Equal(
			[(MigrationDbContextTables.MatterStagePacket.PrefixId(4L), "OPEN", "Open file"), (MigrationDbContextTables.MatterStagePacket.PrefixId(5L), "CLOSED", "Closed file")],
			(await Context.DbSet<MatterStagePacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Description)));

		// Each defendant is a participant of its matter under the defendant kind's prefix, pointing at
		// its person or company, named by its cached role. The second's dates lie in the past, so it is
		// kept apart as sequestered; the third's role is unknown (the mistake), so it has none.
		var Participants = (await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		string Prefix = MigrationDbContextTables.MatterParticipatingEntityPacket_MatterRelatedDefendant;
		Assert.Equal(
			[
				(Prefix.PrefixId(5L), "70", MigrationDbContextTables.PersonContactPacket.PrefixId(11L), "Driver", PacketStatus.Active),
				(Prefix.PrefixId(6L), "70", MigrationDbContextTables.CompanyContactPacket.PrefixId(12L), "Owner", PacketStatus.Sequestered),
				(Prefix.PrefixId(7L), "71", MigrationDbContextTables.PersonContactPacket.PrefixId(13L), (string?)null, PacketStatus.Active),
			],
			Participants.Select(x => (x.Id, x.Final.Matter.Id, x.Final.Participant.Id, string.IsNullOrEmpty(x.Final.Participant.Role) ? null : x.Final.Participant.Role, x.Final.Status)));
	}
}
