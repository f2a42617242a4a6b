/*
 * Binds string-keyed TimeActivityJson records to the SimpleLawKeys.Endpoint5 path fragment.
 */
namespace UniversalMigrator.Connectivity.SimpleLaw;

public class TimeActivityEndpoint : Endpoint<string, TimeActivityJson>
{
	protected override IEnumerable<string?> EndpointFragment() => new[] { SimpleLawKeys.Endpoint5 };
}
