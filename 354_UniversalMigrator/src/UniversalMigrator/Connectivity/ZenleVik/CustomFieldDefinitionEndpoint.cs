/*
 * Custom field definitions through the generic endpoint, keyed by long ids, under one fixed base
 * fragment.
 */
namespace UniversalMigrator.Connectivity.ZenleVik
{
	public class CustomFieldDefinitionEndpoint : Endpoint<long, CustomFieldDefinitionJson>
	{
		protected override string BaseUriFragment() => a.ay.xb();
	}
}
