/*
 * Maps rows from a legacy contact database into flat `Contact` records, one per person or
 * organisation. `Parser` turns the current row into a record, reading each column by a name taken
 * from `ContactStringResources`. `ListContactsAsync` and `ListOrgsAsync` each pass a different
 * resource query to `LegacyParser.ListAsync`, with the same `Parser` as the row mapper. Each row
 * is either a company or a person, and the name fields that do not apply get `NameFallback()`
 * values instead of column data.
 */
namespace UniversalMigrator.Extract.SolvaLio.Legacy;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using Strings = ContactStringResources;

/// <summary>
/// The string `Id` is inherited from `LegacyRecord&lt;string&gt;`. Because every property is
/// `required`, any construction must set all of them, as `Parser` does.
/// </summary>
internal record Contact : LegacyRecord<string>
{
    public required string ResponsibleAttorneyId { get; init; }
    /// <summary>
    /// Chooses which name fields hold real column data: `Company_Name` when true,
    /// `Person_FirstName` and `Person_LastName` when false.
    /// </summary>
    public required bool IsCompany { get; init; }
    public required string Company_Name { get; init; }
    public required string Person_FirstName { get; init; }
    public required string Person_LastName { get; init; }
    public required string Address1_Type { get; init; }
    public required string Address1_Line1 { get; init; }
    public required string Address1_Line2 { get; init; }
    public required string Address1_City { get; init; }
    public required string Address1_Region { get; init; }
    public required string Address1_PostalCode { get; init; }
    public required string Address2_Type { get; init; }
    public required string Address2_Line1 { get; init; }
    public required string Address2_Line2 { get; init; }
    public required string Address2_City { get; init; }
    public required string Address2_Region { get; init; }
    public required string Address2_PostalCode { get; init; }
    public required string Phone1_Type { get; init; }
    public required string Phone1_Value { get; init; }
    public required string Phone2_Type { get; init; }
    public required string Phone2_Value { get; init; }
    public required string Phone3_Type { get; init; }
    public required string Phone3_Value { get; init; }
    public required string Email1_Type { get; init; }
    public required string Email1_Value { get; init; }
    public required string Email2_Type { get; init; }
    public required string Email2_Value { get; init; }
    public required string Email3_Type { get; init; }
    public required string Email3_Value { get; init; }
    public required string Email_Billing { get; init; }
    public required string Note { get; init; }
    public required DateTime Created_At { get; init; }

    /// <summary>
    /// Appends the company name and both person names after the base display data. For a company
    /// row, the person names show their `NameFallback()` values, and for a person row, the company
    /// name does.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Company_Name, Person_FirstName, Person_LastName);

    /// <summary>
    /// Maps one row, and is handed to `LegacyParser.ListAsync` as the row mapper for both list
    /// methods. The company flag is read first because it decides which name columns are read at
    /// all. Every other column is read on every row, whatever the flag.
    /// </summary>
    static Contact Parser(DataReaderParserContext Context)
    {
        var hasCompany = Context.TryParseBool(Strings.Contact_IsCompany);
        // Worked case: when the flag parses true, `company` comes from the `clientcorp_Name`
        // column, and `firstName` and `lastName` both become `NameFallback()` without their
        // columns being touched. When it is false, the reverse holds.
        var company = hasCompany ? Context.TryParseString(Strings.clientcorp_Name, true) : Strings.NameFallback();
        var firstName = hasCompany ? Strings.NameFallback() : Context.TryParseString(Strings.client_FirstName, true);
        var lastName = hasCompany ? Strings.NameFallback() : Context.TryParseString(Strings.client_LastName, true);
        // Adding a required property to the record means adding its assignment here, or this
        // initializer no longer compiles.
        return new ()
        {
            Id = Context.TryParseString(Strings.Id, true),
            ResponsibleAttorneyId = Context.TryParseString(Strings.Contact_PermissionRead, true),
            IsCompany = hasCompany,
            Company_Name = company,
            Person_FirstName = firstName,
            Person_LastName = lastName,
            Address1_Type = Context.TryParseString(Strings.ContactAddress_Info1, true),
            Address1_Line1 = Context.TryParseString(Strings.ContactAddress_Line1, true),
            Address1_Line2 = Context.TryParseString(Strings.ContactAddress_Line2, true),
            Address1_City = Context.TryParseString(Strings.ContactAddress_City, true),
            Address1_Region = Context.TryParseString(Strings.ContactAddress_County, true),
            Address1_PostalCode = Context.TryParseString(Strings.ContactAddress_PostCode, true),
            Address2_Type = Context.TryParseString(Strings.ContactAddress_Info2, true),
            Address2_Line1 = Context.TryParseString(Strings.ContactAddress_Line3, true),
            Address2_Line2 = Context.TryParseString(Strings.ContactAddress_Line4, true),
            Address2_City = Context.TryParseString(Strings.ContactAddress_Line5, true),
            Address2_Region = Context.TryParseString(Strings.ContactAddress_Line6, true),
            Address2_PostalCode = Context.TryParseString(Strings.ContactAddress_Line7, true),
            Phone1_Type = Context.TryParseString(Strings.ContactPhone_Info1, true),
            Phone1_Value = Context.TryParseString(Strings.ContactPhone_Number, true),
            Phone2_Type = Context.TryParseString(Strings.ContactPhone_Info2, true),
            Phone2_Value = Context.TryParseString(Strings.ContactPhone_County, true),
            Phone3_Type = Context.TryParseString(Strings.ContactPhone_Info3, true),
            Phone3_Value = Context.TryParseString(Strings.ContactPhone_PostCode, true),
            Email1_Type = Context.TryParseString(Strings.ContactEmail_Info1, true),
            Email1_Value = Context.TryParseString(Strings.ContactEmail_Address, true),
            Email2_Type = Context.TryParseString(Strings.ContactEmail_Info2, true),
            Email2_Value = Context.TryParseString(Strings.ContactEmail_Line1, true),
            Email3_Type = Context.TryParseString(Strings.ContactEmail_Info3, true),
            Email3_Value = Context.TryParseString(Strings.ContactEmail_Line2, true),
            Note = Context.TryParseString(Strings.Note_Contents, true),
            Email_Billing = Context.TryParseString(Strings.ContactEmail_Line3, true),
            Created_At = Context.Created_At(Strings.dt_ChangedDate),
        };
    }

    /// <summary>
    /// Lists contacts using the resource query `SELECTWITHNAMEAS`. That query must return every
    /// column `Parser` reads, since the same mapper handles each row.
    /// </summary>
    public static IAsyncEnumerable<Contact> ListContactsAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var sql = Strings.SELECTWITHNAMEAS;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }

    /// <summary>
    /// Same as `ListContactsAsync` except for the query text, `SELECTORGSWITHNAMEAS`. Its result
    /// set must also supply every column `Parser` reads, including the company flag that selects
    /// the name fields.
    /// </summary>
    public static IAsyncEnumerable<Contact> ListOrgsAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var sql = Strings.SELECTORGSWITHNAMEAS;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
