/*
 * Maps each legacy department to a single custom field preset packet whose id comes from the
 * department id. The packet is emitted only when the matter custom field preset include is
 * enabled.
 */
namespace UniversalMigrator.Extract.Dalriro.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dalriro.Legacy;
using UniversalMigrator.Storage;

internal class DepartmentAgent : Agent<Department, Include_Any>
{
    public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Department Input, QueryExtractorInputContext InputContext)
    {
        var departmentId = GetDepartmentId(Input.Id);

        if (Include_MatterCustomFieldPreset.IsEnabled())
        {
            // Inactive departments are emitted with Deleted status rather than skipped.
            var status = Input.IsActive ? PacketStatus.Active : PacketStatus.Deleted;

            Frame<CustomFieldPresetPacket> presetFrame =
                new()
                {
                    Original =
                    {
                        Status = status,
                        Id = departmentId,
                        DisplayOrder = Input.DisplayOrder,
                        ReferenceCode = Input.ReferenceCode,
                        Description = Input.Description,
                    },
                };

            yield return presetFrame.Create();
        }
    }
}
