/*
 * Holds an item's status flags, such as deleted, locked, signed or on hold, each false unless set,
 * plus its permissions in Access.
 */
using System.Diagnostics;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.NetDocuments;

[DebuggerDisplay(DebuggerDisplayString)]
public record NevStatusJson : JsonRecord
{
    public bool Deleted { get; init; }
    public bool Approved { get; init; }
    public bool Archived { get; init; }
    public bool Signed { get; init; }
    public bool Locked { get; init; }
    public bool Favorite { get; init; }
    public bool Hold { get; init; }
    public bool External { get; init; }
    public bool OfficialLocked { get; init; }
    public bool QueuedForIndexing { get; init; }
    public bool ContentServerSupported { get; init; }
    /// <summary>
    /// Starts as a fresh instance, so Access is not null when left unset.
    /// </summary>
    public ContainerItemPermissionJson Access { get; init; } = new();
}
