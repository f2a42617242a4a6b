using System.Collections.Generic;
using System.Security.Policy;
using UniversalMigrator.Connectivity;

namespace UniversalMigrator.Connectivity.Quickbooks;
#pragma warning disable IDE0130
public static class ShardHostExtensions
{

    /// <summary>
    /// Fragment is appended right after the realm id, so it must start with its own separator.
    /// </summary>
    public static string RealmUri(this ShardHost This, string RealmId, string Fragment, params IEnumerable<(string Key, string Value)> Query)
    {
        return This.AbsoluteUri($"realmID/{RealmId}{Fragment}", Query);
    }
}
