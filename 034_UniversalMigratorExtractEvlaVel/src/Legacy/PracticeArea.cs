/*
 * Builds practice areas from the same Cases rows, ordered by case code. The code serves as both Id
 * and ReferenceCode, the name as Subject, and an active flag is derived from RETIRED. The static
 * Parser turns each row into a record, and ListAsync pairs it with the query through
 * LegacyParser.ListAsync.
 */
using System.Threading;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.EvlaVel.Legacy;

internal record PracticeArea : LegacyRecord<string>
{
    public required bool IsActive { get; init; }
    public required string ReferenceCode { get; init; }
    public required string Subject { get; init; }

    /// <summary>
    /// IsActive feeds the display builder's enabled status, so inactive areas are marked in the
    /// debugger.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Subject)
        .Status.IsEnabled(IsActive);

    /// <summary>
    /// IsActive inverts the Y/N RETIRED read, so a case with RETIRED set yields an inactive
    /// practice area.
    /// </summary>
    static PracticeArea Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Code(),
        ReferenceCode = Context.Code(),
        IsActive = !Context.RetiredYN(),
        Subject = Context.Description()
    };

    public static IAsyncEnumerable<PracticeArea> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The CODE, RETIRED and Description aliases are required because Parser relies on the
        // reader defaults rather than explicit column names.
        const string sql = """
                SELECT
                    Cases.CaseCode AS CODE,
                    Cases.CaseCode AS ReferenceCode,
                    Cases.RETIRED AS RETIRED,
                    Cases.Name AS Description
                FROM Cases
                ORDER BY Cases.CaseCode
                """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
