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
        // ToImmutableDictionary throws on duplicate keys, so two users whose logins differ only by
        // case make initialization fail; it runs after the base load fills ById.
        ByLogin = ById.Values.ToImmutableDictionary(x => x.Login, StringComparer.InvariantCultureIgnoreCase);
    }

}
