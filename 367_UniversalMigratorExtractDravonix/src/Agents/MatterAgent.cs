/*
 * Turns each matter read from the matter cache into a stream of packets: the matter itself, one
 * participant link per user role, one custom-field value per selected text property, and one
 * office link. Each group is gated by its own include flag and is skipped when that flag is off.
 * Every packet carries the matter id in text form, either as its own id or inside an aggregate id,
 * so each one can point back to the matter.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dravonix.Caching;
using UniversalMigrator.Extract.Dravonix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dravonix.Agents;

internal class MatterAgent : Agent<Matter, Include_Any>
    {
        protected override async IAsyncEnumerable<dynamic> ConvertItemAsync(Matter Input, QueryExtractorInputContext InputContext)
        {
            // The text form of the matter id is the key shared by every packet built below.
            var matterId = $"{Input.Id}";
            // The same table name is used as the parent type, as part of the custom-field ids, and
            // as the participant type in the office link.
            var tableName = MigrationDbContextTables.MatterPacket;

            if (Include_Matter.IsEnabled())
            {
                // Status follows the closed date: a matter with no closed date is Open, and one
                // with any closed date is Closed.
                var matterPacket = new Frame<MatterPacket>()
                {
                    Original =
                    {
                        Id = matterId,
                        ReferenceCode = MatterPacket.Create_DisplayNumber(Input.ClientCode, Input.MatterCode),
                        Subject = Input.Name,

                        Status = Input.Date_Closed is null ? PacketStatus.Open : PacketStatus.Closed,
                        Date_Closed = Input.Date_Closed,
                        Date_Opened = Input.Date_Opened,

                        ClientContact = { Id = $"{Input.ClientContactId}" },
                        PracticeArea = { Id = $"{Input.PracticeAreaId}" },
                    },
                }.Create();

                yield return matterPacket;
            }

            // Every entry reads the same include flag, so all eight roles are turned on or off
            // together. Each tuple pairs a user field on the matter with the role name it is
            // stored under.
            var participants = new[]
            {
                (Include_MatterParticipatingUser.IsEnabled(), Input.User_Originating, CustomFieldDefinitionPacketNames.OriginatingAttorney),
                (Include_MatterParticipatingUser.IsEnabled(), Input.User_Assistant, CustomFieldDefinitionPacketNames.AssistingAttorney),
                (Include_MatterParticipatingUser.IsEnabled(), Input.User_Responsible, CustomFieldDefinitionPacketNames.ResponsibleAttorney),
                (Include_MatterParticipatingUser.IsEnabled(), Input.User_Assigned, CustomFieldDefinitionPackageDatatypeNames.Participant_Assigned),
                (Include_MatterParticipatingUser.IsEnabled(), Input.User_Managing, CustomFieldDefinitionPackageDatatypeNames.Participant_Managing),
                (Include_MatterParticipatingUser.IsEnabled(), Input.User_Primary, CustomFieldDefinitionPackageDatatypeNames.Participant_Primary),
                (Include_MatterParticipatingUser.IsEnabled(), Input.User_ProjectManager, CustomFieldDefinitionPackageDatatypeNames.Participant_ProjectManager),
                (Include_MatterParticipatingUser.IsEnabled(), Input.User_Secondary, CustomFieldDefinitionPackageDatatypeNames.Participant_Secondary),
            };

            foreach (var (enabled, field, role) in participants)
            {
                if (enabled)
                {
                    // The id combines the matter id and the role. A matter gets one distinct id
                    // per role, so its originating and responsible attorneys stay separate even
                    // when they are the same user.
                    var participatingUserPacket = new Frame<MatterParticipatingEntityPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(matterId, role),
                            Matter = { Id = matterId },
                            Participant =
                            {
                                Type = MigrationDbContextTables.UserPacket,
                                Id = $"{field}",
                                Role = role,
                            }
                        }
                    }.CreateIfValid();

                    yield return participatingUserPacket;
                }
            }

            if (Include_MatterCustomFieldValue.IsEnabled())
            {
                // Only these four matter properties become custom-field values.
                var props = new[]
                {
                    (CustomFieldDefinitionPacketNames.Location, Input.Location),
                    (CustomFieldDefinitionPacketNames.AlternateNumber1, Input.AlternateNumber1),
                    (CustomFieldDefinitionPacketNames.OpposingAttorney_Name, Input.OpposingAttorney_Name),
                    (CustomFieldDefinitionPacketNames.ReferredBy, Input.ReferredBy_Name),
                };

                foreach (var (name, value) in props)
                {
                    // The value id includes the matter, but the definition id does not, so the
                    // same field name on every matter points at one shared definition.
                    var matterCustomFieldPacket = new Frame<CustomFieldValuePacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(matterId, tableName, name),
                            Value = value,
                            Parent = PolymorphicIds.From(matterId, tableName),
                            CustomFieldDefinition = { Id = Frame.AggregateId(tableName, name) },
                        }
                    }.CreateIfValid();

                    yield return matterCustomFieldPacket;
                }
            }

            if (Include_OfficeParticipatingMatter.IsEnabled())
            {
                // The id is keyed on the table and the matter alone, which allows one office link
                // per matter. The office id goes through GetOfficeId instead of being used as it
                // stands.
                var matterOfficePacket = new Frame<OfficeParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(tableName, matterId),
                        Office ={ Id = GetOfficeId(Input.OfficeId)},

                        Participant = { Type = tableName, Id = matterId },
                    }
                }.CreateIfValid();

                yield return matterOfficePacket;
            }
        }

        /// <summary>
        /// No query runs here: items come straight from the injected cache, and the token is not
        /// passed on.
        /// </summary>
        protected override IAsyncEnumerable<Matter> GetItemsAsync(CancellationToken Token)
            => Cache;

        /// <summary>
        /// Required init-only flags are set when the agent is built, and each one gates one of the
        /// packet groups above.
        /// </summary>
        public required Include_Matter Include_Matter { protected get; init; }
        public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
        public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
        public required Include_OfficeParticipatingMatter Include_OfficeParticipatingMatter { protected get;init; }

        public required MatterCache Cache { protected get; init; }
    }
