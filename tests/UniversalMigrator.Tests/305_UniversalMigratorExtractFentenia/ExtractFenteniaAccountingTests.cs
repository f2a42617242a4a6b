using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.FenteniaAccounting;

namespace UniversalMigrator.Tests.Extract.FenteniaAccounting;

/// <summary>
/// The Fentenia accounting extractor over a SQLite database the test builds with the tables and
/// columns the module's queries name.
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
		Command.CommandText = """
			CREATE TABLE user_info (gl_id, first_name, last_name, user_ini, active);
			INSERT INTO user_info VALUES (3, 'Ann', 'Lee', 'AL', 1);
			CREATE TABLE PRACTICEAREAS (ID, PA_SUBJECT, PA_DESCRIPTION);
			INSERT INTO PRACTICEAREAS VALUES (5, 'Family', 'Family law');
			CREATE TABLE CLIENT_2 (C2_ID, CL_COMPANY, CL_FIRST_NAME, CL_MIDDLE_NAME, CL_LAST_NAME, CL_EMAIL, CL_NOTES, CL_HOME_FAX, CL_FAX, CL_HOME_PHONE, CL_PHONE,
				CL_WORK_PHONE, CL_WORK_PHONEEXT, CL_ADD1, CL_ADD2, CL_ADD_CITY, CL_ADD_STATE, CL_ADD_ZIP, CL_ADD_COUNTRY, CL_BILL_ADD1, CL_BILL_CITY, CL_BILL_STATE, CL_BILL_ZIP, CL_BILL_COUNTRY);
			INSERT INTO CLIENT_2 VALUES ('K1', '', 'Bo', '', 'Ray', 'bo@ray.test', '', '', '', '555-0111', '', '', '', '1 Main St', '', 'Austin', 'TX', '78701', '', '', '', '', '', '');
			CREATE TABLE CLIENT_1 (C1_ID, C1_CLIENTS_ID, C1_INVOICEMATTERCODE, C1_PRACTICEAREAS_ID, C1_RESPONSIBLESOLICITOR, C1_ORIGINATINGSOLICITOR, C1_MATTERDESCRIPTION, C1_OPENDATE, C1_CLOSEDATE);
			INSERT INTO CLIENT_1 VALUES
				('M1', 'K1', '0001', 5, 3, 0, 'Divorce', '2023-01-02 00:00:00', '2023-06-01 00:00:00'),
				('M2', 'K1', '0002', 5, 3, 3, 'Custody', '2024-02-03 00:00:00', NULL);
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
		Include_User = new() { Include = true },
		Include_PracticeArea = new() { Include = true },
		Include_Contact = new() { Include = true },
		Include_ContactPhoneNumber = new() { Include = true },
		Include_ContactPostalAddress = new() { Include = true },
		Include_Matter = new() { Include = true },
		Include_MatterParticipatingUser = new() { Include = true },
	};

	[Fact]
	public async Task Extract_UsersPracticeAreasClientsAndMatters()
	{
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.UserAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.PracticeAreaAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.ContactAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterAgent>()));

		using var Context = Store.Connect();
		Assert.Equal([("3", "AL", "Lee")], (await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.LastName)));
		Assert.Equal([("5", "Family")], (await Context.DbSet<PracticeAreaPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)));
		// The client of two matters is one contact, with the one phone and address it has.
		Assert.Equal([("K1", "Ray")], (await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => (x.Id, x.Final.LastName)));
		Assert.Equal(["555-0111"], (await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => x.Final.PhoneNumber.Trim()));
		Assert.Equal(["Austin"], (await Context.DbSet<PostalAddressPacket>().ToListAsync()).Select(x => x.Final.City));
		// A closed matter is inactive; a matter without an originating attorney has only its
		// responsible one.
		Assert.Equal([("M1", PacketStatus.Inactive, "K1", "5"), ("M2", PacketStatus.Active, "K1", "5")],
			(await Context.DbSet<MatterPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Status, x.Final.ClientContact.Id, x.Final.PracticeArea.Id)));
		Assert.Equal([("M1", "3"), ("M2", "3"), ("M2", "3")],
			(await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).OrderBy(x => x.Final.Matter.Id).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id)));
	}
}
