/*
 * Holds assembly-name strings for the console and WPF test projects, composed from nameof parts;
 * Tests_Console, for example, yields "UniversalMigrator.Publish.Preview(Tests).Console".
 */
namespace UniversalMigrator.Publish.Preview;

internal static class InternalsVisibleToAssemblies
{
    public const string Tests_Console = $"{nameof(UniversalMigrator)}.{nameof(Publish)}.{nameof(Preview)}(Tests).Console";
    public const string Tests_Wpf = $"{nameof(UniversalMigrator)}.{nameof(Publish)}.{nameof(Preview)}(Tests).Wpf";
}
