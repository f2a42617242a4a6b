/*
 * Binds string-keyed PracticeArea1Json records to the SimpleLawKeys.Endpoint1 path fragment.
 */
namespace UniversalMigrator.Connectivity.SimpleLaw;

public class PracticeArea1Endpoint : Endpoint<string, PracticeArea1Json>
{
	protected override IEnumerable<string?> EndpointFragment() => new[] { SimpleLawKeys.Endpoint1 };
}
