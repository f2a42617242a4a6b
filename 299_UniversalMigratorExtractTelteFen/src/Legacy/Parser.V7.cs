/*
 * Streams MatterRelatedPlaintiffOther records through LegacyParser.ListAsync. Parser maps each
 * context to a record, and a __resources string is passed as the extra argument.
 */
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TelteFen.Legacy;

internal record MatterRelatedPlaintiffOther : MatterParticipantBase
{
    public static IAsyncEnumerable<MatterRelatedPlaintiffOther> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        [EnumeratorCancellation] CancellationToken Token = default)
        => LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser,
            __resources.GetString("a.eh.cdz"), Token);

    /// <summary>
    /// Object initializers run in written order, so Context is asked for ContactId before
    /// ContactKind here, the reverse of the other parsers. MatterId, ContactId and all four audit
    /// fields reuse the keys of MatterRelatedOtherProvider, so those resource entries feed both
    /// parsers. ContactRoleId has its own key and goes through ZeroIsNull, while IsPrimary and the
    /// date range stay fixed.
    /// </summary>
    private static MatterRelatedPlaintiffOther Parser(DataReaderParserContext Context) =>
        new()
        {
            Id = Context.TryParseLong(__resources.GetString("a.eh.cdw")),
            MatterId = Context.TryParseLong(__resources.GetString("a.eh.cbp")),
            ContactId = Context.TryParseLong(__resources.GetString("a.eh.cbr")).ZeroIsNull(),
            ContactKind = Context.ParseContactKind(__resources.GetString("a.eh.cdx")),
            ContactRoleId = Context.TryParseLong(__resources.GetString("a.eh.cdy")).ZeroIsNull(),
            IsPrimary = false,
            DateFrom = null,
            DateTill = null,
            Created_ById = Context.TryParseLong(__resources.GetString("a.eh.cbs")),
            Created_At = Context.TryParseDateTime(__resources.GetString("a.eh.cbt")).OldIsNull(),
            Updated_ById = Context.TryParseLong(__resources.GetString("a.eh.cbu")),
            Updated_At = Context.TryParseDateTime(__resources.GetString("a.eh.cbv")).OldIsNull()
        };
}
