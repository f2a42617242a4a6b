/*
 * Binds the generic Endpoint to string keys and TextSnippetJson, overriding only GetPageFragment.
 */
namespace UniversalMigrator.Connectivity.CosmoLex;

public class TextSnippetEndpoint : Endpoint<string,
    TextSnippetJson>
{
    protected override string GetPageFragment()
    {
        return RP;
    }
}
