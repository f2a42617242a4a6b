/*
 * Lists custom field values for one matter, keyed by string, from either a full matter or a
 * summary. Both overloads reduce to a practice-area id and a matter id.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public class MatterCustomFieldValueEndpoint : AbstractCustomFieldValueEndpoint
{
    public Task<ImmutableDictionary<string, CustomFieldDefinitionJson>> ListAsync(
        MatterJson Input, CancellationToken Token = default) =>
        ListAsync(Input.PracticeAreaId, Input.MatterId, Token);

    public Task<ImmutableDictionary<string, CustomFieldDefinitionJson>> ListAsync(
        MatterSummaryJson Input, CancellationToken Token = default) =>
        ListAsync(Input.MatterPracticeAreaId, Input.MatterId, Token);

    /// <summary>
    /// Both ids go into the path and query: practice area 7 and matter 42 give
    /// practiceareas/7/providers/ZS/customfields?context=matter&amp;matterId=42.
    /// </summary>
    public Task<ImmutableDictionary<string, CustomFieldDefinitionJson>> ListAsync(
        long PracticeAreaId, long MatterId, CancellationToken Token = default) =>
        base.ListAsync(AbsoluteUri($"practiceareas/{PracticeAreaId}/providers/ZS/customfields?context=matter&matterId={MatterId}"), Token);
}
