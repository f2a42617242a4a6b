/*
 * Streams task code records from a query source and, when the time-activity-template include is
 * enabled, maps each record to one time activity template packet. The packet carries the copied
 * fields and the serialized input as its source content.
 */
using System.Collections.Generic;
using System.Threading;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Galnonix;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.Galnonix.Agents;

namespace UniversalMigrator.Extract.Galnonix.Agents;

/// <summary>
/// Reads task codes as Activity Time Templates.
/// </summary>
internal class ActivityTimeTemplateAgent : Agent<TaskCodeJson, Include_Any>
{
    public required Include_TimeActivityTemplate    Include_TimeActivityTemplate  { protected get; init; }
    public required TaskCodeApiQuery                Cache   { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync
        (
        TaskCodeJson Input, 
        QueryExtractorInputContext InputContext
        )
    {
        // When the include is disabled, the iterator ends without yielding, so that task code
        // produces no packet.
        if (!this.Include_TimeActivityTemplate.IsEnabled(false))
            yield break;

        // Fields shift roles here: name becomes reference code, description becomes subject, and
        // explanation becomes description. Null values become empty strings.
        var Output = new Frame<TimeActivityTemplatePacket>()
        {
            Original =
            {
                Id              = Input.Id ?? string.Empty,
                ReferenceCode   = Input.Name ?? string.Empty,
                Subject         = Input.Description ?? string.Empty,
                Description     = Input.Explanation ?? string.Empty,
            },
            Source =
            {
                Content         = Serialize (Input),
            },
        };

        yield return Output.Create();
    }

    /// <summary>
    /// The cache object itself is returned as the async sequence of task codes.
    /// </summary>
    protected override IAsyncEnumerable<TaskCodeJson> GetItemsAsync (CancellationToken Token) => this.Cache ;
}
