/*
 * Streams MatterRelatedPlaintiff records through LegacyParser.ListAsync. Among these parsers, it
 * is the only one that fills every MatterParticipantBase field from the source. ListAsync supplies
 * the connection settings, a __resources string and Parser, and Parser builds each record from a
 * DataReaderParserContext.
 */
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TelteFen.Legacy;

internal record MatterRelatedPlaintiff : MatterParticipantBase
{
    public static IAsyncEnumerable<MatterRelatedPlaintiff> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        [EnumeratorCancellation] CancellationToken Token = default)
        => LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser,
            __resources.GetString("a.eh.cdd"), Token);

    /// <summary>
    /// ContactRoleId is read and passed through ZeroIsNull like ContactId, and IsPrimary comes from
    /// TryParseBool. DateFrom and DateTill go through OldIsNull like the audit timestamps. The
    /// MatterId key is shared with MatterRelatedPlaintiffAttorney, and the IsPrimary key with
    /// MatterRelatedPlaintiffDead, so changing one of those resource entries affects several
    /// parsers.
    /// </summary>
    private static MatterRelatedPlaintiff Parser(DataReaderParserContext Context) =>
        new()
        {
            Id = Context.TryParseLong(__resources.GetString("a.eh.ccs")),
            MatterId = Context.TryParseLong(__resources.GetString("a.eh.cct")),
            ContactKind = Context.ParseContactKind(__resources.GetString("a.eh.bwp")),
            ContactId = Context.TryParseLong(__resources.GetString("a.eh.ccu")).ZeroIsNull(),
            ContactRoleId = Context.TryParseLong(__resources.GetString("a.eh.ccv")).ZeroIsNull(),
            IsPrimary = Context.TryParseBool(__resources.GetString("a.eh.ccw")),
            DateFrom = Context.TryParseDateTime(__resources.GetString("a.eh.ccx")).OldIsNull(),
            DateTill = Context.TryParseDateTime(__resources.GetString("a.eh.ccy")).OldIsNull(),
            Created_ById = Context.TryParseLong(__resources.GetString("a.eh.ccz")),
            Created_At = Context.TryParseDateTime(__resources.GetString("a.eh.cda")).OldIsNull(),
            Updated_ById = Context.TryParseLong(__resources.GetString("a.eh.cdb")),
            Updated_At = Context.TryParseDateTime(__resources.GetString("a.eh.cdc")).OldIsNull()
        };
}
