namespace Framework.Windows.Wpf.Controls
{
    internal static class Strings
    {
        /// <summary>
        /// The line breaks, the two-character one first.
        /// </summary>
        public static ImmutableArray<string> NewLines { get; } = ["\r\n", "\n", "\r"];
    }
}
