/*
 * Reads the rows of the legacy ContactDetail table into immutable ContactDetail records, one per
 * row, and exposes them as an async stream. ListAsync supplies a fixed SELECT and the private
 * Parser to LegacyParser.ListAsync, which calls Parser with a DataReaderParserContext for each
 * row. Parser looks up each column by its property name through nameof, so the SELECT column names
 * and the property names must stay identical. The debugger display adds the first and last name to
 * what the base record shows.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.BelroDex.Legacy;

/// <summary>
/// The long Id comes from LegacyRecord&lt;long&gt;. Every property below is required, so the object
/// initializer in Parser must set all of them or the code will not compile.
/// </summary>
internal record ContactDetail : LegacyRecord<long>
{
    public required long ContactId { get; init; }
    public required long LanguageId { get; init; }
    public required string LastName { get; init; }
    public required string FirstName { get; init; }
    public required string Title { get; init; }
    public required string Address_Physical_Line1 { get; init; }
    public required string Address_Physical_Line2 { get; init; }
    public required string Address_Physical_Line3 { get; init; }
    public required string Address_Physical_PostalCode { get; init; }
    public required string Address_Mailing_Line1 { get; init; }
    public required string Address_Mailing_Line2 { get; init; }
    public required string Address_Mailing_Line3 { get; init; }
    public required string Address_Mailing_PostalCode { get; init; }
    public required string AlternativeName { get; init; }
    public required string Occupation { get; init; }
    /// <summary>
    /// Appends FirstName and then LastName, in that order, to the display data built by the base
    /// record.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add([FirstName, LastName]);
    }
    /// <summary>
    /// Builds one record from the current row. ContactId goes through PartyId while LanguageId goes
    /// through TryParseLong, so the two ids are read by different context helpers. All thirteen
    /// text columns pass true as the second argument to TryParseString.
    /// </summary>
    private static ContactDetail Parser(DataReaderParserContext Context)
    {
        return new()
        {
            Id = Context.RecordId(IdColumn),
            ContactId = Context.PartyId(nameof(ContactId)),
            LanguageId = Context.TryParseLong(nameof(LanguageId)),
            LastName = Context.TryParseString(nameof(LastName), true),
            FirstName = Context.TryParseString(nameof(FirstName), true),
            Title = Context.TryParseString(nameof(Title), true),
            Address_Physical_Line1 = Context.TryParseString(nameof(Address_Physical_Line1), true),
            Address_Physical_Line2 = Context.TryParseString(nameof(Address_Physical_Line2), true),
            Address_Physical_Line3 = Context.TryParseString(nameof(Address_Physical_Line3), true),
            Address_Physical_PostalCode = Context.TryParseString(nameof(Address_Physical_PostalCode), true),
            Address_Mailing_Line1 = Context.TryParseString(nameof(Address_Mailing_Line1), true),
            Address_Mailing_Line2 = Context.TryParseString(nameof(Address_Mailing_Line2), true),
            Address_Mailing_Line3 = Context.TryParseString(nameof(Address_Mailing_Line3), true),
            Address_Mailing_PostalCode = Context.TryParseString(nameof(Address_Mailing_PostalCode), true),
            Occupation = Context.TryParseString(nameof(Occupation), true),
            AlternativeName = Context.TryParseString(nameof(AlternativeName), true),
        };
    }
    public static IAsyncEnumerable<ContactDetail> ListAsync(string ConnectionString
        , DatabaseConnectionType ConnectionType
        , CancellationToken Token = default)
    {
        // The ORDER BY is commented out, so SQL gives no ordering guarantee and callers must not
        // rely on rows arriving in any language or id order. Each column that Parser reads by
        // nameof must appear here, spelled exactly like its property.
        const string sql = //lang=sqlite
            """
            SELECT ContactId
            , LanguageId
            , LastName
            , FirstName
            , Title
            , Address_Physical_Line1
            , Address_Physical_Line2
            , Address_Physical_Line3
            , Address_Physical_PostalCode
            , Address_Mailing_Line1
            , Address_Mailing_Line2
            , Address_Mailing_Line3
            , Address_Mailing_PostalCode
            , Occupation
            , AlternativeName
            FROM ContactDetail
            -- ORDER BY (LanguageId = 1) DESC -- 1 is for English
            """;

        // Returns the stream from LegacyParser.ListAsync directly and passes Token through to it.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
