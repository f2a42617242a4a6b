/*
 * Reads client-matter pairs from the legacy database by joining CLIENT_1 rows to CLIENT_2 rows,
 * and maps each result row into a ClientMatter that holds a nested Client and Matter. ListAsync
 * passes the SQL and the private Parser to LegacyParser.ListAsync, which returns the records as an
 * async stream. Parser reads each value by column name from the DataReaderParserContext it is
 * given. The outer record and its Matter share the same matter id, and the Matter's ClientId
 * repeats the nested Client's id.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;


namespace UniversalMigrator.Extract.FenteniaAccounting.Legacy;

internal record ClientMatter : LegacyRecord<string>
{
    public required Client Client { get; init; }
    public required Matter Matter { get; init; }

    /// <summary>
    /// Adds nothing to the base debugger display, so entries show only what the base record
    /// provides.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }

    static ClientMatter Parser(DataReaderParserContext Context)
    {
        // The matter id comes from CLIENT_1 and the client id from CLIENT_2. Under the join's
        // WHERE clause, C2_ID equals C1_CLIENTS_ID, so ClientId also names the matter's client.
        string MatterId = Context.TryParseString("C1_ID", false);
        string ClientId = Context.TryParseString("C2_ID")!;

        // Home fax, home phone and work phone each combine two source columns with a space through
        // Join. The billing address has no second line in the source, so Line2 is set to an empty
        // string. The user ids pass through ZeroIsNull and the open and close dates through
        // OldIsNull before they are stored on the Matter.
        return new ClientMatter
        {
            Id = MatterId,
            Client = new Client
            {
                Id = ClientId,
                Company = Context.TryParseString("CL_COMPANY"),
                FirstName = Context.TryParseString("CL_FIRST_NAME"),
                MiddleName = Context.TryParseString("CL_MIDDLE_NAME"),
                LastName = Context.TryParseString("CL_LAST_NAME"),
                Email = Context.TryParseString("CL_EMAIL"),
                Notes = Context.TryParseString("CL_NOTES"),
                Home_Fax = new[]
                {
                    Context.TryParseString("CL_HOME_FAX"),
                    Context.TryParseString("CL_FAX")
                }.Join(" "),
                Home_Phone = new[]
                {
                    Context.TryParseString("CL_HOME_PHONE"),
                    Context.TryParseString("CL_PHONE")
                }.Join(" "),
                Work_Phone = new[]
                {
                    Context.TryParseString("CL_WORK_PHONE"),
                    Context.TryParseString("CL_WORK_PHONEEXT")
                }.Join(" "),
                Address_Main = new Address
                {
                    Line1 = Context.TryParseString("CL_ADD1"),
                    Line2 = Context.TryParseString("CL_ADD2"),
                    City = Context.TryParseString("CL_ADD_CITY"),
                    Region = Context.TryParseString("CL_ADD_STATE"),
                    PostalCode = Context.TryParseString("CL_ADD_ZIP"),
                    Country = Context.TryParseString("CL_ADD_COUNTRY")
                },
                Address_Bill = new Address
                {
                    Line1 = Context.TryParseString("CL_BILL_ADD1"),
                    Line2 = "",
                    City = Context.TryParseString("CL_BILL_CITY"),
                    Region = Context.TryParseString("CL_BILL_STATE"),
                    PostalCode = Context.TryParseString("CL_BILL_ZIP"),
                    Country = Context.TryParseString("CL_BILL_COUNTRY")
                }
            },
            Matter = new Matter
            {
                Id = MatterId,
                Code = Context.TryParseString("C1_INVOICEMATTERCODE"),
                ClientId = ClientId!,
                PracticeAreaId = Context.TryParseLong("C1_PRACTICEAREAS_ID"),
                ResponsibleUserId = Context.TryParseLong("C1_RESPONSIBLESOLICITOR").ZeroIsNull(),
                OriginatingUserId = Context.TryParseLong("C1_ORIGINATINGSOLICITOR").ZeroIsNull(),
                Description = Context.TryParseString("C1_MATTERDESCRIPTION"),
                Opened_At = Context.TryParseDateTime("C1_OPENDATE").OldIsNull(),
                Closed_At = Context.TryParseDateTime("C1_CLOSEDATE").OldIsNull()
            }
        };
    }

    public static IAsyncEnumerable<ClientMatter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The comma join with this WHERE clause acts as an inner join, so a CLIENT_1 row without a
        // matching CLIENT_2 row is not returned. SELECT * exposes the columns of both tables to
        // Parser by name.
        var Sql = /*lang=sql-mssq*/"""
            SELECT * FROM CLIENT_1 AS C1, CLIENT_2 AS C2
            WHERE C1.C1_CLIENTS_ID = C2.C2_ID
            """;

        // Nothing is read here. The query runs through the shared legacy parser, and the returned
        // stream is consumed asynchronously with the given token.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
    }
}
