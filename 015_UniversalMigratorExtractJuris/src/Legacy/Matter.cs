/*
 * Loads every row of the legacy Matter table into Matter records, ordered by MatterId. ListAsync
 * sends a single fixed query with Parser to LegacyParser.ListAsync, which streams one record per
 * row. Parser reads each column by name. The one-letter stage code is turned into a MatterStage by
 * MatterStages.Parse.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Juris.Legacy;

internal record Matter : LegacyRecord<long>
{
    public required long ContactId { get; init; }
    /// <summary>
    /// Nullable: the parser passes the raw BillToID value through DefaultIsNull with 0.
    /// </summary>
    public required long? BillToId { get; init; }
    /// <summary>
    /// Every string field is parsed with allowDBNull set, including the ones declared non-nullable.
    /// </summary>
    public required string ClientCode { get; init; }
    public required string MatterCode { get; init; }
    public required string? Subject { get; init; }
    public required string? Description { get; init; }
    public required string? Notes { get; init; }
    public required string PracticeAreaId { get; init; }
    public required string RateClassId { get; init; }
    public required string OfficeId { get; init; }
    /// <summary>
    /// Holds the StaffLeadID column value as read.
    /// </summary>
    public required string PrimaryPointOfContact_Name { get; init; }
    /// <summary>
    /// Both dates pass through OldIsNull after parsing, and the properties are nullable.
    /// </summary>
    public required DateTime? Opened_At_Local { get; init; }
    public required DateTime? Closed_At_Local { get; init; }
    public required MatterStage Stage { get; init; }

    /// <summary>
    /// Debugger text adds only Subject to the base display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Subject)
    ;

    /// <summary>
    /// Column names differ from property names: Subject comes from MatterDesc, Description from
    /// DescLong, and Notes from NotesCanned.
    /// </summary>
    private static Matter Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong("MatterId"),
        ContactId = Context.TryParseLong("ContactId"),
        BillToId = Context.TryParseLong("BillToID").DefaultIsNull(0),
        ClientCode = Context.TryParseString("ClientID", allowDBNull: true),
        MatterCode = Context.TryParseString("MatterCode", allowDBNull: true),
        Subject = Context.TryParseString("MatterDesc", allowDBNull: true),
        Description = Context.TryParseString("DescLong", allowDBNull: true),
        Notes = Context.TryParseString("NotesCanned", allowDBNull: true),
        PracticeAreaId = Context.TryParseString("PracticeID", allowDBNull: true),
        RateClassId = Context.TryParseString("RateClassID", allowDBNull: true),
        OfficeId = Context.TryParseString("OfficeID", allowDBNull: true),
        PrimaryPointOfContact_Name = Context.TryParseString("StaffLeadID", allowDBNull: true),
        Opened_At_Local = Context.TryParseDateTime("DateOpen").OldIsNull(),
        Closed_At_Local = Context.TryParseDateTime("DateClose").OldIsNull(),
        Stage = MatterStages.Parse(Context.TryParseString("StageID", allowDBNull: true)),
    };

    /// <summary>
    /// Streams all matters in MatterId order, with no filter.
    /// </summary>
    public static IAsyncEnumerable<Matter> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
    )
    {
        var query = $"""
            Select
                MatterId,
                ContactID,
                BillToID,
                ClientId,
                MatterCode,
                MatterDesc,
                Desclong,
                NotesCanned,
                PracticeID,
                RateClassID,
                OfficeID,
                StaffLeadID,
                DateOpen,
                DateClose,
                StageID
            From
                Matter
            Order
                By MatterId
        """;

        return LegacyParser.ListAsync(
            ConnectionString,
            ConnectionType,
            Parser,
            query,
            Token
        );
    }
}
