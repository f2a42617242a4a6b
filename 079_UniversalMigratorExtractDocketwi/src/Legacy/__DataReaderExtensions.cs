/*
 * Provides parsing helpers on DataReaderParserContext for columns that recur across legacy tables.
 * Each helper has a default column name, which callers override when their query uses another
 * label. Most helpers forward to TryParseLong or TryParseString. Timestamps pass through
 * TryParseUtcDateTimeOffset and then OldIsNull. Hstore columns go through ParseHStore, which
 * reshapes them into a typed object by way of JSON.
 */
using System;
using System.Linq;
using UniversalMigrator.Storage.Legacy;
using RecursiveDescent.Parsers.HStore;
using System.Text.Json;

namespace UniversalMigrator.Extract.Docketwise.Legacy;

internal static class __DataReaderExtensions
{
    /// <summary>
    /// Unlike the foreign-key readers below, returns a non-nullable long and does not pass through
    /// ZeroIsNull.
    /// </summary>
    public static long Id(this DataReaderParserContext Context, string ColumnName = "ID")
        => Context.TryParseLong(ColumnName);
    public static long? ContactId(this DataReaderParserContext Context, string ColumnName = "Contact_Id")
        => Context.TryParseLong(ColumnName).ZeroIsNull();
    public static long? ClientId(this DataReaderParserContext Context, string ColumnName = "Client_Id")
        => Context.TryParseLong(ColumnName).ZeroIsNull();
    public static long? MatterId(this DataReaderParserContext Context, string ColumnName = "Matter_Id")
        => Context.TryParseLong(ColumnName).ZeroIsNull();
    public static long? InvoiceId(this DataReaderParserContext Context, string ColumnName = "Invoice_Id")
        => Context.TryParseLong(ColumnName).ZeroIsNull();
    public static long? UserId(this DataReaderParserContext Context, string ColumnName = "User_Id")
        => Context.TryParseLong(ColumnName).ZeroIsNull();
    public static long? AssigneeId(this DataReaderParserContext Context, string ColumnName = "Assignee_Id")
        => Context.TryParseLong(ColumnName).ZeroIsNull();
    public static string? Title(this DataReaderParserContext Context, string ColumnName = "Title")
        => Context.TryParseString(ColumnName);
    public static string? Description(this DataReaderParserContext Context, string ColumnName = "Description")
        => Context.TryParseString(ColumnName);
    public static string? Content(this DataReaderParserContext Context, string ColumnName = "Content")
        => Context.TryParseString(ColumnName);
    public static string? Name(this DataReaderParserContext Context, string ColumnName = "Name")
        => Context.TryParseString(ColumnName);
    public static string? FirstName(this DataReaderParserContext Context, string ColumnName = "First_Name")
        => Context.TryParseString(ColumnName);
    public static string? MiddleName(this DataReaderParserContext Context, string ColumnName = "Middle_Name")
        => Context.TryParseString(ColumnName);
    public static string? LastName(this DataReaderParserContext Context, string ColumnName = "Last_Name")
        => Context.TryParseString(ColumnName);
    public static string? Email(this DataReaderParserContext Context, string ColumnName = "Email")
        => Context.TryParseString(ColumnName);
    /// <summary>
    /// Replaces every "(UTC)", in any letter case, with the offset "+00:00" before parsing, so text
    /// such as "03:04:05 (UTC)" becomes "03:04:05 +00:00". A null column stops the chain at ?. and
    /// yields null.
    /// </summary>
    public static DateTimeOffset? TryParseUtcDateTimeOffset(this DataReaderParserContext Context, string ColumnName)
        => Context.TryParseString(ColumnName)?.Replace("(UTC)", "+00:00", StringComparison.InvariantCultureIgnoreCase).Parse().AsDateTimeOffset().TryGetValue();
    public static DateTimeOffset? Discarded_At(this DataReaderParserContext Context, string ColumnName = "Discarded_At")
        => Context.TryParseUtcDateTimeOffset(ColumnName).OldIsNull();
    public static DateTimeOffset? Deleted_At(this DataReaderParserContext Context, string ColumnName = "Deleted_At")
        => Context.TryParseUtcDateTimeOffset(ColumnName).OldIsNull();
    public static DateTimeOffset? Created_At(this DataReaderParserContext Context, string ColumnName = "Created_At")
        => Context.TryParseUtcDateTimeOffset(ColumnName).OldIsNull();
    public static DateTimeOffset? Updated_At(this DataReaderParserContext Context, string ColumnName = "Updated_At")
        => Context.TryParseUtcDateTimeOffset(ColumnName).OldIsNull();
    public static TJson? Data<TJson>(this DataReaderParserContext Context, string ColumnName = "Data")
    {
        var Raw = Context.ParseHStore<TJson>(ColumnName)!;
        return Raw;
    }
    public static TJson? Settings<TJson>(this DataReaderParserContext Context, string ColumnName = "Settings")
    {
        var Raw = Context.ParseHStore<TJson>(ColumnName)!;
        return Raw;
    }
    /// <summary>
    /// Turns hstore text into TJson in three steps. The parsed key/value pairs become a dictionary,
    /// the dictionary is serialized to JSON, and the JSON is deserialized as TJson, so property
    /// matching follows the rules of ConfiguredJsonSerializers.Default. A null column reaches the
    /// parser as an empty span, because AsSpan on a null string returns an empty span.
    /// </summary>
    public static TJson? ParseHStore<TJson>(this DataReaderParserContext Context, string ColumnName)
    {
        var Raw = Context.TryParseString(ColumnName)!.AsSpan();
        var Dictionary = HStoreParser.TryParse(Raw)?.ToDictionary();
        var String = ConfiguredJsonSerializers.Default.Serialize(Dictionary);
        var TheThing = ConfiguredJsonSerializers.Default.Deserialize<TJson>(String);
        return TheThing;
    }
    /// <summary>
    /// Runs Converter only when the raw value is non-null. Otherwise it returns default(TJson),
    /// which is null for reference types but the zero value for a struct TJson.
    /// </summary>
    public static TJson? Data<TRawJson, TJson>(this DataReaderParserContext Context, Func<TRawJson, TJson> Converter, string ColumnName = "Data")
    {
        TJson? TheThing = default;
        var Raw = Context.Data<TRawJson>(ColumnName)!;
        if (Raw is not null)
        {
            TheThing = Converter(Raw);
        }
        return TheThing;
    }
    /// <summary>
    /// A Settings call without type arguments binds to this overload, because TJson cannot be
    /// inferred, and returns the raw column text instead of a parsed hstore.
    /// </summary>
    public static string? Settings(this DataReaderParserContext Context, string ColumnName = "Settings")
        => Context.TryParseString(ColumnName)!;
    public static string? Type(this DataReaderParserContext Context, string ColumnName = "Type")
        => Context.TryParseString(ColumnName);
    /// <summary>
    /// T must be an enum type, while the non-generic Type above returns the same column as raw
    /// text.
    /// </summary>
    public static T Type<T>(this DataReaderParserContext Context, string ColumnName = "Type") where T : struct, Enum
        => Context.TryParseEnum<T>(ColumnName);
}
