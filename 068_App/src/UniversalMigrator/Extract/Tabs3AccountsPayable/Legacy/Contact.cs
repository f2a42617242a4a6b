/*
 * Reads vendor contact rows from a legacy accounts-payable database into immutable Contact
 * records. ListAsync takes its query text from the string table and passes it, with the connection
 * details and the private Parser, to LegacyParser.ListAsync, which returns the records as an async
 * sequence. Parser fills each record from columns whose names also come from the string table, and
 * it normalizes values as it goes: IsCompany is fixed, IsActive is inverted, and day counts pass
 * through ZeroIsNull.
 */
using App.Resources;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;


#pragma warning disable IDE0073 // The file header doesn't match. (It doesn't have one)
namespace UniversalMigrator.Extract.Tabs3AccountsPayable.Legacy;
#pragma warning restore IDE0073 // The file header doesn't match.

/// <summary>
/// The Id of type long comes from LegacyRecord&lt;long&gt; and is set by Parser from its own
/// column.
/// </summary>
internal record Contact : LegacyRecord<long>
{
    public required string Vendor_ReferenceCode { get; init; }

    public required string FullName { get; init; }

    /// <summary>
    /// Parser always sets this to true, whatever the row holds.
    /// </summary>
    public required bool IsCompany { get; init; }

    public required string Street_1 { get; init; }

    public required string Street_2 { get; init; }

    public required string Street_3 { get; init; }

    public required string City { get; init; }

    public required string State { get; init; }

    public required string Country { get; init; }

    public required string Zip { get; init; }

    public required string Contact_ReferenceCode { get; init; }

    public required string Phone { get; init; }

    public required string Phone_Fax { get; init; }

    public required string Phone_Home { get; init; }

    public required string Phone_Mobile { get; init; }

    /// <summary>
    /// Parser reads this flag and Is_Misc_Vendor with TryParseBoolYN, but reads Is_One_check with
    /// plain TryParseBool.
    /// </summary>
    public required bool Is_1099 { get; init; }

    public required bool Is_One_check { get; init; }

    public required bool Is_Misc_Vendor { get; init; }


    /// <summary>
    /// Parser passes the parsed number through ZeroIsNull, and this property and the two after it
    /// are nullable to hold that result.
    /// </summary>
    public required long? Days_Grace_Period { get; init; }

    public required long? Days_Due { get; init; }

    public required long? Last_Ref_Num { get; init; }

    /// <summary>
    /// Parser stores the negation of its source flag, so a true column value gives an inactive
    /// contact.
    /// </summary>
    public required bool IsActive { get; init; }

    public required string Email_Address { get; init; }

    #region DebuggerDisplayBuilder

    /// <summary>
    /// Adds nothing to the base display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder);

    #endregion

    #region Parsing & Listing

    /// <summary>
    /// Each required property must appear in this initializer, or the code does not compile.
    /// </summary>
    private static Contact Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong(StringTable.GetString20()),
        Vendor_ReferenceCode = Context.TryParseString(StringTable.GetString21()),
        Contact_ReferenceCode = Context.TryParseString(StringTable.GetString22()),
        IsCompany = true,
        IsActive = !Context.TryParseBool(StringTable.GetString23()),
        FullName = Context.TryParseString(StringTable.GetString24()),
        Street_1 = Context.TryParseString(StringTable.GetString25()),
        Street_2 = Context.TryParseString(StringTable.GetString26()),
        Street_3 = Context.TryParseString(StringTable.GetString27()),
        City = Context.TryParseString(StringTable.GetString28()),
        State = Context.TryParseString(StringTable.GetString29()),
        Country = Context.TryParseString(StringTable.GetString30()),
        Zip = Context.TryParseString(StringTable.GetString31()),
        Phone = Context.TryParseString(StringTable.GetString32()),
        Phone_Fax = Context.TryParseString(StringTable.GetString33()),
        Phone_Home = Context.TryParseString(StringTable.GetString34()),
        Phone_Mobile = Context.TryParseString(StringTable.GetString35()),
        Email_Address = Context.TryParseString(StringTable.GetString36()),
        Is_Misc_Vendor = Context.TryParseBoolYN(StringTable.GetString37()),
        Is_1099 = Context.TryParseBoolYN(StringTable.GetString38()),
        Is_One_check = Context.TryParseBool(StringTable.GetString39()),
        Days_Grace_Period = Context.TryParseLong(StringTable.GetString40()).ZeroIsNull(),
        Days_Due = Context.TryParseLong(StringTable.GetString41()).ZeroIsNull(),
        Last_Ref_Num = Context.TryParseLong(StringTable.GetString42()).ZeroIsNull(),
    };

    /// <summary>
    /// Returns whatever LegacyParser.ListAsync yields, using Parser to map each row.
    /// </summary>
    public static IAsyncEnumerable<Contact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var Query = StringTable.GetString43();

        return LegacyParser.ListAsync<Contact>(ConnectionString, ConnectionType, Parser, Query, Token);
    }

    #endregion
}
