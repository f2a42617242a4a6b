/*
 * Points at company custom-field definitions, under the shard's API host.
 */
namespace UniversalMigrator.Connectivity.Keap;

public class CompanyCustomFieldDefinitionEndpoint : CustomFieldDefinitionEndpoint
{
	protected override string GetFragment() => "/crm/api/v1/company/fields";
}
