/*
 * Indexes enabled users that have a non-blank email by that email, ignoring case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYNOVIA.Clio.Entities.Json;

namespace UniversalMigrator.Common.Clio.Agents
{
    public class UserApiCache_Valid_ByEmail : AsyncDictionary<string, UserJson>
    {
        public required UserApiCache Cache { protected get; init; }

        protected override IEqualityComparer<string> GetIdsComparer()
        {
            // With invariant ignore-case keys, lookups for 'ABC' and 'abc' reach the same user.
            return StringComparer.InvariantCultureIgnoreCase;
        }

        protected override string GetId(UserJson Input)
        {
            return Input.Email.Coalesce();
        }

        protected override IAsyncEnumerable<UserJson> GetValuesAsync()
        {
            return Cache.SafeValues
                .Where(x => x.Enabled && x.Email.IsNotBlank())
                .ToAsyncEnumerable();
        }
    }
}
