/*
 * Reads the User_Category_List link table, producing one record per user-to-category membership,
 * keyed by the pair of user UID and category UID. These UIDs match User.Id_Alternate and
 * UserCategory.Id_Alternate, not the string keys of those records. ListAsync streams the rows
 * through Parser. The debugger display adds nothing beyond the base.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.IManage.Legacy;

/// <remarks>
/// Abbreviation: UCP
/// </remarks>
internal record UserCategoryParticipant : LegacyRecord<(long, long)>
{
    public required long User_Id_Alternate { get; init; }
    public required long UserCategory_Id_Alternate { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }

    static UserCategoryParticipant Parser(DataReaderParserContext Context)
    {
        var user_id_alternate = Context.TryParseLong("US_UID");
        // This holds the category UID despite its local name.
        var subject_id_alternate = Context.TryParseLong("UC_UID");
        return new()
        {
            Id = (user_id_alternate, subject_id_alternate),
            User_Id_Alternate = user_id_alternate,
            UserCategory_Id_Alternate = subject_id_alternate
        };
    }

    public static IAsyncEnumerable<UserCategoryParticipant> ListAsync(string ConnectionString,
                                                                      DatabaseConnectionType ConnectionType,
                                                                      CancellationToken Token = default)
    {
        const string query = /*lang=sql*/ @"SELECT
            US_UID,
            UC_UID
        FROM [User_Category_List]";
        return ConnectionString.ListAsync(ConnectionType,
                                          Parser,
                                          query,
                                          Token: Token);
    }
}
