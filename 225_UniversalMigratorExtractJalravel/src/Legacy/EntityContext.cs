/*
 * Holds one legacy entity context row as an immutable record. It has a required non-nullable
 * LinkId, an optional role and number, and a flag.
 */
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Jalravel.Legacy;

internal partial record EntityContext : LegacyRecord<long>
{
    public EntityContext()
    {
    }
    public required long LinkId { get; init; }
    public required string? Role { get; init; }
    public required long? Number { get; init; }
    public required bool MoreThanOne { get; init; }

    /// <summary>
    /// The debugger text puts Role in the data section and Number as a postfix.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(Role).Postfix.Add(Number);
}
