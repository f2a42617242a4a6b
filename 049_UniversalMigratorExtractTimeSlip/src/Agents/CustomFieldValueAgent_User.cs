/*
 * Emits user custom field values only for the parent types that the user custom field include
 * accepts, with all other conversion done by the base agent.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TimeSlips.Legacy;

namespace UniversalMigrator.Extract.TimeSlips.Agents;

internal class CustomFieldValueAgent_User : CustomFieldValueAgent_Base<UserCustomFieldValues>
{
  public required Include_UserCustomFieldValue Include_UserCustomFieldValue { protected get; init; }

  protected override bool IsParentTypeAllowed(string Input)
  {
    bool retval = base.IsParentTypeAllowed(Input) ||
                  Include_UserCustomFieldValue.Includes_Parent(Input);

    return retval;
  }
}
