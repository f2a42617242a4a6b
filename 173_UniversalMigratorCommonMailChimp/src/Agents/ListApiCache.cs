/*
 * Caches the MailChimp lists that ListApiQuery returns, keyed by each list's Id. The segment and
 * member queries iterate this cache to send one request per list.
 */
using System.Collections.Generic;
using System.Dynamic;
using System.Linq.Expressions;
using System.Net.Http;
using System.Runtime;
using Framework;
using Framework.Connectivity;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.MailChimp;

namespace UniversalMigrator.Common.MailChimp.Agents;

public class ListApiCache : AsyncDictionary<string, global::MailChimp.Net.Models.List, global::MailChimp.Net.Models.List>.FromQuery<ListApiQuery>
{
    protected override string GetId(global::MailChimp.Net.Models.List Input)
    {
        return Input.Id;
    }
}
