/*
 * Defines a client-and-matter row read from a legacy database: each row holds one client's name,
 * address, phones, identifiers and personal details, plus one matter's status, numbers, dates,
 * document path and assigned users. ListAsync takes a connection string and connection type,
 * fetches its SQL text from StringResources and passes it, with the private Parser, to
 * LegacyParser.ListAsync, which yields Client instances. The record is keyed by a long Id through
 * LegacyRecord<long>.
 */
using App;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LanneLix.Legacy;

/// <summary>
/// As a record it has value equality, so two Client instances are equal only when the base members
/// and every property below match; IEquatable&lt;Client&gt; states that contract explicitly.
/// </summary>
internal record Client : LegacyRecord<long>, IEquatable<Client>
{
    /// <summary>
    /// Every property is required and init-only, so any construction must assign each one in an
    /// object initializer, as Parser does; leaving one out fails to compile.
    /// </summary>
    public required string Client_Name_First { get; init; }
    public required string Client_Name_Middle { get; init; }
    public required string Client_Name_Last { get; init; }
    public required string Client_Address_Street1 { get; init; }
    public required string Client_Address_Street2 { get; init; }
    public required string Client_Address_City { get; init; }
    public required string Client_Address_Region { get; init; }
    public required string Client_Address_PostalCode { get; init; }
    public required string Client_Phone_Home_Number { get; init; }
    public required string Client_Phone_Home_Extension { get; init; }
    public required string Client_Phone_Work_Number { get; init; }
    public required string Client_Phone_Work_Extension { get; init; }
    public required string Client_Phone_Other_Number { get; init; }
    public required string Client_Phone_Other_Extension { get; init; }
    public required string Client_Email { get; init; }
    public required string Client_SSN { get; init; }
    public required string Client_DriversLicense { get; init; }
    public required string Client_Gender { get; init; }
    public required string Client_Occupation { get; init; }
    public required string Client_Marital_Status { get; init; }
    /// <summary>
    /// Only the birth date and the two matter timestamps are nullable; every other field is a
    /// string.
    /// </summary>
    public required DateOnly? Client_Date_Of_Birth { get; init; }
    public required string Matter_Status { get; init; }
    public required string Matter_PracticeArea { get; init; }
    public required string Matter_DisplayNumber { get; init; }
    public required string Matter_Description { get; init; }
    public required string Matter_User_Work { get; init; }
    public required string Matter_User_Atty { get; init; }
    public required string Matter_Document_Path { get; init; }
    public required DateTime? Matter_Opened_At { get; init; }
    public required DateTime? Matter_Closed_At { get; init; }

    /// <summary>
    /// Adds the three name parts as data and the matter display number as a postfix to the base
    /// display, so a row in the debugger shows both the client and its matter.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add([Client_Name_First, Client_Name_Middle, Client_Name_Last])
            .Postfix.Add(Matter_DisplayNumber);

    /// <summary>
    /// Maps one reader row to a Client by looking up each column through its StringResources key
    /// and the matching TryParse helper on Context. Id uses TryParseLong, and each of the three
    /// dates goes through its DateOnly or DateTime helper and then OldIsNull before assignment. The
    /// assignment order differs from the declaration order, which has no effect because each
    /// assignment reads only its own column.
    /// </summary>
    private static Client Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.TryParseLong(StringResources.GetString18()),
            Client_Name_First = Context.TryParseString(StringResources.GetString19()),
            Client_Name_Middle = Context.TryParseString(StringResources.GetString20()),
            Client_Name_Last = Context.TryParseString(StringResources.GetString21()),
            Client_Address_Street1 = Context.TryParseString(StringResources.GetString22()),
            Client_Address_Street2 = Context.TryParseString(StringResources.GetString23()),
            Client_Address_City = Context.TryParseString(StringResources.GetString24()),
            Client_Address_Region = Context.TryParseString(StringResources.GetString25()),
            Client_Address_PostalCode = Context.TryParseString(StringResources.GetString26()),
            Client_Phone_Home_Number = Context.TryParseString(StringResources.GetString27()),
            Client_Phone_Home_Extension = Context.TryParseString(StringResources.GetString28()),
            Client_Phone_Work_Number = Context.TryParseString(StringResources.GetString29()),
            Client_Phone_Work_Extension = Context.TryParseString(StringResources.GetString30()),
            Client_Phone_Other_Number = Context.TryParseString(StringResources.GetString31()),
            Client_Phone_Other_Extension = Context.TryParseString(StringResources.GetString32()),
            Client_Email = Context.TryParseString(StringResources.GetString33()),
            Client_SSN = Context.TryParseString(StringResources.GetString34()),
            Client_DriversLicense = Context.TryParseString(StringResources.GetString35()),
            Client_Gender = Context.TryParseString(StringResources.GetString36()),
            Client_Occupation = Context.TryParseString(StringResources.GetString37()),
            Client_Marital_Status = Context.TryParseString(StringResources.GetString38()),
            Client_Date_Of_Birth = Context.TryParseDateOnly(StringResources.GetString39()).OldIsNull(),
            Matter_Status = Context.TryParseString(StringResources.GetString40()),
            Matter_PracticeArea = Context.TryParseString(StringResources.GetString41()),
            Matter_Description = Context.TryParseString(StringResources.GetString42()),
            Matter_DisplayNumber = Context.TryParseString(StringResources.GetString43()),
            Matter_Opened_At = Context.TryParseDateTime(StringResources.GetString44()).OldIsNull(),
            Matter_Closed_At = Context.TryParseDateTime(StringResources.GetString45()).OldIsNull(),
            Matter_Document_Path = Context.TryParseString(StringResources.GetString46()),
            Matter_User_Atty = Context.TryParseString(StringResources.GetString47()),
            Matter_User_Work = Context.TryParseString(StringResources.GetString48()),
        };

    /// <summary>
    /// Builds the query, then leaves connecting, reading and row mapping to LegacyParser.ListAsync,
    /// passing Parser as the row mapper and forwarding the cancellation token unchanged.
    /// </summary>
    public static IAsyncEnumerable<Client> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string SQL = StringResources.GetString49();

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
