/*
 * Defines the legacy user record and the column-reading helpers that the legacy records here call
 * on a DataReaderParserContext. ListAsync hands LegacyParser the connection string, connection
 * type, the private Parser delegate and the sql_zMiD text constant from Strings. Parser builds one
 * User from a context, reading the key through the Id extension below and every other field
 * through TryParseString or TryParseBool. The extension class wraps TryParseLong and
 * TryParseDateTime so callers can read ids, link ids and created or modified stamps by column name
 * or by ordinal, either as date-times or as tick counts.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static UniversalMigrator.Extract.Jalravel.Strings;
namespace UniversalMigrator.Extract.Jalravel.Legacy;
/// <summary>
/// Id comes from LegacyRecord&lt;long&gt;, and every other property is required, so the language
/// forces Parser's object initializer to set all eleven of them.
/// </summary>
record User : LegacyRecord<long>
{
    public required string UserName { get; init; }
    public required string DisplayName { get; init; }
    public required string Initials { get; init; }
    public required bool IsActive { get; init; }
    public required string FirstName { get; init; }
    public required string MiddleName { get; init; }
    public required string LastName { get; init; }
    public required string FullName { get; init; }
    public required string Title { get; init; }
    public required string EmailAddress { get; init; }
    public required string PhoneNumber { get; init; }
    /// <summary>
    /// UserName is read from the column named by the subject constant and Initials from
    /// initials_hbi; each string field passes true as TryParseString's second argument.
    /// </summary>
    static User Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Id(id),
        UserName = Context.TryParseString(subject, true),
        DisplayName = Context.TryParseString(displayName, true),
        EmailAddress = Context.TryParseString(emailAddress, true),
        Initials = Context.TryParseString(initials_hbi, true),
        IsActive = Context.TryParseBool(isActive),
        PhoneNumber = Context.TryParseString(phoneNumber, true),
        FirstName = Context.TryParseString(firstname, true),
        MiddleName = Context.TryParseString(middlename, true),
        LastName = Context.TryParseString(lastname, true),
        FullName = Context.TryParseString(fullname, true),
        Title = Context.TryParseString(title, true),
    };
    public static IAsyncEnumerable<User> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) => LegacyParser.ListAsync<User>(ConnectionString, ConnectionType, Parser, sql_zMiD, Token);
    /// <summary>
    /// Adds FullName to the base debugger display and shows IsActive as the enabled status.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(FullName).Status.IsEnabled(IsActive);
}
static class __DataReaderExtensions
{
    /// <summary>
    /// Id and LinkId make the same TryParseLong call and differ only in their default column, "Id"
    /// or "FkId".
    /// </summary>
    public static long Id(this DataReaderParserContext Context, string Column = "Id") => Context.TryParseLong(Column);
    /// <summary>
    /// Nullable counterpart of Id: the raw long passes through ZeroOrLessIsNull, and there is no
    /// default column.
    /// </summary>
    public static long? TryGetId(this DataReaderParserContext Context, string Column) => Context.TryParseLong(Column).ZeroOrLessIsNull();
    public static long LinkId(this DataReaderParserContext Context, string Column = "FkId") => Context.TryParseLong(Column);
    public static DateTimeOffset? Created_DateTime(this DataReaderParserContext Context, string Column = "created") => Context.DateTimeAsDateTimeOffset(Column);
    public static DateTimeOffset? Modified_DateTime(this DataReaderParserContext Context, string Column = "modified") => Context.DateTimeAsDateTimeOffset(Column);
    // As above, for readers that name their columns by position.
    public static long LinkId(this DataReaderParserContext Context, int Ordinal) => Context.TryParseLong(Ordinal);
    /// <summary>
    /// Repeats the DateTimeAsDateTimeOffset chain because that helper takes only a column name, not
    /// an ordinal.
    /// </summary>
    public static DateTimeOffset? Created_DateTime(this DataReaderParserContext Context, int Ordinal) => Context.TryParseDateTime(Ordinal).OldIsNull()?.WithOffset();
    public static DateTimeOffset? Modified_DateTime(this DataReaderParserContext Context, int Ordinal) => Context.TryParseDateTime(Ordinal).OldIsNull()?.WithOffset();
    /// <summary>
    /// When OldIsNull yields null, the null-conditional skips WithOffset and the result stays null
    /// instead of throwing.
    /// </summary>
    public static DateTimeOffset? DateTimeAsDateTimeOffset(this DataReaderParserContext Context, string Column) => Context.TryParseDateTime(Column).OldIsNull()?.WithOffset();
    public static DateTimeOffset? Created_Ticks(this DataReaderParserContext Context, string Column = "created") => Context.TicksAsDateTimeOffset(Column);
    public static DateTimeOffset? Modified_Ticks(this DataReaderParserContext Context, string Column = "modified") => Context.TicksAsDateTimeOffset(Column);
    /// <summary>
    /// Treats the column as a raw tick count at zero offset; for example 864000000000 ticks gives
    /// one day after DateTimeOffset.MinValue at +00:00, and a count above
    /// DateTimeOffset.MaxValue.Ticks makes the constructor throw ArgumentOutOfRangeException.
    /// </summary>
    public static DateTimeOffset? TicksAsDateTimeOffset(this DataReaderParserContext Context, string Column)
    {
        DateTimeOffset? x = default;
        // The property pattern matches only a non-null result, so x stays null whenever
        // ZeroOrLessIsNull returns null.
        if (Context.TryParseLong(Column).ZeroOrLessIsNull() is { } by)
        {
            x = new(by, TimeSpan.Zero);
        }
        return x;
    }
}
