using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Extract.TeamConnect.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TeamConnect.Agents;

/// <summary>
/// Extracts <see cref="CustomField"/> entries and saves them as custom field definitions (<see cref="CustomFieldDefinitionPacket"/>), in TeamConnect specific packet format.
/// </summary>
internal class CustomFieldAgent : Agent<CustomField, Include_Any>
{
    /// <inheritdoc cref="Agent{TInput, TIncludeFilter}.Include_MatterCustomFieldDefinition"/>
    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

    /// <inheritdoc />
    protected override async IAsyncEnumerable<object> ConvertItemAsync(CustomField Input,
        QueryExtractorInputContext InputContext)
    {
        var PacketId = GetCustomFieldId(Input.Id);

        // WORKAROUND: In TeamConnect, a definition can be referenced by more than one kind, which physically makes
        // it impossible to detect, which packets are actually referencing it with a lot of effort. (We'd have to parse
        // the whole set of presets to determine these references, which is cumbersome).
        // So we introduce separate definitions, kind-agnostically (e.g. "Case/DD/1").
        (string Kind, bool IsEnabled)[] PossibleKinds =
        [
            (MigrationDbContextTables.MatterPacket, Include_MatterCustomFieldDefinition.Includes_Parent(MigrationDbContextTables.MatterPacket)),
        ];

        // One definition packet is produced per enabled kind; with every kind disabled the field
        // yields nothing.
        foreach (var (Kind, IsEnabled) in PossibleKinds)
        {
            if (!IsEnabled)
                continue;
            
            // The definition id combines the kind with the field's packet id, so the same source
            // field gets a distinct definition per kind and presets must point at the matching
            // one.
            var CustomFieldDefinitionId = GetCustomFieldDefinitionId(Kind, PacketId);

            // Kind names the preset table because these definitions hold value options, while the
            // parent type carries the owning record kind.
            var Literal = Create(() => new CustomFieldDefinitionPacket
            {
                Id = CustomFieldDefinitionId,
                Kind = MigrationDbContextTables.CustomFieldPresetPacket,
                ReferenceCode = Input.ReferenceCode,
                
                Description = Input.Description,
                
                Parent =
                {
                    Type = Kind,
                },
            });
            // The source record goes on the frame, beside the packet.
            Literal.Source.Content = SerializeToString(Input);
            
            // Created without metadata or validation, so every enabled kind yields a packet.
            var Complete = Literal.Create();

            yield return Complete;
        }
    }

    /// <inheritdoc />
    protected override IAsyncEnumerable<CustomField> GetItemsAsync(CancellationToken Token)
    {
        // Items come from the offline cache rather than a query, so the same cached fields feed
        // both this agent and the preset agent.
        return Cache;
    }

    /// <summary>
    /// Gets the offline cache of custom fields.
    /// </summary>
    public required CustomFieldCache Cache { protected get; init; }
}
