/*
 * Turns each activity type name in the cached account preferences into template frames.
 * GetItemsAsync supplies the names and ConvertItemAsync maps each one, with the Include settings
 * deciding whether a time template, a fee template, both or neither are emitted.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.LollyLaw;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LollyLaw.Agents;

internal class ActivityCategoryAgent : Agent<string, Include_Any>
{
    public required Include_TimeActivityTemplate Include_TimeActivityTemplate { protected get; init; }

    public required Include_FeeActivityTemplate Include_FeeActivityTemplate { protected get; init; }

    public required MeApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(string Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
    {
        // The time and fee frames share this derived Id, and each keeps the raw name as its
        // Subject.
        string text = AgentHelpers.GetActivityTypeId(Input);
        if (Include_TimeActivityTemplate.IsEnabled())
        {
            yield return new Frame<TimeActivityTemplatePacket>
            {
                Original = 
                {
                    Id = text,
                    Subject = Input
                }
            }.Create();
        }
        // This is checked independently of the time setting, so one name can yield two frames.
        if (Include_FeeActivityTemplate.IsEnabled())
        {
            yield return new Frame<FeeActivityTemplatePacket>
            {
                Original = 
                {
                    Id = text,
                    Subject = Input
                }
            }.Create();
        }
    }

    protected override async IAsyncEnumerable<string> GetItemsAsync(CancellationToken Token)
    {
        // The ?. chain gives null instead of throwing when the cached value or its preference is
        // missing, and EmptyIfNull is applied before enumeration.
        IEnumerable<string> enumerable = Cache.Value?.AccountPreference?.ActivityTypeList;
        IEnumerable<string> enumerable2 = enumerable.EmptyIfNull();
        foreach (string item in enumerable2)
        {
            yield return item;
        }
    }
}
