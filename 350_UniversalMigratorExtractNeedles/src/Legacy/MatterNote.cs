/*
 * Reads every row of the PMIDocRef table as a MatterNote record keyed by the pair of ItemID and
 * LocationID. ListAsync hands its query text and the private Parser to LegacyParser.ListAsync,
 * which returns the rows as an async stream, and Parser turns each row's DataReaderParserContext
 * into one record. The created and updated timestamps are built inside the SQL, while the note's
 * own date and time come back as two columns and are joined in Parser. Rows come back ordered by
 * ItemFileID, which becomes MatterId.
 */
#pragma warning disable IDE0005
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Enums;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Needles.Legacy;

/// <summary>
/// Id is the composite (ItemId, LocationId), and the same two values are also kept as separate
/// properties so callers need not unpack the tuple.
/// </summary>
internal record MatterNote : LegacyRecord<(long ItemId, long LocationId)>
{
    public required long ItemId { get; init; }
    public required long LocationId { get; init; }
    public required DateTime? Created_At_Local { get; init; } // Stored in Local time in Needles
    public required DateTime? Updated_At_Local { get; init; } // Stored in Local time in Needles
    public required DateTime? Note_Date_Local { get; init; } // Stored in Local time in Needles
    public required string? Staff_Id { get; init; }
    public required long MatterId { get; init; }
    public required string? Topic { get; init; } // May contain Emoji's
    public required string? Note { get; init; } // May contain Emoji's

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Topic)
            .Postfix.Add(Note);
    }

    private static MatterNote Parser(DataReaderParserContext Context)
    {
        // Both keys are read once into locals because each is used twice, once in the Id tuple and
        // once in its own property.
        long ItemId = Context.TryParseLong(Ns.ItemId);
        long LocationId = Context.TryParseLong(Ns.LocationId);

        // The note date and time arrive as separate columns and are combined by the two-argument
        // TryParseDateTime; that result, like the created and updated values, goes through
        // OldIsNull with a null DateTime? argument, which is why all three properties are
        // nullable.
        return new()
        {
            Id = (ItemId, LocationId),

            ItemId = ItemId,
            LocationId = LocationId,

            Staff_Id = Context.TryParseString(Ns.FileResponsible),
            MatterId = Context.TryParseLong(Ns.ItemFileId),
            Topic = Context.TryParseString(Ns.DocRef),
            Note = Context.TryParseString(Ns.NoteText),
            Note_Date_Local = Context.TryParseDateTime(Ns.NoteEnteredDate, Ns.NoteEnteredTime)
                .OldIsNull((DateTime?)null),

            Created_At_Local = Context.TryParseDateTime(Ns.DateCreatedAsDateTime)
                .OldIsNull((DateTime?)null),

            Updated_At_Local = Context.TryParseDateTime(Ns.DateUpdatedAsDateTime)
                .OldIsNull((DateTime?)null)
        };
    }

    public static IAsyncEnumerable<MatterNote> ListAsync
    (
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
    )
    {
        // Dates and times are stored as numbers, so dates are left padded to eight digits and times
        // to six before To_Date; a time of 93000 becomes 093000 and reads as 09:30:00.
        const string SqlQuery = """
            SELECT
                LocationID,
                ItemID,

                -- Datetime
                To_Date(concat(lpad(DateCreated, 8, '0'), lpad(TimeCreated, 6, '0')), 'YYYYMMDD HH24MISS') AS DateCreatedAsDateTime,
                To_Date(concat(lpad(DateUpdated, 8, '0'), lpad(TimeUpdated, 6, '0')), 'YYYYMMDD HH24MISS') AS DateUpdatedAsDateTime,

                -- FK's
                ItemFileID,
                FileResponsible,

                -- Survey Note
                NoteEnteredDate,
                NoteEnteredTime,
                DocRef,
                NoteText

            -- Needles does not keep a History of these, no exporter required
            FROM PMIDocRef

            ORDER BY ItemFileID ASC -- As Matter Id's are stored as String, order as numbers
            """;

        // Token is passed on to LegacyParser so the caller can cancel the listing.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SqlQuery, Token);
    }
}
