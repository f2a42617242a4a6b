/*
 * Caches binder nodes from BinderNodeApiQuery in an async dictionary keyed by long.
 */
using UniversalMigrator.Connectivity.LandeDex;

namespace UniversalMigrator.Common.LandeDex.Caching;

public class BinderNodeApiCache : AsyncDictionary<long, BinderNodeJson, BinderNodeJson>.FromQuery<BinderNodeApiQuery>;
