/*
 * Converts each legacy matter type into a practice area packet when the practice-area include
 * switch is enabled. It fills the subject and description from the matching matter-type picklist
 * item. The parent practice area is derived from the matter type's department.
 */
#pragma warning disable CS1591
namespace UniversalMigrator.Extract.MatterSphere.Agents;

internal class MatterTypeAgent
    : Agent<Legacy.MatterType, Include_Any>
{
    public required Include_PracticeArea Include_PracticeArea { protected get; init; }
    public required Legacy.PicklistItemLookup_ByTypeByCodeByCulture Picklists { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        Legacy.MatterType Input,
        QueryExtractorInputContext InputContext)
    {
        var externalId = AgentExtensions.GetMatterTypeId(Input.Id);

        if (Include_PracticeArea.IsEnabled())
        {
            // Finds the matter type picklist entry by the matter type's own id. The result is null
            // when no entry matches.
            var lookupItem = Picklists
                .GetByIds(Legacy.PicklistItemTypes.MatterType, Input.Id)
                .FirstOrDefault();

            // Inactive matter types become archived packets rather than being skipped. When the
            // lookup finds nothing, the subject and description fall back to empty strings.
            var practiceArea = new Frame<PracticeAreaPacket>
            {
                Original =
                {
                    Status = Input.IsActive ? PacketStatus.Live : PacketStatus.Archived,
                    Id = externalId,
                    ReferenceCode = Input.ReferenceCode,
                    Subject = lookupItem?.Subject ?? "",
                    Description = lookupItem?.Description ?? "",

                    ParentPracticeArea =
                    {
                        Id = AgentExtensions.GetDepartmentId(Input.DepartmentId),
                    }
                },
            }.Create();

            yield return practiceArea;
        }
    }
}
