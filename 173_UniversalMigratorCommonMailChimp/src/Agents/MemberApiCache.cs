/*
 * Holds the members gathered by MemberApiQuery, keyed by member Id. NoteApiQuery reads it to learn
 * which list and email address to fetch notes for.
 */
using System.Dynamic;
using System.Linq.Expressions;
using System.Net.Http;
using System.Runtime;
using Framework;
using Framework.Connectivity;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.MailChimp;

namespace UniversalMigrator.Common.MailChimp.Agents;

public class MemberApiCache : AsyncDictionary<string, global::MailChimp.Net.Models.Member, global::MailChimp.Net.Models.Member>.FromQuery<MemberApiQuery>
{
    protected override string GetId(global::MailChimp.Net.Models.Member Input)
    {
        return Input.Id;
    }
}
