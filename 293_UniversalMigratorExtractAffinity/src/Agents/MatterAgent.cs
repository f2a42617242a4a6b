/*
 * Turns one legacy Matter record into a stream of migration packets: the matter itself, its
 * participating users, a matter note and a fixed set of custom field values. ConvertItemAsync
 * resolves the user and client-contact ids once, up front. Each block then emits its packets only
 * when FlagOptions reports its Include_ flag as enabled. Every child packet points back to the
 * matter through the same string id built from Input.Id, paired with the matter packet table. The
 * four Include_ flags and both caches are required init-only properties, so they must be set when
 * the agent is constructed.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Affinity.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Affinity.Agents
{
    internal class MatterAgent
        : Agent<Matter, Include_Any>
    {
        /// <summary>
        /// Each Include_ flag gates one group of output packets. Include_MatterParticipatingUser
        /// gates both participant blocks, so the originating, responsible and intake roles are
        /// switched on or off together.
        /// </summary>
        public required Include_Matter Include_Matter { protected get; init; }
        public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
        public required Include_MatterNote Include_MatterNote { protected get; init; }
        public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

        public required UserCache Cache { protected get; init; }
        public required ContactCache ContactCache { protected get; init; }

        /// <summary>
        /// This is an async iterator with no awaits. Packets are produced lazily as the caller
        /// enumerates, so the exceptions thrown below surface during enumeration rather than at the
        /// call.
        /// </summary>
        protected override async IAsyncEnumerable<object> ConvertItemAsync(
            Matter Input,
            QueryExtractorInputContext InputContext)
        {
            // The string form of the legacy key is the matter packet id and the Matter reference
            // on participants. It is also part of every aggregate id, so all packets for one
            // matter agree on it.
            var id = $"{Input.Id}";

            {
                // The matter table serves as the parent type on the note and custom values and as
                // the first part of their aggregate ids.
                var packetTable = MigrationDbContextTables.MatterPacket;

                var userTable = MigrationDbContextTables.UserPacket;
                // Every user and contact lookup runs before any flag check, so each one is done
                // even when the blocks that use it are disabled.
                var updatedByUserId = GetUserId_ByReferenceCode(Input.Updated_By_UserReferenceCode);

                // These feed the participant blocks: Controller becomes originating attorney,
                // Partner becomes responsible attorney and Author becomes intake specialist.
                var partnerUserId = GetUserId_ByReferenceCode(Input.Partner);
                var controllerUserId = GetUserId_ByReferenceCode(Input.Controller);
                var authorUserId = GetUserId_ByReferenceCode(Input.Author);

                // The legacy active flag maps to two states: true gives Active and false gives
                // Archived.
                var status = Input.IsActive ? PacketStatus.Active : PacketStatus.Archived;

                // A null result matters only when Include_Matter is on, where it throws.
                var clientContactId = GetContactId_ByClientId(Input.ClientId);

                if (FlagOptions.IsEnabled(Include_Matter))
                {
                    // This uses Create rather than CreateIfValid, and the reference code and
                    // client contact are mandatory: a null in either throws
                    // InvalidOperationException. This block runs first, so no packet for the
                    // matter has been yielded when that happens.
                    Frame<MatterPacket> result = new Frame<MatterPacket>()
                    {
                        Original =
                        {
                            Status = status,

                            Id = id,
                            ReferenceCode = Input.ReferenceCode ?? throw new InvalidOperationException(),
                            Subject = Input.Subject,
                            Description = Input.Description,
                            Date_Closed = Input.Date_Closed,
                            Date_Opened = Input.Date_Opened,

                            ClientContact =
                            {
                                Id = clientContactId ?? throw new InvalidOperationException()
                            },

                            PracticeArea =
                            {
                                Id = $"{Input.PracticeAreaId}"
                            },

                            Updated =
                            {
                                At = Input.Updated_At,
                                By = PolymorphicIds.FromUser(updatedByUserId)
                            }
                        }
                    }.Create();

                    yield return result;
                }

                if (FlagOptions.IsEnabled(Include_MatterParticipatingUser))
                {
                    // The role is part of the aggregate id alongside the matter and user ids, so
                    // one user holding two roles gets a separate packet per role.
                    var originatingAttorneyParticipatingUserUserId = controllerUserId;
                    {
                        Frame<MatterParticipatingEntityPacket> result = new Frame<MatterParticipatingEntityPacket>()
                        {
                            Original =
                        {
                            Id = Frame.AggregateId(
                                id,
                                CustomFieldDefinitionPacketNames.OriginatingAttorney,
                                originatingAttorneyParticipatingUserUserId),

                            Matter =
                            {
                                Id = id,
                            },

                            Participant =
                            {
                                Type = userTable,
                                Id = originatingAttorneyParticipatingUserUserId,

                                Role = CustomFieldDefinitionPacketNames.OriginatingAttorney
                            }
                        }
                        }.CreateIfValid();

                        yield return result;
                    }
                }

                if (FlagOptions.IsEnabled(Include_MatterParticipatingUser))
                {
                    // The remaining roles are given as (role, user) pairs. No null check happens
                    // on the user id here; the packet is built and passed to CreateIfValid either
                    // way.
                    var additionalParticipatingUsers = new (string? Role, string? UserId)[]
                    {
                        (CustomFieldDefinitionPacketNames.ResponsibleAttorney, partnerUserId),
                        (CustomFieldDefinitionPacketNames.IntakeSpecialist, authorUserId)
                    };

                    foreach (var (role, userId) in additionalParticipatingUsers)
                    {
                        Frame<MatterParticipatingEntityPacket> result = new Frame<MatterParticipatingEntityPacket>()
                        {
                            Original =
                        {
                            Id = Frame.AggregateId(
                                id,
                                role,
                                userId),

                            Matter =
                            {
                                Id = id,
                            },

                            Participant =
                            {
                                Type = userTable,
                                Id = userId,

                                Role = role
                            }
                        }
                        }.CreateIfValid();

                        yield return result;
                    }
                }

                // Each matter gets one note from Input.Note. Its id is built from just the matter
                // table and matter id, while comment notes in MatterCommentAgent also include the
                // note table and the comment id.
                if (FlagOptions.IsEnabled(Include_MatterNote))
                {
                    {
                        Frame<NotePacket> result = new Frame<NotePacket>()
                        {
                            Original =
                            {
                                Id = Frame.AggregateId(
                                    packetTable,
                                    id),

                                Description = TextMember.FromText(Input.Note),

                                Parent = PolymorphicIds.From(
                                    id,
                                    packetTable)
                            }
                        }
                            .CreateIfValid();
                        yield return result;
                    }
                }

                if (FlagOptions.IsEnabled(Include_MatterCustomFieldValue))
                {
                    // These are (definition id, string value) pairs. Dates and the billing trigger
                    // go through ToStringSafe. Billing plan, country and employee department
                    // values are prefixed with their own field id through Frame.PrefixId. The rest
                    // are passed as they are.
                    var customFieldValues = new (string? CustomFieldDefinitionId, string? Value)[]
                    {
                        (CustomFieldDefinitionPacketNames.Archive_Date, Input.Custom_Date_Archived.ToStringSafe()),
                        (CustomFieldDefinitionPacketNames.Destroyed_At, Input.Custom_DestructionDate.ToStringSafe()),
                        (Custom_Matter_ReviewDate, Input.Custom_ReviewDate.ToStringSafe()),
                        (CustomFieldDefinitionPacketNames.ReferredBy_Name, Input.Custom_ReferredBy),
                        (Custom_Matter_Party1, Input.Custom_Party1),
                        (Custom_Matter_Party2, Input.Custom_Party2),
                        (Custom_Matter_Party3, Input.Custom_Party3),
                        (Custom_Matter_LabelCode, Input.Custom_LabelCode),
                        (Custom_Matter_DebtorContact, Input.Custom_DebtorContact),
                        (Custom_Matter_Billing_Trigger, Input.Custom_Billing_Trigger.ToStringSafe()),
                        (Custom_Matter_BillingPlan, Frame.PrefixId(Custom_Matter_BillingPlan, Input.Custom_BillingPlan)),
                        (Custom_Matter_Country, Frame.PrefixId(Custom_Matter_Country, Input.Custom_Country)),
                        (Custom_Matter_EmployeeDepartment, Frame.PrefixId(Custom_Matter_EmployeeDepartment, Input.Custom_EmployeeDepartment))
                    };

                    // Every pair yields a packet attempt, including pairs whose value is null.
                    foreach (var (customFieldDefinitionId, value) in customFieldValues)
                    {
                        // The value id includes the matter id, but the definition id uses only the
                        // table and the field. All matters' values for one field therefore
                        // reference the same definition.
                        Frame<CustomFieldValuePacket> result = new Frame<CustomFieldValuePacket>()
                        {
                            Original =
                        {
                            Id = Frame.AggregateId(
                                packetTable,
                                id,
                                customFieldDefinitionId),

                            Value = value,

                            Parent = PolymorphicIds.From(id, packetTable),

                            CustomFieldDefinition =
                            {
                                Id = Frame.AggregateId(packetTable, customFieldDefinitionId)
                            }
                        }
                        }.CreateIfValid();

                        yield return result;
                    }
                }
            }
        }
    }
}
