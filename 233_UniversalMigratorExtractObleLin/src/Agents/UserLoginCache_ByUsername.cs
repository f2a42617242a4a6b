/*
 * Indexes the UserLogin rows from UserLoginCache by UserName.
 */
using UniversalMigrator;
using UniversalMigrator.Extract.ObleLin.Legacy;

namespace UniversalMigrator.Extract.ObleLin.Agents;

class UserLoginCache_ByUsername : AsyncLookup<string, UserLogin, UserLogin>.FromQuery<UserLoginCache>
{
    /// <summary>
    /// Overrides the key comparer so that a lookup ignores case, and "Admin" finds the same login
    /// as "admin".
    /// </summary>
    protected override IEqualityComparer<string> GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;
    protected override string GetId(UserLogin Input) => Input.UserName;
}
