/*
 * Reads the lookup table of participating-user relationship types, turning each row into a record
 * whose Id is the type key and whose Subject is its description. ListAsync passes its SQL and
 * Parser to the inherited ListAsync. The SELECT renames the columns to Id and Subject so Parser
 * can find them through nameof of the properties. ToString and PrintMembers produce the text form
 * after the base members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ValmeTia.Legacy;

internal record MatterParticipatingUser_Type : LegacyRecord<String>
{
    public required String Subject { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Subject);

    private static MatterParticipatingUser_Type Parser(DataReaderParserContext Context)
    => new()
    {
        Id = Context.TryParseString(nameof(Id), true),
        Subject = Context.TryParseString(nameof(Subject), true)
    };

    public static IAsyncEnumerable<MatterParticipatingUser_Type> ListAsync
        (
            String ConnectionString,
            DatabaseConnectionType ConnectionType,
            CancellationToken Token = default
        )
    {
        // These aliases must stay equal to the property names that Parser looks up; changing
        // either side alone breaks the lookup.
        var SQL = $@"
Select
    RelationshipTypeId AS Id, 
    Description As Subject
FROM  tblMatterParticipatingUserRelationshipTypes
";

        return ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }

    public override String ToString()
    {
        StringBuilder Builder = new();

        Builder.Append(nameof(MatterParticipatingUser_Type));
        Builder.Append(" { ");
        if (PrintMembers(Builder))
        {
            Builder.Append(' ');
        }
        Builder.Append('}');

        return Builder.ToString();
    }

    protected override Boolean PrintMembers(StringBuilder builder)
    {
        // The separator is added only when the base printed members. PrintMembers then always
        // reports true, so ToString adds a space before '}'.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append(nameof(Subject));
        builder.Append(" = ");
        builder.Append(Subject);
        return true;
    }
}
