/*
 * Binds TaskEntryJson to its own path fragment, with every request inherited from the generic
 * endpoint.
 */
namespace UniversalMigrator.Connectivity.Keap;

public class TaskEntryEndpoint
	: JsonEndpoint<TaskEntryJson>
{
	protected override string GetFragment() => a.p.hx();
}
