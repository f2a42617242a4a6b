using System.Collections.Immutable;
using System.Linq.Expressions;
using Microsoft.Graph.Models;
using Microsoft.Graph;
using Microsoft.Graph.Users;
namespace UniversalMigrator.Inject.Graph.Agents;

/// <summary>
/// Caches user lookups from API queries by ID.
/// </summary>
internal class UserApiCache : AsyncDictionary<string, User, User>.FromQuery<UserApiQuery>
{
    /// <summary>
    /// Entries are keyed by the Graph user Id.
    /// </summary>
    protected override string GetId(User Input) => Input.Id;
}
