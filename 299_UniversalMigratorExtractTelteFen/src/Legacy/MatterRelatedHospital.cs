/*
 * Reads every row of MatterRelatedHospital and turns each row into a MatterRelatedHospital record
 * on the MatterParticipantBase shape. ListAsync passes the query and the static Parser to
 * LegacyParser.ListAsync. Parser reads the ids, the contact kind, the contact id and the audit
 * columns. It sets the role, the primary flag and the date range to null or false.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static UniversalMigrator.Storage.Legacy.ParsingExtensions;

namespace UniversalMigrator.Extract.TelteFen.Legacy;

internal record MatterRelatedHospital : MatterParticipantBase
{
    static MatterRelatedHospital Parser(DataReaderParserContext Context)
    {
        // The kind is parsed from the row rather than fixed, because this query selects its own
        // ContactKind column. The other fields are found through the same nameof lookups against
        // the query's column list.
        MatterRelatedHospital RetVal = new MatterRelatedHospital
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

    public static new IAsyncEnumerable<MatterRelatedHospital> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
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
            FROM MatterRelatedHospital
            """;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }
}
