/*
 * Converts each NameRelatedName link between a matter and a contact into a
 * MatterParticipatingEntityPacket. Parent and child are resolved through the NameCache, and the
 * role through the ContactRoleCache. The role text combines the role's subject with the row's own
 * role. A packet is yielded only when the participating-contact include switch is on, the parent
 * is a matter and the child is a contact.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.SyleTec.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.SyleTec.Agents
{
    internal class MatterParticipatingContactAgent : Agent<NameRelatedName, Include_Any>
    {
        public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
        public required NameCache Names { protected get; init; }
        public required ContactRoleCache Roles { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(NameRelatedName Input, QueryExtractorInputContext InputContext)
        {
            Name? parentName = Names.ById.TryGetValue(Input.ParentNameId);
            Name? childName = parentName is null ? null : Names.ById.TryGetValue(Input.ChildNameId);
            bool valid = parentName?.Type.IsMatter() == true && childName?.Type.IsContact() == true;
            if (Include_MatterParticipatingContact.IsEnabled() && valid)
            {
                // The id is derived from the row id alone, unlike the user agent's aggregate id.
                string id = GetNameRelatedNameId(Input.Id);
                string parentId = $"{Input.ParentNameId}";
                string childId = $"{Input.ChildNameId}";
                // Null when the role id is not in the cache.
                string? contactRoleId = Roles.ById.TryGetValue(Input.ContactRoleId)?.Subject;
                // A non-blank subject gets a trailing space before the row's role, and Trim drops
                // any leftover space: subject "Witness" with role "Expert" gives "Witness Expert",
                // a missing subject gives "Expert", and a null role gives just "Witness".
                string role = $"{(string.IsNullOrWhiteSpace(contactRoleId) ? null : $"{contactRoleId} ")}{Input.Role}".Trim();

                Frame<MatterParticipatingEntityPacket> entity = new();
                entity.Original.Id = id;
                entity.Original.Matter.Id = parentId;
                entity.Original.Participant.Type = MigrationDbContextTables.ContactPacket;
                entity.Original.Participant.Id = childId;
                entity.Original.Participant.Role = role;

                // As in the user agent, a null from CreateIfValid is yielded unchanged.
                Frame<MatterParticipatingEntityPacket>? answer = entity.CreateIfValid();
                yield return answer!;
            }
        }
    }
}
