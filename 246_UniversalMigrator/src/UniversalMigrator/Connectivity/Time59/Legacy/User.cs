/*
 * Reads the legacy login users. Parser turns one reader row into a User, taking the id and seven
 * text columns by the names in Properties, and ListAsync streams the rows of
 * Queries.QueryListUsers through it. The records are built lazily, only as the caller enumerates.
 */
namespace UniversalMigrator.Connectivity.Time59.Legacy;

/// <summary>
/// Legacy Time59 User
/// </summary>
/// <remarks>
/// A login user of the legacy database, listed by the user export.
/// </remarks>
public record User : LegacyRecord<long>
{
    public required string FirstName { get; init; }

    public required string LastName { get; init; }

    public required string UserName { get; init; }

    public required string Password { get; init; }

    public required string Email { get; init; }

    public required string Phone_Work { get; init; }

    public required string Phone_Fax { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(UserName);
    }

    /// <summary>
    /// Every string column passes true as the second TryParseString argument, as the other legacy
    /// records here do, and Id is read from the UserId column name.
    /// </summary>
    private static User Parser(DataReaderParserContext Context)
    {
        return new User
        {
            Id = Context.TryParseLong(Properties.UserId),
            FirstName = Context.TryParseString(Properties.FirstName, true),
            LastName = Context.TryParseString(Properties.LastName, true),
            UserName = Context.TryParseString(Properties.UserName, true),
            Password = Context.TryParseString(Properties.Password, true),
            Email = Context.TryParseString(Properties.Email, true),
            Phone_Work = Context.TryParseString(Properties.Phone_Work, true),
            Phone_Fax = Context.TryParseString(Properties.Phone_Fax, true)
        };
    }

    /// <summary>
    /// List all entries from the legacy Database.
    /// </summary>
    public static IAsyncEnumerable<User> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // The query is a constant with no filter, so each call lists the whole user table; Token
        // is passed on so enumeration can be stopped midway.
        const string sQuery = Queries.QueryListUsers;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sQuery, Token);
    }
}
