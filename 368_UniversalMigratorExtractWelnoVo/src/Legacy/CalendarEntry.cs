/*
 * Pulls calendar entries from the CalendarEntries table of a legacy database as string-keyed
 * records that carry a start time and the string Ids of their category, court, user, client,
 * matter and other links. ListAsync passes its query and Parser to LegacyParser.ListAsync, and
 * Parser maps each row by column name.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.WelnoVo.Legacy;

internal record CalendarEntry : LegacyRecord<string>
{
    /// <summary>
    /// Nullable, so although the initializer must set it, null is an allowed value.
    /// </summary>
    public required System.DateTime? Date_From { get; init; }
    public required string Category_Id { get; init; }
    public required string ARootId { get; init; }
    public required string Court_Id { get; init; }
    public required string User_Id { get; init; }
    public required string Client_Id { get; init; }
    public required string Matter_Id { get; init; }
    public required string RoomNumber { get; init; }

    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
                   .Data.Add(Date_From);
    }

    #region Generated Code (RecordsBuilder V1.6)

    private static CalendarEntry Parser(DataReaderParserContext Context)
    {
        return new CalendarEntry
        {
            Id = Context.TryParseString("Id"),
            Date_From = Context.TryParseCustomDateTime("Date_From", "yyyy-MM-dd HH:mm:ss.f"),
            Category_Id = Context.TryParseString("Category_Id"),
            ARootId = Context.TryParseString("ARootId"),
            Court_Id = Context.TryParseString("Court_Id"),
            User_Id = Context.TryParseString("User_Id"),
            Client_Id = Context.TryParseString("Client_Id"),
            Matter_Id = Context.TryParseString("Matter_Id"),
            RoomNumber = Context.TryParseString("RoomNumber"),
        };
    }

    public static IAsyncEnumerable<CalendarEntry> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Same collated, Id-ordered select as the other legacy records; each selected column name
        // must stay in step with Parser.
        const string Query = """
            SELECT
                Id COLLATE SQL_Latin1_General_CP850_CI_AI Id,
                Date_From,
                Category_Id,
                ARootId,
                Court_Id,
                User_Id,
                Client_Id,
                Matter_Id,
                RoomNumber
            FROM CalendarEntries
            ORDER BY Id
            """;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }

    #endregion

}
