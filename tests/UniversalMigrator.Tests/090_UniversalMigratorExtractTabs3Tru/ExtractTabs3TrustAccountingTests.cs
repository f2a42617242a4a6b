using Autofac;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Tabs3TrustAccounting.Caching;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Tabs3TrustAccounting;
using Contact = UniversalMigrator.Extract.Tabs3TrustAccounting.Legacy.Contact;

namespace UniversalMigrator.Tests.Extract.Tabs3TrustAccounting;

/// <summary>
/// The trust accounting extractor over a SQLite database: banks through their own query, matters,
/// trust balances and users through theirs (whose column names sit in a text table that is not in
/// this repository and give their own names here). The contact query names no table, so the
/// contacts are put in place of it.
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
			INSERT INTO ACC VALUES (5, 'First Bank', 'Trust', 1);
			CREATE TABLE Matter (id, rp_key, ref_code, description, date_open, date_close, note_1, note_2, note_3);
			INSERT INTO Matter VALUES (20, 'R1', 'M-20', 'Estate', '2024-01-02', '2024-06-30', 'Filed', '', '');
			CREATE TABLE TrustAccountBalance (id, matter, User_ID, descr, bank, date_open, date_close, curr_bal);
			INSERT INTO TrustAccountBalance VALUES (30, 'M-20', 7, 'Retainer', 5, '2024-01-03', '2024-06-30', 1250.5);
			CREATE TABLE User (id, empl, rp_key, unused_1, time_rate1_multiple, unused2);
			INSERT INTO User VALUES (1, 7, 'Ann Lee', 0, 1, 'AL');
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private sealed class Contacts : ContactCache
	{
		protected override async IAsyncEnumerable<Contact> GetValuesAsync()
		{
			yield return new()
			{
				Id = 1, RpKey = "R1", IsCompany = true, FullName = "Smith Holdings", Organization = "",
				Address0_Line1 = "1 Main St", Address0_Line2 = "", Address0_Line3 = "", Address0_City = "Austin", Address0_State = "TX", Address0_Zip = "78701", Address0_Country = "US",
				Address1_Line1 = "", Address1_Line2 = "", Address1_Line3 = "", Address1_City = "", Address1_State = "", Address1_Zip = "", Address1_Country = "CA",
				Address2_Line1 = "", Address2_Line2 = "", Address2_Line3 = "", Address2_City = "", Address2_State = "", Address2_Zip = "", Address2_Country = "",
				Address3_Line1 = "", Address3_Line2 = "", Address3_Line3 = "", Address3_City = "", Address3_State = "", Address3_Zip = "", Address3_Country = "",
				PhoneWork1 = "", PhoneWorkFax = "", PhoneWork2 = "", PhoneHome1 = "", PhoneMobile = "555-0101", PhoneAssistant = "", PhoneCallback = "", PhoneCarPhone = "",
				PhoneCompany = "", PhoneHome2 = "", PhoneHomeFax = "", PhoneISDN = "", PhoneOther = "", PhoneFaxOther = "", PhonePager = "", PhonePrimary = "555-0100",
				PhoneRadio = "", PhoneTelex = "", PhoneTTY = "", Phone1_Value = "", Phone2_Value = "", Phone3_Value = "", Phone4_Value = "",
				Email1 = "office@smith.test", Email2 = "", Email3 = "", Website = "",
				Comment = "You were added by STConv during the conversion process",
			};
		}
	}

	private Module.MigrationEngineOptions Options => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		Include_GlBankAccount = new() { Include = true },
		Include_Contact = new() { Include = true },
		Include_ContactPhoneNumber = new() { Include = true },
		Include_ContactPostalAddress = new() { Include = true },
		Include_ContactEmailAddress = new() { Include = true },
		Include_ContactNote = new() { Include = true },
		Include_Matter = new() { Include = true },
		Include_MatterNote = new() { Include = true },
		Include_MatterTrustAccountBalance = new() { Include = true },
		Include_MatterParticipatingUser = new() { Include = true },
	};

	[Fact]
	public async Task Extract_BanksContactsMattersAndTrustBalances()
	{
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			Builder => Builder.RegisterInstance(new Contacts { LegacyDb = null! }).As<ContactCache>(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.BankAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.ContactAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.TrustAccountBalanceAgent>()));

		using var Context = Store.Connect();
		// The bank's inactive flag makes an inactive account, its number the reference code.
		var Bank = Assert.Single(await Context.DbSet<GlBankAccountPacket>().ToListAsync());
		Assert.Equal((PacketStatus.Inactive, "5", "First Bank"), (Bank.Final.Status, Bank.Final.ReferenceCode, Bank.Final.Description));

		// A company keeps its full name unsplit; blank phone slots make nothing; each address takes
		// the country of its own slot; a note left by the conversion tool is dropped.
		var Contact = Assert.Single(await Context.DbSet<ContactPacket>().ToListAsync());
		Assert.Equal(("1", ContactPacketKind.Organization, "Smith Holdings", ""), (Contact.Id, Contact.Final.Kind, Contact.Final.FullName, Contact.Final.LastName));
		Assert.Equal(["555-0100", "555-0101"], (await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => x.Final.PhoneNumber).Order());
		Assert.Equal([("Austin", "US")], (await Context.DbSet<PostalAddressPacket>().ToListAsync()).Select(x => (x.Final.City, x.Final.Country)));
		Assert.Equal(["office@smith.test"], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => x.Final.Value));

		// The matter's client is the contact its rp_key names; only its filled note slot is kept.
		var Matter = Assert.Single(await Context.DbSet<MatterPacket>().ToListAsync());
		Assert.Equal(("20", "M-20", "1"), (Matter.Id, Matter.Final.ReferenceCode, Matter.Final.ClientContact.Id));
		Assert.Equal([("20", MigrationDbContextTables.MatterPacket)], (await Context.DbSet<NotePacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Parent.Type)));

		// The balance stands under the matter its reference code names, in the bank its number names,
		// and the user its employee number names takes part in the matter.
		var Balance = Assert.Single(await Context.DbSet<GlActivityPacket>().ToListAsync());
		Assert.Equal((1250.5m, "20", Bank.Id), (Balance.Final.Amount, Balance.Final.Parent.Id, Balance.Final.GlBankAccount.Id));
		var Participant = Assert.Single(await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync());
		Assert.Equal(("20", "1", MigrationDbContextTables.UserPacket), (Participant.Final.Matter.Id, Participant.Final.Participant.Id, Participant.Final.Participant.Type));
	}
}
