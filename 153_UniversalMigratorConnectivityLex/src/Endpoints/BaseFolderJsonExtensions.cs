/*
 * Builds a folder's full path from its Path and Name: both are split into segments with empty ones
 * dropped, each segment's trailing whitespace is trimmed, and the segments are joined as a web
 * path.
 */
namespace UniversalMigrator.Connectivity.LexWorkplace.Endpoints;

public static class BaseFolderJsonExtensions
{
    extension(BaseFolderJson This)
    {
        public string GetFullPath()
        {
            return GetFullPath([
                This.Path,
                This.Name,
            ]);
        }
    }

    static string GetFullPath(IEnumerable<string> FolderParts)
    {
        // For example, Path "Clients/Acme" and Name "Letters " give the segments Clients, Acme and
        // Letters before joining.
        return FolderParts.EmptyIfNull()
            .SelectMany(x => x.Coalesce().SplitPath(StringSplitOptions.RemoveEmptyEntries), (x, y) => new
            {
                x,
                y = y.TrimEnd(),
            })
            .Select(x => x.y)
            .JoinPathWeb();
    }
}
