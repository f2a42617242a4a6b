using Autofac;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Legacy = UniversalMigrator.Extract.TorviLia.Legacy;
using Module = UniversalMigrator.Extract.TorviLia;

namespace UniversalMigrator.Tests.Extract.TorviLia;

/// <summary>
/// The TorviLia extractor over a SQLite database holding the trust account, time entry and time
/// description tables whose queries the records give (in the "main" schema). The logins' query sits
/// in a table that is not in this repository, so their rows are handed to the legacy database in
/// place of that query.
/// </summary>
public sealed class ExtractTorviLiaTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"torvilia-{Guid.NewGuid():N}.sqlite");

	public ExtractTorviLiaTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE TRUSTACC (TRUSTACCT, DESCR2, BANK_ACCT1, BANK_ACCT2, REFERENCE, INACTIVE, UID, DATECHANGED);
			INSERT INTO TRUSTACC VALUES (1, 'Client trust', '111', '222', 'T1', NULL, 'jdoe', 20240315), (2, 'Old trust', '333', NULL, 'T2', 'X', 'nobody', 0);
			CREATE TABLE TIMES (TIMEKEY, MATTER_NO, INVOICE, BILLED, USER_ID, DELETED, CODE_KEY, ACODE, LCODE, ADVANCE_DATE, HOURS, BILLABLE_HOURS, TOTAL_HOURS_ORG, Matter_Country, Matter_Firm, Matter_File);
			INSERT INTO TIMES VALUES
				(10, 'M1', 0, 'Y', 'U1', 'Y', 5, NULL, NULL, 20240301, 90, 150, 150, 'US', 'F1', '001'),
				(11, 'M1', 77, 'Y', 'U1', 'Y', 6, NULL, NULL, 20240302, 30, 50, 50, 'US', 'F1', '001'),
				(12, 'M1', 0, 'N', 'U1', 'Y', 7, NULL, NULL, 20240303, 60, 100, 100, 'US', 'F1', '001');
			CREATE TABLE CODETIMES (MATTER_NO, CODE_KEY, DISPORDER, DESCR, RelationCode);
			INSERT INTO CODETIMES VALUES ('M1', 5, 2, 'the brief', 1), ('M1', 5, 1, 'Drafting', 2), ('M1', 6, 1, 'Call', 3);
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	/// <summary>
	/// The tables stand in SQLite's own schema.
	/// </summary>
	private sealed class MainSchema : Legacy.TorviLiaSchemaDetector
	{
		protected override Task<string?> GetValueAsync() => Task.FromResult<string?>("main");
	}

	/// <summary>
	/// The legacy database with the login rows in place of their hidden query; a login is held in
	/// mixed case.
	/// </summary>
	private sealed class Database : Legacy.LegacyDatabase
	{
		private static IAsyncEnumerable<Legacy.Username> Usernames(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[] { new Legacy.Username { Id = "U1", User_Name = "JDOE" } }.ToAsyncEnumerable();

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers { { Usernames } };
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	private Module.MigrationEngineOptions Options(bool Unbilled) => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		Include_GlBankAccount = new() { Include = true },
		Include_TimeActivity = new(Billed: new() { Include = true }, Unbilled: new() { Include = Unbilled }),
	};

	private Task<List<object>> ExtractAsync(bool Unbilled) => EngineRun.RunAsync(Options(Unbilled), new Module.Localizer(), Store, new RunLog(),
		x =>
		{
			x.RegisterType<Database>().As<Legacy.LegacyDatabase>().InstancePerLifetimeScope();
			x.RegisterType<MainSchema>().As<Legacy.TorviLiaSchemaDetector>().InstancePerLifetimeScope();
		},
		IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
		IMigrationEnginePhases.Create(
			IMigrationEngineActions.InvokeAgent<Module.Agents.BankAccountAgent>(),
			IMigrationEngineActions.InvokeAgent<Module.Agents.ActivityTimeAgent>()));

	[Fact]
	public async Task Extract_BankAccountsAndTimeEntries()
	{
		await ExtractAsync(Unbilled: true);

		using var Context = Store.Connect();

		// An account with text in its inactive column is inactive; the login that changed it is
		// found whatever its case, an unknown one gives no user.
		var Accounts = (await Context.DbSet<GlBankAccountPacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal([("1", "T1", "Client trust"), ("2", "T2", "Old trust")], Accounts.Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Description)));
		Assert.NotEqual(PacketStatus.Inactive, Accounts[0].Final.Status);
		Assert.Equal(PacketStatus.Inactive, Accounts[1].Final.Status);
		Assert.Equal("U1", Accounts[0].Final.Created.By.Id);
		Assert.True(string.IsNullOrEmpty(Accounts[1].Final.Created.By.Id));
		Assert.Equal(new DateTime(2024, 3, 15), Accounts[0].Final.Created.At?.Date);

		// A billed entry without an invoice number stands on the unknown invoice; one with a number
		// on its matter's invoice; an unbilled one on none. Descriptions join their parts in
		// display order, and the minutes become the duration.
		var Matter = Frame.AggregateId("US", "F1", "001");
		var Entries = (await Context.DbSet<TimeActivityPacket>().ToListAsync()).ToDictionary(x => x.Id);
		Assert.Equal(3, Entries.Count);
		var First = Entries[Frame.AggregateId("10", "10", "M1")].Final;
		Assert.Equal(("Unknown", "Drafting the brief", TimeSpan.FromMinutes(90), Matter), (First.ArInvoice.Id, First.Description, First.Duration, First.Parent.Id));
		var Second = Entries[Frame.AggregateId("11", "11", "M1")].Final;
		Assert.Equal((Frame.AggregateId(Matter, "77"), "Call"), (Second.ArInvoice.Id, Second.Description));
		var Third = Entries[Frame.AggregateId("12", "12", "M1")].Final;
		Assert.Equal(("", ""), (Third.ArInvoice.Id, Third.Description));
	}

	/// <summary>
	/// Unbilled entries follow the unbilled switch; billed ones (the unknown invoice too) stay.
	/// </summary>
	[Fact]
	public async Task UnbilledTime_FollowsTheUnbilledSwitch()
	{
		await ExtractAsync(Unbilled: false);

		using var Context = Store.Connect();
		Assert.Equal(
			[Frame.AggregateId("10", "10", "M1"), Frame.AggregateId("11", "11", "M1")],
			(await Context.DbSet<TimeActivityPacket>().ToListAsync()).Select(x => x.Id).Order());
	}
}
