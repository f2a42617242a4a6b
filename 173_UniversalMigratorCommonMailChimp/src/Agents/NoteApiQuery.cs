/*
 * Fetches notes for every member in MemberApiCache. Each note request is addressed by the member's
 * ListId and EmailAddress, not by its Id, and the streams are merged under
 * AgentConcurrency.WebRequests. The chain runs from lists to members to notes, with each level
 * built from the cache above it.
 */
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Threading;
using System.Text.Json;
using System.Runtime;
using Framework;
using Framework.Connectivity;
using UniversalMigrator.Connectivity.MailChimp;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Common.MailChimp.Agents;

public class NoteApiQuery : ApiQuery<global::MailChimp.Net.Models.Note>
{
    public required MemberApiCache Cache { protected get; init; }

    protected override IAsyncEnumerable<global::MailChimp.Net.Models.Note> GetValuesAsync(ApiClient ApiClient, global::MailChimp.Net.Models.ApiInfo User, CancellationToken Token)
    {
        return Cache
            .Select(x => ApiClient.Notes.ListAllAsync(x.ListId, x.EmailAddress, Token))
            .MergeAsync(() => AgentConcurrency.WebRequests);
    }
}
