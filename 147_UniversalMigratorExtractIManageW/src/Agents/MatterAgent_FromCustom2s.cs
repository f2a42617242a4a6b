/*
 * Builds a matter packet from each Custom2 record supplied by the cache. The matter id is derived
 * from the record's parent id and its own id, and ids excluded by the CSV-based filter are
 * skipped. The record's Id becomes the reference code, and its Parent id yields the client
 * contact.
 */
namespace UniversalMigrator.Extract.IManageWork.Agents;

using System.Collections.Generic;
using System.Threading;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.IManageWork.Caching;
using UniversalMigrator.Connectivity.IManageWork;
using UniversalMigrator.Storage;

internal class MatterAgent_FromCustom2s : Agent<CustomJson, Include_Any>
{
    public required Include_Matter Include_Matter { protected get; init; }
    public required Custom2ApiCache Cache { protected get; init; }
    public required Filter_Ids_FromCsv<MatterPacket> Filter { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        CustomJson Input,
        QueryExtractorInputContext InputContext,
        AgentContext Context
    )
    {
        // We are moving matter numbers from Custom2 field to reference code
        string id = AgentHelpers.GetMatterId_FromCustom2(Input.Parent?.Id, Input.Id);
        // An excluded id ends the item with no frames, before the matter include switch is
        // checked.
        if (this.Filter.IsIdExcluded(id))
        {
            yield break;
        }

        if (this.Include_Matter.IsEnabled())
        {
            // Frames carry status Skipped and a test warning. A missing Id or Description throws
            // NoItemId_Exception while the frame is being built.
            yield return new Frame<MatterPacket>()
            {
                Comment = FrameComments.Warning(FrameComments.Warning_Test()),
                Original =
                {
                    Status = PacketStatus.Skipped,
                    Id = id,
                    ReferenceCode = Input.Id ?? NoItemId_Exception.Throw<string>(),
                    Description = Input.Description ?? NoItemId_Exception.Throw<string>(),
                    ClientContact = { Id = AgentHelpers.GetContactId_FromCustom1(Input.Parent?.Id) },
                },
                Source = {
                    Content = AgentHelpers.Serialize(Input),
                    View_Url = this.GetViewUrl(Input),
                },
            }.Create();
        }
    }

    protected override IAsyncEnumerable<CustomJson> GetItemsAsync(CancellationToken Token)
    {
        return this.Cache;
    }
}
