/*
 * Binds the shared API query to activity type JSON records.
 */
using UniversalMigrator.Connectivity.SimpleLaw;

namespace UniversalMigrator.Common.SimpleLaw.Agents;

public class ActivityTypeApiQuery : ApiQuery<ActivityTypeJson>
{
}
