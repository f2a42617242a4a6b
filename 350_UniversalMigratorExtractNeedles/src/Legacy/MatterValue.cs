/*
 * Reads every row of the PMIfile table into a MatterValue record keyed by ItemFileID and tied to
 * its matter through FileItemFileID. ListAsync hands its query and the private Parser to
 * LegacyParser.ListAsync, which yields one record per row. Parser maps the amounts, the opened and
 * closed dates, the staff ids and the codes, and turns the Letters column into a
 * MatterValueCodeType through MatterValueCodeTypes.Parse. Unlike the other queries here, this one
 * has no ORDER BY, so row order is left to the database.
 */
#pragma warning disable IDE0005
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Enums;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Needles.Legacy;

internal record MatterValue : LegacyRecord<long>
{
    public required long MatterId { get; init; }
    /// <summary>
    /// Nullable because Parser sends the ItemID and ItemFileWarnici values through ZeroIsNull
    /// before storing them here.
    /// </summary>
    public required long? NameId { get; init; }
    public required long? ProviderNameId { get; init; }
    public required string? MatterValueCodeId { get; init; }
    public required string? Description { get; init; } // May contain Emoji's
    public required decimal Amount_Total { get; init; }
    public required decimal Amount_Due { get; init; }
    /// <summary>
    /// Date_From and Date_Till come from FileOpened and FileClosed and, like the timestamps, pass
    /// through OldIsNull with a null argument.
    /// </summary>
    public required DateOnly? Date_From { get; init; }
    public required DateOnly? Date_Till { get; init; }
    /// <summary>
    /// Type is read from the Letters column; CR and DB in any letter case map to Credit and Debit,
    /// while null or any other value gives Unknown.
    /// </summary>
    public required MatterValueCodeType Type { get; init; }
    public required DateTime? Created_At_Local { get; init; } // Stored in Local time in Needles
    public required DateTime? Updated_At_Local { get; init; } // Stored in Local time in Needles
    public required string? Created_By_Staff_Id { get; init; }
    public required string? Updated_By_Staff_Id { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Postfix.Add(Amount_Total)
            .Data.Add(Description);
    }

    private static MatterValue Parser(DataReaderParserContext Context)
    {
        // Amount_Total and Amount_Due are read as decimals from ManualTotal and ManualBalance, and
        // FileAlias supplies the Description.
        return new()
        {
            Id = Context.TryParseLong(Ns.ItemFileID),

            MatterId = Context.TryParseLong(Ns.FileItemFileId),
            NameId = Context.TryParseLong(Ns.ItemId).ZeroIsNull(),
            ProviderNameId = Context.TryParseLong(Ns.ItemFileWarnici).ZeroIsNull(),
            MatterValueCodeId = Context.TryParseString(Ns.FileType),
            Description = Context.TryParseString(Ns.FileAlias),
            Amount_Total = Context.TryParseDecimal(Ns.ManualTotal),
            Amount_Due = Context.TryParseDecimal(Ns.ManualBalance),
            Type = MatterValueCodeTypes.Parse(Context.TryParseString(Ns.Letters)),

            Date_From = Context.TryParseDateOnly(Ns.FileOpened).OldIsNull((DateOnly?)null),
            Date_Till = Context.TryParseDateOnly(Ns.FileClosed).OldIsNull((DateOnly?)null),

            Created_At_Local = Context.TryParseDateTime(Ns.DateCreatedAsDateTime)
                .OldIsNull((DateTime?)null),

            Updated_At_Local = Context.TryParseDateTime(Ns.DateUpdatedAsDateTime)
                .OldIsNull((DateTime?)null),

            Created_By_Staff_Id = Context.TryParseString(Ns.UserId),
            Updated_By_Staff_Id = Context.TryParseString(Ns.UpdatedBy)
        };
    }

    public static IAsyncEnumerable<MatterValue> ListAsync
    (
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
    )
    {
        // The created and updated timestamps use the same padding as the note query, with the date
        // padded to eight digits and the time to six before To_Date.
        const string SqlQuery = """
            SELECT
                -- Primary Key
                ItemFileID,

                -- FK's
                FileItemFileID,
                ItemID,
                ItemFileWarnici,

                -- MatterValueType
                FileType,

                FileAlias,
                ManualTotal,
                ManualBalance,

                FileOpened,
                FileClosed,

                Letters,

                -- Datetime
                To_Date(concat(lpad(DateCreated, 8, '0'), lpad(TimeCreated, 6, '0')), 'YYYYMMDD HH24MISS') AS DateCreatedAsDateTime,
                To_Date(concat(lpad(DateUpdated, 8, '0'), lpad(TimeUpdated, 6, '0')), 'YYYYMMDD HH24MISS') AS DateUpdatedAsDateTime,

                UserId,
                UpdatedBy
            -- Needles does not keep a History of these, no exporter required
            FROM PMIfile
            """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SqlQuery, Token);
    }
}
