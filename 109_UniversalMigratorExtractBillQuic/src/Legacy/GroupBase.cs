/*
 * Shared base for group records. It adds a required name and an inactive flag to LegacyBase and
 * appends the name to the debugger display.
 */
using System.Data.Common;
using UniversalMigrator.Communications;
using UniversalMigrator.Primitives;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.BillQuick.Legacy;

internal abstract record GroupBase : LegacyBase
{
    public required string Subject { get; init; }
    public required bool IsInactive { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);
}
