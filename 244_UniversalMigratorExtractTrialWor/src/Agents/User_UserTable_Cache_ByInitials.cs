/*
 * Groups the logins in User_UserTable_Cache by Initials; UserAgent_UserNameTable counts a group to
 * decide whether initials are unique.
 */
namespace UniversalMigrator.Extract.TrialWorks.Agents;
internal class User_UserTable_Cache_ByInitials : System.Threading.Tasks.AsyncLookup<string, Legacy.User_UserTable>
{
	public required User_UserTable_Cache Cache { protected get; init; }
	protected override IAsyncEnumerable<Legacy.User_UserTable> GetValuesAsync()
		=> Cache;
	/// <summary>
	/// Initials may be null.
	/// </summary>
	protected override string? GetId(Legacy.User_UserTable Input) => Input.Initials;
}
