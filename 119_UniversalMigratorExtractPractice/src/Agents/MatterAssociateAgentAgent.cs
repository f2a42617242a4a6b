/*
 * Converts each legacy matter-associate record into one frame that links a matter to a contact
 * with a role, or yields nothing when the participating-contact include flag is off.
 * ConvertItemAsync resolves the matter and entity ids, picks a role from the record's own
 * participant type or the association type cache, and stamps created and updated times in the
 * target time zone along with the users looked up by name.
 */
using System;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.PracticeEvolve.Legacy;
using System.Collections.Generic;
using static UniversalMigrator.Agents.FlagOptions;

namespace UniversalMigrator.Extract.PracticeEvolve.Agents
{
    class MatterAssociateAgentAgent : Agent<MatterAssociate, Include_Any>
    {
        public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
        public required AssociationTypeCache Associations { protected get; init; }

        protected async override IAsyncEnumerable<object> ConvertItemAsync (MatterAssociate Input, QueryExtractorInputContext InputContext)
        {
            var originalId = UniversalMigrator.Storage.Frame.PrefixId(a.MatterParticipatingEntity, Input.Id);

            // When the include is disabled, the method yields an empty sequence; only the prefixed
            // original id has been computed by then.
            if (!Include_MatterParticipatingContact.IsEnabled()) yield break;

            var matterId = Input.MatterId.GetMatterId();
            var participantId = Input.EntityId.GetEntityId();
            // The participant is always recorded as a contact packet, whatever the record's
            // participant type says.
            var participantType = MigrationDbContextTables.ContactPacket;
            // The record's free-text participant type is listed ahead of the association's forward
            // name. The `?.` turns a missing association into null, and blank candidates are
            // dropped before Coalesce combines what remains.
            var participantRoles = new [] { 
                Input.ParticipantType, 
                Associations.ById.TryGetValue (Input.ParticipantTypeId)?.ForwardName 
            }.WhereIsNotBlank().Coalesce();

            Frame<MatterParticipatingEntityPacket> Frame = new() {
                Original = {
                    Id = originalId,
                    Matter =
                    {
                        Id = matterId,
                    },
                    Participant =
                    {
                        Type = participantType,
                        Id = participantId,
                        Role = participantRoles,
                    },
                    Created =
                    {
                        At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
                        By = PolymorphicIds.FromUser (GetUserId_ByUserName (Input.Created_By_UserName))
                    },
                    Updated =
                    {
                        At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value),
                        By = PolymorphicIds.FromUser (GetUserId_ByUserName (Input.Updated_By_UserName))
                    }
                }
            };

            // One object is yielded per enabled input, built through CreateIfValid.
            yield return Frame.CreateIfValid();
        }
    }

}
