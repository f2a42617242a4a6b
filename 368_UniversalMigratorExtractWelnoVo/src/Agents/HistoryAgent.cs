/*
 * Converts a legacy history entry into a note packet attached to either a contact or a matter. The
 * parent starts as the contact found through the client cache. If the file parent id resolves to a
 * matter, the matter takes over. The note is emitted only when the matter-note or contact-note
 * include accepts the chosen parent type. It goes through CreateIfValid, so the frame's own
 * validation decides the final output.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.WelnoVo.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.WelnoVo.Agents;

internal class HistoryAgent : Agent<History, Include_Any>
{
    public required Include_MatterNote Include_MatterNote { protected get; init; }
    public required Include_ContactNote Include_ContactNote { protected get; init; }
    public required ClientCache Clients { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(History Input, QueryExtractorInputContext InputContext)
    {
        string Id = GetHistoryId(Input.Id);

        string Parent = MigrationDbContextTables.ContactPacket;
        string ParentId = GetContactId_ByClientId(Clients, Input.ClientId);

        // Only a MatterPacket result replaces the contact parent. Any other table kind returned
        // here leaves the client's contact as the parent.
        var (MatterParent, MatterParentId) = GetParent_ById(Input.FileParentId, Clients);

        if (MatterParent == MigrationDbContextTables.MatterPacket)
        {
            Parent = MatterParent;
            ParentId = MatterParentId;
        }

        // The check is an OR, so the note passes if either include accepts the parent. Otherwise
        // nothing is yielded.
        if (Include_MatterNote.Includes_Parent(Parent) || Include_ContactNote.Includes_Parent(Parent))
        {
            // The creating user is recorded apart from the parent, together with the creation time
            // in the target time zone.
            string CreatedById = GetUserId(Input.Created_By_Id);

            var Frame = new Frame<NotePacket>()
            {
                Original =
                {
                    Id = Id,

                    Description = TextMember.FromText(Input.Description),
                    Date = Input.Date.WithTimeZone(TargetTimeZone.Value),
                    Parent = PolymorphicIds.From(ParentId, Parent),

                    Created =
                    {
                         At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
                         By = PolymorphicIds.FromUser(CreatedById),
                    }
                },
            };

            yield return Frame.CreateIfValid();
        }
    }
}
