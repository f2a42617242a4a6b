namespace UniversalMigrator.Extract.Affinity.Agents;

/// <summary>
/// Users grouped by reference code; matching ignores case, so "ab" and "AB" meet.
/// </summary>
internal class UserCache_ByReferenceCode() : AsyncLookup<string, Legacy.User, Legacy.User>.FromQuery<UserCache>()
{
    protected override string GetId(Legacy.User Input) => Input.ReferenceCode;
    protected override IEqualityComparer<string> GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;
}
