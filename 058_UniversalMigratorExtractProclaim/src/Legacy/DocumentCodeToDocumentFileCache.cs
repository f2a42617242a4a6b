/*
 * Indexes the History records of a DocumentFileCache by their File_Code: GetId supplies the key
 * and GetValuesAsync streams the cache's values into the lookup.
 */
namespace UniversalMigrator.Extract.Proclaim.Legacy;

internal class DocumentCodeToDocumentFileCache
    : AsyncLookup<string, History>
{
    public required DocumentFileCache Cache
    {
        protected get; init;
    }

    //Methods

    protected override string GetId(History Input)
    {
        return Input.File_Code;
    }

    protected override IAsyncEnumerable<History> GetValuesAsync()
    {
        return Cache.Values
            .ToAsyncEnumerable();
    }
}
