/*
 * Reuses the custom field definition endpoint and supplies only its own path fragment.
 */
namespace UniversalMigrator.Connectivity.Keap;

public class OpportunityCustomFieldDefinitionEndpoint
	: CustomFieldDefinitionEndpoint
{
	protected override string GetFragment() => a.p.ki();
}
