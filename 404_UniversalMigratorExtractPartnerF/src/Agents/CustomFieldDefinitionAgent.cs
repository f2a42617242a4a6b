/*
 * Turns each legacy custom field definition into one custom field definition packet for either
 * contacts or matters. It yields nothing when neither the contact nor the matter include filter
 * accepts that parent. The definition id is built from the field's type flags, parent table and
 * display order, so a value row that works out the same combination points back at this
 * definition.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PartnerForWindows.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PartnerForWindows.Agents;

class CustomFieldDefinitionAgent : Agent<CustomFieldDefinition, Include_Any>
{
  public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
  public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

  protected override async IAsyncEnumerable<object?> ConvertItemAsync(CustomFieldDefinition Input, QueryExtractorInputContext InputContext)
  {
    // IsEntity true puts the field on contacts; false puts it on matters.
    var Parent = Input.IsEntity ? MigrationDbContextTables.ContactPacket : MigrationDbContextTables.MatterPacket;

    var Id = GetCustomFieldDefinitionId(Input.IsTextField, Input.IsNumericField, Input.IsDateField, Parent, Input.DisplayOrder);
    var Kind = CustomFieldDefinitionPacketKind.TextLine;
    // Text is the default kind, and a date flag wins over a numeric flag if both are set.
    if (Input.IsDateField) Kind = CustomFieldDefinitionPacketKind.Date;
    else if (Input.IsNumericField) Kind = CustomFieldDefinitionPacketKind.Number;
    
    // The desired behaviour is to filter by the destination entity on the original custom field definitions.
    // Partner had no (clear) distinction between sources.
    if (!Include_ContactCustomFieldDefinition.Includes_Parent(Parent) &&
        !Include_MatterCustomFieldDefinition.Includes_Parent(Parent))
      yield break;

    var Output = new Frame<CustomFieldDefinitionPacket>
    {
      Original =
      {
        Id = Id,
        Kind = Kind,
        DisplayOrder = Input.DisplayOrder,
        Description = Input.Description,
        Parent = { Type = Parent },
      }
    };

    yield return Output.CreateIfValid();
  }
}
