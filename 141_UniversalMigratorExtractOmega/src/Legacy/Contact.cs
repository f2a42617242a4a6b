/*
 * Streams a reduced projection of tbl_Address as Contact records, keyed by the numeric AddressID.
 * ListAsync selects only the five columns that Parser reads and passes the query and Parser to
 * LegacyParser.ListAsync.
 */
namespace UniversalMigrator.Extract.Omega.Legacy;

/// <summary>
///     Abbreviated version of the address table with only required fields.
/// </summary>
internal record Contact : LegacyRecord<long>
{
    public required long AddressId { get; init; }
    public required string FullName { get; init; }
    public required bool Custom_IsPersonalContact { get; init; }
    public required string Created_ById { get; init; }
    public required DateTime? Created_At { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(FullName)
            .Id.Add(AddressId);
    }

    static Contact Parser(DataReaderParserContext Context)
    {
        return new Contact
        {
            Id = Context.TryParseLong("AddressID"),
            AddressId = Context.TryParseLong("AddressID"),
            FullName = Context.TryParseString("DisplayName"),
            Custom_IsPersonalContact = Context.TryParseBool("Personal"),
            Created_At = Context.TryParseDateTime("CreatedOn", "1000-01-01 00:00:00.000").OldIsNull(),
            Created_ById = Context.TryParseString("CreatedBy")
        };
    }

    public static IAsyncEnumerable<Contact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Only these five columns are selected. Any new field that Parser reads must also have its
        // column added to this query.
        const string Query =
            "SELECT [AddressID], [DisplayName], [Personal], [CreatedBy], [CreatedOn] FROM [dbo].[tbl_Address]";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }
}
