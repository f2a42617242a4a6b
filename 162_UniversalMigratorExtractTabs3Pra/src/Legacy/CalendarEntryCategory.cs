/*
 * Reads the rows of the CalendarEntryCategory table into immutable records. ListAsync builds a
 * select in which every column is trimmed and given an alias that starts with
 * "CalendarEntryCategory_Safe_". It passes that query, together with Parser, to
 * LegacyParser.ListAsync. Parser then reads each row back by those same aliases, so the query and
 * the parser must change together. The rows come back ordered by Id ascending. ToString and
 * PrintMembers replace the record's generated text form with one that lists the base members first
 * and then this type's five columns.
 */
namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;

using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using Storage;
using Storage.Legacy;

/// <summary>
///     Contains category definitions for calendar entries.
/// </summary>
internal record CalendarEntryCategory : LegacyRecord<long>
{
    /// <summary>
    /// Maps one result row to a record by alias. Every alias read here is built from the same
    /// nameof parts as the query, so a property rename changes both sides at once. The string reads
    /// all pass true as their second argument.
    /// </summary>
    private static CalendarEntryCategory Parser(DataReaderParserContext Context)
        => new()
        {
            Id                       = Context.TryParseLong($"{nameof(CalendarEntryCategory)}_Safe_{nameof(Id)}"),
            IsPrivate                = Context.TryParseBool($"{nameof(CalendarEntryCategory)}_Safe_{nameof(IsPrivate)}"),
            Priority                 = Context.TryParseLong($"{nameof(CalendarEntryCategory)}_Safe_{nameof(Priority)}"),
            ReferenceCode            = Context.TryParseString($"{nameof(CalendarEntryCategory)}_Safe_{nameof(ReferenceCode)}", true),
            Subject                  = Context.TryParseString($"{nameof(CalendarEntryCategory)}_Safe_{nameof(Subject)}", true),
            Type                     = Context.TryParseString($"{nameof(CalendarEntryCategory)}_Safe_{nameof(Type)}", true)
        };

    /// <summary>
    ///     When <see langword="true"/>, the entry contains confidential information.
    /// </summary>
    public required Boolean IsPrivate { get; init; }

    /// <summary>
    ///     Model priority.
    /// </summary>
    public required Int64 Priority { get; init; }

    /// <summary>
    ///     Category identifier.
    /// </summary>
    public required String ReferenceCode { get; init; }

    /// <summary>
    ///     Category description.
    /// </summary>
    public required String Subject { get; init; }

    /// <summary>
    ///     Always 'A'.
    /// </summary>
    public required String Type { get; init; }

    /// <summary>
    /// Adds Subject as data to whatever display the base record builds, so a category shows in the
    /// debugger by its description.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

    /// <summary>
    ///     Loads all of the records in <see cref="CalendarEntryCategory"/> table.
    /// </summary>
    public static IAsyncEnumerable<CalendarEntryCategory> ListAsync(String ConnectionString,
                                                                    DatabaseConnectionType ConnectionType,
                                                                    CancellationToken Token = default)
    {
        // Property names also serve as the source column names, so renaming a property renames the
        // column the query asks for, not just the alias. The Id column is trimmed like the rest
        // and is parsed back into a long by Parser.
        String query
            = $"""
               select
                         trim({nameof(LegacyRecord<>.Id)}) as {nameof(CalendarEntryCategory)}_Safe_{nameof(Id)}
                       , trim({nameof(IsPrivate)}) as {nameof(CalendarEntryCategory)}_Safe_{nameof(IsPrivate)}
                       , trim({nameof(Priority)}) as {nameof(CalendarEntryCategory)}_Safe_{nameof(Priority)}
                       , trim({nameof(ReferenceCode)}) as {nameof(CalendarEntryCategory)}_Safe_{nameof(ReferenceCode)}
                       , trim({nameof(Subject)}) as {nameof(CalendarEntryCategory)}_Safe_{nameof(Subject)}
                       , trim({nameof(Type)}) as {nameof(CalendarEntryCategory)}_Safe_{nameof(Type)}
               from      {nameof(CalendarEntryCategory)}
               order by  {nameof(CalendarEntryCategory)}_Safe_{nameof(Id)} asc
               """;
        // Parser is handed over as a delegate and applied to each row; Token is passed through
        // unchanged.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
    }

    /// <inheritdoc />
    public override String ToString()
    {
        StringBuilder builder = new();
        builder.Append(value: $"{nameof(CalendarEntryCategory)} ");
        builder.Append(value: '{');
        // PrintMembers here always returns true, so a space always follows the members and the
        // text ends as "... ,Type = A }".
        if (PrintMembers(builder)) { builder.Append(value: ' '); }
        builder.Append(value: '}');
        return builder.ToString();
    }

    /// <inheritdoc />
    protected override Boolean PrintMembers(StringBuilder builder)
    {
        // The " ," separator is added only when the base record printed something. It puts the
        // space before the comma, giving for example "IsPrivate = True ,Priority = 3".
        if (base.PrintMembers(builder)) { builder.Append(value: " ,"); }
        builder.Append(value: $"{nameof(IsPrivate)} = ");
        builder.Append(IsPrivate.ToString());
        builder.Append(value: $" ,{nameof(Priority)} = ");
        builder.Append(Priority.ToString());
        builder.Append(value: $" ,{nameof(ReferenceCode)} = ");
        builder.Append(ReferenceCode);
        builder.Append(value: $" ,{nameof(Subject)} = ");
        builder.Append(Subject);
        builder.Append(value: $" ,{nameof(Type)} = ");
        builder.Append(Type);
        return true;
    }
}
