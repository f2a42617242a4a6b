/*
 * Turns each project into a matter frame when the matter include is enabled; otherwise the project
 * yields nothing. Status, reference code and description are copied, and the related contact,
 * practice area and creator ids are built with the same id helpers the other agents use. This lets
 * the links line up with those agents' frames.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TeamConnect.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TeamConnect.Agents;

internal class ProjectAgent : Agent<Project, Include_Any>
{
    public required Include_Matter Include_Matter { protected get; init; }

    protected override async IAsyncEnumerable<Object> ConvertItemAsync(Project Input, QueryExtractorInputContext InputContext)
    {
        String Id = GetProjectId(Input.Id);

        // A closed project becomes an Inactive matter. The practice-area link uses
        // GetCategoryPresetId, which PracticeAreaAgent also uses for its frame ids, so the two
        // refer to the same practice area.
        if (Include_Matter.IsEnabled())
        {
            yield return new Frame<MatterPacket>
            {
                Original =
                {
                    Status = Input.IsClosed ? PacketStatus.Inactive : PacketStatus.Active,
                    Id = Id,
                    ReferenceCode = Input.ReferenceCode,
                    Description = Input.Description,
                    ClientContact =
                    {
                        Id = GetContactId(Input.Contact_Id)
                    },
                    PracticeArea =
                    {
                        Id = GetCategoryPresetId(Input.Category_Id)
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
