/*
 * Binds string-keyed TaskEntryJson records to the SimpleLawKeys.Endpoint4 path fragment.
 */
namespace UniversalMigrator.Connectivity.SimpleLaw;

public class TaskEntryEndpoint : Endpoint<string, TaskEntryJson>
{
	protected override IEnumerable<string?> EndpointFragment() => new[] { SimpleLawKeys.Endpoint4 };
}
