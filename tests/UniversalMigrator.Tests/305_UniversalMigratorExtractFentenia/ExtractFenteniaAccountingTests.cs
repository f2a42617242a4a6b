using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.FenteniaAccounting;

namespace UniversalMigrator.Tests.Extract.FenteniaAccounting;

/// <summary>
/// The Fentenia accounting extractor, as its engine joins its agents with every include on, over a
/// SQLite database the test builds with the tables and columns the module's queries name: users,
/// practice areas, and the client-matter join (contacts with their phones, e-mails, addresses and
/// notes; matters with their attorneys). Every query text is in the repository.
/// </summary>
public sealed class ExtractFenteniaAccountingTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"fentenia-{Guid.NewGuid():N}.sqlite");

	public ExtractFenteniaAccountingTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		// Matter M3 names no originating attorney (0), and matter M9 a client that is not there.
		Command.CommandText = """
			CREATE TABLE user_info (gl_id, first_name, last_name, user_ini, active);
			INSERT INTO user_info VALUES (3, 'Ann', 'Lee', 'AL', 1), (4, 'Cal', 'Fox', 'CF', 0);
			CREATE TABLE PRACTICEAREAS (ID, PA_SUBJECT, PA_DESCRIPTION);
			INSERT INTO PRACTICEAREAS VALUES (5, 'Family', 'Family law'), (6, 'Estate', 'Wills');
			CREATE TABLE CLIENT_2 (C2_ID, CL_COMPANY, CL_FIRST_NAME, CL_MIDDLE_NAME, CL_LAST_NAME, CL_EMAIL, CL_NOTES, CL_HOME_FAX, CL_FAX, CL_HOME_PHONE, CL_PHONE,
				CL_WORK_PHONE, CL_WORK_PHONEEXT, CL_ADD1, CL_ADD2, CL_ADD_CITY, CL_ADD_STATE, CL_ADD_ZIP, CL_ADD_COUNTRY, CL_BILL_ADD1, CL_BILL_CITY, CL_BILL_STATE, CL_BILL_ZIP, CL_BILL_COUNTRY);
			INSERT INTO CLIENT_2 VALUES
				('K1', '', 'Bo', '', 'Ray', 'bo@ray.test', 'Pays late', '', '', '555-0111', '', '', '', '1 Main St', '', 'Austin', 'TX', '78701', '', '', '', '', '', ''),
				('K2', '', 'Di', 'J', 'Kay', 'di@kay.test', '', '555-0299', '', '', '', '555-0222', '12', '2 Oak Rd', 'Apt 4', 'Waco', 'TX', '76701', 'US', '9 Bank St', 'Dallas', 'TX', '75201', 'US');
			CREATE TABLE CLIENT_1 (C1_ID, C1_CLIENTS_ID, C1_INVOICEMATTERCODE, C1_PRACTICEAREAS_ID, C1_RESPONSIBLESOLICITOR, C1_ORIGINATINGSOLICITOR, C1_MATTERDESCRIPTION, C1_OPENDATE, C1_CLOSEDATE);
			INSERT INTO CLIENT_1 VALUES
				('M1', 'K1', '0001', 5, 3, 4, 'Divorce', '2023-01-02 00:00:00', '2023-06-01 00:00:00'),
				('M2', 'K2', '0002', 6, 4, 3, 'Will', '2024-02-03 00:00:00', NULL),
				('M3', 'K1', '0003', 5, 3, 0, 'Custody', '2024-03-04 00:00:00', NULL),
				('M9', 'K9', '0009', 5, 3, 3, 'Lost', '2024-03-04 00:00:00', NULL);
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
	public async Task Extract_UsersPracticeAreasClientsAndMatters()
	{
		await EngineRun.RunAsync(EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		}), Store, new RunLog());

		using var Context = Store.Connect();
		Assert.Equal([("3", "AL", "Ann Lee", PacketStatus.Active), ("4", "CF", "Cal Fox", PacketStatus.Inactive)],
			(await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.FullName, x.Final.Status)));
		Assert.Equal([("5", "Family"), ("6", "Estate")], (await Context.DbSet<PracticeAreaPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject)));
		// The client of two matters is one contact; the matter of an unknown client is dropped by the join.
		Assert.Equal([("K1", "Bo", "Ray"), ("K2", "Di", "Kay")], (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.FirstName, x.Final.LastName)));
		// Blank numbers and addresses make no packet; each kept one points at its contact.
		Assert.Equal([("K1", "555-0111"), ("K2", "555-0222 12"), ("K2", "555-0299")],
			(await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.PhoneNumber.Trim())).Order());
		Assert.Equal([("K1", "bo@ray.test"), ("K2", "di@kay.test")], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Value)).Order());
		Assert.Equal([("K1", "Austin", true), ("K2", "Dallas", false), ("K2", "Waco", true)],
			(await Context.DbSet<PostalAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.City, x.Final.IsPrimary)).Order());
		Assert.Equal([("K1", "Pays late")], (await Context.DbSet<NotePacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Description.Text)));
		// A closed matter is inactive; a matter without an originating attorney has only its responsible one.
		Assert.Equal([("M1", PacketStatus.Inactive, "K1", "5"), ("M2", PacketStatus.Active, "K2", "6"), ("M3", PacketStatus.Active, "K1", "5")],
			(await Context.DbSet<MatterPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Status, x.Final.ClientContact.Id, x.Final.PracticeArea.Id)));
		Assert.Equal([("M1", "3"), ("M1", "4"), ("M2", "3"), ("M2", "4"), ("M3", "3")],
			(await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id)).Order());
	}
}
