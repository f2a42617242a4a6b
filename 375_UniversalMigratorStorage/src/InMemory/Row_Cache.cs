/*
 * Loads every frame from the context once and indexes the frames by row and by Id. When several
 * rows share an Id, ById holds a new Frame built from the lowest row, with Original set to that
 * row's Final. Conflicts lists every row of each such Id. ContextData can be overridden to narrow
 * the loaded set.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Storage.InMemory;


public abstract class Row_Cache<TPacket>(Func<MigrationDbContext> ContextFactory) : CacheBase<Frame<TPacket>>(ContextFactory)
	where TPacket : Packet, new()
{
	public ImmutableDictionary<string, Frame<TPacket>> ById { get; private set; } = ImmutableDictionary<string, Frame<TPacket>>.Empty;

	public ImmutableDictionary<long, Frame<TPacket>> ByRow { get; private set; } = ImmutableDictionary<long, Frame<TPacket>>.Empty;

	public ILookup<string, long> Conflicts { get; private set; } = ILookups<string, long>.Empty;


	protected virtual IQueryable<Frame<TPacket>> ContextData(MigrationDbContext Context) => Context.Set<Frame<TPacket>>();


	protected override async Task InitializeAsync()
	{
		using var Context = ContextFactory();

		var Value = ContextData(Context)
		            .AsNoTracking()
		            .Select(x => x)
		            .ToLinkedList();

		// ToImmutableDictionary throws on a duplicate key, so rows must be unique in the query.
		ByRow = Value.ToImmutableDictionary(x => x.Row);

		// Sorting each group by ascending Row puts the lowest row at index 0, which ById reads.
		var ById_ByRow     = Value.ToLookup(x => x.Id).ToDictionary(x => x.Key, x => x.OrderBy(y => y.Row).ToList());
		// Every frame in ById shares this one FrameAction and this one FrameHistory instance.
		var DefaultBatch   = new FrameAction();
		var DefaultHistory = new FrameHistory();

		ById = ById_ByRow // If the Id-Row contains multiple rows, the group becomes an accumulation of odd entities. Let's take the one with the lowest row.
		       .ToImmutableDictionary(x => x.Key, x => new Frame<TPacket> {Id      = x.Key, Row     = x.Value[0].Row, Result = x.Value[0].Result, Action = DefaultBatch,
		                                                                   History = DefaultHistory, Final = x.Value[0].Final, Original = x.Value[0].Final});

		// Only Ids with two or more rows are included; for example, Id "A" at rows 7 and 3 gives A
		// -> 3, 7.
		Conflicts = ById_ByRow.Values.Where(x => x.Count >= 2).SelectMany().ToLookup(x => x.Id, x => x.Row);
	}

}
