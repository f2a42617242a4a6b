/*
 * Turns each legacy user department into a custom field preset frame tied to the department custom
 * field definition. A preset is yielded only while the preset include is enabled, so a disabled
 * include makes the agent emit nothing.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.SyleTec.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.SyleTec.Agents;

internal class UserDepartmentAgent : Agent<UserDepartment, Include_Any>
{
    public required Include_UserCustomFieldPreset Include_UserCustomFieldPreset { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(UserDepartment Input, QueryExtractorInputContext InputContext)
    {
        // The Id is built from the department definition name and the input's Id formatted as
        // text, such as 7 becoming "7".
        string Id = Frame.AggregateId(CustomFieldDefinitionPacketNames.Department, $"{Input.Id}");

        if (Include_UserCustomFieldPreset.IsEnabled())
        {
            var CustomFieldPreset = new Frame<CustomFieldPresetPacket>();
            CustomFieldPreset.Original.Id = Id;
            CustomFieldPreset.Original.ReferenceCode = Input.ReferenceCode;
            CustomFieldPreset.Original.Subject = Input.Description;
            // Links the preset to the same definition name used to build its Id.
            CustomFieldPreset.Original.CustomFieldDefinition.Id = CustomFieldDefinitionPacketNames.Department;
            yield return CustomFieldPreset.WithMeta(Input).CreateIfValid();
        }
    }
}
