/*
 * Async dictionary keyed by long, holding matter slug records filled through MatterIdApiQuery.
 */
using UniversalMigrator.Connectivity.ClioGrow;

namespace UniversalMigrator.Common.ClioGrow.Caching;

public class MatterIdApiCache
    : AsyncDictionary<
            long,
            SlugJson<MatterJson>,
            SlugJson<MatterJson>
        >.FromQuery<
            MatterIdApiQuery
        >;
