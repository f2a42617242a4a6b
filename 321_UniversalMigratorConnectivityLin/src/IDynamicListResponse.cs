/*
 * Exposes a response's result items and its separate included items as DynamicJson sequences.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Connectivity.LinkedIn;

public interface IDynamicListResponse
{
    IEnumerable<DynamicJson> GetResults();
    IEnumerable<DynamicJson> GetIncludes();
}
