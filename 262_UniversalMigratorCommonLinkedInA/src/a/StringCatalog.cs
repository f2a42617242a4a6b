// Stand-in for a hidden string table: the original table is not in this repository, so its
// accessors return string.Empty.
namespace App.Text;

internal static class StringCatalog
{
    internal static string GetString7() => string.Empty;
}
