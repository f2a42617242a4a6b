/*
 * Reads every row of MatterRelatedInsuranceCompany and turns each row into a
 * MatterRelatedInsuranceCompany record on the MatterParticipantBase shape. ListAsync sends the
 * query with the static Parser to LegacyParser.ListAsync. Parser reads the ids and audit columns
 * and marks each contact as a company. It sets the role, the primary flag and the date range to
 * null or false.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static UniversalMigrator.Storage.Legacy.ParsingExtensions;

namespace UniversalMigrator.Extract.TelteFen.Legacy;

internal record MatterRelatedInsuranceCompany : MatterParticipantBase
{
    static MatterRelatedInsuranceCompany Parser(DataReaderParserContext Context)
    {
        // ContactKind is fixed to Company because the query has no kind column. Each row's
        // ContactId holds the value of its InsuranceCoId column.
        MatterRelatedInsuranceCompany RetVal = new MatterRelatedInsuranceCompany
        {
            Id = Context.TryParseLong(nameof(Id)),
            MatterId = Context.TryParseLong(nameof(MatterId)),
            ContactKind = Legacy.ContactKind.Company,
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

    public static new IAsyncEnumerable<MatterRelatedInsuranceCompany> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // InsuranceCoId is aliased to ContactId so that Parser's nameof(ContactId) lookup finds
        // it.
        string Query = """
            /*lang=sql*/
            SELECT
                [Id],
                [MatterId],
                [InsuranceCoId] as [ContactId],
                [Created_ById],
                [Created_At],
                [Updated_ById],
                [Updated_At]
            FROM MatterRelatedInsuranceCompany
            """;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }
}
