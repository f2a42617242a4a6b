/*
 * Reads the DBT_Users table into immutable User records. ListAsync passes a select-all query and
 * the private Parser to LegacyParser.ListAsync. Parser maps each row context to a record with its
 * activity flag, default category, contact link, username and the audit fields from LegacyBase.
 */
namespace UniversalMigrator.Extract.TeamConnect.Legacy;

using System.Data.Common;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage;

/// <summary>
/// Record representing a user
/// </summary>
internal record User : LegacyBase
{
    // Properties
    public required Boolean IsActive { get; init; }
    public required Int64? DefaultCategory_Id { get; init; }
    public required Int64? Contact_Id { get; init; }
    public required String Username { get; init; }


    // Display
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Postfix.AddExpression(DefaultCategory_Id, nameof(DefaultCategory_Id))
        .Postfix.AddExpression(Contact_Id, nameof(Contact_Id))
        .Data.Add(Username)
    ;


    /// <summary>
    /// Created_OnBehalfOf_Id is always null for users. The null-forgiving operator on Username does
    /// not reject a null parse result.
    /// </summary>
    private static User Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Id(x => x.UserID),
        IsActive = Context.IsActive(x => x.IsActive),
        DefaultCategory_Id = Context.TryParseLong(x => x.DefaultCategory_Id),
        Contact_Id = Context.ContactId(x => x.Contact_Id),
        Username = Context.TryParseString(x => x.Username)!,
        Created_At = Context.Created_At(x => x.Date_Added),
        Created_By_Id = Context.Created_By_Id(x => x.AddedBy_User_ID),
        Created_OnBehalfOf_Id = null,
        Updated_At = Context.Updated_At(x => x.Date_Modified),
        Updated_By_Id = Context.Created_By_Id(x => x.AddedBy_User_ID),
    };

    public static IAsyncEnumerable<User> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Every column is selected, and Parser picks out the ones it needs by name.
        var SQL = "SELECT * FROM DBT_Users u";
        return LegacyParser.ListAsync<User>(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
