/*
 * Binds string-keyed PracticeArea3Json records to the SimpleLawKeys.Endpoint3 path fragment.
 */
namespace UniversalMigrator.Connectivity.SimpleLaw;

public class PracticeArea3Endpoint : Endpoint<string, PracticeArea3Json>
{
	protected override IEnumerable<string?> EndpointFragment() => new[] { SimpleLawKeys.Endpoint3 };
}
