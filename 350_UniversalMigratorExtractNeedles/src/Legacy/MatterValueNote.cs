/*
 * Loads notes attached to matter values from a legacy Needles database as MatterValueNote records
 * keyed by a long Id. ListAsync pairs the note query with the static Parser and hands both to
 * LegacyParser.ListAsync. Parser fills one record per row, including the MatterValue_Id that links
 * the note to its matter value and the staff codes of the note's creator and last editor.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Needles.Legacy;

internal record MatterValueNote : LegacyRecord<long>
{
    /// <summary>
    /// staff id the note belongs to
    /// </summary>
    public required string Staff_Id { get; init; }

    /// <summary>
    /// original Needles Id for a Matter Value record
    /// </summary>
    public required long MatterValue_Id { get; init; }

    /// <summary>
    /// note topic
    /// </summary>
    public required string? Topic { get; init; }

    /// <summary>
    /// actual note
    /// </summary>
    public required string? Description { get; init; }

    /// <summary>
    /// date the note was made
    /// </summary>
    public required DateTime? Date_Local { get; init; }

    /// <summary>
    /// date/time the note was created
    /// </summary>
    public required DateTime? Created_At_Local { get; init; }

    /// <summary>
    /// date/time the note was last updated
    /// </summary>
    public required DateTime? Updated_At_Local { get; init; }

    /// <summary>
    /// code to the person who created the note
    /// </summary>
    public required string? Created_By_Staff_Id { get; init; }

    /// <summary>
    /// code to the person who last updated the note
    /// </summary>
    public required string? Updated_By_Staff_Id { get; init; }

    /// <summary>
    /// Shows the topic in the type slot and the note text in the data slot of the debugger display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Type.Add(Topic).Data.Add(Description);

    /// <summary>
    /// Every required property is set here. The null-forgiving operators only silence compiler
    /// nullability warnings and add no runtime check.
    /// </summary>
    static MatterValueNote Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong(NV.MatterValueNote.MatterValueNote.Id)!,
        Staff_Id = Context.TryParseString(NV.MatterValueNote.MatterValueNote.Staff_Id, true)!,
        MatterValue_Id = Context.TryParseLong(NV.MatterValueNote.MatterValueNote.MatterValue_Id)!,
        Topic = Context.TryParseString(NV.MatterValueNote.MatterValueNote.Topic, true)!,
        Description = Context.TryParseString(NV.MatterValueNote.MatterValueNote.Description, true)!,
        Date_Local = Context.TryParseDateTime(NV.MatterValueNote.MatterValueNote.Date, NV.MatterValueNote.MatterValueNote.Date_Local),
        Created_At_Local = Context.TryParseDateTime(NV.MatterValueNote.MatterValueNote.Created_At)!.OldIsNull(),
        Updated_At_Local = Context.TryParseDateTime(NV.MatterValueNote.MatterValueNote.Updated_At)!.OldIsNull(),
        Created_By_Staff_Id = Context.TryParseString(NV.MatterValueNote.MatterValueNote.Created_By_Staff_id, true)!,
        Updated_By_Staff_Id = Context.TryParseString(NV.MatterValueNote.MatterValueNote.Updated_By_Staff_id, true)!,
    };

    public static IAsyncEnumerable<MatterValueNote> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, System.Threading.CancellationToken Token = default)
    {
        // The SQL text and the column names Parser reads both come from NV. A column added to the
        // query reaches the record only if Parser also reads it.
        var sql = NV.MatterValueNote.MatterValueNote.SQL;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
