/*
 * Turns each legacy office row into at most one preset of the user location custom field, so
 * offices become location values of that user field.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TorviLia.Agents.Base;
using UniversalMigrator.Extract.TorviLia.Legacy;
using UniversalMigrator.Storage;
using p = UniversalMigrator.Storage.CustomFieldDefinitionPacketNames;

namespace UniversalMigrator.Extract.TorviLia.Agents;

internal class OfficesPresetAgent
    : Agent<OfficesPreset, Include_Any>
{
    public required Include_UserCustomFieldPreset Include_UserCustomFieldPreset { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(OfficesPreset Input, QueryExtractorInputContext InputContext)
    {
        var presetId = GetUserLocationId(Input.Id);
        // Archived offices are kept but marked Disabled rather than dropped.
        var status = Input.IsArchived ? PacketStatus.Disabled : PacketStatus.Active;

        // The definition id is aggregated from the UserPacket table and the Location name, so
        // every office hangs off that one user field definition.
        if (Include_UserCustomFieldPreset.IsEnabled())
            yield return new Frame<CustomFieldPresetPacket>
            {
                Original =
                {
                    Status = status,
                    Id = presetId,
                    Subject = Input.Subject,
                    CustomFieldDefinition = { Id = Frame.AggregateId(MigrationDbContextTables.UserPacket, p.Location) }
                }
            }.Create();
    }
}
