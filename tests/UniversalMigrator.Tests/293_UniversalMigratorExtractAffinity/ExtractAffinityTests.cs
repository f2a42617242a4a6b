using Autofac;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Affinity.Agents;
using UniversalMigrator.Extract.Affinity.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Affinity;
using Matter = UniversalMigrator.Extract.Affinity.Legacy.Matter;

namespace UniversalMigrator.Tests.Extract.Affinity;

/// <summary>
/// The practice database extractor. The matter comments are read by the record's own query from a
/// SQLite database whose table and columns carry the names of the part's text table (its texts are
/// not in this repository); the users and bank accounts, whose query texts sit in that table, are
/// put in place of their queries through the database's list of readers.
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

		protected override LegacyDatabaseInvokers GetSources() => new()
		{
			{ MatterComment.ListAsync },
			// The agents' shared caches of contacts and matters: none here.
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Rows<Contact>() },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Rows<Matter>() },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Rows(
				new User
				{
					Id = 11, IsActive = true, Password = null, ReferenceCode = "JS", Name = "Jo Smith", Phone = null, Type = null, Department = null,
					ContactId = null, UserName = "jsmith", Updated_By_UserReferenceCode = null, Updated_At = null,
				}) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Rows(
				new BankAccount { Id = "SAV", ReferenceCode = "1", Subject = "Savings", Description = "", AccountType = _StockBankAccount.SavingsAccount },
				new BankAccount { Id = "OFF", ReferenceCode = "2", Subject = "Office", Description = "", AccountType = _StockBankAccount.BankAccount },
				new BankAccount { Id = "ODD", ReferenceCode = "3", Subject = "Odd", Description = "", AccountType = "Loan" }) },
		};
	}

	private Module.MigrationEngineOptions Options => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		Include_MatterNote = new() { Include = true },
		Include_GlBankAccount = new() { Include = true },
	};

	[Fact]
	public async Task Extract_MatterCommentsAndBankAccounts()
	{
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			Builder => Builder.RegisterInstance(new Database { Connection = Options.Target_Database }).As<Module.LegacyDatabase>(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<MatterCommentAgent>(),
				IMigrationEngineActions.InvokeAgent<BankAccountAgent>()));

		using var Context = Store.Connect();
		// The comment becomes a note under its matter, created by the user whose code it names.
		var Note = Assert.Single(await Context.DbSet<NotePacket>().ToListAsync());
		Assert.Equal(("5", MigrationDbContextTables.MatterPacket), (Note.Final.Parent.Id, Note.Final.Parent.Type));
		Assert.Contains("11", Note.Final.Created.By.Id);
		Assert.Equal(new DateTime(2024, 1, 2, 10, 0, 0), Note.Final.Created.At?.DateTime);
		// Savings accounts keep their kind, plain bank accounts count as trust, others are unknown.
		Assert.Equal([("ODD", GlBankAccountPacketKinds.Unknown), ("OFF", GlBankAccountPacketKinds.Trust), ("SAV", GlBankAccountPacketKinds.Savings)],
			(await Context.DbSet<GlBankAccountPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Kind)));
	}
}
