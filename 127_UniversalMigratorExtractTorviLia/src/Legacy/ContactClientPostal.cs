/*
 * Reads rows of the legacy Contact_Postal_Address table into immutable ContactClientPostal
 * records. ListAsync builds the query for one schema and hands it, together with Parser, to
 * LegacyParser.ListAsync, which returns the records as an async stream. Parser maps each reader
 * row by column name onto the key tuple and onto the address, name and phone properties. Whether a
 * row counts as a client or a prospect is decided by its display order, not by its id columns.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

using static System.StringExtensions_NullAndEmpty;

namespace UniversalMigrator.Extract.TorviLia.Legacy;

/// <summary>
/// The key combines the two id columns, the Display_Order as stored, Contact_Postal_Id and
/// Location. The same columns also feed ClientId, ContactPostalId and LookUpKey, so renaming a
/// column means changing it everywhere it is read.
/// </summary>
internal record ContactClientPostal
    : LegacyRecord<(string Client_Id, string Contact_Id, long Display_Order, long Id, string Location)>
{
    /// <summary>
    /// The look up key
    /// </summary>
    public required long? LookUpKey { get; init; }

    /// <summary>
    /// If <see langword="true"/>, is a <c>Client</c>; otherwise a <c>Prospect</c>.
    /// </summary>
    public required bool IsClient { get; init; }

    /// <summary>
    /// Client or Prospect
    /// </summary>
    public required ValueTuple<string, string> ClientId { get; init; }

    /// <summary>
    /// Contact Postal Address Id
    /// </summary>
    public required ValueTuple<long, string> ContactPostalId { get; init; }

    /// <summary>
    /// The display order
    /// </summary>
    public required long DisplayOrder { get; init; }

    /// <summary>
    /// First Name
    /// </summary>
    public required string FirstName { get; init; }

    /// <summary>
    /// Last Name
    /// </summary>
    public required string LastName { get; init; }

    /// <summary>
    /// Full Name
    /// </summary>
    public required string FullName { get; init; }

    /// <summary>
    /// Street 1
    /// </summary>
    public required string Street_1 { get; init; }

    /// <summary>
    /// Street 2
    /// </summary>
    public required string? Street_2 { get; init; }

    /// <summary>
    /// Street 3
    /// </summary>
    public required string? Street_3 { get; init; }

    /// <summary>
    /// Street 4
    /// </summary>
    public required string? Street_4 { get; init; }

    /// <summary>
    /// The city
    /// </summary>
    public required string City { get; init; }

    /// <summary>
    /// The name of the region
    /// </summary>
    public required string Region { get; init; }

    /// <summary>
    /// The country
    /// </summary>
    public required string Country { get; init; }

    /// <summary>
    /// The zip code
    /// </summary>
    public required string Postal { get; init; }

    /// <summary>
    /// The location
    /// </summary>
    public required string Location { get; init; }

    /// <summary>
    /// The telephone
    /// </summary>
    public required decimal? Phone { get; init; }

    /// <summary>
    /// The fax number
    /// </summary>
    public required decimal? Fax { get; init; }

    /// <summary>
    /// The phone number appropriate for the international call
    /// </summary>
    public required decimal? Phone_International { get; init; }

    /// <summary>
    /// Adds Street_1 to the data part of the base debugger display, so a row shows its first street
    /// line in the debugger.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Street_1);

    static ContactClientPostal
        Parser(DataReaderParserContext Context)
    {
        // Display_Order is read here for the client test and read again for the key below. The key
        // gets the value as stored, while the DisplayOrder property gets the adjusted one.
        long displayOrder = Context.TryParseLong(nameof(ContactClientPostal.DisplayOrder));
        // A row whose display order equals DefaultValues.DisplayOrder is taken as a prospect; any
        // other value marks a client.
        bool isClient = displayOrder != DefaultValues.DisplayOrder;
        if (displayOrder == DefaultValues.DisplayOrder)
        {
            // The marker value is not kept as a sort position, so a prospect row gets DisplayOrder
            // 0 while Id still carries the stored Display_Order.
            displayOrder = 0;
        }

        // Location is read with isNullable: true for the Location property but without it for Id
        // and ContactPostalId. The ! operators only silence nullability warnings and do not check
        // the value. LookUpKey passes Contact_Postal_Id through ZeroIsNull, and the three phone
        // numbers pass through DefaultIsNull with 0m.
        return new()
        {
            Id = (
                Context.TryParseString(nameof(Client_And_Client_Id.Id_1))!,
                Context.TryParseString(nameof(Client_And_Client_Id.Id_2))!,
                Context.TryParseLong(nameof(ContactClientPostal.DisplayOrder)),
                Context.TryParseLong(nameof(CALP_Client_And_Client_Id.Contact_Postal_Id)),
                Context.TryParseString(nameof(ContactClientPostal.Location))!
            ),
            LookUpKey = Context.TryParseLong(nameof(CALP_Client_And_Client_Id.Contact_Postal_Id)).ZeroIsNull(),
            IsClient = isClient,
            Location = Context.TryParseString(nameof(ContactClientPostal.Location), isNullable: true)!,
            ClientId = (
                Context.TryParseString(nameof(Client_And_Client_Id.Id_1))!,
                Context.TryParseString(nameof(Client_And_Client_Id.Id_2))!
            ),
            ContactPostalId = (
                Context.TryParseLong(nameof(CALP_Client_And_Client_Id.Contact_Postal_Id)),
                Context.TryParseString(nameof(ContactClientPostal.Location))!
            ),
            DisplayOrder = displayOrder,
            FullName = Context.TryParseString(nameof(Client_And_Client_Id.Full_Name), isNullable: true)!,
            FirstName = Context.TryParseString(nameof(Client_And_Client_Id.First_Name), isNullable: true)!,
            LastName = Context.TryParseString(nameof(Client_And_Client_Id.Last_Name), isNullable: true)!,
            Street_1 = Context.TryParseString("Street_1", isNullable: true)!,
            Street_2 = Context.TryParseString("Street_2", isNullable: true)!,
            Street_3 = Context.TryParseString("Street_3", isNullable: true)!,
            Street_4 = Context.TryParseString("Street_4", isNullable: true)!,
            City = Context.TryParseString("City", isNullable: true)!,
            Region = Context.TryParseString("Region", isNullable: true)!,
            Country = Context.TryParseString("Country", isNullable: true)!,
            Postal = Context.TryParseString("Postal", isNullable: true)!,
            Phone = Context.TryParseDecimal("Phone").DefaultIsNull(0m),
            Fax = Context.TryParseDecimal("Fax").DefaultIsNull(0m),
            Phone_International = Context.TryParseDecimal("Phone_International").DefaultIsNull(0m)
        };
    }

    public static IAsyncEnumerable<ContactClientPostal>
        ListAsync(
            string ConnectionString,
            DatabaseConnectionType ConnectionType,
            string Schema,
            CancellationToken Token = default)
    {
        // The query joins the SelectStar prefix, the schema name and the table name as text, so
        // the caller's schema name becomes part of the SQL.
        string query = LegacyParser.SelectStar
            + Schema
            + ".Contact_Postal_Address]";
        // Parser is passed as a method group for LegacyParser.ListAsync to apply to the rows it
        // reads with the given connection string, connection type and token.
        return LegacyParser
            .ListAsync(
            ConnectionString,
            ConnectionType,
            Parser,
            query,
            Token);
    }
}
