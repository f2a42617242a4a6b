/*
 * Reads the rows of the LEGALENTITYCONTACT table from a legacy database and turns each row into an
 * immutable LegalEntityContact record. ListAsync builds a fixed SELECT query and passes it to
 * LegacyParser.ListAsync, together with the static Parser method as the row converter. Parser
 * looks up each column by name through a DataReaderParserContext. It gathers the ten comment
 * columns into one dictionary and fills the audit fields inherited from AuditRecord. The column
 * names in the query and in Parser must therefore stay in step.
 */
using System.Collections.Immutable;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PeldaRix.Legacy;

/// <summary>
/// Id and the created and updated audit fields come from AuditRecord&lt;long&gt;. Every property
/// here is required, so any object initializer, such as the one in Parser, must set all of them or
/// the code will not compile.
/// </summary>
internal record LegalEntityContact : AuditRecord<long>
{
    public required long? CompanyId { get; init; }
    public required string? Salutation { get; init; }
    public required string? Suffix { get; init; }
    public required string? Title { get; init; }
    public required string? FirstName { get; init; }
    public required string? MiddleName { get; init; }
    public required string? LastName { get; init; }
    public required string? Address1 { get; init; }
    public required string? Address1_City { get; init; }
    public required string? Address1_Region { get; init; }
    public required string? Address1_PostalCode { get; init; }
    public required string? Address1_County { get; init; }
    public required string? Address1_Country { get; init; }
    public required string? Address2 { get; init; }
    public required string? Address2_City { get; init; }
    public required string? Address2_Region { get; init; }
    public required string? Address2_PostalCode { get; init; }
    public required string? Address2_County { get; init; }
    public required string? Address2_Country { get; init; }
    public required string? Phone_Business { get; init; }
    public required string? Phone_Home { get; init; }
    public required string? Phone_Beeper { get; init; }
    public required string? Phone_Cellular { get; init; }
    public required string? Phone_Fax { get; init; }
    public required string? Phone_Other { get; init; }
    public required string? Email_Home { get; init; }
    public required string? Email_Work { get; init; }
    public required string? Website_Primary { get; init; }
    public required string? Website_Secondary { get; init; }
    public required string? Custom_BarNumber { get; init; }
    /// <summary>
    /// Filled from the column DriversLicense, not Drivers_License. Date_Of_Birth is likewise filled
    /// from DateOfBirth, so renaming a property does not rename its source column.
    /// </summary>
    public required string? Drivers_License { get; init; }
    public required string? SSN { get; init; }
    public required DateOnly? Date_Of_Birth { get; init; }
    public required string? Height { get; init; }
    public required string? Weight { get; init; }
    /// <summary>
    /// Keys run from 1 to 10, matching the columns Comment1 to Comment10. A key is stored even when
    /// its value is null, so a row with only Comment3 filled still yields ten entries.
    /// </summary>
    public required ImmutableDictionary<int, string?> Comments { get; init; }


