/*
 * Expands each legacy custom field value row into one value packet per fixed slot: six text, six
 * numeric and six date fields, eighteen in all. The row's parent is resolved from its contact id
 * or matter number with help from the archived matter cache. The whole row is dropped unless the
 * contact or matter include filter accepts that parent type. Each packet points at the definition
 * id worked out from the slot's type and position, which is the same helper the definition agent
 * uses.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PartnerForWindows.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PartnerForWindows.Agents;

class CustomFieldValueAgent : Agent<CustomFieldValue, Include_Any>
{
  public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
  public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

  /// <summary>
  /// GetParent uses this cache, together with the contact id and matter number, to work out the
  /// parent id and type.
  /// </summary>
  public required MatterArchivedCache ArchivedMatters { protected get; init; }

  protected override async IAsyncEnumerable<object?> ConvertItemAsync(CustomFieldValue Input, QueryExtractorInputContext InputContext)
  {
    // This row id is shared by all eighteen slot packets and only becomes unique once it is
    // prefixed below.
    var Id = GetCustomFieldValueId(Input.Id);
    var (ParentId, ParentType) = GetParent(Input.ContactId, Input.MatterNumber, ArchivedMatters);
    if (Include_ContactCustomFieldValue.Includes_Parent(ParentType) ||
        Include_MatterCustomFieldValue.Includes_Parent(ParentType))
      foreach (var (Value, IsTextField, IsNumericField, IsDateField, DisplayOrder) in new (string? Value, bool IsTextField, bool IsNumericField, bool IsDateField, int DisplayOrder)[]
               {
                 (Input.UserText1, IsTextField: true, IsNumericField: false, IsDateField: false, DisplayOrder: 1),
                 (Input.UserText2, IsTextField: true, IsNumericField: false, IsDateField: false, DisplayOrder: 2),
                 (Input.UserText3, IsTextField: true, IsNumericField: false, IsDateField: false, DisplayOrder: 3),
                 (Input.UserText4, IsTextField: true, IsNumericField: false, IsDateField: false, DisplayOrder: 4),
                 (Input.UserText5, IsTextField: true, IsNumericField: false, IsDateField: false, DisplayOrder: 5),
                 (Input.UserText6, IsTextField: true, IsNumericField: false, IsDateField: false, DisplayOrder: 6),
                 (CustomFieldValuePacket.StringValue(Input.UserNum1), IsTextField: false, IsNumericField: true, IsDateField: false, DisplayOrder: 1),
                 (CustomFieldValuePacket.StringValue(Input.UserNum2), IsTextField: false, IsNumericField: true, IsDateField: false, DisplayOrder: 2),
                 (CustomFieldValuePacket.StringValue(Input.UserNum3), IsTextField: false, IsNumericField: true, IsDateField: false, DisplayOrder: 3),
                 (CustomFieldValuePacket.StringValue(Input.UserNum4), IsTextField: false, IsNumericField: true, IsDateField: false, DisplayOrder: 4),
                 (CustomFieldValuePacket.StringValue(Input.UserNum5), IsTextField: false, IsNumericField: true, IsDateField: false, DisplayOrder: 5),
                 (CustomFieldValuePacket.StringValue(Input.UserNum6), IsTextField: false, IsNumericField: true, IsDateField: false, DisplayOrder: 6),
                 (CustomFieldValuePacket.StringValue(Input.UserDate1), IsTextField: false, IsNumericField: false, IsDateField: true, DisplayOrder: 1),
                 (CustomFieldValuePacket.StringValue(Input.UserDate2), IsTextField: false, IsNumericField: false, IsDateField: true, DisplayOrder: 2),
                 (CustomFieldValuePacket.StringValue(Input.UserDate3), IsTextField: false, IsNumericField: false, IsDateField: true, DisplayOrder: 3),
                 (CustomFieldValuePacket.StringValue(Input.UserDate4), IsTextField: false, IsNumericField: false, IsDateField: true, DisplayOrder: 4),
                 (CustomFieldValuePacket.StringValue(Input.UserDate5), IsTextField: false, IsNumericField: false, IsDateField: true, DisplayOrder: 5),
                 (CustomFieldValuePacket.StringValue(Input.UserDate6), IsTextField: false, IsNumericField: false, IsDateField: true, DisplayOrder: 6),
               })
      {
        // Display order starts again at 1 within each type, so the type flags are what keep slots
        // such as UserText3 and UserNum3 on separate definitions; UserNum3 passes false, true,
        // false and 3.
        var CustomFieldDefinitionId = GetCustomFieldDefinitionId(IsTextField, IsNumericField, IsDateField, ParentType, DisplayOrder);

        // Prefixing the row id with the definition id gives each packet from one row its own id.
        // Value can be null for an empty slot, and the packet is still built and passed to
        // CreateIfValid.
        var Output = new Frame<CustomFieldValuePacket>
        {
          Original =
          {
            Id = Frame.PrefixId(Id, CustomFieldDefinitionId),
            Value = Value,
            Parent = PolymorphicIds.From(ParentId, ParentType),
            CustomFieldDefinition = { Id = CustomFieldDefinitionId },
          }
        };

        yield return Output.CreateIfValid();
      }
  }
}
