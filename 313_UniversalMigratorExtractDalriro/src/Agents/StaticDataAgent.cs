/*
 * Emits a fixed set of seed packets instead of reading source rows. GetItemsAsync walks a
 * hard-coded table of custom field definitions and may add one vendor contact category.
 * ConvertItemAsync hands each item on unchanged. Three required include settings decide which
 * packets appear.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

using static UniversalMigrator.Storage.ContactCategoryPacketNames;
using static UniversalMigrator.Storage.ContactPacketNames;
using static UniversalMigrator.Storage.CustomFieldDefinitionPacketKind;
using static UniversalMigrator.Storage.CustomFieldDefinitionPacketNames;
using static UniversalMigrator.Storage.MigrationDbContextTables;

#nullable enable

namespace UniversalMigrator.Extract.Dalriro.Agents;

class StaticDataAgent
  : Agent<Object, Include_Any>
{
  /// <summary>
  /// Like the two include settings below, it is required and init-only and is read only inside the
  /// agent, to filter the generated packets.
  /// </summary>
  public required Include_ContactCustomFieldDefinition
    Include_ContactCustomFieldDefinition
  {
    protected get;
    init;
  }

  public required Include_MatterCustomFieldDefinition
    Include_MatterCustomFieldDefinition
  {
    protected get;
    init;
  }

  public required Include_ContactCategory
    Include_ContactCategory
  {
    protected get;
    init;
  }

  protected override async IAsyncEnumerable<object> ConvertItemAsync(
    Object Input,
    QueryExtractorInputContext InputContext)
  {
    // Items from GetItemsAsync are already finished packets, so conversion yields the input as is.
    yield return Input;
  }

  protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken
    Token)
  {
    // Each row gives the parent packet type, the field subject and its kind. For example, the
    // Matter Currency row yields a definition on MatterPacketName whose Kind is
    // CustomFieldPresetPacketName.
    foreach (var (
      Parent,
      Subject,
      Kind
      ) in new[]
    {
      (ContactPacketName,
      Custom_Contact_LastConflictCheck,
      Date),

      (ContactPacketName,
      Custom_Contact_Currency,
      CustomFieldPresetPacketName),

      (MatterPacketName,
      Custom_Matter_WorkType,
      TextLine),

      (MatterPacketName,
      Custom_Matter_IsBillable,
      CheckBox),

      (MatterPacketName,
      Currency,
      CustomFieldPresetPacketName),

      (MatterPacketName,
      Department,
      CustomFieldPresetPacketName)
    }
    )
    {
      // Both include settings are checked against every row's Parent, and the row is emitted if
      // either one includes that parent type.
      if (Include_ContactCustomFieldDefinition.Includes_Parent(Parent)
        || Include_MatterCustomFieldDefinition.Includes_Parent(Parent))
      {
        // The Id comes from GetCustomFieldDefinitionId on the parent and subject. Parent is filled
        // in with its Type only.
        yield return
        new CustomFieldDefinitionPacket
        {
          Id = GetCustomFieldDefinitionId(Parent, Subject),
          Kind = Kind,
          Subject = Subject,

          Parent =
          {
            Type = Parent
          }
        }
        .Create();
      }
    }

    // When enabled, exactly one category is added, and the Vendor name serves as both its Subject
    // and the input to its Id.
    if (Include_ContactCategory.IsEnabled())
    {
      yield return
      new ContactCategoryPacket
      {
        Id = GetStaticContactCategoryId(
          UniversalMigrator.Storage.
          Staging.ContactCategoryPacketName.Vendor
          ),

        Subject = UniversalMigrator.Storage.
          Staging.ContactCategoryPacketName.Vendor
      }
      .Create();
    }

    // Gives the async iterator an await, since every other step yields synchronously.
    await Task.CompletedTask;
  }
}
