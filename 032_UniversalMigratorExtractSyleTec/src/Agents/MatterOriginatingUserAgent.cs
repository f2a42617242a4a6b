/*
 * Converts each NameOriginatingName link into a MatterParticipatingEntityPacket that records a
 * user as originating attorney on a matter. Both ends are resolved through the shared NameCache. A
 * packet is produced only when the participating-user include switch is on, the parent is a matter
 * and the child is a user; otherwise nothing is yielded.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.SyleTec.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.SyleTec.Agents
{
    internal class MatterOriginatingUserAgent : Agent<NameOriginatingName, Include_Any>
    {
        public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
        public required NameCache Names { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(NameOriginatingName Input, QueryExtractorInputContext InputContext)
        {
            Name? parentName = Names.ById.TryGetValue(Input.ParentNameId);
            // The child lookup is skipped when the parent is missing, since the link cannot be
            // valid then.
            Name? childName = parentName is null ? null : Names.ById.TryGetValue(Input.ChildNameId);
            bool valid = parentName?.Type.IsMatter() == true && childName?.Type.IsUser() == true;
            if (Include_MatterParticipatingUser.IsEnabled() && valid)
            {
                string parentId = $"{Input.ParentNameId}";
                string childId = $"{Input.ChildNameId}";
                // The id is built by Frame.AggregateId from the matter table name plus the row id,
                // detail id and both name ids.
                string id = Frame.AggregateId(MigrationDbContextTables.MatterPacket, $"{Input.Id}", $"{Input.DetailId}", parentId, childId);

                Frame<MatterParticipatingEntityPacket> entity = new();
                entity.Original.Id = id;
                // Input.Percent is scaled by CompletePercentage; for instance, if that constant
                // were 100, a fraction of 0.5 would become 50.
                entity.Original.Percentage = Input.Percent * CustomFieldDefinitionPacketNames.CompletePercentage;
                entity.Original.Matter.Id = parentId;
                entity.Original.Participant.Type = MigrationDbContextTables.UserPacket;
                entity.Original.Participant.Id = childId;
                entity.Original.Participant.Role = CustomFieldDefinitionPacketNames.OriginatingAttorney;

                // The result is typed as nullable and yielded as is, so a null from CreateIfValid
                // reaches the consumer.
                Frame<MatterParticipatingEntityPacket>? answer = entity.CreateIfValid();
                yield return answer!;
            }
        }
    }
}
