/*
 * Contact categories through the generic endpoint, keyed by long ids, under one fixed base
 * fragment.
 */
namespace UniversalMigrator.Connectivity.ZenleVik
{
	public class ContactCategoryEndpoint : Endpoint<long, ContactCategoryJson>
	{
		protected override string BaseUriFragment() => a.ay.xa();
	}
}
