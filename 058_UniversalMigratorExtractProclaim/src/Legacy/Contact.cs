/*
 * Turns rows of a legacy Contacts table into immutable Contact records keyed by a long ContactID.
 * ListAsync pairs a query over the given schema's Contacts table with the private Parser and hands
 * both to LegacyParser.ListAsync. Parser classifies each row as a company or a person by whether
 * Forenames is blank. It splits the semicolon-separated address into four positional parts and
 * splits the email, telephone and fax columns into lists.
 */
using System.Collections.Immutable;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Proclaim.Legacy;

internal record Contact : LegacyRecord<long>
{
    public required bool IsDeleted { get; init; }
    public required bool IsCompany { get; init; }
    public required string Company_FullName { get; init; }
    public required string Person_FirstName { get; init; }
    public required string Person_LastName { get; init; }
    public required string Person_Prefix { get; init; }
    public required string Notes { get; init; }
    public required string Address_Line1 { get; init; }
    public required string Address_Line2 { get; init; }
    public required string Address_City { get; init; }
    public required string Address_County { get; init; }
    public required string Address_PostalCode { get; init; }
    /// <summary>
    /// Phone, Fax and Email keep only the non-blank semicolon-separated entries of their columns,
    /// in source order.
    /// </summary>
    public required ImmutableArray<string> Phone { get; init; }
    public required ImmutableArray<string> Fax { get; init; }
    public required ImmutableArray<string> Email { get; init; }

    /// <summary>
    /// Adds first name, last name and company name to the base debugger display; for any row, one
    /// side of these holds the Unknown placeholder.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add([
                Person_FirstName,
                Person_LastName,
                Company_FullName
            ]);

    private static Contact Parser(DataReaderParserContext Context)
    {
        string tmpName = Context.TryParseString("Name", coalesce: true);
        string tmpTitle = Context.TryParseString("Title", coalesce: true);
        string tmpForenames = Context.TryParseString("Forenames", coalesce: true);
        // A blank Forenames marks the row as a company. Forenames Jane with Name Smith gives a
        // person whose last name is Smith, while an empty Forenames makes Name the company full
        // name instead.
        bool tmpIsCompany = !tmpForenames.IsNotBlank();

        // Splitting only trims entries and keeps empty ones, so positions stay fixed: A;;B;C gives
        // Line1 A, an empty Line2, City B and County C.
        List<string> tmpAddress = Context.TryParseString("Address", coalesce: true)
            .SplitSemicolon(StringSplitOptions.TrimEntries).ToList();

        // Each part takes at most one segment by position, and Coalesce turns that into a string
        // even when the segment is absent; segments after the fourth are never read.
        string tmpAddress_Line1 = tmpAddress.Skip(0).Take(1).Coalesce();
        string tmpAddress_Line2 = tmpAddress.Skip(1).Take(1).Coalesce();
        string tmpAddress_City = tmpAddress.Skip(2).Take(1).Coalesce();
        string tmpAddress_County = tmpAddress.Skip(3).Take(1).Coalesce();

        string tmpAddress_PostalCode = Context.TryParseString("PostCode", coalesce: true);

        // Fields that do not apply to the row's kind are set to the literal Unknown rather than
        // left blank.
        return new Contact
        {
            Id = Context.TryParseLong("ContactID"),
            IsDeleted = Context.TryParseBool("Deleted"),
            IsCompany = tmpIsCompany,
            Company_FullName = tmpIsCompany ? tmpName : "Unknown",
            Person_Prefix = tmpIsCompany ? "Unknown" : tmpTitle,
            Person_FirstName = tmpIsCompany ? "Unknown" : tmpForenames,
            Person_LastName = tmpIsCompany ? "Unknown" : tmpName,
            Notes = Context.TryParseString("Notes", coalesce: true),
            Email = Context.TryParseString("Email", coalesce: true)
                .SplitSemicolon(StringSplitOptions.RemoveEmptyEntries)
                .WhereIsNotBlank()
                .ToImmutableArray(),
            Phone = Context.TryParseString("Telephone", coalesce: true)
                .SplitSemicolon(StringSplitOptions.RemoveEmptyEntries)
                .WhereIsNotBlank()
                .ToImmutableArray(),
            Fax = Context.TryParseString("Fax", coalesce: true)
                .SplitSemicolon(StringSplitOptions.RemoveEmptyEntries)
                .WhereIsNotBlank()
                .ToImmutableArray(),
            Address_Line1 = tmpAddress_Line1,
            Address_Line2 = tmpAddress_Line2,
            Address_City = tmpAddress_City,
            Address_County = tmpAddress_County,
            Address_PostalCode = tmpAddress_PostalCode
        };
    }

    /// <summary>
    /// Returns the sequence from LegacyParser.ListAsync directly without awaiting anything. Schema
    /// is placed verbatim in the SQL text, and every column of Contacts is selected for Parser to
    /// read by name.
    /// </summary>
    public static IAsyncEnumerable<Contact> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        string Schema,
        CancellationToken Token = default)
    {
        string tmpQuery = $"""
                        SELECT * FROM {Schema}.Contacts;
                        """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, tmpQuery, Token);
    }
}
