using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Extract.AbacusAccounting.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.AbacusAccounting;

namespace UniversalMigrator.Tests.Extract.AbacusAccounting;

/// <summary>
/// The Abacus Accounting extractor over a SQLite database the test builds with the tables its
/// queries name. The users' query names a SQL Server schema and the unpaid balances' query takes
/// a SQL Server row limit, so their rows are handed to the database in place of those queries.
/// The rate tables read the users' query straight from the connection, so the kinds priced by
/// them stay unserved here: billed and unbilled time entries (with their custom field values) and
/// the matter rate classes, their users and matters.
/// </summary>
public sealed class ExtractAbacusAccountingTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"abacus-accounting-{Guid.NewGuid():N}.sqlite");

	public ExtractAbacusAccountingTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE Office (Office, Description, Street_1, Street_2, City, Region, PostalCode, FedTaxID, Phone, Fax, DataNumber);
			INSERT INTO Office VALUES ('01 ', 'Head office', '1 Main St', '', 'Austin', 'TX', '78701', '12-345', '555-0100', '', ''), ('02', 'Branch', '', '', 'Dallas', 'TX', '', '', '', '', '');
			CREATE TABLE Mtr (Code, MCode, mref, orig_tkpr, asgn_tkpr, comments, memo1, memo2, memo3, memo4, memo5, memo6, memo7, memo8, memo9, memo10, memo11, memo12, memo13, memo14, memo15, memo16, memo17,
				memo18, memo19, btype1, bdate1, fdate1, brtable1, btype2, bdate2, fdate2, brtable2, btype3, bdate3, fdate3, brtable3, mattrattr, remarks, is_disabled, comp_name, cont_name, addr_ln1, addr_ln2,
				addr_ln3, addr_city, addr_rgon, addr_pstc, addr_ctry, phn_1, pres_email, Archive_Location, Archive_Box);
			INSERT INTO Mtr VALUES ('C1', 'M1', 'Lease', 'AL', 'BR', 'Call first', 'Memo one', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', 'H', '2024-01-01', '', 1, '', '', '', 0, '', '', '', 0,
				'', 'Renewal', 0, 'Acme Ltd', 'Cy Dow', '1 Elm St', '', '', 'Austin', 'TX', '78702', 'US', '555-0101', 'cy@acme.test', 'Shelf 1', 'Box 7'),
				('C2', 'M2', 'Estate', 'BR', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', 0, '', '', '', 0, '', '', '', 0,
				'', '', 1, '', 'Eve Poe', '', '', '', 'Dallas', 'TX', '', '', '', '', '', '');
			CREATE TABLE Ratetaboverride (ClientCode, MatterCode, Timekeeper, RateTableNo, Rate);
			INSERT INTO Ratetaboverride VALUES ('C1', 'M1', 'AL', 1, 300), ('C2', 'M2', 'BR', 1, 120);
			CREATE TABLE Activity (TranID, UserID, ClientID, MatterID, TicketNo, ActDate, TimeDuration, FlatFee, WorkDescription, Created, LastUpdated, Status);
			INSERT INTO Activity VALUES ('T1', 'AL', 'C1', 'M1', 9, '2024-02-01', '01:30:00', 0, 'Drafting', '2024-02-01', '2024-02-02', 'BILL'),
				('T2', 'BR', 'C2', 'M2', 10, '2024-02-03', '00:30:00', 0, 'Call', '2024-02-03', '2024-02-03', 'NC'),
				('T3', 'AL', 'C1', 'M1', 0, '2024-03-01', '02:00:00', 0, 'Review', '2024-03-01', '2024-03-01', 'BILL'),
				('T4', 'BR', 'C2', 'M2', 0, '2024-03-02', '00:15:00', 50, 'Filing', '2024-03-02', '2024-03-02', 'FREE');
			CREATE TABLE BillHeader (ClientID, StmtNo, InvoiceDate, InvoiceNo);
			INSERT INTO BillHeader VALUES ('C1', 9, '2024-02-10', 100), ('C2', 10, '2024-02-11', 101);
			CREATE TABLE BillDetail (RecptNo, ClientID, MatterID, Rdate, StmtNo, TotFees, TotHardCost, TotSoftCost, TotTax);
			INSERT INTO BillDetail VALUES (1, 'C1', 'M1', '2024-02-10', 9, 300, 10, 5, 2), (2, 'C2', 'M2', '2024-02-11', 10, 60, 0, 0, 0);
			CREATE TABLE ActTemplate (Code, EvenType, Subject);
			INSERT INTO ActTemplate VALUES ('CPY', 'HardCosts', 'Copies'), ('MIL', 'SoftCosts', 'Mileage'), ('FEE', 'Fees', 'Retainer');
			CREATE TABLE Clients (MARTagKey, clientstatus);
			INSERT INTO Clients VALUES ('C1', '0'), ('C2', '0');
			CREATE TABLE Matters (MARTagKey, MatterTagKey, expenseactivitytemplateid, matterstatus);
			INSERT INTO Matters VALUES ('C1', 'M1', 'CPY', '1'), ('C2', 'M2', 'MIL', '1'), ('C1', 'M3', 'FEE', '1');
			CREATE TABLE Ledger (id, MatterTagKey, isdebit, date, invoice_DisplayNumber, invoice_Date, amount, text);
			INSERT INTO Ledger VALUES (1, 'M1', 'True', '2024-02-05', 9, '2024-02-10', 12.5, 'Copies'), (2, 'M2', 'True', '2024-02-06', 10, '2024-02-11', 20, 'Mileage'),
				(3, 'M1', 'True', '2024-03-05', 0, NULL, 4, 'Postage'), (4, 'M2', 'False', '2024-03-06', 0, NULL, 20, 'Refund'),
				(5, 'M3', 'True', '2024-03-07', 0, NULL, 100, 'Retainer');
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private sealed class Database : Module.LegacyDatabase
	{
		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (_, _, _) => new[]
				{
					new User { Id = "AL", FirstName = "Ann", MiddleName = "", LastName = "Lee", IsActive = true },
					new User { Id = "BR", FirstName = "Bob", MiddleName = "", LastName = "Ray", IsActive = false },
				}.ToAsyncEnumerable() },
				{ (_, _, _) => new[]
				{
					new UnpaidInvoiceBalance { Display_Number = 9, Unpaid = 17, Unpaid_Fees = 0, Unpaid_HardCosts = 10, Unpaid_SoftCosts = 5, Unpaid_Taxes = 2 },
					new UnpaidInvoiceBalance { Display_Number = 10, Unpaid = 60, Unpaid_Fees = 60, Unpaid_HardCosts = 0, Unpaid_SoftCosts = 0, Unpaid_Taxes = 0 },
				}.ToAsyncEnumerable() },
			};
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	[Fact]
	public async Task Extract_OfficesUsersMattersActivitiesAndInvoices()
	{
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		});

		// The rate tables read the users' query straight from the connection, past the handed rows,
		// so the matter rates and the time entries that price by them stay unserved here.
		await EngineRun.RunAsync(Options, Store, new RunLog(), x => x is SqliteException && x.Message.Contains("dbo.p_Emanager"), new Database { Connection = Options.Target_Database });

		using var Context = Store.Connect();
		async Task<List<Frame<T>>> Rows<T>() where T : Packet, new() => [.. (await Context.DbSet<T>().ToListAsync()).OrderBy(x => x.Id, StringComparer.Ordinal)];
		// The office code is read trimmed, under the office prefix; a user who is not active is archived.
		Assert.Equal([(Frame.PrefixId("Office", "01"), "Head office"), (Frame.PrefixId("Office", "02"), "Branch")], (await Rows<OfficePacket>()).Select(x => (x.Id, x.Final.Description)));
		Assert.Equal([("AL", "Ann Lee", PacketStatus.Active), ("BR", "Bob Ray", PacketStatus.Archived)], (await Rows<UserPacket>()).Select(x => (x.Id, x.Final.FullName, x.Final.Status)));

		// Each matter's client is a contact with the matter's address; a disabled matter is archived.
		Assert.Equal([("C1", "Acme Ltd"), ("C2", "")], (await Rows<ContactPacket>()).Select(x => (x.Id, x.Final.FullName ?? "")));
		Assert.Equal([("C1", "1 Elm St", "555-0101", "cy@acme.test")], (await Rows<PostalAddressPacket>()).Select(x => (x.Final.Parent.Id, x.Final.Street1))
			.Zip(await Rows<PhoneAddressPacket>(), (x, y) => (x.Id, x.Street1, y.Final.PhoneNumber)).Zip(await Rows<EmailAddressPacket>(), (x, y) => (x.Id, x.Street1, x.PhoneNumber, y.Final.Value)));
		Assert.Equal([("C1,M1", "C1", "Lease", PacketStatus.Active), ("C2,M2", "C2", "Estate", PacketStatus.Archived)],
			(await Rows<MatterPacket>()).Select(x => (x.Id, x.Final.ClientContact.Id, x.Final.Subject, x.Final.Status)));
		Assert.Equal([("C1,M1", "AL", CustomFieldDefinitionPacketNames.OriginatingAttorney), ("C1,M1", "BR", CustomFieldDefinitionPacketNames.ResponsibleAttorney), ("C2,M2", "BR", CustomFieldDefinitionPacketNames.OriginatingAttorney)],
			(await Rows<MatterParticipatingEntityPacket>()).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id, x.Final.Participant.Role)));
		Assert.Equal([("C1,M1", "Call first"), ("C1,M1", "Memo one"), ("C1,M1", "Renewal")], (await Rows<NotePacket>()).Select(x => (x.Final.Parent.Id, x.Final.Description.Text)));
		Assert.Equal([("C1,M1", "Box 7"), ("C1,M1", "Shelf 1"), ("C1,M1", "C1"), ("C2,M2", "C2")], (await Rows<CustomFieldValuePacket>()).Select(x => (x.Final.Parent.Id, x.Final.Value)));
		Assert.Equal(5, (await Rows<CustomFieldDefinitionPacket>()).Count);

		// A bill is an invoice of its matter, its total the bill's parts and its outstanding amount the unpaid balance of its number.
		var Invoices = await Rows<ArInvoicePacket>();
		Assert.Equal([("9", 317m, 17m), ("10", 60m, 60m)], Invoices.Select(x => (x.Final.ReferenceCode, x.Final.Total.Override, x.Final.Outstanding.Override)));
		Assert.Equal(["C1,M1", "C2,M2"], (await Rows<ArInvoiceRelatedEntityPacket>()).Select(x => x.Final.RelatedTo.Id));
		Assert.Equal([("CPY", "Copies"), ("FEE", "Retainer"), ("MIL", "Mileage")], (await Rows<ExpenseActivityTemplatePacket>()).Select(x => (x.Id, x.Final.Subject)));
		// Debits of the ledger are expenses of their matter and bill; one on no bill (the mistake) is unbilled; a credit and a debit under a fee template are passed over.
		Assert.Equal([("1", "C1,M1", "CPY", "9"), ("2", "C2,M2", "MIL", "10"), ("3", "C1,M1", "CPY", null)],
			(await Rows<ExpenseActivityPacket>()).Select(x => (x.Id, x.Final.Parent.Id, x.Final.ExpenseActivityTemplate.Id, Invoices.SingleOrDefault(y => y.Id == x.Final.ArInvoice.Id)?.Final.ReferenceCode)));
	}
}
