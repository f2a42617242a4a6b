/*
 * Reads every row of MatterRelatedExpertContact and turns each row into a
 * MatterRelatedExpertContact record on the MatterParticipantBase shape. ListAsync sends the query
 * with the static Parser to LegacyParser.ListAsync. Parser reads the id, matter, contact and audit
 * columns and marks each contact as a person. It sets the role, the primary flag and the date
 * range to null or false.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static UniversalMigrator.Storage.Legacy.ParsingExtensions;

namespace UniversalMigrator.Extract.TelteFen.Legacy;

internal record MatterRelatedExpertContact : MatterParticipantBase
{
    static MatterRelatedExpertContact Parser(DataReaderParserContext Context)
    {
        // ContactKind is fixed to Person because the query returns no kind column to parse.
        MatterRelatedExpertContact RetVal = new MatterRelatedExpertContact
        {
            Id = Context.TryParseLong(nameof(Id)),
            MatterId = Context.TryParseLong(nameof(MatterId)),
            ContactKind = Legacy.ContactKind.Person,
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

    public static new IAsyncEnumerable<MatterRelatedExpertContact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // ExpertContactID is renamed to ContactId and MatterID to MatterId, matching the names
        // Parser asks for through nameof.
        string Query = """
            /*lang=sql*/
            SELECT
                [Id],
                MatterID as [MatterId],
                [ExpertContactID] as [ContactId],
                [Created_ById],
                [Created_At],
                [Updated_ById],
                [Updated_At]
            FROM MatterRelatedExpertContact
            """;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }
}
