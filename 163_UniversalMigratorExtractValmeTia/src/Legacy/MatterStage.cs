/*
 * Loads matter stages from tblMatterStages as records with a string Id and a Subject taken from
 * the stage description. ListAsync supplies the query and Parser to the inherited ListAsync.
 * Parser reads the columns by the aliases Id and Subject, so the SELECT and the property names
 * must agree. ToString builds "MatterStage { ... }" through PrintMembers, which appends Subject
 * after any base members.
 */
namespace UniversalMigrator.Extract.ValmeTia.Legacy;

using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

internal record MatterStage : LegacyRecord<String>
{
    public required String Subject { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

    private static MatterStage Parser(DataReaderParserContext Context)
    => new()
    {
        Id = Context.TryParseString(nameof(Id), true),
        Subject = Context.TryParseString(nameof(Subject), true)
    };

    public static IAsyncEnumerable<MatterStage> ListAsync
        (
            String ConnectionString,
            DatabaseConnectionType ConnectionType,
            CancellationToken Token = default
        )
    {
        var SQL = $@"
SELECT
    MatterStageID AS Id,
    Description AS Subject
FROM tblMatterStages
";

        return ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }

    public override String ToString()
    {
        StringBuilder Builder = new();

        Builder.Append(nameof(MatterStage));
        Builder.Append(" { ");
        // For example, if the base writes nothing and Subject is "Open", the result is
        // "MatterStage { Subject = Open }", because this PrintMembers returns true and adds the
        // trailing space.
        if (PrintMembers(Builder))
        {
            Builder.Append(' ');
        }
        Builder.Append('}');

        return Builder.ToString();
    }

    protected override Boolean PrintMembers(StringBuilder builder)
    {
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
