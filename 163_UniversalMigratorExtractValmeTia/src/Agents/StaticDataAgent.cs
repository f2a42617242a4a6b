/*
 * Emits a fixed set of custom field definition packets for contacts and matters rather than
 * reading legacy rows: GetItemsAsync builds the list and ConvertItemAsync passes each item through
 * unchanged. An entry is emitted when either the contact or the matter custom field definition
 * option includes its parent table.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

#nullable enable

namespace UniversalMigrator.Extract.ValmeTia.Agents
{
  internal class StaticDataAgent
    : Agent<object, Include_Any>
  {
    /// <summary>
    /// Together with the matter option, decides which parent tables get definitions; see the filter
    /// in GetItemsAsync.
    /// </summary>
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }

    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

    /// <summary>
    /// Items from GetItemsAsync are already finished packets, so each is yielded as is.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync ( object Input, QueryExtractorInputContext InputContext )
    {
      yield return Input;
    }

    protected override async IAsyncEnumerable<object> GetItemsAsync ( [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken Token )
    {
      // Each entry is a parent table, a field name and a kind; for the referral source and risk
      // assessment level fields the third element is a table instead of a kind value.
      var StaticFields = new []
      {
        ( MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.NationalInsuranceNumber, CustomFieldDefinitionPacketKind.TextLine ),
        ( MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Gender, CustomFieldDefinitionPacketKind.TextLine ),
        ( MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Ethnicity, CustomFieldDefinitionPacketKind.TextLine ),
        ( MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldDefinitionPacketKind.Date ),
        ( MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Referral_Source, MigrationDbContextTables.ContactPacket ),
        ( MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Location, CustomFieldDefinitionPacketKind.TextLine ),
        ( MigrationDbContextTables.MatterPacket, CustomField_DateArchived, CustomFieldDefinitionPacketKind.Date ),
        ( MigrationDbContextTables.MatterPacket, CustomField_DateToDestroy, CustomFieldDefinitionPacketKind.Date ),
        ( MigrationDbContextTables.MatterPacket, CustomField_DateDestroyed, CustomFieldDefinitionPacketKind.Date ),
        ( MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Archive_Location, CustomFieldDefinitionPacketKind.TextLine ),
        ( MigrationDbContextTables.MatterPacket, CustomField_AlternateReference, CustomFieldDefinitionPacketKind.TextLine ),
        ( MigrationDbContextTables.MatterPacket, CustomField_ReviewPeriod, CustomFieldDefinitionPacketKind.Integer ),
        ( MigrationDbContextTables.MatterPacket, CustomField_RiskAssessmentLevel, MigrationDbContextTables.CustomFieldPresetPacket ),
      };
      foreach ( var (Type, Name, DefinitionKind) in StaticFields )
      {
        // Skips an entry only when both options exclude its parent table, so a contact field is
        // kept when either option includes the contact table.
        if ( Include_ContactCustomFieldDefinition.Includes_Parent(Type) == false &&
             Include_MatterCustomFieldDefinition.Includes_Parent(Type) == false )
        {
          continue;
        }
        yield return new Frame<CustomFieldDefinitionPacket>
          {
            Original =
              {
                Id = Frame.AggregateId(Type, Name),
                Kind = DefinitionKind,
                Subject = Name,
                Parent = { Type = Type },
              }
          }.Create();
      }
    }
  }
}