    /// <summary>
    /// Extends the base debugger text by adding the first and last name after whatever the base
    /// builder already holds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(FirstName, LastName);
    }


    /// <summary>
    /// Builds one record from the current row of the reader context. It is private, and in this
    /// code it is reached only as the delegate that ListAsync hands to LegacyParser.
    /// </summary>
    private static LegalEntityContact Parser(DataReaderParserContext Context)
    {
        Dictionary<int, string?> Comments = [];

        // The loop builds the names Comment1 to Comment10 by interpolation. If the upper bound
        // changes, the SELECT list in ListAsync must change with it.
        for (int x = 1; x <= 10; ++x)
        {
            // Each comment goes through the same whitespace normalization as the other text
            // columns.
            Comments[x] = Context.TryParseString($"Comment{x}", NormalizeWhitespace: true);
        }


        // The assignments follow the column order of the query rather than the order in which the
        // properties are declared. CompanyID is passed through ZeroIsNull, and DateOfBirth through
        // OldIsNull with an explicit null DateOnly? argument.
        return new LegalEntityContact()
        {
            Id = Context.TryParseLong("LegalEntContactID"),

            FirstName = Context.TryParseString("FirstName", NormalizeWhitespace: true),
            LastName = Context.TryParseString("LastName", NormalizeWhitespace: true),
            MiddleName = Context.TryParseString("MiddleName", NormalizeWhitespace: true),
            CompanyId = Context.TryParseLong("CompanyID").ZeroIsNull(),
            Salutation = Context.TryParseString("Salutation", NormalizeWhitespace: true),
            Title = Context.TryParseString("Title", NormalizeWhitespace: true),
            Suffix = Context.TryParseString("Suffix", NormalizeWhitespace: true),
            Address1 = Context.TryParseString("Address1", NormalizeWhitespace: true),
            Address1_City = Context.TryParseString("Address1_City", NormalizeWhitespace: true),
            Address1_Country = Context.TryParseString("Address1_Country", NormalizeWhitespace: true),
            Address1_County = Context.TryParseString("Address1_County", NormalizeWhitespace: true),
            Address1_Region = Context.TryParseString("Address1_Region", NormalizeWhitespace: true),
            Address1_PostalCode = Context.TryParseString("Address1_PostalCode", NormalizeWhitespace: true),
            Address2 = Context.TryParseString("Address2", NormalizeWhitespace: true),
            Address2_City = Context.TryParseString("Address2_City", NormalizeWhitespace: true),
            Address2_Country = Context.TryParseString("Address2_Country", NormalizeWhitespace: true),
            Address2_County = Context.TryParseString("Address2_County", NormalizeWhitespace: true),
            Address2_Region = Context.TryParseString("Address2_Region", NormalizeWhitespace: true),
            Address2_PostalCode = Context.TryParseString("Address2_PostalCode", NormalizeWhitespace: true),
            Phone_Business = Context.TryParseString("Phone_Business", NormalizeWhitespace: true),
            Phone_Home = Context.TryParseString("Phone_Home", NormalizeWhitespace: true),
            Phone_Beeper = Context.TryParseString("Phone_Beeper", NormalizeWhitespace: true),
            Phone_Cellular = Context.TryParseString("Phone_Cellular", NormalizeWhitespace: true),
            Phone_Fax = Context.TryParseString("Phone_Fax", NormalizeWhitespace: true),
            Phone_Other = Context.TryParseString("Phone_Other", NormalizeWhitespace: true),
            Email_Home = Context.TryParseString("Email_Home", NormalizeWhitespace: true),
            Email_Work = Context.TryParseString("Email_Work", NormalizeWhitespace: true),
            Website_Primary = Context.TryParseString("Website_Primary", NormalizeWhitespace: true),
            Website_Secondary = Context.TryParseString("Website_Secondary", NormalizeWhitespace: true),
            Drivers_License = Context.TryParseString("DriversLicense", NormalizeWhitespace: true),
            SSN = Context.TryParseString("SSN", NormalizeWhitespace: true),
            Date_Of_Birth = Context.TryParseDateOnly("DateOfBirth").OldIsNull((DateOnly?)null),
            Height = Context.TryParseString("Height", NormalizeWhitespace: true),
            Weight = Context.TryParseString("Weight", NormalizeWhitespace: true),
            Custom_BarNumber = Context.TryParseString("Custom_BarNumber", NormalizeWhitespace: true),

            Comments = Comments.ToImmutableDictionary(),

            Created_By_UserId = Context.Created_By("Created_By"),
            Updated_By_UserId = Context.Updated_By("Updated_By"),
            Created_At_Local = Context.Created_At("Created_At"),
            Updated_At_Local = Context.Updated_At("Updated_At")
        };
    }


    public static IAsyncEnumerable<LegalEntityContact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The raw string is marked as interpolated but contains no interpolation holes. Sorting by
        // FirstName and then LastName fixes the order in which the records are enumerated.
        string Query =
            $"""
            SELECT LegalEntContactID, FirstName, LastName, MiddleName, CompanyID, Salutation, Title, Suffix, Address1, Address1_City, Address1_Country, Address1_County, Address1_Region, Address1_PostalCode, Address2, Address2_City, Address2_Country, Address2_County, Address2_Region, Address2_PostalCode, Phone_Business, Phone_Home, Phone_Beeper, Phone_Cellular, Phone_Fax, Phone_Other, Email_Home, Email_Work, Website_Primary, Website_Secondary, DriversLicense, SSN, DateOfBirth, Height, Weight, Custom_BarNumber, Comment1, Comment2, Comment3, Comment4, Comment5, Comment6, Comment7, Comment8, Comment9, Comment10, Created_By, Updated_By, Created_At, Updated_At
            FROM LEGALENTITYCONTACT
            ORDER BY FirstName ASC, LastName ASC
            """;

        // Returns the lazy async sequence from LegacyParser without awaiting it, and passes the
        // cancellation token through.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }
}
