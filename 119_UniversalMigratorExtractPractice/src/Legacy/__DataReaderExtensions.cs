/*
 * Adds shorthand reads for columns shared by legacy tables. Each is a one-line extension on
 * DataReaderParserContext that gives the column name a default and calls the matching TryParse
 * method. Callers such as WorkItemEntry.Parser pass their own column names, so a default only
 * applies when the name is left out. Every string read passes true as the second TryParseString
 * argument.
 */
using System;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy;

internal static class __DataReaderExtensions
{
    /// <summary>
    /// Id, IsDeleted and PropertyId return plain non-nullable values and apply no DefaultIsNull or
    /// OldIsNull step.
    /// </summary>
    public static long Id(this DataReaderParserContext Context, string FieldName = "Id") => Context.TryParseLong(FieldName);
    public static bool IsDeleted(this DataReaderParserContext Context, string FieldName = "IsDeleted") => Context.TryParseBool(FieldName);
    public static string? Notes(this DataReaderParserContext Context, string FieldName = "Notes") => Context.TryParseString(FieldName, true);
    public static string? UniqueId(this DataReaderParserContext Context, string FieldName = "UniqueId") => Context.TryParseString(FieldName, true);
    public static DateTime? CreatedOn(this DataReaderParserContext Context, string FieldName = "CreatedOn") => Context.TryParseDateTime(FieldName);
    public static DateTime? LastUpdatedOn(this DataReaderParserContext Context, string FieldName = "LastUpdatedOn") => Context.TryParseDateTime(FieldName);
    public static string? CreatedBy(this DataReaderParserContext Context, string FieldName = "CreatedBy") => Context.TryParseString(FieldName, true);
    public static string? LastUpdatedBy(this DataReaderParserContext Context, string FieldName = "LastUpdatedBy") => Context.TryParseString(FieldName, true);
    public static string? ExternalId(this DataReaderParserContext Context, string FieldName = "ExternalId") => Context.TryParseString(FieldName, true);

    /// <summary>
    /// The nullable typed readers below pass the parsed value through DefaultIsNull (with false or
    /// 0) or OldIsNull before returning it, unlike StringValue.
    /// </summary>
    public static string? StringValue(this DataReaderParserContext Context, string FieldName = "StringValue") => Context.TryParseString(FieldName, true);
    public static DateTime? DateTimeValue(this DataReaderParserContext Context, string FieldName = "DateTimeValue") => Context.TryParseDateTime(FieldName).OldIsNull();
    public static bool? BooleanValue(this DataReaderParserContext Context, string FieldName = "BooleanValue") => Context.TryParseBool(FieldName).DefaultIsNull(false);
    public static decimal? DecimalValue(this DataReaderParserContext Context, string FieldName = "DecimalValue") => Context.TryParseDecimal(FieldName).DefaultIsNull(0);
    /// <summary>
    /// Named LongValue, but by default it reads the IntegerValue column.
    /// </summary>
    public static long? LongValue(this DataReaderParserContext Context, string FieldName = "IntegerValue") => Context.TryParseLong(FieldName).DefaultIsNull(0);

    /// <summary>
    /// Returns a non-nullable long, unlike LongValue, with no DefaultIsNull step.
    /// </summary>
    public static long PropertyId(this DataReaderParserContext Context, string FieldName = "PropertyId") => Context.TryParseLong(FieldName);
    public static string? PropertyValue(this DataReaderParserContext Context, string FieldName = "PropertyValue") => Context.TryParseString(FieldName, true);
}
