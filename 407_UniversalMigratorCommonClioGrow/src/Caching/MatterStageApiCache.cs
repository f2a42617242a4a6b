using UniversalMigrator.Connectivity.ClioGrow;

namespace UniversalMigrator.Common.ClioGrow.Caching;

/// <summary>
/// Cache keyed by long, filled from a MatterStageApiQuery.
/// </summary>
public class MatterStageApiCache
    : AsyncDictionary<
            long,
            MatterStageJson,
            MatterStageJson
        >.FromQuery<
            MatterStageApiQuery
        >;
