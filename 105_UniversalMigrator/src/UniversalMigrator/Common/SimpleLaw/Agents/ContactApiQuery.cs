/*
 * Binds the shared API query to contact JSON records.
 */
using UniversalMigrator.Connectivity.SimpleLaw;

namespace UniversalMigrator.Common.SimpleLaw.Agents;

public class ContactApiQuery : ApiQuery<ContactJson>
{
}
