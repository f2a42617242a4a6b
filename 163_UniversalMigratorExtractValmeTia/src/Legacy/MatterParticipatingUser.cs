/*
 * Loads rows of tblMatterParticipatingUsers as records keyed by the triple of matter, user and
 * relation value. ListAsync pairs a fixed SELECT with Parser and hands both to the inherited
 * ListAsync, which yields the parsed records. Parser finds each column by the name the SELECT
 * gives it. ToString and PrintMembers replace the record's generated text, listing UserId,
 * MatterId and RelationShipTypeId after whatever the base prints.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ValmeTia.Legacy;

/// <summary>
/// The key is the whole (MatterId, UserId, RelationId) tuple, so the same matter and user give
/// distinct records when their relation values differ.
/// </summary>
internal record MatterParticipatingUser : LegacyRecord<(string, string, string)>
{
    public required string UserId { get; init; } 
    public required string MatterId { get; init; } 
    public required string RelationShipTypeId { get; init; } 

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.AddExpression(MatterId, "N *= _ *Quote* OR _ *Quote*")
            .Data.AddExpression(UserId, "N *= _ *Quote* OR _ *Quote*");

    /// <summary>
    /// Column names come from nameof on the locals, so each local must keep the exact name of its
    /// SELECT column or alias. Renaming RelationId here without changing the SQL breaks the lookup.
    /// </summary>
    private static MatterParticipatingUser Parser(DataReaderParserContext Context)
    {
        string MatterId = Context.TryParseString(nameof(MatterId), true);
        string UserId = Context.TryParseString(nameof(UserId), true);
        string RelationId = Context.TryParseString(nameof(RelationId), true);

        return new MatterParticipatingUser()
        {
            Id = (MatterId, UserId, RelationId), 
            MatterId = MatterId,
            UserId = UserId,
            RelationShipTypeId = RelationId
        };
    }

    public static IAsyncEnumerable<MatterParticipatingUser> ListAsync
        (
            String ConnectionString, 
            DatabaseConnectionType ConnectionType,
            CancellationToken Token = default
        )
    {
        // RelationShipTypeId is filled from IsMatterResponsibleLawyer through the RelationId
        // alias, not from a column named after a relationship type.
        var SQL = $@"
SELECT
    MatterId,
    UserId,
    IsMatterResponsibleLawyer AS RelationId
FROM tblMatterParticipatingUsers
";

        return ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }

    public override string ToString()
    {
        StringBuilder Builder = new();

        Builder.Append(nameof(MatterParticipatingUser));
        Builder.Append(" { ");
        // PrintMembers here always returns true, so a space always goes before the closing brace,
        // as in "MatterParticipatingUser { ... RelationShipTypeId = 1 }".
        if (PrintMembers(Builder))
        {
            Builder.Append(' ');
        }
        Builder.Append('}');

        return Builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // The comma goes in only when the base wrote something, so the member list never starts
        // with a stray separator.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append(nameof(UserId));
        builder.Append(" = ");
        builder.Append(UserId);
        builder.Append(", ");
        builder.Append(nameof(MatterId));
        builder.Append(" = ");
        builder.Append(MatterId);
        builder.Append(", ");
        builder.Append(nameof(RelationShipTypeId));
        builder.Append(" = ");
        builder.Append(RelationShipTypeId);
        return true;
    }
}
