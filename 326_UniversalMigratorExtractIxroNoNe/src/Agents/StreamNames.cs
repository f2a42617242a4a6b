/*
 * Stream name constants, each equal to its own property name through nameof, so renaming a
 * property changes the string.
 */
namespace UniversalMigrator.Extract.IxroNo.NetDocuments.Agents;

internal static class StreamNames
{
    public static string ContactJson { get; } = nameof(ContactJson);
    public static string MatterJson { get; } = nameof(MatterJson);
    public static string DocumentJson { get; } = nameof(DocumentJson);
    public static string DocumentVersionJson { get; } = nameof(DocumentVersionJson);
    public static string SHA1 { get; } = nameof(SHA1);
}
