/*
 * Immutable record of a folder's position, holding the folder, its root folder, nullable root and
 * best object ids, and stacks of folders and object ids. Every member is required, so each one
 * must be set when the record is created.
 */
using System.Collections.Immutable;
using UniversalMigrator.Extract.Jalravel.Legacy;

namespace UniversalMigrator.Extract.Jalravel.Agents
{
    internal record DocumentFolderContext : DisplayRecord
    {
        public required DocumentFolder Folder { get; init; }
        public required DocumentFolder RootFolder { get; init; }
        public required long? RootObjectId { get; init; }
        public required long? BestObjectId { get; init; }
        public required ImmutableArray<DocumentFolder> FolderStack { get; init; }
        public required ImmutableArray<long?> ObjectIdStack { get; init; }
    }
}
