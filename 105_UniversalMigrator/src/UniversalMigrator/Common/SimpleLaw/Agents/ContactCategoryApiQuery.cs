/*
 * Binds the shared API query to contact category JSON records.
 */
using UniversalMigrator.Connectivity.SimpleLaw;

namespace UniversalMigrator.Common.SimpleLaw.Agents;

public class ContactCategoryApiQuery : ApiQuery<ContactCategoryJson>
{
}
