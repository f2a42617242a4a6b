using System.Collections.Immutable;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LawBase.Legacy;

internal class UserProfile_UserCache : LegacyDatabaseDictionary<LegacyDatabase, long, UserProfile_User>
{

    /// <summary>
    /// Empty until InitializeAsync finishes, so lookups before then find nothing.
    /// </summary>
    public ImmutableDictionary<string, UserProfile_User> ByLogin { get; private set; } = ImmutableDictionary<string, UserProfile_User>.Empty;

    protected override async Task InitializeAsync()
    {
        await base.InitializeAsync().DefaultAwait();
        // Users whose logins differ only by case share one entry, the first one found; users
        // without a login are not indexed. It runs after the base load fills ById.
        ByLogin = ById.Values.Where(x => x.Login is not null).GroupBy(x => x.Login, StringComparer.InvariantCultureIgnoreCase)
            .ToImmutableDictionary(g => g.Key, g => g.First(), StringComparer.InvariantCultureIgnoreCase);
    }

}
