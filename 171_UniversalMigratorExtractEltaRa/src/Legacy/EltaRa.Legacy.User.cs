/*
 * Defines the legacy user record and reads it from the source database. ListAsync hands the
 * Source__List command and the row Parser to LegacyParser.ListAsync and returns the async stream
 * of Users that comes back. Parser maps each column by its Source__ name, trims every text field,
 * and takes audit dates and user ids from the shared DataReaderParserContext extensions.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.EltaRa.Legacy;

record User : LegacyRecord <Int64>
{
    /// <summary>
    /// The office is kept as raw text rather than a numeric id, so an agent can resolve it through
    /// GetOfficeId(OfficeCache, String).
    /// </summary>
    public required String OfficeSubject { get; init; }

    public required String FirstName { get; init; }
    public required String LastName { get; init; }
    public required String Email { get; init; }

    public required String Note { get; init; }
    public required Boolean IsActive { get; init; }

    public required String Address_Street1 { get; init; }
    public required String Address_City { get; init; }
    public required String Address_Region { get; init; }
    public required String Address_PostalCode { get; init; }

    public required String Phone1 { get; init; }
    public required String Phone2 { get; init; }

    /// <summary>
    /// Both the By ids and the At dates are nullable. They come from the Created_By, Updated_By,
    /// Created_At and Updated_At extensions, which read the createdby, modifiedby, created and
    /// modified columns.
    /// </summary>
    public required Int64? Created_By { get; init; }
    public required Int64? Updated_By { get; init; }

    public required DateOnly? Created_At { get; init; }
    public required DateOnly? Updated_At { get; init; }
    
    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder (DisplayBuilder Builder)
    {
        // The debugger text starts with whatever the base record adds. It then shows first and
        // last name as data, the email as postfix, and IsActive as the enabled status.
        return base
            .GetDebuggerDisplayBuilder (Builder)
            .Data . Add (FirstName, LastName)
            .Postfix . Add (Email)
            .Status . IsEnabled (IsActive);
    }
    
    private static User Parser (DataReaderParserContext Context)
    {
        // Every property is required, so this initializer must set each one; adding a column means
        // adding both a property and a line here.
        return new User
        {
            Id = Context . TryParseLong (Source__Id),
            OfficeSubject = Context . TryParseString (Source__OfficeId, Trim: true),
            FirstName = Context . TryParseString (Source__FirstName, Trim: true),
            LastName = Context . TryParseString (Source__LastName, Trim: true),
            Email = Context . TryParseString (Source__Email, Trim: true),
            Note = Context . TryParseString (Source__Note, Trim: true),
            IsActive = Context . TryParseBool (Source__IsActive),
            Address_Street1 = Context . TryParseString (Source__Address_Street1, Trim: true),
            Address_City = Context . TryParseString (Source__Address_City, Trim: true),
            Address_Region = Context . TryParseString (Source__Address_Region, Trim: true),
            Address_PostalCode = Context . TryParseString (Source__Address_PostalCode, Trim: true),
            Phone1 = Context . TryParseString (Source__Phone1, Trim: true),
            Phone2 = Context . TryParseString (Source__Phone2, Trim: true),
            Created_At = Context . Created_At (),
            Updated_At = Context . Updated_At (),
            Created_By = Context . Created_By (),
            Updated_By = Context . Updated_By ()
        };
    }
    public static IAsyncEnumerable <User> ListAsync (String ConnectionString,
                                                     DatabaseConnectionType ConnectionType,
                                                     CancellationToken Token = default)
    {
        var Command = Source__List;
        
        return LegacyParser . ListAsync
            (
                ConnectionString,
                ConnectionType,
                Parser,
                Command,
                Token
            );

    }
}
