/*
 * Streams one Matter per legacy matter, pairing its ID with a single practice area ID. ListAsync
 * runs a fixed query through LegacyParser.ListAsync, with Parser mapping each row. The query's
 * inner joins decide which matters appear at all.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.SyleTec.Legacy;

internal record Matter : LegacyRecord<long>
{
    public required long PracticeAreaId { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);

    /// <summary>
    /// Reads Id with TryParseLong on the MatterID alias rather than with the Id helper the other
    /// records use. Both columns are cast to BIGINT in the SQL so that they read as long.
    /// </summary>
    private static Matter Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong("MatterID"),
        PracticeAreaId = Context.TryParseLong("PracticeAreaID")
    };

    public static IAsyncEnumerable<Matter> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
    )
    {
        // Every join is inner, so a matter drops out if it lacks a timekeeper, a practice area
        // row, a status row, or a matching status, practice area, funding or closing catalogue
        // entry. The mpa subquery keeps, per matter, the row with the highest practice area ID,
        // and ms keeps the status with the latest date. The plain join to ca_matter_status repeats
        // a matter once per status row it has. SELECT DISTINCT folds those repeats back into one
        // row, since only the two ID columns are selected.
        const string SQL = """
                           SELECT DISTINCT
                               CAST ( "entry_Matter_ID" AS BIGINT ) AS "MatterID"
                               , CAST ( "cat_Matter_Practice_Area_ID" AS BIGINT ) AS "PracticeAreaID"
                           FROM
                               "ca_matter"
                               JOIN "ca_timekeeper" ON "ca_matter"."relationship_TimeKeeper" = "ca_timekeeper"."entry_Timekeeper_ID"
                               JOIN (SELECT "a"."cat_Matter_Practice_Area_ID", "a"."relationship_Matter",
                                            ROW_NUMBER() OVER (PARTITION BY "a"."relationship_Matter"
                                                               ORDER BY "cat_Matter_Practice_Area_ID" DESC) AS "RowNo"
                                     FROM "ca_matter_practice_area" AS "a") AS "mpa"
                                    ON "mpa"."relationship_Matter" = "entry_Matter_ID" AND "mpa"."RowNo" = 1
                               JOIN "ca_matter_status" ON "mpa"."relationship_Matter" = "ca_matter_status"."relationship_Matter"
                               JOIN (SELECT
                                         "a"."relationship_Matter",
                                         "a"."cat_Matter_status",
                                         ROW_NUMBER() OVER (PARTITION BY "a"."relationship_Matter" ORDER BY "catd_Matter_Status_Date" DESC) AS "RowNo"
                                     FROM
                                         "ca_matter_status" AS "a") AS "ms"
                                    ON "ms"."relationship_Matter" = "entry_Matter_ID" AND "ms"."RowNo" = 1
                               JOIN "cat_matter_status" ON "cat_matter_status"."cat_Matter_Status_ID" = "ms"."cat_Matter_status"
                               JOIN "cat_practice_area" ON "cat_matter_status"."relationship_Practice_Area" = "cat_practice_area"."cat_Practice_Area_ID"
                               JOIN "cat_matter_funding" ON "cat_matter_status"."cat_Matter_Funding" = "cat_matter_funding"."cat_Matter_Funding_ID"
                               JOIN "cat_matter_closing" ON "cat_matter_status"."relationship_Matter_Closing" = "cat_matter_closing"."cat_Matter_Closing_ID"
                           """;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
