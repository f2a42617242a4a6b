// Stand-in for the hidden text table Constants: the original table is not in this repository, so every
// accessor returns string.Empty.
namespace UniversalMigrator.Connectivity.LandeDex;

internal static class Constants
{
    public static Texts Html { get; } = new();

    public static Texts urlParameterName { get; } = new();

    internal sealed class Texts
    {
        public string this[int Index] => string.Empty;
    }
}
