/*
 * Emits contact custom field values for parent types accepted by either the contact or the matter
 * include. Values belonging to contacts that the deduplication cache does not mark as primary lose
 * the ContactPacket parent type.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TimeSlips.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TimeSlips.Agents;

internal class CustomFieldValueAgent_ContactMatter : CustomFieldValueAgent_Base<ContactCustomFieldValues>
{
  public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
  public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
  public required DeduplicatedContactCache DeduplicatedContacts { protected get; init; }

  /// <summary>
  /// A type passes if either include accepts it; the base call adds nothing.
  /// </summary>
  protected override bool IsParentTypeAllowed(string Input)
  {
    bool retval = base.IsParentTypeAllowed(Input) ||
                  Include_ContactCustomFieldValue.Includes_Parent(Input) ||
                  Include_MatterCustomFieldValue.Includes_Parent(Input);

    return retval;
  }

  protected override ImmutableArray<string> GetParentTypes(ContactCustomFieldValues Input)
  {
    ImmutableArray<string> retval = base.GetParentTypes(Input);

    // replicant => custom field values for replaced contacts are never allowed
    if (!DeduplicatedContacts.IsPrimary(Input.Id))
    {
      // Only ContactPacket is removed, so any other allowed parent type still receives this
      // contact's values.
      retval = [.. retval.Where(x => !x.AsText().Equals([MigrationDbContextTables.ContactPacket]))];
    }

    return retval;
  }
}
