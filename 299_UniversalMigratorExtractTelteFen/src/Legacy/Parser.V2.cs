/*
 * Streams a second participant kind out of the legacy store in the same shape as the other parsers
 * in this folder. ListAsync forwards its arguments, a __resources string and Parser to
 * LegacyParser.ListAsync, and Parser fills a record derived from MatterParticipantBase.
 */
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TelteFen.Legacy;

internal record MatterRelatedOtherReferral : MatterParticipantBase
{
    public static IAsyncEnumerable<MatterRelatedOtherReferral> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        [EnumeratorCancellation] CancellationToken Token = default)
        => LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser,
            __resources.GetString("a.eh.ccg"), Token);

    /// <summary>
    /// The field layout matches MatterRelatedOtherProvider, but every key here is different. Only
    /// the identity, contact and audit fields come from the context; the role, the primary flag and
    /// the date range stay at null or false.
    /// </summary>
    private static MatterRelatedOtherReferral Parser(DataReaderParserContext Context) =>
        new()
        {
            Id = Context.TryParseLong(__resources.GetString("a.eh.cby")),
            MatterId = Context.TryParseLong(__resources.GetString("a.eh.cbz")),
            ContactKind = Context.ParseContactKind(__resources.GetString("a.eh.cca")),
            ContactId = Context.TryParseLong(__resources.GetString("a.eh.ccb")).ZeroIsNull(),
            ContactRoleId = null,
            IsPrimary = false,
            DateFrom = null,
            DateTill = null,
            Created_ById = Context.TryParseLong(__resources.GetString("a.eh.ccc")),
            Created_At = Context.TryParseDateTime(__resources.GetString("a.eh.ccd")).OldIsNull(),
            Updated_ById = Context.TryParseLong(__resources.GetString("a.eh.cce")),
            Updated_At = Context.TryParseDateTime(__resources.GetString("a.eh.ccf")).OldIsNull()
        };
}
