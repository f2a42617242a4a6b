using System;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy;

/// <summary>
/// Readers for columns shared across the legacy tables. Each takes its usual column name as a
/// default, which a caller can override when a table names the column differently.
/// </summary>
internal static class __DataReaderExtensions
{
    /// <summary>
    /// Not nullable, unlike the Value readers, so a zero Id stays zero.
    /// </summary>
    public static long Id(this DataReaderParserContext Context, string Column = "Id") => Context.TryParseLong(Column);
    public static bool IsDeleted(this DataReaderParserContext Context, string Column = "IsDeleted") => Context.TryParseBool(Column);
    public static string? Notes(this DataReaderParserContext Context, string Column = "Notes") => Context.TryParseString(Column, true);
    public static string? UniqueId(this DataReaderParserContext Context, string Column = "UniqueId") => Context.TryParseString(Column, true);
    public static DateTime? CreatedOn(this DataReaderParserContext Context, string Column = "CreatedOn") => Context.TryParseDateTime(Column);
    public static DateTime? LastUpdatedOn(this DataReaderParserContext Context, string Column = "LastUpdatedOn") => Context.TryParseDateTime(Column);
    public static string? CreatedBy(this DataReaderParserContext Context, string Column = "CreatedBy") => Context.TryParseString(Column, true);
    public static string? LastUpdatedBy(this DataReaderParserContext Context, string Column = "LastUpdatedBy") => Context.TryParseString(Column, true);
    public static string? ExternalId(this DataReaderParserContext Context, string Column = "ExternalId") => Context.TryParseString(Column, true);

    public static string? StringValue(this DataReaderParserContext Context, string Column = "StringValue") => Context.TryParseString(Column, true);
    /// <summary>
    /// Passes through OldIsNull, so the value can come back null even when the column holds a date.
    /// </summary>
    public static DateTime? DateTimeValue(this DataReaderParserContext Context, string Column = "DateTimeValue") => Context.TryParseDateTime(Column).OldIsNull();
    /// <summary>
    /// A stored false reads as null, so a false result never comes from here; only true or null.
    /// </summary>
    public static bool? BooleanValue(this DataReaderParserContext Context, string Column = "BooleanValue") => Context.TryParseBool(Column).DefaultIsNull(false);
    public static decimal? DecimalValue(this DataReaderParserContext Context, string Column = "DecimalValue") => Context.TryParseDecimal(Column).DefaultIsNull(0);
    /// <summary>
    /// Reads the IntegerValue column despite the member name; zero reads as null.
    /// </summary>
    public static long? LongValue(this DataReaderParserContext Context, string Column = "IntegerValue") => Context.TryParseLong(Column).DefaultIsNull(0);

    public static long PropertyId(this DataReaderParserContext Context, string Column = "PropertyId") => Context.TryParseLong(Column);
    public static string? PropertyValue(this DataReaderParserContext Context, string Column = "PropertyValue") => Context.TryParseString(Column, true);
}
