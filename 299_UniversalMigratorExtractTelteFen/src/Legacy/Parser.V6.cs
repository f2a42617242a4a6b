/*
 * Streams MatterRelatedPlaintiffDead records. ListAsync delegates to LegacyParser.ListAsync with a
 * __resources string and Parser, and Parser maps the context into a record.
 */
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TelteFen.Legacy;

internal record MatterRelatedPlaintiffDead : MatterParticipantBase
{
    public static IAsyncEnumerable<MatterRelatedPlaintiffDead> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        [EnumeratorCancellation] CancellationToken Token = default)
        => LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser,
            __resources.GetString("a.eh.cdu"), Token);

    /// <summary>
    /// As in the attorney parser, ContactKind is set to ContactKind.Person rather than read.
    /// IsPrimary is the only optional field parsed here, through TryParseBool with the same
    /// resource key MatterRelatedPlaintiff uses. ContactRoleId, DateFrom and DateTill remain null.
    /// ContactId passes through ZeroIsNull and the timestamps through OldIsNull.
    /// </summary>
    private static MatterRelatedPlaintiffDead Parser(DataReaderParserContext Context) =>
        new()
        {
            Id = Context.TryParseLong(__resources.GetString("a.eh.cdn")),
            MatterId = Context.TryParseLong(__resources.GetString("a.eh.cdo")),
            ContactKind = ContactKind.Person,
            ContactId = Context.TryParseLong(__resources.GetString("a.eh.cdp")).ZeroIsNull(),
            ContactRoleId = null,
            IsPrimary = Context.TryParseBool(__resources.GetString("a.eh.ccw")),
            DateFrom = null,
            DateTill = null,
            Created_ById = Context.TryParseLong(__resources.GetString("a.eh.cdq")),
            Created_At = Context.TryParseDateTime(__resources.GetString("a.eh.cdr")).OldIsNull(),
            Updated_ById = Context.TryParseLong(__resources.GetString("a.eh.cds")),
            Updated_At = Context.TryParseDateTime(__resources.GetString("a.eh.cdt")).OldIsNull()
        };
}
