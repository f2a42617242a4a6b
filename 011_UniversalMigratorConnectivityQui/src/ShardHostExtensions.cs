using System.Collections.Generic;
using System.Security.Policy;
using UniversalMigrator.Connectivity;

namespace UniversalMigrator.Connectivity.Quickbooks;
#pragma warning disable IDE0130
public static class ShardHostExtensions
{

    /// <summary>
    /// Fragment follows the realm id after a slash, e.g. "query" gives realmID/{RealmId}/query.
    /// </summary>
    public static string RealmUri(this ShardHost This, string RealmId, string Fragment, params IEnumerable<(string Key, string Value)> Query)
    {
        return This.AbsoluteUri($"realmID/{RealmId}/{Fragment}", Query);
    }
}
