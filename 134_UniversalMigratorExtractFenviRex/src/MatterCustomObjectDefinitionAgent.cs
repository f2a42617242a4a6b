/*
 * Turns each custom object definition record from Cache into one CustomObjectDefinitionPacket
 * frame, carrying its name, label, description, timestamps and the serialized record.
 * GetItemsAsync supplies the records and ConvertItemAsync converts them one at a time, yielding
 * nothing while Include_CustomObjectDefinition is disabled.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Storage;
using CYNOVIA.FenviRex;
namespace UniversalMigrator.Extract.FenviRex.Agents;
internal class MatterCustomObjectDefinitionAgent : Agent<MatterCustomObjectDefinitionJson, Include_Any>
{
    public required Include_CustomObjectDefinition Include_CustomObjectDefinition { protected get; init; }
    public required MatterCustomObjectDefinitionApiQuery Cache { protected get; init; }

    /// <summary>
    /// Yields zero or one packet per input, so the disabled case can end with no output at all.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterCustomObjectDefinitionJson Input, QueryExtractorInputContext InputContext)
    {
        string packetId = Input.Id.ToString();
        if (!Include_CustomObjectDefinition.IsEnabled())
        {
            yield break;
        }
        // Null name, label and description become empty strings so those packet fields are never
        // null, while the timestamps are copied as given.
        Frame<CustomObjectDefinitionPacket> packet = new Frame<CustomObjectDefinitionPacket>
        {
            Original =
            {
                Id = packetId,
                ReferenceCode = Input.Name ?? string.Empty,
                Subject = Input.Label ?? string.Empty,
                Description = Input.Description ?? string.Empty,
                Created = { At = Input.CreatedTimestamp },
                Updated = { At = Input.ModifiedTimestamp }
            },
            Source = { Content = Serialize(Input) }
        }.Create();
        yield return packet;
    }

    /// <summary>
    /// Returns the Cache object itself as the record stream, and Token is not passed to it.
    /// </summary>
    protected override IAsyncEnumerable<MatterCustomObjectDefinitionJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
