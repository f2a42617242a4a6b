using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Extract.Affinity.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Affinity;
using Matter = UniversalMigrator.Extract.Affinity.Legacy.Matter;

namespace UniversalMigrator.Tests.Extract.Affinity;

/// <summary>
/// The practice database extractor, run through its engine with every include on. The matter comments
/// are read by the record's own query from a SQLite database whose table and columns carry the names
/// of the part's text table (its texts are not in this repository); the users and bank accounts,
/// whose query texts sit in that table, are put in place of their queries through the database's list
/// of readers. Contacts and matters are handed in empty; every other kind (static data, options lists, practice areas, custom rates, document
/// categories, precedents, time and expense entries and templates, invoices, trust transactions) stays
/// unserved: its query, whose text is not in this repository, fails on the test database.
/// </summary>
public sealed class ExtractAffinityTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"affinity-{Guid.NewGuid():N}.sqlite");

	public ExtractAffinityTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE TABLE_NAME (COMMENT_ID, NUMBER, COMMENT_TEXT, CMT_DATE, CMT_BY);
			INSERT INTO TABLE_NAME VALUES (3, 5, ' Call back ', '2024-01-02 10:00:00', 'JS');
			INSERT INTO TABLE_NAME VALUES (4, 6, 'Sent letter', '2024-01-03 11:00:00', 'KL');
			INSERT INTO TABLE_NAME VALUES (9, 6, '', '2024-01-04 12:00:00', 'KL');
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
		private static IAsyncEnumerable<T> Rows<T>(params T[] Rows) => Rows.ToAsyncEnumerable();

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				// The agents' shared caches of contacts and matters: none here.
				{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Rows<Contact>() },
				{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Rows<Matter>() },
				{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Rows(
					new User
					{
						Id = 11, IsActive = true, Password = null, ReferenceCode = "JS", Name = "Jo Smith", Phone = null, Type = null, Department = null,
						ContactId = null, UserName = "jsmith", Updated_By_UserReferenceCode = null, Updated_At = null,
					},
					new User
					{
						Id = 12, IsActive = false, Password = null, ReferenceCode = "KL", Name = "Kim Lau", Phone = null, Type = null, Department = null,
						ContactId = null, UserName = "klau", Updated_By_UserReferenceCode = null, Updated_At = null,
					}) },
				{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Rows(
					new BankAccount { Id = "SAV", ReferenceCode = "1", Subject = "Savings", Description = "", AccountType = _StockBankAccount.SavingsAccount },
					new BankAccount { Id = "OFF", ReferenceCode = "2", Subject = "Office", Description = "", AccountType = _StockBankAccount.BankAccount },
					new BankAccount { Id = "ODD", ReferenceCode = "3", Subject = "Odd", Description = "", AccountType = "Loan" }) },
			};
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	[Fact]
	public async Task Extract_EveryInclude()
	{
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		});
		await EngineRun.RunAsync(Options, Store, new RunLog(), x => x is SqliteException, new Database { Connection = Options.Target_Database });

		using var Context = Store.Connect();
		// The users, an inactive one marked so.
		var Users = (await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Final.UserName).ToList();
		Assert.Equal([("Jo Smith", "jsmith", "JS", PacketStatus.Active), ("Kim Lau", "klau", "KL", PacketStatus.Inactive)],
			Users.Select(x => (x.Final.FullName, x.Final.UserName, x.Final.ReferenceCode, x.Final.Status)));
		// Each comment becomes a note under its matter, created by the user whose code it names; the
		// empty comment (the mistake) gives none.
		var Notes = (await Context.DbSet<NotePacket>().ToListAsync()).OrderBy(x => x.Final.Parent.Id).ToList();
		Assert.Equal([("5", MigrationDbContextTables.MatterPacket, new DateTime(2024, 1, 2, 10, 0, 0)), ("6", MigrationDbContextTables.MatterPacket, new DateTime(2024, 1, 3, 11, 0, 0))],
			Notes.Select(x => (x.Final.Parent.Id, x.Final.Parent.Type, x.Final.Created.At?.DateTime)));
		Assert.Equal([Users[0].Id, Users[1].Id], Notes.Select(x => x.Final.Created.By.Id));
		// Savings accounts keep their kind, plain bank accounts count as trust, others are unknown.
		Assert.Equal([("ODD", GlBankAccountPacketKinds.Unknown), ("OFF", GlBankAccountPacketKinds.Trust), ("SAV", GlBankAccountPacketKinds.Savings)],
			(await Context.DbSet<GlBankAccountPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Kind)));
	}
}
