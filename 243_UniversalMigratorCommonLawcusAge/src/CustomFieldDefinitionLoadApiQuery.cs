/*
 * Query type for custom field definition loads; ApiQuery supplies all behaviour.
 */
namespace UniversalMigrator.Common.Lawcus.Agents;
public class CustomFieldDefinitionLoadApiQuery : 
	ApiQuery<CustomFieldDefinitionLoadJson>
{
}
