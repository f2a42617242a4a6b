// Stand-in for the store of the hidden text table App.Strings.StringTable: the original table is not
// in this repository, so no entry is ever filled and every accessor returns string.Empty.
namespace App.Strings
{
    internal partial class StringTable
    {
        private static readonly string?[] Cache = new string?[1054];

        private static string LoadText(int Index, int Start, int Length) => string.Empty;
    }
}
