/*
 * Turns each legacy MatterCategory record into migration packets: one category packet, then one
 * participating-entity packet for the parent matter and one for the child matter. Each part is
 * switched on or off by its own include setting. The id from GetMatterCategoryId is shared by all
 * of them: it is the category's id, the stem of each participant id, and the participants' link
 * back to the category. All packets take their created and updated stamps from the same input.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using UniversalMigrator.Extract.PeldaRix.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PeldaRix.Agents
{
    internal class MatterCategoryAgent : Agent<MatterCategory, Include_Any>
    {
        /// <summary>
        /// Must be set at construction; if disabled, no category packet is yielded, but participant
        /// packets can still be.
        /// </summary>
        public required Include_MatterCategory Include_MatterCategory { protected get; init; }

        public required Include_MatterCategoryParticipatingMatter Include_MatterCategoryParticipatingMatter { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterCategory Input, QueryExtractorInputContext InputContext)
        {
            // Computed once so that the category packet and both participant packets refer to the
            // same id.
            var Id = GetMatterCategoryId(Input.Id);

            if (Include_MatterCategory.IsEnabled())
            {
                // Built from the parent id, the role and the child id; a null id becomes an empty
                // string.
                var DisplayNumber = MatterPacket.Create_DisplayNumber($"{Input.MatterId_Parent}", $"{Input.MatterParticipantRole}", $"{Input.MatterId_Child}");

                var Data = new Frame<MatterCategoryPacket>
                {
                    Original =
                    {
                        Id = Id,

                        ReferenceCode = DisplayNumber,

						Created = { At = GetCreatedAt(Input), By = PolymorphicIds.FromUser(GetCreatedBy(Input, null)) },

						Updated = { At = GetUpdatedAt(Input), By = PolymorphicIds.FromUser(GetUpdatedBy(Input, null)) },
                    },
                };

                yield return Data.Create();
            }

            if (Include_MatterCategoryParticipatingMatter.IsEnabled())
            {
                (string Kind, long? Value, int Value_DisplayOrder)[] LegacyIdReferenceData = [
                    new (MatterCategoryParticipatingEntityPacketKind.Parent, Input.MatterId_Parent, 1),
                    new (MatterCategoryParticipatingEntityPacketKind.Child, Input.MatterId_Child, 2),
                    ];

                // Display order is 1 for the parent and 2 for the child, so the parent always
                // comes first.
                foreach (var LegacyIdReferenceDatum in LegacyIdReferenceData)
                {
                    var Data_Nullable = new Frame<MatterCategoryParticipatingEntityPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(Id, LegacyIdReferenceDatum.Kind ?? "" ),

                            DisplayOrder = LegacyIdReferenceDatum.Value_DisplayOrder,

                            MatterCategory = { Id = Id },

                            Participant =
                            {
                                Type = MigrationDbContextTables.MatterPacket,

                                Id = $"{LegacyIdReferenceDatum.Value}",

                                Kind = LegacyIdReferenceDatum.Kind,

                                Role = $"{Input.MatterParticipantRole}",
                            },

							Created = { At = GetCreatedAt(Input), By = PolymorphicIds.FromUser(GetCreatedBy(Input, null)) },

							Updated = { At = GetUpdatedAt(Input), By = PolymorphicIds.FromUser(GetUpdatedBy(Input, null)) },
                        },
                    };

                    var Data = Data_Nullable.CreateIfValid();

                    // CreateIfValid's result is yielded as is, with no check here.
                    yield return Data;
                }
            }
        }
    }
}
