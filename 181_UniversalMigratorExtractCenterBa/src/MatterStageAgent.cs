/*
 * Emits one stage packet per drop-down option of the matter definition's stage field when the
 * matter-stage include is enabled. All the work happens in GetItemsAsync, and ConvertItemAsync
 * passes each packet through unchanged.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CenterBase;
using UniversalMigrator.Connectivity.CenterBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CenterBase.Agents;

internal class MatterStageAgent : Agent<object, Include_Any>
{
    public required UniversalMigrator.Agents.Include_MatterStage MatterStagePacket { protected get; init; }

    public required ResolvedMatterDefinitionCache Definition { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, AgentContext InputContext)
    {
        yield return Input;
    }

    protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
    {
        if (MatterStagePacket.IsEnabled())
        {
            var definition = Definition.Value;

            if (definition?.Fields?.Stage is { } stageDefinition)
            {
                // A missing option list is treated as empty, so no packets result.
                foreach (var option in stageDefinition.DropDownValues.EmptyIfNull())
                {
                    // The option key becomes the packet id and its value the subject; a null key
                    // or value throws and stops the enumeration.
                    var packet = new Frame<MatterStagePacket>
                    {
                        Original =
                        {
                            Id = option.Key ?? throw new Exception(),
                            Subject = option.Value ?? throw new Exception(),
                        },
                        Source =
                        {
                            Content = Serialize(option)
                        }
                    };

                    yield return packet.Create();
                }
            }
        }
    }
}
