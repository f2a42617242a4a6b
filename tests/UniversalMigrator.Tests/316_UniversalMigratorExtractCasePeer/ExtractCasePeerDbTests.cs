using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.CasePeerDb;

namespace UniversalMigrator.Tests.Extract.CasePeerDb;

/// <summary>
/// The CasePeer database extractor over a SQLite database holding the tables whose queries the
/// phone and witness records carry themselves (PhoneData, PhoneToContact and
/// MatterParticipatingContact_Witness). The other records read queries and column names from
/// tables that are not in this repository, so a real run stops at them.
/// </summary>
public sealed class ExtractCasePeerDbTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string DatabaseFile = Path.Combine(Path.GetTempPath(), $"casepeerdb-{Guid.NewGuid():N}.sqlite");

	public ExtractCasePeerDbTests()
	{
		using var Connection = new SqliteConnection($"Data Source={DatabaseFile}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE PhoneData (id INTEGER, type, number TEXT, extension TEXT, createdat TEXT, updatedat TEXT);
			INSERT INTO PhoneData VALUES
				(1, 'cell', '555-0101', '', '2024-01-02', '2024-01-03'),
				(2, 'Fax', '555-0102', '', '2024-01-02', '2024-01-03'),
				(3, 'WORK', '555-0103', '12', '2024-01-02', '2024-01-03');
			CREATE TABLE PhoneToContact (id INTEGER, person_ContactReferenceId INTEGER, Reference_PhoneReferenceId INTEGER);
			INSERT INTO PhoneToContact VALUES (10, 100, 1), (11, 100, 2), (12, 101, 3), (13, 101, 99);
			CREATE TABLE MatterParticipatingContact_Witness (id INTEGER, matterid INTEGER, description TEXT, person_ContactReferenceId INTEGER,
				FirmReference_ContactReferenceId INTEGER, AttorneyReference_ContactReferenceId INTEGER, createdat TEXT, updatedat TEXT);
			INSERT INTO MatterParticipatingContact_Witness VALUES (30, 500, 'Saw the crash', 100, 0, 101, '2024-02-01', '2024-02-02');
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(DatabaseFile);
	}

	private Module.MigrationEngineOptions Options => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Target_Database = new() { ConnectionString = $"Data Source={DatabaseFile}", ConnectionType = DatabaseConnectionType.Sqlite },
		Include_ContactPhoneNumber = new() { Include = true },
		Include_MatterParticipatingContact = new() { Include = true },
	};

	[Fact]
	public async Task Extract_PhoneNumbersAndWitnesses()
	{
		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.ContactPhoneAddressAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterParticipatingContactAgent_Witness>()));

		Assert.Empty(Log.Entries.Where(x => x.Error is not null).Select(x => x.Error!.ToString()));
		using var Context = Store.Connect();

		// Each link gives one phone of its contact; the phone type sets the kind and the location
		// (a cell phone is a mobile landline, a fax and a work phone are at work). The link to a
		// phone that is not in the table gives nothing.
		var Phones = (await Context.DbSet<PhoneAddressPacket>().ToListAsync())
			.Select(x => (x.Final.PhoneNumber, x.Final.Extension, x.Final.Kind, x.Final.Location, x.Final.Parent.Id))
			.OrderBy(x => x.PhoneNumber);
		Assert.Equal(
			[
				("555-0101", "", PhoneAddressPacketKind.Landline, AddressPacketLocation.Mobile, "100"),
				("555-0102", "", PhoneAddressPacketKind.Fax, AddressPacketLocation.Work, "100"),
				("555-0103", "12", PhoneAddressPacketKind.Landline, AddressPacketLocation.Work, "101"),
			],
			Phones);

		// The witness row names its person and its attorney; the firm column holds 0, which reads
		// as no contact, so that role makes no participant.
		var Witnesses = (await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync())
			.Select(x => (x.Final.Matter.Id, x.Final.Participant.Id, x.Final.Participant.Type))
			.OrderBy(x => x.Item2);
		Assert.Equal(
			[
				("500", "100", MigrationDbContextTables.ContactPacket),
				("500", "101", MigrationDbContextTables.ContactPacket),
			],
			Witnesses);
	}
}
