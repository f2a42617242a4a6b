/*
 * Defines the creditor record read from a legacy FilePro source and the parsing that fills it from
 * one data-reader row. ListAsync hands the private Parser to LegacyParser.ListAsync, which
 * supplies the DataReaderParserContext that Parser reads named columns through to build an
 * immutable Creditor. Whether the creditor is a person is decided from the name columns. Twenty
 * numbered custom-value columns are gathered into a dictionary keyed 1 to 20.
 */
using System.Collections.Immutable;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FilePro.Legacy;

/// <summary>
/// Immutable creditor row keyed by a string Id taken from column B1; every property is required, so
/// Parser must set each one in its object initializer.
/// </summary>
internal record Creditor : LegacyRecord<string>
{
    /// <summary>
    /// Read with TryParseBool from the Active column, without the defaultIfColumnNotFound argument
    /// that the string fields pass.
    /// </summary>
    public required bool IsActive { get; init; }

    /// <summary>
    /// Not read from a column; Parser sets it true only when both the first and the last name are
    /// non-empty.
    /// </summary>
    public required bool IsPerson { get; init; }

    public required string FullName { get; init; }

    public required string? ChildContactId { get; init; }

    public required string? Title { get; init; }

    public required string? Salutation { get; init; }

    public required string? FirstName { get; init; }

    public required string? LastName { get; init; }

    public required string? Phone_Home { get; init; }

    public required string? Phone_Work { get; init; }

    public required string? Phone_Fax { get; init; }

    public required string? Phone_Mobile { get; init; }

    public required string? Address_Physical_Line1 { get; init; }

    public required string? Address_Physical_Line2 { get; init; }

    public required string? Address_Physical_City { get; init; }

    /// <summary>
    /// Filled from the Address_State column, and the postal code below comes from Address_Zip.
    /// </summary>
    public required string? Address_Physical_Region { get; init; }

    public required string? Address_Physical_PostalCode { get; init; }

    /// <summary>
    /// The mailing fields are read from Post_To and Address_Post_Line1 to Line3, separate from the
    /// physical Address_ columns.
    /// </summary>
    public required string? Address_Mailing_AttentionTo { get; init; }

    public required string? Address_Mailing_Line1 { get; init; }

    public required string? Address_Mailing_Line2 { get; init; }

    public required string? Address_Mailing_Line3 { get; init; }

    public required string? Email { get; init; }

    /// <summary>
    /// The Custom_ strings come from columns without that prefix: DefDays, Acn, Abn, DX and
    /// TaxNumber.
    /// </summary>
    public required string? Custom_DefDays { get; init; }

    public required string? Custom_Acn { get; init; }

    public required string? Custom_Abn { get; init; }

    public required string? Custom_DX { get; init; }

    public required string? Custom_TaxNumber { get; init; }

    public required string? Note { get; init; }

    public required DateOnly? Custom_Birth_Date { get; init; }

    public required DateTime? Created_At { get; init; }

    /// <summary>
    /// Parser always puts keys 1 through 20 here, one per Custom_ValueN column, whatever each read
    /// returns.
    /// </summary>
    public required ImmutableDictionary<long, string> Custom_Values { get; init; }

    /// <summary>
    /// Shows FirstName in the debugger display after whatever the base record adds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(FirstName);

