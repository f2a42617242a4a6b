/*
 * Streams MatterRelatedWitness records from the legacy database by handing the connection
 * settings, a __resources string and Parser to LegacyParser.ListAsync.
 */
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TelteFen.Legacy;

internal record MatterRelatedWitness : MatterParticipantBase
{
    public static IAsyncEnumerable<MatterRelatedWitness> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        [EnumeratorCancellation] CancellationToken Token = default)
        => LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser,
            __resources.GetString("a.eh.cef"), Token);

    /// <summary>
    /// Reads the identity, matter, contact kind and contact from the context, using
    /// ParseContactKind and ZeroIsNull as the other parsers that read the kind do. The audit fields
    /// use a separate group of resource keys from the identity fields. ContactRoleId, IsPrimary,
    /// DateFrom and DateTill are fixed at null or false, and the timestamps go through OldIsNull.
    /// </summary>
    private static MatterRelatedWitness Parser(DataReaderParserContext Context) =>
        new()
        {
            Id = Context.TryParseLong(__resources.GetString("a.eh.ceb")),
            MatterId = Context.TryParseLong(__resources.GetString("a.eh.cec")),
            ContactKind = Context.ParseContactKind(__resources.GetString("a.eh.ced")),
            ContactId = Context.TryParseLong(__resources.GetString("a.eh.cee")).ZeroIsNull(),
            ContactRoleId = null,
            IsPrimary = false,
            DateFrom = null,
            DateTill = null,
            Created_ById = Context.TryParseLong(__resources.GetString("a.eh.bws")),
            Created_At = Context.TryParseDateTime(__resources.GetString("a.eh.bwt")).OldIsNull(),
            Updated_ById = Context.TryParseLong(__resources.GetString("a.eh.bwu")),
            Updated_At = Context.TryParseDateTime(__resources.GetString("a.eh.bwv")).OldIsNull()
        };
}
