/*
 * Turns each case type read from the injected query into one practice-area packet, but only when
 * that packet kind is switched on. GetItemsAsync hands the query over as the item source, and
 * ConvertItemAsync maps each item. The mapped fields are status, id, name and description, with
 * unset text replaced by a placeholder. The raw item is serialized with its view URL into the
 * packet source.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.LollyLaw;
using UniversalMigrator.Connectivity.LollyLaw;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LollyLaw.Agents;

internal class PracticeAreaAgent
: Agent<CaseTypeJson, Include_Any>
{
    public required Include_PracticeArea Include_PracticeArea
            { protected get; init; }
    public required CaseTypeApiQuery Cache
            { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(CaseTypeJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
    {
        // The id is derived from the API id before the include check, matching the pattern used by
        // the other agents.
        string id = AgentHelpers.GetCaseTypeId(Input.Id);

        if (Include_PracticeArea.IsEnabled())
        {
            PacketStatus status = AgentHelpers.GetPacketStatus(Input);
            var packet = new Frame<PracticeAreaPacket>
                    {
                        Original = { Status = status,
                                     Id = id,
                                     Subject = Input.Name ?? Utilities.NotSet,
                                     Description = Input.Description ?? Utilities.NotSet},
                        Source = { Content = Serialize(Input),
                                     View_Url = GetViewUrl(Input)},
                    };
            // Metadata from the input is attached to the frame before the packet is created and
            // yielded.
            yield return AgentHelpers.WithMeta(packet, Input).Create();
        }
    }
    protected override IAsyncEnumerable<CaseTypeJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
