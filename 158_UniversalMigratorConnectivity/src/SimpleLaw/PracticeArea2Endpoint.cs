/*
 * Binds string-keyed PracticeArea2Json records to the SimpleLawKeys.Endpoint2 path fragment.
 */
namespace UniversalMigrator.Connectivity.SimpleLaw;

public class PracticeArea2Endpoint : Endpoint<string, PracticeArea2Json>
{
	protected override IEnumerable<string?> EndpointFragment() => new[] { SimpleLawKeys.Endpoint2 };
}
