/*
 * Fixes the generic ApiQuery to long and TeamJson, adding no members.
 */
using UniversalMigrator.Connectivity.Cal;

namespace UniversalMigrator.Common.Cal.Caching;

public class MyTeamApiQuery : ApiQuery<long, TeamJson>
{
}
