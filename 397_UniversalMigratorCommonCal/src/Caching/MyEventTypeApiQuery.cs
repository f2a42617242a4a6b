/*
 * Fixes the generic ApiQuery to long and EventTypeJson, adding no members.
 */
using UniversalMigrator.Connectivity.Cal;

namespace UniversalMigrator.Common.Cal.Caching;

public class MyEventTypeApiQuery : ApiQuery<long, EventTypeJson>
{
}
