/*
 * Reads rows of a legacy calendar table into immutable Calendar records and streams them
 * asynchronously. ListAsync passes the query text from Strings, together with the static Parser as
 * the row mapping, to LegacyParser.ListAsync. Parser fills every property from a
 * DataReaderParserContext: nullable long columns go through ZeroIsNull, date columns through
 * OldIsNull, and strings are read with a true flag. ToString and PrintMembers override the
 * record's text form and write each property between label tokens taken from Strings.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.NorveVex.Legacy;

/// <summary>
/// Id comes from LegacyRecord&lt;long&gt;. Every property is required, so any construction,
/// including Parser's, must set all of them or it will not compile.
/// </summary>
internal record Calendar : LegacyRecord<long>
{
    public required long Added_to { get; init; }
    public required long Added_by { get; init; }
    /// <summary>
    /// Nullable long columns are passed through ZeroIsNull in Parser, while non-nullable ones such
    /// as Added_to take the TryParseLong result directly.
    /// </summary>
    public required long? Link_type { get; init; }
    public required long? Link_id { get; init; }
    public required string Subject { get; init; }
    public required string Label { get; init; }
    public required string Description { get; init; }
    public required string Location { get; init; }
    public required DateTime? Datetime_From { get; init; }
    public required DateTime? Datetime_Till { get; init; }
    public required bool AllDay_Event { get; init; }
    public required DateTime? Last_updated { get; init; }
    public required string O365_id { get; init; }
    public required string Google_id { get; init; }
    public required DateTime? Google_last_updated { get; init; }
    public required DateTime? O365_last_updated { get; init; }
    public required long? File_type { get; init; }
    public required long? File_number { get; init; }
    public required string SourceObject { get; init; }

    /// <summary>
    /// Returns the base builder untouched, so the debugger display adds none of this record's own
    /// properties.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }

    /// <summary>
    /// Each column name comes from Strings. A new property therefore needs its own Strings entry
    /// and an assignment in this initializer.
    /// </summary>
    private static Calendar Parser(DataReaderParserContext Context)
    {
        return new()
        {
            Id = Context.TryParseLong(Strings.Id),
            Added_to = Context.TryParseLong(Strings.Added_to),
            Added_by = Context.TryParseLong(Strings.Added_by),
            Link_type = Context.TryParseLong(Strings.Link_type).ZeroIsNull(),
            Link_id = Context.TryParseLong(Strings.Link_id).ZeroIsNull(),
            Subject = Context.TryParseString(Strings.Subject, true),
            Label = Context.TryParseString(Strings.Label, true),
            Description = Context.TryParseString(Strings.Description, true),
            Location = Context.TryParseString(Strings.Location, true),
            Datetime_From = Context.TryParseDateTime(Strings.Datetime_From).OldIsNull(),
            Datetime_Till = Context.TryParseDateTime(Strings.Datetime_Till).OldIsNull(),
            AllDay_Event = Context.TryParseBool(Strings.AllDay_Event),
            Last_updated = Context.TryParseDateTime(Strings.Last_updated).OldIsNull(),
            O365_id = Context.TryParseString(Strings.O365_id, true),
            Google_id = Context.TryParseString(Strings.Google_id, true),
            Google_last_updated = Context.TryParseDateTime(Strings.Google_last_updated).OldIsNull(),
            O365_last_updated = Context.TryParseDateTime(Strings.O365_last_updated).OldIsNull(),
            File_type = Context.TryParseLong(Strings.File_type).ZeroIsNull(),
            File_number = Context.TryParseLong(Strings.File_number).ZeroIsNull(),
            SourceObject = Context.TryParseString(Strings.SourceObject, true),
        };
    }

    /// <summary>
    /// The query is a fixed statement with no filter parameters. The enumerable is returned without
    /// being awaited here, and the token is handed on unchanged.
    /// </summary>
    public static IAsyncEnumerable<Calendar> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string sql = Strings.SelectStatement;
        return LegacyParser.ListAsync<Calendar>(ConnectionString, ConnectionType, Parser, sql, Token);
    }

    public override string ToString()
    {
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
        // The output is the two opening tokens, the member list, an optional space and a closing
        // brace.
        stringBuilder.Append(Strings.ToString_token1);
        stringBuilder.Append(Strings.ToString_token2);
        // The space is added only when PrintMembers reports that it wrote something. The override
        // below always returns true, so the space is always present.
        if (PrintMembers(stringBuilder))
        {
            stringBuilder.Append(' ');
        }


        stringBuilder.Append('}');
        return stringBuilder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        {
            // When the base reports that it wrote its own members, such as Id, a separator token
            // is added before this record's first label.
            if (base.PrintMembers(builder))
            {
                builder.Append(Strings.PrintMembers_token1);
            }

            // Nullable values with no value print as empty text, because Nullable<T>.ToString
            // returns an empty string in that case. A null string passed to Append adds nothing.
            builder.Append(Strings.PrintMembers_token2);
            builder.Append(Added_to.ToString());
            builder.Append(Strings.PrintMembers_token3);
            builder.Append(Added_by.ToString());
            builder.Append(Strings.PrintMembers_token4);
            builder.Append(Link_type.ToString());
            builder.Append(Strings.PrintMembers_token5);
            builder.Append(Link_id.ToString());
            builder.Append(Strings.PrintMembers_token6);
            builder.Append(Subject);
            builder.Append(Strings.PrintMembers_token7);
            builder.Append(Label);
            builder.Append(Strings.PrintMembers_token8);
            builder.Append(Description);
            builder.Append(Strings.PrintMembers_token9);
            builder.Append(Location);
            builder.Append(Strings.PrintMembers_token10);
            builder.Append(Datetime_From.ToString());
            builder.Append(Strings.PrintMembers_token11);
            builder.Append(Datetime_Till.ToString());
            builder.Append(Strings.PrintMembers_token12);
            builder.Append(AllDay_Event.ToString());
            builder.Append(Strings.PrintMembers_token13);
            builder.Append(Last_updated.ToString());
            builder.Append(Strings.PrintMembers_token14);
            builder.Append(O365_id);
            builder.Append(Strings.PrintMembers_token15);
            builder.Append(Google_id);
            builder.Append(Strings.PrintMembers_token16);
            builder.Append(Google_last_updated.ToString());
            builder.Append(Strings.PrintMembers_token17);
            builder.Append(O365_last_updated.ToString());
            builder.Append(Strings.PrintMembers_token18);
            builder.Append(File_type.ToString());
            builder.Append(Strings.PrintMembers_token19);
            builder.Append(File_number.ToString());
            builder.Append(Strings.PrintMembers_token20);
            builder.Append(SourceObject);
        }
        // Returns true unconditionally, even if every value printed as empty.
        return true;
    }
}
