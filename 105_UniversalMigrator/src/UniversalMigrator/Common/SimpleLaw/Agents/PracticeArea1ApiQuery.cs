/*
 * Binds the shared API query to PracticeArea1 JSON records.
 */
using UniversalMigrator.Connectivity.SimpleLaw;

namespace UniversalMigrator.Common.SimpleLaw.Agents;

public class PracticeArea1ApiQuery : ApiQuery<PracticeArea1Json>
{
}
