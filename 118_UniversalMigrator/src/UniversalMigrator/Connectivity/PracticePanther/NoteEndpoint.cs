/*
 * Reads NoteJson records from the notes path, one by id or all as a list.
 */
namespace UniversalMigrator.Connectivity.PracticePanther;

public class NoteEndpoint()
	: JsonEndpoint<NoteJson>
{
	protected override string GetFragment() => "notes";
}
