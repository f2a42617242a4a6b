/*
 * Page of file system entries from a cursor-paged response; GetEntries exposes Entries to the
 * generic paging base.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.DropBox;

internal record FileSystemEntryCursorResponseJson : CursorResponseJson
    <FileSystemEntryJson>
{
    public ImmutableArray<FileSystemEntryJson>? Entries
    {
        get;
        init;
    }

    /// <summary>
    /// A missing Entries array stays null here rather than becoming empty.
    /// </summary>
    public override ImmutableArray<FileSystemEntryJson>? GetEntries() =>
        Entries;
}
