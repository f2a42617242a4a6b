/*
 * Streams MatterRelatedPlaintiffAttorney records from the legacy database by pairing
 * LegacyParser.ListAsync with the Parser below and a string from __resources.
 */
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TelteFen.Legacy;

internal record MatterRelatedPlaintiffAttorney : MatterParticipantBase
{
    public static IAsyncEnumerable<MatterRelatedPlaintiffAttorney> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        [EnumeratorCancellation] CancellationToken Token = default)
        => LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser,
            __resources.GetString("a.eh.cdl"), Token);

    /// <summary>
    /// ContactKind is not read here; every record gets ContactKind.Person, unlike the parsers that
    /// call ParseContactKind. MatterId uses the same resource key as MatterRelatedPlaintiff. The
    /// role, the primary flag and the date range are fixed at null or false, while the audit fields
    /// are parsed as usual.
    /// </summary>
    private static MatterRelatedPlaintiffAttorney Parser(DataReaderParserContext Context) =>
        new()
        {
            Id = Context.TryParseLong(__resources.GetString("a.eh.cdf")),
            MatterId = Context.TryParseLong(__resources.GetString("a.eh.cct")),
            ContactKind = ContactKind.Person,
            ContactId = Context.TryParseLong(__resources.GetString("a.eh.cdg")).ZeroIsNull(),
            ContactRoleId = null,
            IsPrimary = false,
            DateFrom = null,
            DateTill = null,
            Created_ById = Context.TryParseLong(__resources.GetString("a.eh.cdh")),
            Created_At = Context.TryParseDateTime(__resources.GetString("a.eh.cdi")).OldIsNull(),
            Updated_ById = Context.TryParseLong(__resources.GetString("a.eh.cdj")),
            Updated_At = Context.TryParseDateTime(__resources.GetString("a.eh.cdk")).OldIsNull()
        };
}
