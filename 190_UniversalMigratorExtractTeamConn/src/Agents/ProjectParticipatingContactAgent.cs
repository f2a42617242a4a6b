/*
 * Turns each project participating contact into a matter participating-entity frame whose
 * participant is a contact, when that include is enabled. The role comes from the category preset
 * cache, and the status depends on whether an end date is set. The matter and contact ids use the
 * same helpers as ProjectAgent, so the entry points at that matter.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TeamConnect.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TeamConnect.Agents;

internal class ProjectParticipatingContactAgent : Agent<ProjectParticipatingContact, Include_Any>
{
    public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
    public required CategoryPresetCache Categories { protected get; init; }

    protected override async IAsyncEnumerable<Object> ConvertItemAsync(ProjectParticipatingContact Input, QueryExtractorInputContext InputContext)
    {
        String Id = GetProjectParticipatingContactId(Input.Id);

        if (Include_MatterParticipatingContact.IsEnabled())
        {
            // The role is the subject of the category found by Category_Id in the preset cache.
            String Role = GetCategorySubjectById(Categories, Input.Category_Id);
            // Any end date, past or future, marks the entry as Inactive. For example, Date_Till
            // set gives Inactive, and null gives Active.
            PacketStatus Status = Input.Date_Till is not null ? PacketStatus.Inactive : PacketStatus.Active;

            // The participant type is the contact packet table, so the participant id is read as a
            // contact id. GetProjectId is also what ProjectAgent uses for matter ids.
            yield return new Frame<MatterParticipatingEntityPacket>
            {
                Original =
                {
                    Status = Status,
                    Id = Id,
                    Matter =
                    {
                        Id = GetProjectId(Input.Project_Id)
                    },
                    Participant =
                    {
                        Type = MigrationDbContextTables.ContactPacket,
                        Id = GetContactId(Input.Contact_Id),
                        Role = Role
                    },
                    Created =
                    {
                        OnBehalfOf = PolymorphicIds.FromUser(GetUserId(Input.Created_OnBehalfOf_Id))
                    }
                },
                Source = { Content = SerializeToString(Input) }
            }.WithMeta(Input, TargetTimeZone).Create();
        }
    }
}
