/*
 * Binds string-keyed UtbmsTaskCodeJson records to the SimpleLawKeys.Endpoint8 path fragment.
 */
namespace UniversalMigrator.Connectivity.SimpleLaw;

public class UtbmsTaskCodeEndpoint : Endpoint<string, UtbmsTaskCodeJson>
{
	protected override IEnumerable<string?> EndpointFragment() => new[] { SimpleLawKeys.Endpoint8 };
}
