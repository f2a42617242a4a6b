/*
 * Converts one legacy matter row into up to three kinds of migration packets: the matter itself,
 * its custom field values, and its office participation. Each kind has its own include switch.
 * They are streamed one at a time through the async enumerator, in that fixed order. Each child
 * packet builds its ids from the same matter id, so all of them point back to the matter packet.
 * The office cache must be set before conversion, because the office participation step reads it.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.BelriNix.Legacy;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.BelriNix.Agents
{
    #region Agents

    class MatterAgent : Agent<Matter, Include_Any>
    {
        public required Include_Matter Include_Matter { protected get; init; }
        public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
        public required Include_OfficeParticipatingMatter Include_OfficeParticipatingMatter { protected get; init; }
        /// <summary>
        /// Used by GetOfficeId in the participation step to turn the row's office reference code
        /// into an office id.
        /// </summary>
        public required OfficeCache_ByReferenceCode Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync
        (
            Matter Input,
            QueryExtractorInputContext InputContext
        )
        {
            // A null source id becomes Undefined.String once, here, so the matter packet and every
            // child id derived from it agree.
            var MatterId = Input.Id ?? Undefined.String;
            var MatterPacketType = MigrationDbContextTables.MatterPacket;

            #region Packets

            if (Include_Matter.IsEnabled())
            {
                // Open maps to Active and Closed maps to Closed; any other status value maps to
                // Deleted. Only this packet is built with Create; the other packets use
                // CreateIfValid.
                var Result = new Frame<MatterPacket>()
                {
                    Original =
                    {
                        Status = Input.Status switch
                        {
                            MatterStatus.Open => PacketStatus.Active,
                            MatterStatus.Closed => PacketStatus.Closed,
                            _ => PacketStatus.Deleted,
                        },
                        Id = MatterId,
                        ReferenceCode = Input.ReferenceCode,
                        Subject = Input.Subject,
                        Date_Closed = Input.Date_Closed,
                        Date_Opened = Input.Date_Opened,
                        PracticeArea = { Id = Input.PracticeArea1Id ?? Undefined.String },
                        Updated =
                        {
                            At = Input.Updated_At,
                            By = PolymorphicIds.FromUser(Input.Updated_By),
                        },
                    },
                }.Create();

                yield return Result;
            }

            #endregion

            #region CustomFieldValues

            // The tuple list holds one field, ReferredBy, whose value is the referring contact id.
            // A missing contact gives Undefined.String rather than skipping the packet. The value
            // id joins the matter id, the type and the field name, so each matter gets one value
            // per field. The definition id leaves out the matter id, so every matter shares it.
            if (Include_MatterCustomFieldValue.IsEnabled())
                foreach (var (CustomFieldIdBase, ValueId) in new (string, string?)[]
                {
                    (CustomFieldDefinitionPacketNames.ReferredBy, Input.ReferredBy_ContactId),
                })
                {
                    var Result = new Frame<CustomFieldValuePacket>()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(MatterId, MatterPacketType, CustomFieldIdBase),
                            Value = ValueId ?? Undefined.String,
                            Parent = PolymorphicIds.From(MatterId, MatterPacketType),
                            CustomFieldDefinition =
                            {
                                Id = Frame.AggregateId(MatterPacketType, CustomFieldIdBase),
                            },
                        },
                    }.CreateIfValid();

                    yield return Result;
                }

            #endregion

            #region OfficeParticipations

            if (Include_OfficeParticipatingMatter.IsEnabled())
            {
                var OfficeId = GetOfficeId(Cache, Input.OfficeReferenceCode);
                // The participant type is the matter packet type, and the id joins that type with
                // the matter id, so each matter gets exactly one office participation.
                var OfficeParticipatingMatterPacketType = MigrationDbContextTables.MatterPacket;

                var Result = new Frame<OfficeParticipatingEntityPacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(OfficeParticipatingMatterPacketType, MatterId),
                        Office =
                        {
                            Id = OfficeId,
                        },
                        Participant =
                        {
                            Type = OfficeParticipatingMatterPacketType,
                            Id = MatterId,
                        },
                    },
                }.CreateIfValid();

                yield return Result;
            }

            #endregion
        }
    }

    #endregion
}
