/*
 * Phone communications reuse the inherited Endpoint operations, overriding only the base path.
 */
namespace UniversalMigrator.Connectivity.ZenleVik
{
	public class PhoneCommunicationEndpoint : Endpoint<long, PhoneCommunicationJson>
	{
		protected override string BaseUriFragment() => a.ay.ya();
	}
}
