/*
 * Loads team-to-user links as records whose Id is the (TeamId, UserId) pair, with ListAsync
 * running its query through LegacyParser.ListAsync and the private Parser.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.MatterSphere.Legacy;

internal record TeamMembership : LegacyRecord<(long, long)>
{
    public required long TeamId { get; init; }

    public required long UserId { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.AddExpression(TeamId, a.bo.aje()).Data.AddExpression(UserId, a.bo.ajf());
    }

    private static TeamMembership Parser(DataReaderParserContext Context)
    {
        // Each value is read once into a local so the tuple Id and the two properties always
        // agree; for team 7 and user 42 the Id is (7, 42).
        var TeamId = Context.TryParseLong(a.bo.ajg());
        var UserId = Context.TryParseLong(a.bo.ajh());

        return new()
        {
            Id = (TeamId, UserId),
            TeamId = TeamId,
            UserId = UserId,
        };
    }

    public static IAsyncEnumerable<TeamMembership> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var SQL = a.bo.aji();
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
