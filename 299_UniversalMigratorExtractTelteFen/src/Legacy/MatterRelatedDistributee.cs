/*
 * Reads every row of MatterRelatedDistributee and turns each row into a MatterRelatedDistributee
 * record on the MatterParticipantBase shape. ListAsync passes the query and the static Parser to
 * LegacyParser.ListAsync. Parser reads the id, matter, contact and audit columns. Because the
 * query has no role, primary-flag or date columns, Parser sets those fields to null or false.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static UniversalMigrator.Storage.Legacy.ParsingExtensions;

namespace UniversalMigrator.Extract.TelteFen.Legacy;

internal record MatterRelatedDistributee : MatterParticipantBase
{
    static MatterRelatedDistributee Parser(DataReaderParserContext Context)
    {
        // ContactKind is parsed from the row here. Unlike the disbursement reader, no WHERE clause
        // limits which kinds arrive.
        MatterRelatedDistributee RetVal = new MatterRelatedDistributee
        {
            Id = Context.TryParseLong(nameof(Id)),
            MatterId = Context.TryParseLong(nameof(MatterId)),
            ContactKind = Context.ParseContactKind(nameof(ContactKind)),
            ContactId = Context.TryParseLong(nameof(ContactId)).ZeroIsNull(),
            ContactRoleId = null,
            IsPrimary = false,
            DateFrom = null,
            DateTill = null,
            Created_ById = Context.TryParseLong(nameof(Created_ById)),
            Created_At = Context.TryParseDateTime(nameof(Created_At)).OldIsNull(),
            Updated_ById = Context.TryParseLong(nameof(Updated_ById)),
            Updated_At = Context.TryParseDateTime(nameof(Updated_At)).OldIsNull()
        };
        return RetVal;
    }

    public static new IAsyncEnumerable<MatterRelatedDistributee> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string Query = """
            /*lang=sql*/
            SELECT
                [Id],
                [MatterId],
                [ContactKind],
                [ContactId],
                [Created_ById],
                [Created_At],
                [Updated_ById],
                [Updated_At]
            FROM MatterRelatedDistributee
            """;
        // Parser is passed as a method group. It is private, so this is the only place it is used.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }
}
