/*
 * Binds the shared API query to UTBMS code JSON records.
 */
using UniversalMigrator.Connectivity.SimpleLaw;

namespace UniversalMigrator.Common.SimpleLaw.Agents;

public class UtbmsCodeApiQuery : ApiQuery<UtbmsCodeJson>
{
}
