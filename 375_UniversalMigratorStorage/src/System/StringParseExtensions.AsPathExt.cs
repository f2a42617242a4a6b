namespace System
{
    public static partial class StringParseExtensions
    {
        /// <summary>
        /// Splits a path into its folder and the file name, and the file name into name and
        /// extension, e.g. "a/b.txt" gives "a/", "b", "txt" and ".txt".
        /// </summary>
        public static void AsPathExt(this ParseValue This, out string Path, out string Name, out string Ext, out string DotExt)
        {
            This.AsPathFullName(out Path, out var FullName);
            FullName.Parse().AsNameExt(out Name, out Ext, out DotExt);
        }
    }
}
