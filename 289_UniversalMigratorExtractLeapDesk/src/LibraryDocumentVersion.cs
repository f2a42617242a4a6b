/*
 * Record for one version of a library document: its version type, id, file extension and display
 * order, built on DisplayRecord.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeapDesktop.Agents
{
    internal record LibraryDocumentVersion : DisplayRecord
    {
        public required LibraryDocumentVersionType Type { get; init; }
        public required string Id { get; init; }
        public required string FileExtension { get; init; }
        public required Int64 DisplayOrder { get; init; }
    }
}
