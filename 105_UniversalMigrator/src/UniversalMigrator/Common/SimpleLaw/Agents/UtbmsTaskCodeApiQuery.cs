/*
 * Binds the shared API query to UTBMS task code JSON records.
 */
using UniversalMigrator.Connectivity.SimpleLaw;

namespace UniversalMigrator.Common.SimpleLaw.Agents;

public class UtbmsTaskCodeApiQuery : ApiQuery<UtbmsTaskCodeJson>
{
}
