using System;
using System.Collections.Generic;
using UniversalMigrator.Connectivity.DocuWare;
using UniversalMigrator.Common.DocuWare.Caching;

namespace UniversalMigrator.Extract.DocuWare
{
#if !NET47
    public class UserApiCache : AsyncDictionary<string, UserJson, UserJson>.FromQuery<UserApiQuery>
    {
    }

    public class UserApiCache_ByDbName : AsyncLookup<string, UserJson, UserJson>.FromQuery<UserApiCache>
    {
        protected override string GetId(UserJson Input)
        {
            return Input.DbName;
        }

        protected override IEqualityComparer<string>? GetIdsComparer()
        {
            return StringComparer.InvariantCultureIgnoreCase;
        }
    }
#endif
}
