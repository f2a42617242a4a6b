/*
 * Reads one kind of matter participant from a legacy database as an async stream. ListAsync passes
 * the connection string, the connection type, a string looked up in __resources and the Parser
 * method to LegacyParser.ListAsync, which does the reading and calls back into Parser to build
 * each record.
 */
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TelteFen.Legacy;

internal record MatterRelatedOtherProvider : MatterParticipantBase
{
    public static IAsyncEnumerable<MatterRelatedOtherProvider> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        [EnumeratorCancellation] CancellationToken Token = default)
        => LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser,
            __resources.GetString("a.eh.cbw"), Token);

    /// <summary>
    /// Every column key is fetched from __resources again on each call, and nothing is cached here.
    /// ContactRoleId, IsPrimary, DateFrom and DateTill are never read from Context and are set to
    /// null or false.
    /// </summary>
    private static MatterRelatedOtherProvider Parser(DataReaderParserContext Context) =>
        new()
        {
            Id = Context.TryParseLong(__resources.GetString("a.eh.cbo")),
            MatterId = Context.TryParseLong(__resources.GetString("a.eh.cbp")),
            ContactKind = Context.ParseContactKind(__resources.GetString("a.eh.cbq")),
            ContactId = Context.TryParseLong(__resources.GetString("a.eh.cbr")).ZeroIsNull(),
            ContactRoleId = null,
            IsPrimary = false,
            DateFrom = null,
            DateTill = null,
            Created_ById = Context.TryParseLong(__resources.GetString("a.eh.cbs")),
            Created_At = Context.TryParseDateTime(__resources.GetString("a.eh.cbt")).OldIsNull(),
            Updated_ById = Context.TryParseLong(__resources.GetString("a.eh.cbu")),
            Updated_At = Context.TryParseDateTime(__resources.GetString("a.eh.cbv")).OldIsNull()
        };
}
