/*
 * Reads rows from legacy tables into immutable records: matter participants, their relationships,
 * matter stages, three kinds of notes and participant types. Each record pairs a private static
 * Parser, which maps named columns from a DataReaderParserContext onto required init-only
 * properties, with a public ListAsync. ListAsync hands that parser and a SELECT query to
 * LegacyParser.ListAsync and streams the results as an IAsyncEnumerable that honours the
 * cancellation token. The note records share Note.ParserBase and copy its result into their own
 * type. Relationship rows turn their disposition code into an enum through
 * ParticipantDispositions.Parse before the record is built.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Extract.AderantExpert.Primitives;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Legacy;

/// <summary>
/// Links a contact to a matter by their identifiers; the matter side is nullable, so a participant
/// row may carry no matter.
/// </summary>
internal record MatterParticipatingContact : LegacyRecord<long> {
    public required long Contact_Id { get; init; }
    public required long? Matter_Id { get; init; }

    /// <summary>
    /// Adds nothing to the base display, so the debugger view shows only what LegacyRecord
    /// provides.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder);

    /// <summary>
    /// Reads the matter column through the context's Matter_Id helper rather than TryParseLong,
    /// unlike the other two identifier columns.
    /// </summary>
    private static MatterParticipatingContact Parser(DataReaderParserContext Context)
        => new() {
            Id = Context.TryParseLong(@"MatterParticipatingContact_ID"),
            Contact_Id = Context.TryParseLong(@"Contact_ID"),
            Matter_Id = Context.Matter_Id(@"Matter_ID")
        };

    public static IAsyncEnumerable<MatterParticipatingContact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        => LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, @"
            SELECT *
            FROM MatterParticipatingContact", Token);
}

/// <summary>
/// Joins a participating contact to a relationship type and records how that party stands toward
/// the matter.
/// </summary>
internal record MatterParticipatingContactRelationship : LegacyRecord<long> {
    public required long MatterParticipatingContact_Id { get; init; }
    public required string RelationshipType_Id { get; init; }
    public required ParticipantDisposition Disposition { get; init; }
    public required DateTime? Created_At { get; init; }

    /// <summary>
    /// Shows the relationship type and the disposition in the debugger view, so rows can be told
    /// apart without expanding them.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(RelationshipType_Id)
            .Status.Add(Disposition);

    /// <summary>
    /// Reads the raw disposition code first and converts it through ParticipantDispositions.Parse,
    /// so a null or unrecognised code becomes Unknown instead of failing the row.
    /// </summary>
    private static MatterParticipatingContactRelationship Parser(DataReaderParserContext Context) {
        var dispositionRaw = Context.TryParseString(@"ParticipantDispositionType_ID", true);
        var Disposition = ParticipantDispositions.Parse(dispositionRaw);
        return new() {
            Id = Context.TryParseLong(@"MatterParticipatingContactRelationship_ID"),
            MatterParticipatingContact_Id = Context.TryParseLong(@"MatterParticipatingContact_ID"),
            RelationshipType_Id = Context.TryParseString(@"ParticipantRelationshipType_ID", true),
            Disposition = Disposition,
            Created_At = Context.Date_Added(@"Date_Added")
        };
    }

    /// <summary>
    /// The WHERE clause skips any row whose relationship identifier is 0, so such rows never reach
    /// the parser.
    /// </summary>
    public static IAsyncEnumerable<MatterParticipatingContactRelationship> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        => LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, @"
            SELECT *
            FROM MatterParticipatingContactRelationship
            WHERE MatterParticipatingContactRelationship_ID <> 0", Token);
}

/// <summary>
/// Represents a matter stage entry in the Aderant Expert database.
/// </summary>
internal record MatterStage : LegacyRecord<string> {
    /// <summary>
    /// Keyed by a string identifier rather than a number, unlike the participant and note records.
    /// </summary>
    public required string Subject { get; init; }
    public required string? Description { get; init; }
    public required DateTime? Updated_At { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject);

    /// <summary>
    /// The stage's description column may be absent, while the subject is always set and drives the
    /// debugger view.
    /// </summary>
    private static MatterStage Parser(DataReaderParserContext Context)
        => new() {
            Id = Context.TryParseString(@"MatterStage_ID", true),
            Subject = Context.TryParseString(@"MatterStage_Subject", true),
            Description = Context.TryParseString(@"MatterStage_Description", true),
            Updated_At = Context.Last_Modified(@"Last_Modified")
        };

    public static IAsyncEnumerable<MatterStage> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        => LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, @"
            SELECT *
            FROM MatterStage", Token);
}

/// <summary>
/// Represents a note on a contact/matter.
/// </summary>
internal record ContactMatterNote : Note {
    /// <summary>
    /// ParserBase returns a plain Note, so this parser copies its four fields into a new
    /// ContactMatterNote. Without the copy, the stream would yield base Note instances instead of
    /// this type.
    /// </summary>
    private static ContactMatterNote Parser(DataReaderParserContext Context) {
        var note = ParserBase(Context);
        return new ContactMatterNote {
            Id = note.Id,
            ColumnId = note.ColumnId,
            Description = note.Description,
            Updated_At = note.Updated_At
        };
    }

    /// <summary>
    /// Reads the ContactMatterNote table with the shared note column layout handled by ParserBase.
    /// </summary>
    public static IAsyncEnumerable<ContactMatterNote> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        => LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, @"
            SELECT *
            FROM ContactMatterNote", Token);
}

/// <summary>
/// Represents a note on a time activity.
/// </summary>
internal record TimeActivityNote : Note {
    /// <summary>
    /// Builds the base note and copies every field into a TimeActivityNote; any field added to Note
    /// must also be copied here.
    /// </summary>
    private static TimeActivityNote Parser(DataReaderParserContext Context) {
        var note = ParserBase(Context);
        return new TimeActivityNote {
            Id = note.Id,
            ColumnId = note.ColumnId,
            Description = note.Description,
            Updated_At = note.Updated_At
        };
    }

    public static IAsyncEnumerable<TimeActivityNote> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        => LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, @"
            SELECT *
            FROM TimeActivityNote", Token);
}

/// <summary>
/// Represents a note on an expense activity.
/// </summary>
internal record ExpenseActivityNote : Note {
    /// <summary>
    /// Copies the base note into an ExpenseActivityNote in the same way as the other note parsers;
    /// a new Note field needs adding here too.
    /// </summary>
    private static ExpenseActivityNote Parser(DataReaderParserContext Context) {
        var note = ParserBase(Context);
        return new ExpenseActivityNote {
            Id = note.Id,
            ColumnId = note.ColumnId,
            Description = note.Description,
            Updated_At = note.Updated_At
        };
    }

    public static IAsyncEnumerable<ExpenseActivityNote> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        => LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, @"
            SELECT *
            FROM ExpenseActivityNote", Token);
}

/// <summary>
/// Base for the three note records; it holds the parsing shared by all note tables.
/// </summary>
internal record Note : LegacyRecord<long> {
    public required long ColumnId { get; init; }
    public required string Description { get; init; }
    public required DateTime? Updated_At { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Description);

    /// <summary>
    /// Builds one Description from six text columns, joined with " - " in the order listed, so
    /// Comments always comes before PrivateComments and so on. The identifier and column values are
    /// read from ActivityNote_ID and ActivityNoteColumn_ID, which every note table is expected to
    /// have.
    /// </summary>
    protected static Note ParserBase(DataReaderParserContext Context)
        => new() {
            Id = Context.TryParseLong(@"ActivityNote_ID"),
            ColumnId = Context.TryParseLong(@"ActivityNoteColumn_ID"),
            Description = new[] {
                Context.TryParseString(@"Comments", true),
                Context.TryParseString(@"PrivateComments", true),
                Context.TryParseString(@"Precedent", true),
                Context.TryParseString(@"Goals", true),
                Context.TryParseString(@"ClosingSummary", true),
                Context.TryParseString(@"Description", true)
            }.Join(@" - ", 1),
            Updated_At = Context.Last_Modified(@"Last_Modified")
        };
}

internal static class ParticipantDispositions {
    /// <summary>
    /// Matching ignores case because the input is upper-cased with the invariant culture first, so
    /// "c" and "C" both give Client. A null input short-circuits through the null-conditional
    /// operator and falls to the discard arm. Any other code, such as "X" or a longer string, also
    /// returns Unknown.
    /// </summary>
    public static ParticipantDisposition Parse(string? Input)
        => Input?.ToUpperInvariant() switch {
            "A" => ParticipantDisposition.Adverse,
            "C" => ParticipantDisposition.Client,
            "F" => ParticipantDisposition.Friendly,
            "L" => ParticipantDisposition.Allied,
            "N" => ParticipantDisposition.Neutral,
            "P" => ParticipantDisposition.PotentiallyAdverse,
            "R" => ParticipantDisposition.Related,
            _ => ParticipantDisposition.Unknown
        };
}

/// <summary>
/// Lookup record for participant types, keyed by a string identifier.
/// </summary>
internal record ParticipantType : LegacyRecord<string> {
    public required string Subject { get; init; }
    public required DateTime? Updated_At { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject);

    /// <summary>
    /// Takes Subject from the Description column through the context's Description helper, not from
    /// a subject column.
    /// </summary>
    private static ParticipantType Parser(DataReaderParserContext Context)
        => new() {
            Id = Context.TryParseString(@"ParticipantType_ID", true),
            Subject = Context.Description(@"Description"),
            Updated_At = Context.Last_Modified(@"Last_Modified")
        };

    public static IAsyncEnumerable<ParticipantType> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        => LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, @"
            SELECT *
            FROM ParticipantType", Token);
}
