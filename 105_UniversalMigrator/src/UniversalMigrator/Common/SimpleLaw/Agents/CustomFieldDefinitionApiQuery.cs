/*
 * Binds the shared API query to custom field definition JSON records.
 */
using UniversalMigrator.Connectivity.SimpleLaw;

namespace UniversalMigrator.Common.SimpleLaw.Agents;

public class CustomFieldDefinitionApiQuery : ApiQuery<CustomFieldDefinitionJson>
{
}
