
/*
 * Reads rows from the UserCategoryRelatedUsers table into records that link a category key to a
 * user key; either key may be null. ListAsync runs a fixed select and lets LegacyParser apply
 * Parser to each row.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Dalriro.Legacy;

internal record UserCategoryRelatedUser
    : LegacyRecord<long>
{
    public required long? Category_Id { get; init; }

    public required long? User_Id { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }

    /// <summary>
    /// Id comes from the shared extension's default "Id" column; the two foreign keys are parsed by
    /// their exact column names.
    /// </summary>
    private static UserCategoryRelatedUser Parser(DataReaderParserContext Context)
    {
        return new UserCategoryRelatedUser
        {
            Id = Context.Id(),
            Category_Id = Context.TryParseLong("Category_Id"),
            User_Id = Context.TryParseLong("User_Id")
        };
    }

    /// <summary>
    /// The query selects every column, and Parser uses only the ones it names.
    /// </summary>
    public static IAsyncEnumerable<UserCategoryRelatedUser> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var text_ = "SELECT * FROM UserCategoryRelatedUsers";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, text_, Token);
    }
}
