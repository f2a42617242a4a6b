/*
 * Reads calendar category rows from the CalendarCategories table of a legacy database and exposes
 * them as immutable records keyed by a string Id. ListAsync hands a fixed query and the private
 * Parser to LegacyParser.ListAsync, and Parser builds one record from each result row by column
 * name.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.WelnoVo.Legacy;

internal record CalendarCategory : LegacyRecord<string>
{
    public required string ReferenceCode { get; init; }
    public required string Subject { get; init; }
    public required bool IsDeleted { get; init; }
    public required bool IsPrivate { get; init; }

    /// <summary>
    /// Adds ReferenceCode and Subject to whatever the base record already puts in the debugger
    /// display.
    /// </summary>
    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(ReferenceCode, Subject);
    }

    #region Generated Code (RecordsBuilder V1.6)

    private static CalendarCategory Parser(DataReaderParserContext Context)
    {
        return new CalendarCategory
        {
            Id = Context.TryParseString("Id"),
            ReferenceCode = Context.TryParseString("ReferenceCode"),
            Subject = Context.TryParseString("Subject"),
            IsDeleted = Context.TryParseBool("IsDeleted"),
            IsPrivate = Context.TryParseBool("IsPrivate"),
        };
    }

    public static IAsyncEnumerable<CalendarCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Id is given a case- and accent-insensitive collation and the ordering uses that alias;
        // every column name selected here must match a name Parser reads.
        const string Query = """
            SELECT
                Id COLLATE SQL_Latin1_General_CP850_CI_AI Id,
                ReferenceCode,
                Subject,
                IsDeleted,
                IsPrivate
            FROM CalendarCategories
            ORDER BY Id
            """;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }

    #endregion

}
