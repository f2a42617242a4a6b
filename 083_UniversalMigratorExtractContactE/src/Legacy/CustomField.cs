/*
 * Reads custom field definitions from the legacy CPFI55 table and turns each row whose Flag is 300
 * into an immutable CustomField record. ListAsync gives the SQL text and the private Parser to
 * LegacyParser.ListAsync, which calls Parser with a context for each row it reads. Parser fills
 * three parallel arrays of twelve slots each in column order. Slot i of CustomStringNames,
 * CustomLongNames and CustomLongTypes therefore comes from the columns numbered i. The SELECT list
 * in ListAsync and the column names read in Parser must stay in step.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ContactEase.Legacy;

/// <summary>
/// Represents a customized field definition.
/// </summary>
internal record CustomField : LegacyRecord<double>
{
    /// <summary>
    /// Reads every field by column name from the current row, so each name used here must appear in
    /// the SELECT list of ListAsync.
    /// </summary>
    private static CustomField Parser(DataReaderParserContext Context)
    {
        // The collection expressions build ImmutableArray values, and each array keeps the 0 to 11
        // order of its columns. For example, CustomLong3Name lands in CustomLongNames[3] and
        // CustomLong3Type in CustomLongTypes[3].
        return new CustomField
        {
            Id = Context.TryParseLong("Id"),
            CustomStringNames = [
                Context.TryParseString("CustomString0Name"),
                Context.TryParseString("CustomString1Name"),
                Context.TryParseString("CustomString2Name"),
                Context.TryParseString("CustomString3Name"),
                Context.TryParseString("CustomString4Name"),
                Context.TryParseString("CustomString5Name"),
                Context.TryParseString("CustomString6Name"),
                Context.TryParseString("CustomString7Name"),
                Context.TryParseString("CustomString8Name"),
                Context.TryParseString("CustomString9Name"),
                Context.TryParseString("CustomString10Name"),
                Context.TryParseString("CustomString11Name"),
            ],
            CustomLongNames = [
                Context.TryParseString("CustomLong0Name"),
                Context.TryParseString("CustomLong1Name"),
                Context.TryParseString("CustomLong2Name"),
                Context.TryParseString("CustomLong3Name"),
                Context.TryParseString("CustomLong4Name"),
                Context.TryParseString("CustomLong5Name"),
                Context.TryParseString("CustomLong6Name"),
                Context.TryParseString("CustomLong7Name"),
                Context.TryParseString("CustomLong8Name"),
                Context.TryParseString("CustomLong9Name"),
                Context.TryParseString("CustomLong10Name"),
                Context.TryParseString("CustomLong11Name"),
            ],
            CustomLongTypes = [
                CustomNumberTypes.Parse(Context.TryParseLong("CustomLong0Type")),
                CustomNumberTypes.Parse(Context.TryParseLong("CustomLong1Type")),
                CustomNumberTypes.Parse(Context.TryParseLong("CustomLong2Type")),
                CustomNumberTypes.Parse(Context.TryParseLong("CustomLong3Type")),
                CustomNumberTypes.Parse(Context.TryParseLong("CustomLong4Type")),
                CustomNumberTypes.Parse(Context.TryParseLong("CustomLong5Type")),
                CustomNumberTypes.Parse(Context.TryParseLong("CustomLong6Type")),
                CustomNumberTypes.Parse(Context.TryParseLong("CustomLong7Type")),
                CustomNumberTypes.Parse(Context.TryParseLong("CustomLong8Type")),
                CustomNumberTypes.Parse(Context.TryParseLong("CustomLong9Type")),
                CustomNumberTypes.Parse(Context.TryParseLong("CustomLong10Type")),
                CustomNumberTypes.Parse(Context.TryParseLong("CustomLong11Type")),
            ],
        };
    }

    /// <summary>
    /// The query runs through LegacyParser with the given connection string and connection type,
    /// and Token is passed on to it.
    /// </summary>
    public static IAsyncEnumerable<CustomField> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The WHERE clause keeps only rows whose Flag is 300. The selected columns match those
        // read by Parser.
        const string Query = """
                    SELECT Id, CustomString0Name, CustomString1Name, CustomString2Name, CustomString3Name, CustomString4Name, CustomString5Name, CustomString6Name, CustomString7Name, CustomString8Name, CustomString9Name, CustomString10Name, CustomString11Name, CustomLong0Name, CustomLong1Name, CustomLong2Name, CustomLong3Name, CustomLong4Name, CustomLong5Name, CustomLong6Name, CustomLong7Name, CustomLong8Name, CustomLong9Name, CustomLong10Name, CustomLong11Name, CustomLong0Type, CustomLong1Type, CustomLong2Type, CustomLong3Type, CustomLong4Type, CustomLong5Type, CustomLong6Type, CustomLong7Type, CustomLong8Type, CustomLong9Type, CustomLong10Type, CustomLong11Type
                    FROM CPFI55 WHERE Flag = 300;
                    """;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }

    /// <summary>
    /// Adds nothing beyond the base display, so none of the three arrays appears in the debugger
    /// text.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);

    /// <summary>
    /// Twelve names read from CustomString0Name through CustomString11Name, in that order.
    /// </summary>
    public required ImmutableArray<string> CustomStringNames { get; init; }
    /// <summary>
    /// Twelve names read from CustomLong0Name through CustomLong11Name; entry i pairs with
    /// CustomLongTypes[i].
    /// </summary>
    public required ImmutableArray<string> CustomLongNames { get; init; }
    /// <summary>
    /// Each entry is CustomNumberTypes.Parse applied to the numeric CustomLong{i}Type column, and
    /// it lines up by index with CustomLongNames.
    /// </summary>
    public required ImmutableArray<CustomLongType> CustomLongTypes { get; init; }
}
