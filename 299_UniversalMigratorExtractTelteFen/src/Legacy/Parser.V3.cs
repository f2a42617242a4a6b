/*
 * Yields MatterRelatedPaidAdvert records from the legacy database. The cancellation token goes
 * straight to LegacyParser.ListAsync together with the connection settings, a __resources string
 * and Parser, so that shared reader is what reacts to cancellation.
 */
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TelteFen.Legacy;

internal record MatterRelatedPaidAdvert : MatterParticipantBase
{
    public static IAsyncEnumerable<MatterRelatedPaidAdvert> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        [EnumeratorCancellation] CancellationToken Token = default)
        => LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser,
            __resources.GetString("a.eh.ccq"), Token);

    /// <summary>
    /// ContactId goes through ZeroIsNull and the audit timestamps go through OldIsNull before being
    /// stored. The record therefore keeps whatever those helpers return, not the raw parse result.
    /// The role, the primary flag, DateFrom and DateTill are fixed values.
    /// </summary>
    private static MatterRelatedPaidAdvert Parser(DataReaderParserContext Context) =>
        new()
        {
            Id = Context.TryParseLong(__resources.GetString("a.eh.cci")),
            MatterId = Context.TryParseLong(__resources.GetString("a.eh.ccj")),
            ContactKind = Context.ParseContactKind(__resources.GetString("a.eh.cck")),
            ContactId = Context.TryParseLong(__resources.GetString("a.eh.ccl")).ZeroIsNull(),
            ContactRoleId = null,
            IsPrimary = false,
            DateFrom = null,
            DateTill = null,
            Created_ById = Context.TryParseLong(__resources.GetString("a.eh.ccm")),
            Created_At = Context.TryParseDateTime(__resources.GetString("a.eh.ccn")).OldIsNull(),
            Updated_ById = Context.TryParseLong(__resources.GetString("a.eh.cco")),
            Updated_At = Context.TryParseDateTime(__resources.GetString("a.eh.ccp")).OldIsNull()
        };
}
