/*
 * Converts each custom field definition record from Cache into a CustomFieldDefinitionPacket,
 * mapping the data type to a kind string, choosing a display order and recording the owning data
 * collection as the parent type. ConvertItemAsync runs once per record from GetItemsAsync and
 * yields nothing while Include_CustomObjectCustomFieldDefinition is disabled.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Storage;
using CYNOVIA.FenviRex;
namespace UniversalMigrator.Extract.FenviRex.Agents;
internal class MatterCustomObjectFieldDefinitionAgent : Agent<MatterCustomFieldDefinitionJson, Include_Any>
{
    public required Include_CustomObjectCustomFieldDefinition Include_CustomObjectCustomFieldDefinition { protected get; init; }
    public required MatterCustomFieldDefinitionApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterCustomFieldDefinitionJson Input, QueryExtractorInputContext InputContext)
    {
        // A missing Id becomes an empty string instead of a null packet Id.
        string packetId = Input.Id ?? string.Empty;
        if (!Include_CustomObjectCustomFieldDefinition.IsEnabled())
        {
            yield break;
        }
        // The kind string comes from GetCustomFieldDefinitionType applied to the record's
        // DataType.
        string typeValue = GetCustomFieldDefinitionType(Input.DataType);
        // Display order prefers FormOrder, then ListOrder, then 0, so FormOrder null with
        // ListOrder 3 gives 3 and both null give 0. The parent type is an interpolated string, so
        // a null Links or DataCollection yields an empty string.
        Frame<CustomFieldDefinitionPacket> packet = new Frame<CustomFieldDefinitionPacket>
        {
            Original =
            {
                Id = packetId,
                Kind = typeValue,
                DisplayOrder = Input.FormOrder ?? Input.ListOrder ?? 0L,
                ReferenceCode = Input.Name ?? string.Empty,
                Subject = Input.Label ?? string.Empty,
                Description = Input.Description ?? string.Empty,
                Required = Input.Required,
                Parent = { Type = $"{Input.Links?.DataCollection}" },
                Created = { At = Input.CreatedTimestamp },
                Updated = { At = Input.ModifiedTimestamp }
            },
            Source = { Content = Serialize(Input) }
        }.Create();
        yield return packet;
    }

    /// <summary>
    /// Hands back the Cache object as the record stream, and Token is not passed to it.
    /// </summary>
    protected override IAsyncEnumerable<MatterCustomFieldDefinitionJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
