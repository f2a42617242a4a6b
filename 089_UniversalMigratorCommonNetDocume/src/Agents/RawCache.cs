/*
 * Base for raw caches: a per-cabinet dictionary of RawJson keyed by string id, with keys matched
 * by EnvIdComparers.StringComparer.
 */
using System.Collections.Generic;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Common.NetDocuments.Agents;

public abstract class RawCache : CabinetApiDictionaryCache<string, RawJson>
{
    protected override IEqualityComparer<string> GetIdsComparer()
    {
        return EnvIdComparers.StringComparer;
    }
}
