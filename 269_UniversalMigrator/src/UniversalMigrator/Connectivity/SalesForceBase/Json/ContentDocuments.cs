/*
 * Holds the note file extension as a shared regionalized string.
 */
namespace UniversalMigrator.Connectivity.SalesForceBase.Json;

public static class ContentDocuments
{
    public static RegionalizedString NoteExtension { get; } = ".note".AsText();
}
