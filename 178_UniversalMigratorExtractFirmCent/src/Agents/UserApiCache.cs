using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Connectivity.FirmCentral.Users.List;
using UniversalMigrator.Extract.FirmCentral.Legacy;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

/// <summary>
/// Cache of FirmCentral users, indexed by <c>PrismGuid</c>.
/// Iterates the global <c>/users</c> endpoint once and exposes a fast
/// <see cref="ByPrismId"/> view.
/// </summary>
internal class UserApiCache : ApiCache<ContactToUserJson, string>
{
    /// <summary>
    /// The cached users keyed by their <c>PrismGuid</c>.
    /// </summary>
    public ImmutableDictionary<string, ContactToUserJson> ByPrismId { get; private set; } =
        ImmutableDictionary<string, ContactToUserJson>.Empty;

    /// <summary>
    /// Runs the base id through SafeFirmCentralId, so cached users are keyed by the normalized form
    /// of their id.
    /// </summary>
    protected override string GetId(ContactToUserJson Input) => FirmCentralHelpers.SafeFirmCentralId(base.GetId(Input));

    protected override async Task InitializeAsync()
    {
        await base.InitializeAsync();

        // Built only after base.InitializeAsync has filled Values, so the index sees every user.
        // Users without a PrismGuid are not indexed; when users share a PrismGuid, the first one is kept.
        ByPrismId = Values
            .Where(x => !string.IsNullOrWhiteSpace(x.PrismGuid))
            .GroupBy(x => x.PrismGuid)
            .ToImmutableDictionary(g => g.Key, g => g.First());
    }

    protected override async IAsyncEnumerable<ContactToUserJson> GetValuesAsync(ApiClient ApiClient)
    {
        // The whole list is awaited before the first user is yielded.
        foreach (ContactToUserJson user in await ApiClient.Users.ListAsync())
            yield return user;
    }
}
