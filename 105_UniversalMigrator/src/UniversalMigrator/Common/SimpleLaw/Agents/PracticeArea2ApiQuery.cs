/*
 * Binds the shared API query to PracticeArea2 JSON records.
 */
using UniversalMigrator.Connectivity.SimpleLaw;

namespace UniversalMigrator.Common.SimpleLaw.Agents;

public class PracticeArea2ApiQuery : ApiQuery<PracticeArea2Json>
{
}
