using System.Collections.Generic;
using UniversalMigrator.Extract.TeamConnect.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TeamConnect.Agents;

/// <summary>
/// Extracts <see cref="CustomFieldPreset"/> entries and saves them as custom field-based value presets
/// (<see cref="CustomFieldPresetPacket"/>), in TeamConnect specific packet format.
/// </summary>
internal class CustomFieldPresetAgent : Agent<CustomFieldPreset, Include_Any>
{
    /// <inheritdoc cref="Agent{TInput, TIncludeFilter}.Include_MatterCustomFieldPreset"/>
    public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }

    /// <summary>
    /// Gets the offline cache of custom fields.
    /// </summary>
    public required CustomFieldCache CustomFields { protected get; init; }

    /// <inheritdoc />
    protected override async IAsyncEnumerable<object> ConvertItemAsync(CustomFieldPreset Input,
        QueryExtractorInputContext InputContext)
    {
        var PacketId = GetCustomFieldPresetId(Input.Id);

        // WORKAROUND: In TeamConnect, a definition can be referenced by more than one kind, which physically makes
        // it impossible to detect, which packets are actually referencing it with a lot of effort. (We'd have to parse
        // the whole set of presets to determine these references, which is cumbersome).
        // So we introduce separate definitions, kind-agnostically (e.g. "Case/DD/1"). That also requires us
        // to create several new presets in order to keep them working.
        (string Kind, bool IsEnabled)[] PossibleKinds =
        [
            (MigrationDbContextTables.MatterPacket, Include_MatterCustomFieldPreset.Includes_Parent(MigrationDbContextTables.MatterPacket)),
        ];

        // Presets are multiplied per kind exactly like definitions, so each copy references the
        // definition built for the same kind.
        foreach (var (Kind, IsEnabled) in PossibleKinds)
        {
            // A missing cache or an unknown definition id gives null here, which never equals the
            // preset id, so such presets are not skipped.
            var DefinitionOfParent = CustomFields.ById?.GetValueOrDefault(Input.DefinitionId)?.RootId;

            // A preset whose id matches its field's root id is skipped, as well as any preset for
            // a disabled kind.
            if (!IsEnabled || Input.Id == DefinitionOfParent)
                continue;

            // Built from the field's id, not the preset's, so it matches the id the field agent
            // produced for the same kind.
            var CustomFieldDefinitionId = GetCustomFieldDefinitionId(Kind, GetCustomFieldId(Input.DefinitionId));

            var Literal = Create(() => new CustomFieldPresetPacket
            {
                Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Inactive,
                
                Id = PacketId,
                DisplayOrder = Input.DisplayOrder,
                
                Subject = Input.Subject,
                
                CustomFieldDefinition =
                {
                    Id = CustomFieldDefinitionId,
                },

                ParentCustomFieldPreset =
                {
                    Id = GetCustomFieldPresetId(Input.ParentId),
                },
            });
            // The source record goes on the frame, beside the packet.
            Literal.Source.Content = SerializeToString(Input);
            
            // Invalid packets are not dropped here; whatever CreateIfValid returns is still
            // yielded.
            var Complete = Literal.CreateIfValid();

            yield return Complete;
        }
    }
}
