/*
 * Declares a user summary cache keyed by long, with all behaviour inherited from ApiCache.
 */
using UniversalMigrator.Connectivity.ZolaSuite;

namespace UniversalMigrator.Common.ZolaSuite.Agents
{
    public class UserSummaryApiCache : ApiCache<long, UserSummaryJson>
    {
    }
}
