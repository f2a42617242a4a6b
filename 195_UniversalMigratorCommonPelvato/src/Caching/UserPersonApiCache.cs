/*
 * Builds one array of staff users from the single GetStaffApiCache value by combining current and
 * former users.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.Pelvato;

namespace UniversalMigrator.Common.Pelvato.Caching;

public class UserPersonApiCache : AsyncArray<UserPersonJson>
{
    public required GetStaffApiCache Cache { protected get; init; }
    
    protected override IAsyncEnumerable<UserPersonJson> GetValuesAsync()
    {
        var x = new List<UserPersonJson>();
        
        // The current users are taken from the Values of CurrentUsers. Null-conditional access
        // gives null when the cached value or its collections are absent.
        x.Add(Cache.Value?.CurrentUsers?.Values);
        x.Add(Cache.Value?.FormerUsers);
        
        // WhereIsNotNull filters the collected entries, and the result is copied into a list
        // before being wrapped as an async sequence.
        return x.WhereIsNotNull().ToList().ToAsyncEnumerable();
    }
}
