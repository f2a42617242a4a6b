using Autofac;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Juris;
using Legacy = UniversalMigrator.Extract.Juris.Legacy;

namespace UniversalMigrator.Tests.Extract.Juris;

/// <summary>
/// The Juris extractor over a SQLite database the test builds with the tables its queries name
/// (the column names that sit in a text table not in this repository are their own names). The
/// client query joins tables whose columns it names without a table, which SQLite refuses, so its
/// rows are handed to the database in place of the query.
/// </summary>
public sealed class ExtractJurisTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"juris-{Guid.NewGuid():N}.sqlite");

	public ExtractJurisTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE ctuser (Id, Code, FirstName, MiddleName, LastName, Initials, EmailAddress, IsActive, Password, lname, fname);
			INSERT INTO ctuser VALUES (7, 'AL', 'Ann', '', 'Lee', 'AL', 'ann@lee.test', 'Y', 'x', 'Lee', 'Ann'), (8, 'BR', 'Bob', '', 'Ray', 'BR', '', 'N', 'x', 'Ray', 'Bob');
			CREATE TABLE SY00200 (LOCATNID, LOCATDSC);
			INSERT INTO SY00200 VALUES ('NY', 'New York');
			CREATE TABLE SY04300 (INDEXID, DSCRIPTN);
			INSERT INTO SY04300 VALUES ('LIT', 'Litigation');
			CREATE TABLE SY05400 (BILLRATETXID, DESCRIPTN, INACTIVE);
			INSERT INTO SY05400 VALUES ('STD', 'Standard', 'N'), ('OLD', 'Old rates', 'Y');
			CREATE TABLE PM10100 (BILLRATETXID, EMPLOYID, BILLINGRATE);
			INSERT INTO PM10100 VALUES ('STD', '7', 250.5);
			CREATE TABLE Matter (MatterId, ContactID, BillToID, ClientId, MatterCode, MatterDesc, Desclong, NotesCanned, PracticeID, RateClassID, OfficeID,
				StaffLeadID, DateOpen, DateClose, StageID);
			INSERT INTO Matter VALUES (100, 1, 5, 'C1', 'M-100', 'Dow v. Roe', 'Lawsuit', 'Call first', 'LIT', 'STD', 'NY', 'Cy Dow', '2024-01-02', '2024-01-02', 'O');
			CREATE TABLE BillTo (Id, ContactId, BillingAttorneyId, ResponsibleAttorneyId);
			INSERT INTO BillTo VALUES (5, 1, 7, 0);
			CREATE TABLE PM00201 (MATTNOTE, NOTEINDX, NOTE_200);
			INSERT INTO PM00201 VALUES (100, 'Intake', 'Met the client');
			CREATE TABLE PM00301 (MATTERNUMBER, EMPLOYID, PERCENTAGE);
			INSERT INTO PM00301 VALUES (100, 8, 40);
			CREATE TABLE PM00400 (MATTERNUMBER, CLIENTID, CASHBALANCE);
			INSERT INTO PM00400 VALUES (100, 'TR1', 1500.25);
			CREATE TABLE Bank (Id, BankUniqueId, AccountType, Bank);
			INSERT INTO Bank VALUES (1, 'TR1', 'T', 'First Trust');
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private sealed class Database : Legacy.LegacyDatabase
	{
		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (Connection, Type, Token) => new[]
				{
					new Legacy.Contact { Id = 1, Code = "C1", Name = "Dow, Cy", ReferralSource = "Website", PrimaryPointOfContact_Name = "", PhoneNumber = "555-0100", FaxNumber = "", Created_At_Local = new(2023, 5, 1) },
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
		Include_User = new() { Include = true },
		Include_Office = new() { Include = true },
		Include_PracticeArea = new() { Include = true },
		Include_RateClass = new() { Include = true },
		Include_RateClassParticipatingUser = new() { Include = true },
		Include_Contact = new() { Include = true },
		Include_ContactPhoneNumber = new() { Include = true },
		Include_ContactCustomFieldValue = new() { Include = true },
		Include_Matter = new() { Include = true },
		Include_MatterNote = new() { Include = true },
		Include_MatterParticipatingUser = new() { Include = true },
		Include_OfficeParticipatingMatter = new() { Include = true },
		Include_GlBankAccount = new() { Include = true },
		Include_MatterTrustAccountBalance = new() { Include = true },
	};

	[Fact]
	public async Task Extract_UsersClientsMattersAndBalances()
	{
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(), x => x.RegisterType<Database>().As<Legacy.LegacyDatabase>().InstancePerLifetimeScope(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.UserAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.OfficeAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.PracticeAreaAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.RateClassAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.RateClassParticipatingUserAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.ContactAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterNoteAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterOriginationAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.FinancialAccountAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterTrustBalanceAgent>()));

		using var Context = Store.Connect();
		Assert.Equal([("7", "Lee", PacketStatus.Active), ("8", "Ray", PacketStatus.Inactive)], (await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.LastName, x.Final.Status)));
		var OfficeId = Frame.PrefixId(MigrationDbContextTables.Office, "NY");
		Assert.Equal([(OfficeId, "New York")], (await Context.DbSet<OfficePacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)));
		// A rate table flagged inactive is inactive; the user's rate in it is kept.
		Assert.Equal([("OLD", PacketStatus.Inactive), ("STD", PacketStatus.Active)], (await Context.DbSet<RateClassPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Status)));
		Assert.Equal([("STD", "7", 250.5m)], (await Context.DbSet<RateClassParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.RateClass.Id, x.Final.Participant.Id, x.Final.HourlyRate)));

		// The client's last-first name is split; its referral source is a custom field value.
		Assert.Equal([("1", "Cy", "Dow")], (await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => (x.Id, x.Final.FirstName, x.Final.LastName)));
		Assert.Equal(["555-0100"], (await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => x.Final.PhoneNumber));

		// An open matter opened and closed the same day has no closing date; its bill-to attorney
		// and its originating attorney (with a share) take part, and it sits in its office.
		var Matter = Assert.Single(await Context.DbSet<MatterPacket>().ToListAsync());
		Assert.Equal(("100", PacketStatus.Active, "1", "LIT", null), (Matter.Id, Matter.Final.Status, Matter.Final.ClientContact.Id, Matter.Final.PracticeArea.Id, Matter.Final.Date_Closed));
		Assert.Equal([("7", CustomFieldDefinitionPacketNames.BillingAttorney, null), ("8", CustomFieldDefinitionPacketNames.OriginatingAttorney, 40m), ("7", CustomFieldDefinitionPacketNames.ResponsibleAttorney, null)],
			(await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Participant.Id, x.Final.Participant.Role, x.Final.Percentage)).OrderBy(x => x.Role, StringComparer.Ordinal));
		Assert.Equal([(OfficeId, "100")], (await Context.DbSet<OfficeParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Office.Id, x.Final.Participant.Id)));
		Assert.Equal([("Intake", "100")], (await Context.DbSet<NotePacket>().ToListAsync()).Select(x => (x.Final.Subject, x.Final.Parent.Id)));

		// The trust balance stands in the trust account that the bank account agent writes.
		Assert.Equal([("TR1", "First Trust")], (await Context.DbSet<GlBankAccountPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)));
		Assert.Equal([(1500.25m, "TR1", "100")], (await Context.DbSet<GlActivityPacket>().ToListAsync()).Select(x => (x.Final.Amount, x.Final.GlBankAccount.Id, x.Final.Parent.Id)));
	}
}
