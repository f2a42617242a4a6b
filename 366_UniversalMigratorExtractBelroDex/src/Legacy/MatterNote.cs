/*
 * Reads notes linked to matters from the legacy notities table into MatterNote records. ListAsync
 * joins each note to its datums row to get the note's date and time, filters the rows, and hands
 * the query, with Parser, to LegacyParser.ListAsync, which returns the records as an async stream.
 */
using System;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage;
using System.Collections.Generic;
using System.Threading;

namespace UniversalMigrator.Extract.BelroDex.Legacy;
record MatterNote : LegacyRecord<long>
{
    public required long MatterId { get; init; }

    public required string Description { get; init; }

    /// <summary>
    /// Taken from the datetime and datetime_time columns, which the query aliases from the joined
    /// datums row.
    /// </summary>
    public required DateTime Date { get; init; }

    /// <summary>
    /// Maps to employee
    /// </summary>
    public required long UserId { get; init; }

    /// <summary>
    /// Built from the CreatedAt and CreatedAtTime columns, apart from Date. Created_By comes from
    /// CreatedByUserId through CreatedBy.
    /// </summary>
    public required DateTime Created_At { get; init; }

    public required long Created_By { get; init; }
    
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description);

    private static MatterNote Parser(DataReaderParserContext Context)
        => new()
        {
            // Globaal IdField set
            Id = Context.RecordId(note.Id),

            MatterId = Context.MatterId(note.MatterId),

            UserId = Context.EmployeeId(note.UserId),

            Description = Context.Description(note.Note),

            Date = Context.CustomDateTime(note.DateTime, note.DateTimeTime),

            Created_At = Context.CreatedByDateTime(note.CreatedAt, note.CreatedAtTime),

            Created_By = Context.CreatedBy(note.CreatedByUserId)
        };

    public static IAsyncEnumerable<MatterNote> ListAsync(string ConnectionString,
                                                         DatabaseConnectionType ConnectionNote,
                                                         CancellationToken Token = default)
    {
        // Only notes with zaak_id above zero and type '2' are returned. The inner join also drops
        // notes whose datum_tijd has no matching id in datums.
        string SelectQuery = $"""
                           SELECT n.*, d.dagen_datum AS datetime, d.tijdstip AS "datetime_time" FROM notities AS n 
                           INNER JOIN datums AS d ON n.datum_tijd = d.id
                           WHERE n.zaak_id > 0 AND n.type = '2'
                           """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionNote, Parser, SelectQuery, Token);
    }
};
