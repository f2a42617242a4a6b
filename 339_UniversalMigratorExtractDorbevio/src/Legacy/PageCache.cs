/*
 * Loads pages through the base LegacyDatabaseArray and then indexes them by document. After base
 * initialization fills Values, the pages are grouped by DocumentId and ordered by Sort. PDF-only
 * and TIF-only views are then derived from that grouping.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.Dorbevio.Legacy;

internal class PageCache :
    LegacyDatabaseArray<LegacyDatabase, Page> {

    public ImmutableDictionary<long, ImmutableArray<Page>> ByDocument { get; private set; } = ImmutableDictionary<long, ImmutableArray<Page>>.Empty;
    public ImmutableDictionary<long, ImmutableArray<Page_Pdf>> ByDocument_Pdf { get; private set; } = ImmutableDictionary<long, ImmutableArray<Page_Pdf>>.Empty;
    public ImmutableDictionary<long, ImmutableArray<Page_Tif>> ByDocument_Tif { get; private set; } = ImmutableDictionary<long, ImmutableArray<Page_Tif>>.Empty;

    protected override async Task InitializeAsync() {
        await base.InitializeAsync();
        try {
            ByDocument = this.Values
                .GroupBy(x => x.DocumentPage.DocumentId)
                .ToImmutableDictionary(
                    x => x.Key,
                    x => x.OrderBy(v => v.Sort).ToImmutableArray()
                );
            // Every document key in ByDocument also appears here, even with no PDF pages, and then
            // maps to an empty array. OfType keeps the Sort order.
            ByDocument_Pdf = ByDocument
                .ToImmutableDictionary(x => x.Key, x => x.Value.OfType<Page_Pdf>().ToImmutableArray());
            ByDocument_Tif = ByDocument
                .ToImmutableDictionary(x => x.Key, x => x.Value.OfType<Page_Tif>().ToImmutableArray());
        }
        catch (Exception ex) {
            // If building throws, the exception is ignored. Any index not yet assigned keeps its
            // previous value, which is empty at first.
            ex.Ignore();
        }
    }

}
