/*
 * Binds the shared API query to attorney JSON records.
 */
using UniversalMigrator.Connectivity.SimpleLaw;

namespace UniversalMigrator.Common.SimpleLaw.Agents;

public class AttorneyApiQuery : ApiQuery<AttorneyJson>
{
}
