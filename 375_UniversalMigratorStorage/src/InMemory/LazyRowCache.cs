/*
 * Fetches one packet's Final value from the database on demand, either by row number or by an Id
 * that a MapCache's Id_To_Row map turns into a row. Each lookup opens a new context from
 * DbContextFactory, queries without change tracking, and disposes the context afterwards. The Get
 * variants throw when no row matches; the TryGet variants return null.
 */
using System.Linq.Expressions;

namespace UniversalMigrator.Storage.InMemory;


public class LazyRowCache<TPacket> : AsyncInitializer where TPacket : Packet, new()
{
	public required Func<MigrationDbContext> DbContextFactory { protected get; init; }


	public async Task<TPacket> GetByIdAsync<TKey, TValue>(string Id, MapCache<TKey, TValue> Cache, CancellationToken Token = default)
	{
		var Row = Cache.Id_To_Row.TryGetValue(Id);
		return await GetByRowAsync(Row, Token);
	}

	/// <exception cref="InvalidOperationException">Row {Row} does not exist</exception>
	public async Task<TPacket> GetByRowAsync(long? Row, CancellationToken Token = default) =>
		await TryGetByRowAsync(Row, Token) ?? throw new InvalidOperationException($"Row {Row} does not exist");


	public async Task<TPacket?> TryGetByIdAsync<TKey, TValue>(string Id, MapCache<TKey, TValue> Cache, CancellationToken Token = default)
	{
		var Row = Cache.Id_To_Row.TryGetValue(Id);
		return await TryGetByRowAsync(Row, Token);
	}

	public async Task<TPacket?> TryGetByRowAsync(long? Row, CancellationToken Token = default)
	{
		// A row with no value returns null before any context is opened.
		if (!Row.HasValue) return null;

		using var Context = DbContextFactory();

		return await Context.DbSet<TPacket>()
		                    .AsNoTracking()
		                    .Where(x => x.Row == Row)
		                    .Select(x => x.Final)
		                    .FirstOrDefaultAsync(Token);
	}

}
