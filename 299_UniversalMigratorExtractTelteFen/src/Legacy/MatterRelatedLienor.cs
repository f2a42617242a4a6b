/*
 * Reads every row of MatterRelatedLienor and turns each row into a MatterRelatedLienor record on
 * the MatterParticipantBase shape. ListAsync hands the query and the static Parser to
 * LegacyParser.ListAsync. Parser reads the ids, the contact kind, the contact id and the audit
 * columns from the row. It gives the role, the primary flag and the date range fixed null or false
 * values.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static UniversalMigrator.Storage.Legacy.ParsingExtensions;

namespace UniversalMigrator.Extract.TelteFen.Legacy;

internal record MatterRelatedLienor : MatterParticipantBase
{
    static MatterRelatedLienor Parser(DataReaderParserContext Context)
    {
        // Only columns named in the SELECT list are parsed. Reading another property here means
        // adding the matching column to the query, or the nameof lookup has nothing to find.
        MatterRelatedLienor RetVal = new MatterRelatedLienor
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

    public static new IAsyncEnumerable<MatterRelatedLienor> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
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
            FROM MatterRelatedLienor
            """;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }
}
