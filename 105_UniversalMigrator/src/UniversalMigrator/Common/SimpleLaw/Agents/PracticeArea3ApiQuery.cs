/*
 * Binds the shared API query to PracticeArea3 JSON records.
 */
using UniversalMigrator.Connectivity.SimpleLaw;

namespace UniversalMigrator.Common.SimpleLaw.Agents;

public class PracticeArea3ApiQuery : ApiQuery<PracticeArea3Json>
{
}
