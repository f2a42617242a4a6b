using UniversalMigrator.Connectivity.ClioGrow;

namespace UniversalMigrator.Common.ClioGrow.Caching;

/// <summary>
/// Cache keyed by long, filled from a MatterLocationApiQuery.
/// </summary>
public class MatterLocationApiCache
    : AsyncDictionary<
            long,
            MatterLocationJson,
            MatterLocationJson
        >.FromQuery<
            MatterLocationApiQuery
        >;
