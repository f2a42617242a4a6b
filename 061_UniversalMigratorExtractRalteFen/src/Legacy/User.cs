using System.Data.Common;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.RalteFen.Legacy;

/// <summary>
/// Represents a user in the legacy RalteFen application.
/// </summary>
/// <remarks>
/// This record models a user user record from the legacy database.
/// </remarks>
internal record User : LegacyBase
{
    /// <summary>
    /// Gets the identifier of the contact record associated with this user.
    /// </summary>
    /// <remarks>
    /// Legacy column: <c>Contact_ID</c> (GUID as varchar(36)).
    /// </remarks>
    public required string Contact_Id { get; init; }

    /// <summary>
    /// Gets the identifier of the role assigned to this user.
    /// </summary>
    /// <remarks>
    /// Legacy column: <c>Role_ListOption_ID</c> (integer).
    /// </remarks>
    public required long Role_Id { get; init; }

    /// <summary>
    /// Gets the email address of this user.
    /// </summary>
    /// <remarks>
    /// Legacy column: <c>Email</c>.
    /// </remarks>
    public required string Email { get; init; }

    /// <summary>
    /// Gets the username of this user.
    /// </summary>
    /// <remarks>
    /// Legacy column: <c>UserName</c> (varchar(50)).
    /// </remarks>
    public required string UserName { get; init; }

    /// <summary>
    /// Gets the password of this user.
    /// </summary>
    /// <remarks>
    /// Legacy column: <c>UserPassword</c> (varchar(50)).
    /// </remarks>
    public required string Password { get; init; }

    /// <summary>
    /// Gets the username of the user who last updated this user.
    /// </summary>
    /// <remarks>
    /// Legacy column: <c>ChangedBy</c> (varchar(50)).
    /// </remarks>
    public required string? UpdatedBy_Username { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The debugger display shows the user name as data and the email as a postfix.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(UserName)
            .Postfix.Add(Email);
    }

    /// <summary>
    /// Maps one row of the active user query to a User, by the query's aliases: "Role_Id" is read as
    /// a long, and ChangedBy comes in through UpdatedByUserName as "ChangedBy_Username".
    /// </summary>
    private static User Parser(DataReaderParserContext Context)
    {
        return new()
        {
            Id = Context.TryParseString("ID", true),
            Email = Context.TryParseString("Email", true),
            UserName = Context.TryParseString("UserName", true),
            Password = Context.TryParseString("UserPassword", true),
            Role_Id = Context.TryParseLong("Role_Id"),
            Contact_Id = Context.TryParseString("Contact_id", true),
            UpdatedBy_Username = Context.UpdatedByUserName("ChangedBy_Username"),
            Updated_At = Context.UpdatedAt("DateChanged")
        };
    }

    /// <summary>
    /// Asynchronously enumerates user records from the specified database.
    /// </summary>
    /// <param name="ConnectionString">The database connection string.</param>
    /// <param name="ConnectionType">The type of database (Access, SQL Server, etc.).</param>
    /// <param name="Token">A cancellation token to signal when the operation should be canceled.</param>
    /// <returns>An async enumerable collection of <see cref="User"/> records.</returns>
    /// <seealso cref="LegacyParser.ListAsync{TRecord}"/>
    public static IAsyncEnumerable<User> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The CASE expression gives DateChanged the creation date whenever the change date is null
        // or earlier than the creation date. For example, CreateDate 2010-05-01 with DateChanged
        // 2009-01-01 yields 2010-05-01, so Updated_At is never earlier than creation. The IsActive
        // = 'Y' filter leaves out every inactive user.
        var Schema = """
            SELECT
                ID AS Id,
                Email AS Email,
                UserName AS UserName,
                UserPassword AS UserPassword,
                Role_ListOption_id AS Role_Id,
                Contact_id AS Contact_Id,
                ChangedBy AS ChangedBy_Username,
                (CASE WHEN DateChanged IS NULL OR DateChanged < CreateDate THEN CreateDate ELSE DateChanged END) AS DateChanged
            FROM
                {Schema.User}
            WHERE
                IsActive = 'Y'
            """;

        // Rows are streamed lazily and are read only when the result is enumerated.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Schema, Token);
    }
}
