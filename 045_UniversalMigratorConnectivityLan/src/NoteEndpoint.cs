/*
 * Table endpoint bound to note records, with no members of its own.
 */
namespace UniversalMigrator.Connectivity.LandeDex;

public class NoteEndpoint : TableEndpoint<NoteJson>
{
}
