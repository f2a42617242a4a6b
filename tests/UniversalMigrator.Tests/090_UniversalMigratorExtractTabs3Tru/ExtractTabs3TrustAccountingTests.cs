using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Tabs3TrustAccounting;
using Legacy = UniversalMigrator.Extract.Tabs3TrustAccounting.Legacy;

namespace UniversalMigrator.Tests.Extract.Tabs3TrustAccounting;

/// <summary>
/// The trust accounting extractor over a SQLite database: banks through their own query, matters,
/// trust balances and users through theirs (whose column names sit in a text table that is not in
/// this repository and give their own names here). The contact query names no table, so the
/// contacts are handed to the database in place of it.
/// </summary>
public sealed class ExtractTabs3TrustAccountingTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"tabs3trust-{Guid.NewGuid():N}.sqlite");

	public ExtractTabs3TrustAccountingTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE ACC (acct, Bname, Aname, kLastActiveRec);
			INSERT INTO ACC VALUES (5, 'First Bank', 'Trust', 1), (6, 'Second Bank', 'Operating', 0);
			CREATE TABLE Matter (id, rp_key, ref_code, description, date_open, date_close, note_1, note_2, note_3);
			INSERT INTO Matter VALUES (20, 'R1', 'M-20', 'Estate', '2024-01-02', '2024-06-30', 'Filed', '', ''),
				(21, 'R9', 'M-21', 'Lease', '2024-02-01', '2024-07-31', '', 'Signed', '');
			CREATE TABLE TrustAccountBalance (id, matter, User_ID, descr, bank, date_open, date_close, curr_bal);
			INSERT INTO TrustAccountBalance VALUES (30, 'M-20', 7, 'Retainer', 5, '2024-01-03', '2024-06-30', 1250.5),
				(31, 'M-21', 8, 'Deposit', 6, '2024-02-03', '2024-07-31', 80);
			CREATE TABLE User (id, empl, rp_key, unused_1, time_rate1_multiple, unused2);
			INSERT INTO User VALUES (1, 7, 'Ann Lee', 0, 1, 'AL'), (2, 8, 'Bob Ray', 1, 1, 'BR');
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private static Legacy.Contact Contact(long Id, string RpKey, bool IsCompany, string FullName, string City, string Phone, string Email, string Website, string Comment) => new()
	{
		Id = Id, RpKey = RpKey, IsCompany = IsCompany, FullName = FullName, Organization = "",
		Address0_Line1 = City == "" ? "" : "1 Main St", Address0_Line2 = "", Address0_Line3 = "", Address0_City = City, Address0_State = "", Address0_Zip = "", Address0_Country = "US",
		Address1_Line1 = "", Address1_Line2 = "", Address1_Line3 = "", Address1_City = "", Address1_State = "", Address1_Zip = "", Address1_Country = "CA",
		Address2_Line1 = "", Address2_Line2 = "", Address2_Line3 = "", Address2_City = "", Address2_State = "", Address2_Zip = "", Address2_Country = "",
		Address3_Line1 = "", Address3_Line2 = "", Address3_Line3 = "", Address3_City = "", Address3_State = "", Address3_Zip = "", Address3_Country = "",
		PhoneWork1 = "", PhoneWorkFax = "", PhoneWork2 = "", PhoneHome1 = "", PhoneMobile = "", PhoneAssistant = "", PhoneCallback = "", PhoneCarPhone = "",
		PhoneCompany = "", PhoneHome2 = "", PhoneHomeFax = "", PhoneISDN = "", PhoneOther = "", PhoneFaxOther = "", PhonePager = "", PhonePrimary = Phone,
		PhoneRadio = "", PhoneTelex = "", PhoneTTY = "", Phone1_Value = "", Phone2_Value = "", Phone3_Value = "", Phone4_Value = "",
		Email1 = Email, Email2 = "", Email3 = "", Website = Website, Comment = Comment,
	};

	private sealed class Database : Legacy.LegacyDatabase
	{
		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (Connection, Type, Token) => new[]
				{
					Contact(1, "R1", true, "Smith Holdings", "Austin", "555-0100", "office@smith.test", "smith.test", "You were added by STConv during the conversion process"),
					Contact(2, "R2", false, "Jane Doe", "", "555-0200", "jane@doe.test", "", "Prefers mail"),
				}.ToAsyncEnumerable() },
			};
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	[Fact]
	public async Task Extract_BanksContactsMattersAndTrustBalances()
	{
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		});
		await EngineRun.RunAsync(Options, Store, new RunLog(), new Database { Connection = Options.Target_Database });

		using var Context = Store.Connect();
		// The bank's inactive flag makes an inactive account, its number the reference code.
		var Banks = (await Context.DbSet<GlBankAccountPacket>().ToListAsync()).OrderBy(x => x.Final.ReferenceCode).ToList();
		Assert.Equal([(PacketStatus.Inactive, "5", "First Bank"), (PacketStatus.Active, "6", "Second Bank")], Banks.Select(x => (x.Final.Status, x.Final.ReferenceCode, x.Final.Description)));

		// A company keeps its full name unsplit; blank phone and address slots make nothing; a note
		// left by the conversion tool is dropped.
		Assert.Equal([("1", ContactPacketKind.Organization, "Smith Holdings", ""), ("2", ContactPacketKind.Person, "Jane Doe", "Doe")],
			(await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Kind, x.Final.FullName, x.Final.LastName)).Order());
		Assert.Equal([("1", "555-0100"), ("2", "555-0200")], (await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.PhoneNumber)).Order());
		Assert.Equal([("1", "Austin", "US")], (await Context.DbSet<PostalAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.City, x.Final.Country)));
		Assert.Equal([("1", "office@smith.test"), ("2", "jane@doe.test")], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Value)).Order());
		Assert.Equal([("1", "smith.test")], (await Context.DbSet<WebAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Value)));

		// The matter's client is the contact its rp_key names (one names no contact and has none);
		// only the filled note slots are kept.
		Assert.Equal([("20", "M-20", "1"), ("21", "M-21", "")], (await Context.DbSet<MatterPacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.ClientContact.Id)).Order());
		Assert.Equal([("2", "Prefers mail", MigrationDbContextTables.ContactPacket), ("20", "Filed", MigrationDbContextTables.MatterPacket), ("21", "Signed", MigrationDbContextTables.MatterPacket)],
			(await Context.DbSet<NotePacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Description.Text.Trim(), x.Final.Parent.Type)).Order());

		// Each balance stands under the matter its reference code names, in the bank its number names,
		// and the user its employee number names takes part in the matter.
		Assert.Equal([("20", 1250.5m, Banks[0].Id), ("21", 80m, Banks[1].Id)], (await Context.DbSet<GlActivityPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Amount, x.Final.GlBankAccount.Id)).Order());
		Assert.Equal([("20", "1", MigrationDbContextTables.UserPacket), ("21", "2", MigrationDbContextTables.UserPacket)],
			(await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id, x.Final.Participant.Type)).Order());
	}
}
