/*
 * Reads every row of MatterRelatedDoctor and turns each row into a MatterRelatedDoctor record on
 * the MatterParticipantBase shape, with the contact always marked as a person. ListAsync hands the
 * query and the static Parser to LegacyParser.ListAsync. Parser reads the ids and audit columns
 * and fills the fields the table lacks with fixed values.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static UniversalMigrator.Storage.Legacy.ParsingExtensions;

namespace UniversalMigrator.Extract.TelteFen.Legacy;

internal record MatterRelatedDoctor : MatterParticipantBase
{
    static MatterRelatedDoctor Parser(DataReaderParserContext Context)
    {
        // The query selects no ContactKind column, so every row gets Legacy.ContactKind.Person
        // instead of a parsed kind.
        MatterRelatedDoctor RetVal = new MatterRelatedDoctor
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

    public static new IAsyncEnumerable<MatterRelatedDoctor> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // MatterID and DoctorID are aliased to MatterId and ContactId so that the nameof lookups
        // in Parser find them.
        string Query = """
            /*lang=sql*/
            SELECT
                [Id],
                MatterID as [MatterId],
                [DoctorID] as [ContactId],
                [Created_ById],
                [Created_At],
                [Updated_ById],
                [Updated_At]
            FROM MatterRelatedDoctor
            """;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }
}
