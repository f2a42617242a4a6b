/*
 * Produces a fixed set of custom field definition packets and intake-status preset packets, rather
 * than reading them from a source. GetItemsAsync yields all eight definition rows first and then
 * the three preset rows, each only when one of the injected include settings accepts its parent
 * type. Each preset points back to its definition by rebuilding the definition's aggregate id from
 * the same parent type and name. ConvertItemAsync passes every item through unchanged.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ClioGrow;
using UniversalMigrator.Extract.ClioGrow;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ClioGrow.Agents;

internal class StaticCustomFieldDefinitionAgent : Agent<object, Include_Any>
{
  /// <summary>
  /// All four include settings must be given when the agent is constructed. The two definition
  /// settings filter the definition rows, and the two preset settings filter the preset rows.
  /// </summary>
  public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
  public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
  public required Include_ContactCustomFieldPreset    Include_ContactCustomFieldPreset { protected get; init; }
  public required Include_MatterCustomFieldPreset     Include_MatterCustomFieldPreset { protected get; init; }

  /// <summary>
  /// Yields exactly one output per input, the input object itself, so the packets built in
  /// GetItemsAsync reach the next stage as they are.
  /// </summary>
  protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
  {
    yield return Input;
  }

  protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
  {
    (PacketStatus Status, string Schema, string Id, string Subject, string Kind)[] customFieldDefinitions = new[]
    {
      ( PacketStatus.Active, MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Clio_Id, CustomFieldDefinitionPacketNames.Clio_Id, CustomFieldDefinitionPacketKind.Integer ),
      ( PacketStatus.Active, MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldDefinitionPacketKind.Date ),
      ( PacketStatus.Active, MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Referral_Source, CustomFieldDefinitionPacketNames.Referral_Source, MigrationDbContextTables.CustomFieldPresetPacket ),
      ( PacketStatus.Active, MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.ReferredBy, CustomFieldDefinitionPacketNames.ReferredBy, MigrationDbContextTables.ContactPacket ),
      ( PacketStatus.Active, MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Location, CustomFieldDefinitionPacketNames.Location, CustomFieldDefinitionPacketKind.TextLine ),
      ( PacketStatus.Active, MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Intake_EstimatedValue, CustomFieldDefinitionPacketNames.Intake_EstimatedValue, CustomFieldDefinitionPacketKind.Money ),
      ( PacketStatus.Active, MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Intake_Status, CustomFieldDefinitionPacketNames.Intake_Status, MigrationDbContextTables.CustomFieldPresetPacket ),
      ( PacketStatus.Active, MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Clio_Id, CustomFieldDefinitionPacketNames.Clio_Id, CustomFieldDefinitionPacketKind.Integer )
    };
    // The loop's tuple names replace the array's by position: Schema becomes ParentType, Id
    // becomes Name, and Subject becomes Description.
    foreach ((PacketStatus Status, string ParentType, string Name, string Description, string Kind) customFieldDefinition in customFieldDefinitions)
    {
      // A row is emitted when either the contact or the matter definition setting accepts its
      // parent type. Rows with a rejected parent are skipped without any other effect.
      if ((Include_ContactCustomFieldDefinition.Includes_Parent(customFieldDefinition.ParentType))
        || (Include_MatterCustomFieldDefinition.Includes_Parent(customFieldDefinition.ParentType)))
      {
        // Some Kind values are table names rather than CustomFieldDefinitionPacketKind values.
        // Referral_Source and Intake_Status take the preset table and ReferredBy takes the contact
        // table.
        var customFieldDefinitionPacket = new Frame<CustomFieldDefinitionPacket>
        {
          Original =
          {
            Status = customFieldDefinition.Status,
            Id = Frame.AggregateId(customFieldDefinition.ParentType, customFieldDefinition.Name),
            Kind = customFieldDefinition.Kind,
            Subject = customFieldDefinition.Name,
            Description = customFieldDefinition.Description,
            Parent = { Type = customFieldDefinition.ParentType }
          }
        }.Create();
        yield return customFieldDefinitionPacket;
      }
    }

    (PacketStatus Status, string Schema, string Name, string Id, string Subject)[] customFieldPresets = new[]
    {
      ( PacketStatus.Active, MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Intake_Status, Agent<object, Include_Any>.GetIntakeStatusId(IntakeStatus.Hired), "<intake status subject 1>" ),
      ( PacketStatus.Active, MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Intake_Status, Agent<object, Include_Any>.GetIntakeStatusId(IntakeStatus.Declined), "<intake status subject 2>" ),
      ( PacketStatus.Active, MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Intake_Status, Agent<object, Include_Any>.GetIntakeStatusId(IntakeStatus.Intake), "<intake status subject 3>" )
    };
    // The preset filter is separate from the definition filter, so it only decides whether each
    // preset row is yielded.
    foreach ((PacketStatus Status, string ParentType, string Name, string Id, string Subject) customFieldPreset in customFieldPresets)
    {
      if ((Include_ContactCustomFieldPreset.Includes_Parent(customFieldPreset.ParentType))
        || (Include_MatterCustomFieldPreset.Includes_Parent(customFieldPreset.ParentType)))
      {
        var customFieldPresetPacket = new Frame<CustomFieldPresetPacket>
        {
          Original =
          {
            Status = customFieldPreset.Status,
            Id = customFieldPreset.Id,
            Subject = customFieldPreset.Subject,
            CustomFieldDefinition = { Id = Frame.AggregateId(customFieldPreset.ParentType, customFieldPreset.Name) }
          }
        }.Create();
        yield return customFieldPresetPacket;
      }
    }
  }
}
