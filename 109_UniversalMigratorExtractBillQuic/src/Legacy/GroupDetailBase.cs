/*
 * Shared base for group membership rows that pairs a group id with a member id. The debugger
 * display appends both ids as labelled postfix expressions after the base display text.
 */
using System.Data.Common;
using UniversalMigrator.Communications;
using UniversalMigrator.Primitives;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.BillQuick.Legacy;

internal abstract record GroupDetailBase : LegacyBase
{
    public required string GroupId { get; init; }
    public required string MemberId { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Postfix.AddExpression(GroupId, "Group ID")
        .Postfix.AddExpression(MemberId, "Member ID");
}
