/*
 * Streams the legacy links between defendants and insurance policies as DefendantInsurance
 * records, which Parser builds from each row of GetCommand through LegacyParser.ListAsync.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.CasePeerDb.Legacy;

internal record DefendantInsurance : LegacyRecord<long>
{
    public required long DefendantId { get; init; }
    public required long InsuranceId { get; init; }
    public required DateTime Created_At { get; init; }
    public required DateTime Updated_At { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder);

    /// <summary>
    /// The timestamps come from the Created_At and Updated_At context helpers instead of a named
    /// TryParse call, and GetCommand supplies them under exactly those aliases.
    /// </summary>
    private static DefendantInsurance Parser(DataReaderParserContext Context)
    {
        return new()
        {
            Id = Context.Id(),
            DefendantId = Context.TryParseLong("DefendantId"),
            InsuranceId = Context.TryParseLong("InsuranceId"),
            Created_At = Context.Created_At(),
            Updated_At = Context.Updated_At(),
        };
    }

    public static IAsyncEnumerable<DefendantInsurance> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // DefendantId and InsuranceId are taken from the joined Defendant and Insurance rows
        // rather than from the FID columns, so because of the LEFT JOINs, a link to a missing
        // defendant or policy yields NULL there. Rows are ordered only by the link's own Id.
        const string GetCommand =
            """
                SELECT
                	{Cols/*DefendantInsurance_Never_Generated*/}DefendantInsurance.Id{/*DefendantInsurance_Never_Generated*/}
                	,Defendant.Id AS DefendantId
                	,Insurance.Id AS InsuranceId
                	,DefendantInsurance.UpdatedDate AS Updated_At
                	,DefendantInsurance.CreatedDate AS Created_At
                FROM {Q/*QueryTables_Begin*/}DefendantInsurance
                	LEFT JOIN
                	Defendant ON Defendant.Id = DefendantInsurance.DefendantFID
                	LEFT JOIN
                	Insurance ON Insurance.Id = DefendantInsurance.InsuranceFID{/*QueryTables_End*/}
                ORDER BY
                	DefendantInsurance.Id
                """;
        return LegacyParser.ListAsync<DefendantInsurance>(ConnectionString, ConnectionType, Parser, GetCommand, Token);
    }
}
