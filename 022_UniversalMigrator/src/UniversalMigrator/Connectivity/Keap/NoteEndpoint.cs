/*
 * Binds NoteJson to its own path fragment, with every request inherited from the generic endpoint.
 */
namespace UniversalMigrator.Connectivity.Keap;

public class NoteEndpoint
	: JsonEndpoint<NoteJson>
{
	protected override string GetFragment() => a.p.hu();
}
