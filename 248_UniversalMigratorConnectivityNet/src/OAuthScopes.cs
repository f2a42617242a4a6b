/*
 * Exposes five scope names as read-only strings, each read once from Text when the class
 * initializes.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

public static class OAuthScopes
{
    public static string All { get; } = Text.all;
    public static string Read { get; } = Text.read;
    public static string Edit { get; } = Text.edit;
    public static string Organize { get; } = Text.organize;
    public static string Document_Delete { get; } = Text.document_delete;
}
