namespace UniversalMigrator.Connectivity.Zoho;

/// <summary>
/// Texts of the multi-line debug printer of <see cref="Shard"/>.
/// </summary>
internal static class Const
{
    public static string MultiLineSeparator => Environment.NewLine;

    public const string Space = " ";

    internal static class Brackets
    {
        public const string Opened = "{";
    }
}
