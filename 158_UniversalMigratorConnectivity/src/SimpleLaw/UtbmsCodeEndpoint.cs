/*
 * Binds string-keyed UtbmsCodeJson records to the SimpleLawKeys.Endpoint7 path fragment.
 */
namespace UniversalMigrator.Connectivity.SimpleLaw;

public class UtbmsCodeEndpoint : Endpoint<string, UtbmsCodeJson>
{
	protected override IEnumerable<string?> EndpointFragment() => new[] { SimpleLawKeys.Endpoint7 };
}
