/*
 * Reads calendar entry category rows from a legacy table and maps each to an immutable record with
 * an id, a reference code and seven optional subject texts. ListAsync builds a SELECT of those
 * nine columns in ascending id order and hands it, with the private Parser as the row-mapping
 * callback, to LegacyParser.ListAsync. ToString and PrintMembers build the text form, with the
 * base record's members printed before this record's own.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ZalroRio.Legacy;

internal partial record CalendarEntryCategory : LegacyRecord<long>
{
    public required string ReferenceCode { get; init; }
    /// <summary>
    /// Holds the Theme, Sujet, Expediteur, Present, DamePresente, Excuse and Convie columns in that
    /// order, so consumers reading by position depend on the order Parser uses; any entry may be
    /// null.
    /// </summary>
    public required ImmutableArray<string?> Subjects { get; init; }

    /// <summary>
    /// Extends the base debugger display by adding the subject entries, passed through Coalesce, to
    /// its data part.
    /// </summary>
    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Subjects.Coalesce());

    private static CalendarEntryCategory Parser(DataReaderParserContext Context)
    {
        // ImmutableCollectionsMarshal wraps the collection-expression array without copying;
        // nothing else holds a reference to that array, so the record's subjects cannot change
        // afterwards.
        return new CalendarEntryCategory
        {
            Id = Context.TryParseLong(CalendarEntryCategory.RecordFieldId),
            ReferenceCode = Context.TryParseString(CalendarEntryCategory.RecordFieldReferenceCode, true),
            Subjects = ImmutableCollectionsMarshal.AsImmutableArray((string?[])[Context.TryParseString(CalendarEntryCategory.RecordFieldTheme, true), Context.TryParseString(CalendarEntryCategory.RecordFieldSujet, true), Context.TryParseString(CalendarEntryCategory.RecordFieldExpediteur, true), Context.TryParseString(CalendarEntryCategory.RecordFieldPresent, true), Context.TryParseString(CalendarEntryCategory.RecordFieldDamePresente, true), Context.TryParseString(CalendarEntryCategory.RecordFieldExcuse, true), Context.TryParseString(CalendarEntryCategory.RecordFieldConvie, true)]),
        };
    }

    public static IAsyncEnumerable<CalendarEntryCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The column list here must stay in step with the fields Parser reads, or Parser will ask
        // for a column the query did not return.
        string Query = $"""
                        SELECT {CalendarEntryCategory.RecordFieldId}, {CalendarEntryCategory.RecordFieldReferenceCode}, {CalendarEntryCategory.RecordFieldTheme}, {CalendarEntryCategory.RecordFieldSujet}, {CalendarEntryCategory.RecordFieldExpediteur}, {CalendarEntryCategory.RecordFieldPresent}, {CalendarEntryCategory.RecordFieldDamePresente}, {CalendarEntryCategory.RecordFieldExcuse}, {CalendarEntryCategory.RecordFieldConvie} FROM {CalendarEntryCategory.TableName} ORDER BY {CalendarEntryCategory.RecordFieldId}
                        """;
        return LegacyParser.ListAsync<CalendarEntryCategory>(ConnectionString, ConnectionType, CalendarEntryCategory.Parser, Query, Token);
    }

    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append("CalendarEntryCategory");
        builder.Append(" { ");
        // PrintMembers here always returns true, so a space always precedes the closing brace.
        if (this.PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // A true result means the base record wrote members, so a comma is added before this
        // record's own.
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append("ReferenceCode");
        builder.Append(" = ");
        builder.Append((object?)this.ReferenceCode);
        builder.Append(", ");
        builder.Append("Subjects");
        builder.Append(" = ");
        builder.Append(this.Subjects.ToString());
        return true;
    }
}
