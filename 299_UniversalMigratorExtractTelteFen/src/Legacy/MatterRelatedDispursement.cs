/*
 * Reads disbursement-related participant rows and turns each row into a MatterRelatedDispursement
 * record on the MatterParticipantBase shape. ListAsync sends the query with the static Parser to
 * LegacyParser.ListAsync. Parser fills the nine selected columns and gives the role, the primary
 * flag and the date range fixed empty values.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static UniversalMigrator.Storage.Legacy.ParsingExtensions;

namespace UniversalMigrator.Extract.TelteFen.Legacy;

internal record MatterRelatedDispursement : MatterParticipantBase
{
    static MatterRelatedDispursement Parser(DataReaderParserContext Context)
    {
        // The query does not select ContactRoleId, IsPrimary, DateFrom or DateTill, so they are
        // set to null or false here rather than read. Parsing them would look up columns that are
        // absent.
        MatterRelatedDispursement RetVal = new MatterRelatedDispursement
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

    public static new IAsyncEnumerable<MatterRelatedDispursement> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The WHERE filter keeps only rows whose ContactKind is 1 or 2, so rows of any other kind
        // never reach Parser.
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
            FROM MatterRelatedDisbursement
            WHERE ([ContactKind] = 1 OR [ContactKind] = 2)
            """;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }
}
