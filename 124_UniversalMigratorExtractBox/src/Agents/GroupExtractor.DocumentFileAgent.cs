/*
 * Holds the context of one Box file during extraction: the file, its version, its folder and root
 * folder, folder and object paths, and a content value. WithError copies that context with the
 * content replaced by an exception.
 */
using System.Collections.Immutable;
using Box.Sdk.Gen;
using Box.Sdk.Gen.Schemas;

namespace UniversalMigrator.Extract.Box.Agents;

internal record DocumentFileContext : DisplayRecord
{
    public required object Content { get; init; }

    public required object Parent { get; init; }

    public required FolderFull Folder_Root { get; init; }

    public required FileFull File { get; init; }

    public required FolderFull Folder { get; init; }

    public required FileVersionFull Version { get; init; }

    public required string Id_Tag { get; init; }

    public required ImmutableArray<string> FolderPath { get; init; }

    public required ImmutableArray<object> ObjectPath { get; init; }
}
internal static class DocumentFileContextExtensions
{
    public static DocumentFileContext? WithError(this DocumentFileContext This, Exception Error)
    {
        DocumentFileContext? Output = null;
        // A null error yields null rather than a copy, so a context comes back only when there is
        // an error to carry.
        if (Error is not null)
            Output = This with { Content = Error };
        return Output;
    }
}
