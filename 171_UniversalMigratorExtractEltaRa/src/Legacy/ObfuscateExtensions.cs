namespace UniversalMigrator.Extract.EltaRa.Legacy;

/// <summary>
/// Marks a text of the source's queries for the obfuscator that hides it in the published build;
/// the text itself is what the query runs with.
/// </summary>
internal static class ObfuscateExtensions
{
    public static string Obfuscate(this string This) => This;
}
