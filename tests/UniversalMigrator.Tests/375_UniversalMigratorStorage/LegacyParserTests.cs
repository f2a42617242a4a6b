/*
 * Checks the legacy reader: rows read from a temporary SQLite file through a parser into legacy
 * records, keyed in row order, plus the rule that turns very old dates into null.
 */
using System.Data;
using Microsoft.Data.Sqlite;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Tests.Storage;

/// <summary>
/// The legacy database layer: rows of a source database read through a parser into legacy records.
/// </summary>
public sealed class LegacyParserTests : IDisposable
{
	/// <summary>
	/// Each test instance gets its own temporary database file, removed in Dispose.
	/// </summary>
	private readonly string ConnectionString = new SqliteConnectionStringBuilder { DataSource = Path.Combine(Path.GetTempPath(), $"legacy-{Guid.NewGuid():N}.sqlite") }.ConnectionString;

	public record Client : LegacyRecord<long>
	{
		public required string? Name { get; init; }
		public required long? Balance { get; init; }
	}

	public void Dispose()
	{
		// Pooled connections can keep the file open, so the pools are cleared before it is
		// deleted.
		SqliteConnection.ClearAllPools();
		File.Delete(new SqliteConnectionStringBuilder(ConnectionString).DataSource);
	}

	[Fact]
	public async Task Rows_ReadThroughTheParser_GetKeysInOrder()
	{
		await LegacyParser.NonQueryAsync(ConnectionString, DatabaseConnectionType.Sqlite, "create table Clients (Name text, Balance integer); insert into Clients values (' Acme ', 0), ('Bolt', 12), (null, null);");

		// Id 0 is only a starting value. WithKeys then gives 1, 2, 3 in the order of the query.
		var Clients = await LegacyParser.ListAsync(ConnectionString, DatabaseConnectionType.Sqlite, Context => new Client
			{
				Id = 0,
				Name = Context.TryParseString("Name", Trim: true),
				Balance = Context.TryParseLong("Balance").ZeroIsNull(),
			}, "select Name, Balance from Clients order by rowid")
			.WithKeys()
			.ToListAsync();

		Assert.Equal([1L, 2L, 3L], Clients.Select(x => x.Id));
		Assert.Equal(["Acme", "Bolt", null], Clients.Select(x => x.Name));
		Assert.Equal([null, 12L, null], Clients.Select(x => x.Balance));
	}

	/// <summary>
	/// The first date reads as unknown and gives null, while a valid leap day passes through
	/// unchanged.
	/// </summary>
	[Theory]
	[InlineData("1899-12-30", null)]
	[InlineData("2024-02-29", "2024-02-29")]
	public void OldDates_CountAsUnknown(string Input, string? Expected) =>
		Assert.Equal(Expected is null ? null : DateTime.Parse(Expected), DateTime.Parse(Input).OldIsNull());
}