    private static Creditor Parser(
        DataReaderParserContext Context)
    {
        // Id comes from column B1, and the null-forgiving operator asserts it is present.
        string Id = Context.TryParseString("B1", defaultIfColumnNotFound: true)!;
        bool IsPerson = false;

        string? namefirst = Context.TryParseString("Name_first", defaultIfColumnNotFound: true);
        string? namelast = Context.TryParseString("Name_last", defaultIfColumnNotFound: true);

        // With Name_first "Ann" and Name_last "Lee" the row is a person, while "Ann" with an empty
        // or missing last name leaves IsPerson false.
        if (namefirst.IsNotNullOrEmpty() && namelast.IsNotNullOrEmpty())
        {
            IsPerson = true;
        }

        Dictionary<long, string?> Custom_Values = new();

        // Runs i from 1 to 20 inclusive, reading Custom_Value1 through Custom_Value20 into the
        // matching key.
        for (int i = 1; i <= 20; i++)
        {
            Custom_Values[i] = Context.TryParseString("Custom_Value" + i, defaultIfColumnNotFound: true);
        }

        // First and last name are read again here for the properties, apart from the reads used to
        // set IsPerson, and the birth and creation dates pass through OldIsNull before they are
        // stored.
        return new Creditor
        {
            Id = Id,
            ChildContactId = Context.TryParseString("ChildContact_Id", defaultIfColumnNotFound: true),
            IsPerson = IsPerson,
            IsActive = Context.TryParseBool("Active"),
            Title = Context.TryParseString("Title", defaultIfColumnNotFound: true),
            Salutation = Context.TryParseString("Salutation", defaultIfColumnNotFound: true),
            FullName = Context.TryParseString("Name_full", defaultIfColumnNotFound: true)!,
            FirstName = Context.TryParseString("Name_first", defaultIfColumnNotFound: true),
            LastName = Context.TryParseString("Name_last", defaultIfColumnNotFound: true),
            Phone_Home = Context.TryParseString("Phone_home", defaultIfColumnNotFound: true),
            Phone_Work = Context.TryParseString("Phone_work", defaultIfColumnNotFound: true),
            Phone_Mobile = Context.TryParseString("Phone_mobile", defaultIfColumnNotFound: true),
            Phone_Fax = Context.TryParseString("Phone_fax", defaultIfColumnNotFound: true),
            Email = Context.TryParseString("Email", defaultIfColumnNotFound: true),
            Address_Physical_Line1 = Context.TryParseString("Address_Line1", defaultIfColumnNotFound: true),
            Address_Physical_Line2 = Context.TryParseString("Address_Line2", defaultIfColumnNotFound: true),
            Address_Physical_City = Context.TryParseString("Address_City", defaultIfColumnNotFound: true),
            Address_Physical_Region = Context.TryParseString("Address_State", defaultIfColumnNotFound: true),
            Address_Physical_PostalCode = Context.TryParseString("Address_Zip", defaultIfColumnNotFound: true),

            Address_Mailing_AttentionTo = Context.TryParseString("Post_To", defaultIfColumnNotFound: true),
            Address_Mailing_Line1 = Context.TryParseString("Address_Post_Line1", defaultIfColumnNotFound: true),
            Address_Mailing_Line2 = Context.TryParseString("Address_Post_Line2", defaultIfColumnNotFound: true),
            Address_Mailing_Line3 = Context.TryParseString("Address_Post_Line3", defaultIfColumnNotFound: true),

            Custom_DefDays = Context.TryParseString("DefDays", defaultIfColumnNotFound: true),
            Custom_Acn = Context.TryParseString("Acn", defaultIfColumnNotFound: true),
            Custom_Abn = Context.TryParseString("Abn", defaultIfColumnNotFound: true),
            Custom_DX = Context.TryParseString("DX", defaultIfColumnNotFound: true),
            Custom_TaxNumber = Context.TryParseString("TaxNumber", defaultIfColumnNotFound: true),

            Custom_Birth_Date = Context.TryParseDateOnly("Birth_Date").OldIsNull(),

            Note = Context.TryParseString("Note", defaultIfColumnNotFound: true),
            Custom_Values = Custom_Values!.ToImmutableDictionary()!,
            Created_At = Context.TryParseDateTime("AddTime").OldIsNull()
        };
    }

    /// <summary>
    /// Forwards Token with the connection details so the caller can cancel the listing.
    /// </summary>
    public static IAsyncEnumerable<Creditor> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        string Table = "";

        return LegacyParser.ListAsync<Creditor>(ConnectionString, ConnectionType, Parser, Table, Token);
    }
}
