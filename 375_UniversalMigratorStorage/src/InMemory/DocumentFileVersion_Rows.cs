/*
 * Caches document file version frames. After the base load, it groups them by document file id
 * into lists sorted from lowest to highest version. From each list it records the first and last
 * entries. The first-version and last-version maps are derived from ByDocumentId, so it must be
 * built before them.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;

namespace UniversalMigrator.Storage.InMemory;

public class DocumentFileVersion_Rows : Row_Cache<DocumentFileVersionPacket>
{
	public ImmutableDictionary<string, ImmutableList<Frame<DocumentFileVersionPacket>>> ByDocumentId { get; private set; }
	public ImmutableDictionary<string, Frame<DocumentFileVersionPacket>> FirstVersionByDocumentId { get; private set; }
	public ImmutableDictionary<string, Frame<DocumentFileVersionPacket>> LastVersionByDocumentId { get; private set; }

	public DocumentFileVersion_Rows(Func<MigrationDbContext> ContextFactory) : base(ContextFactory)
	{
		ByDocumentId = ImmutableDictionary<string, ImmutableList<Frame<DocumentFileVersionPacket>>>.Empty;
		FirstVersionByDocumentId = ImmutableDictionary<string, Frame<DocumentFileVersionPacket>>.Empty;
		LastVersionByDocumentId = ImmutableDictionary<string, Frame<DocumentFileVersionPacket>>.Empty;
	}

	protected override async Task InitializeAsync()
	{
		await base.InitializeAsync();

		// OrderByVersionAscending sorts each group by its Final packet, so index 0 holds the
		// lowest version and the last index the highest.
		ByDocumentId = ById.Values.GroupBy(x => x.Final.DocumentFile.Id)
			.Select(G => new { G, V = G.OrderByVersionAscending(a => a.Final).ToImmutableList() })
			.ToImmutableDictionary(x => x.G.Key, x => x.V);

		// Each list comes from a non-empty group, so First and Last always find a frame; a
		// document with one version maps to the same frame in both maps.
		FirstVersionByDocumentId = ByDocumentId.ToImmutableDictionary(x => x.Key, x => x.Value.First());
		LastVersionByDocumentId = ByDocumentId.ToImmutableDictionary(x => x.Key, x => x.Value.Last());
	}
}
