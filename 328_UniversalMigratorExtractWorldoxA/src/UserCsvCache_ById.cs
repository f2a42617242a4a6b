/*
 * Looks up parsed user CSV records by their User_Id string.
 */
namespace UniversalMigrator.Extract.Worldox.Agents;

internal class UserCsvCache_ById :
    AsyncLookup<string, UserCsv, UserCsv>.FromQuery<UserCsvCache>
{
    protected override string GetId(UserCsv Input) => Input.User_Id;
}
