using UniversalMigrator.Connectivity.ClioGrow;

namespace UniversalMigrator.Common.ClioGrow.Caching;

/// <summary>
/// Cache keyed by long, filled from a ContactIdApiQuery.
/// </summary>
public class ContactIdApiCache
    : AsyncDictionary<
            long,
            SlugJson<ContactJson>,
            SlugJson<ContactJson>
        >.FromQuery<
            ContactIdApiQuery
        >;
