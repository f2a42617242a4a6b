/*
 * Reads rows from the RSTranslate.ADDRESS table into immutable Address records. ListAsync hands
 * its fixed SELECT and the private Parser delegate to LegacyParser.ListAsync, which supplies
 * Parser with a DataReaderParserContext to build records from. Parser reads each column by the
 * name the query selects, so the SELECT list and Parser must change together.
 */
using System.Collections.Immutable;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LandeTro.Legacy;

/// <summary>
/// The long Id comes from LegacyRecord&lt;long&gt;; every property here is required and init-only,
/// so any code creating an Address must set all of them.
/// </summary>
internal record Address : LegacyRecord<long>
{
    /// <summary>
    /// ParentType is parsed from WITHIN_TYPE, but Client_ReferenceCode is always filled from
    /// WITHIN_CODE, whatever parent type the row names.
    /// </summary>
    public required AddressParentType ParentType { get; init; }
    public required string Client_ReferenceCode { get; init; }
    public required string Matter_ReferenceCode { get; init; }
    public required long DisplayOrder { get; init; }
    public required string Type { get; init; }
    public required string Address1_AttentionTo { get; init; }
    /// <summary>
    /// Built from ADD_1 to ADD_4 in that order and then passed through WhereIsNotBlank, so it holds
    /// at most four entries.
    /// </summary>
    public required ImmutableArray<string> Address1_Lines { get; init; }
    public required string Address1_City { get; init; }
    public required string Address1_Region { get; init; }
    public required string Address1_PostalCode { get; init; }
    public required string Phone_Number { get; init; }
    public required string Phone_Extension { get; init; }
    public required string Email { get; init; }
    public required string Website { get; init; }

    /// <summary>
    /// Appends the address Type to the debugger text built by the base record.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(Type);

    /// <summary>
    /// Renames legacy columns as it maps them: AR_STATE becomes Address1_Region, ZIP becomes
    /// Address1_PostalCode, AR_PH and AR_EXT become the phone fields, and AR_URL becomes Website.
    /// </summary>
    private static Address Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.EntryId("ID" ),
        ParentType = AddressParentTypes.Parse(Context.TryParseString("WITHIN_TYPE")),
        Client_ReferenceCode = Context.TryParseString("WITHIN_CODE"),
        Matter_ReferenceCode = Context.TryParseString("FOR_MATTER"),
        DisplayOrder = Context.TryParseLong("DISPLAY"),
        Type = Context.TryParseString("TYPE"),
        Address1_AttentionTo = Context.TryParseString("ADD_TO"),
        Address1_Lines = (new[]
            {
                Context.TryParseString("ADD_1"),
                Context.TryParseString("ADD_2"),
                Context.TryParseString("ADD_3"),
                Context.TryParseString("ADD_4"),
            })
            .WhereIsNotBlank()
            .ToImmutableArray(),
        Address1_City = Context.TryParseString("CITY"),
        Address1_Region = Context.TryParseString("AR_STATE"),
        Address1_PostalCode = Context.TryParseString("ZIP"),
        Phone_Number = Context.TryParseString("AR_PH"),
        Phone_Extension = Context.TryParseString("AR_EXT"),
        Email = Context.TryParseString("EMAIL"),
        Website = Context.TryParseString("AR_URL"),
    };

    public static IAsyncEnumerable<Address> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        const string SqlQuery =
        """
        SELECT
              ID
            , WITHIN_TYPE
            , WITHIN_CODE
            , FOR_MATTER
            , DISPLAY
            , TYPE
            , ADD_TO
            , ADD_1
            , ADD_2
            , ADD_3
            , ADD_4
            , CITY
            , AR_STATE
            , ZIP
            , AR_PH
            , AR_EXT
            , EMAIL
            , AR_URL
        FROM RSTranslate.ADDRESS
        """;
        // The token is passed on unchanged; the default token requests no cancellation.
        return LegacyParser.ListAsync<Address>(ConnectionString, ConnectionType, Parser, SqlQuery, Token);
    }
}
