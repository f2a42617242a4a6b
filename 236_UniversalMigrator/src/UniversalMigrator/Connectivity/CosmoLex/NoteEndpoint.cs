/*
 * Binds the generic Endpoint to long keys and NoteJson, overriding only GetPageFragment.
 */
namespace UniversalMigrator.Connectivity.CosmoLex;

public class NoteEndpoint : Endpoint<long, NoteJson>
{
    protected override string GetPageFragment()
    {
        return QV;
    }
}
