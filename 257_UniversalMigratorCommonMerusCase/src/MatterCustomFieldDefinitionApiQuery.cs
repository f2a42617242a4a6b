/*
 * Declares the custom field definition query without adding anything to its ApiQuery base.
 */
using UniversalMigrator.Connectivity.MerusCase;

namespace UniversalMigrator.Common.MerusCase.Caching;

public class MatterCustomFieldDefinitionApiQuery : ApiQuery<MatterCustomFieldDefinitionJson>
{
}
