/*
 * Maps one legacy opportunity stage to a single category packet when the matter-stage flag is on,
 * keyed by the same stage id mapping that matter packets use for their stage reference.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dalriro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dalriro.Agents;

using Input = MatterOpportunityStage;
using InputContext = QueryExtractorInputContext;
using IncludeFlags = Include_Any;

internal class MatterOpportunityStageAgent
    : Agent<Input, IncludeFlags>
{
    public required Include_MatterStage Include_MatterStage
    {
        protected get;
        init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Input Input, InputContext InputContext)
    {
        string targetId = GetMatterOpportunityStageId(Input.Id);

        // An inactive stage is still emitted, only marked Retired instead of Active.
        PacketStatus status = Input.IsActive
            ? PacketStatus.Active
            : PacketStatus.Retired;

        if (FlagOptions.IsEnabled(Include_MatterStage))
        {
            Frame<ContactCategoryPacket> yield = new();
            yield.Original.Status = status;
            yield.Original.Id = targetId;
            yield.Original.DisplayOrder = Input.DisplayOrder;
            yield.Original.ReferenceCode = Input.ReferenceCode;
            yield.Original.Description = Input.Description;

            yield return yield.Create();
        }
    }
}
