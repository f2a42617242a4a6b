/*
 * Converts one legacy matter into as many as nine packets: the matter itself, two
 * participating-user links, a rate class assignment and five custom field values. Each of these
 * groups sits behind its own include flag. The account found by the matter's root id feeds several
 * groups: it builds the display number and supplies the originating and responsible attorneys, the
 * referral contact and the creating user. When no account is found, those values stay null and the
 * matter's reference code is used unchanged. All child packets point back to the matter through
 * MatterId.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.WelnoVo.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.WelnoVo.Agents;

internal class MatterAgent
    : Agent<Matter, Include_Any>
{
    public required Include_Matter Include_Matter { protected get; init; }
    public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
    public required Include_RateClassAssignedToMatter Include_RateClassAssignedToMatter { protected get; init; }
    public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

    public required AccountCache AccountCache { protected get; init; }
    public required ContactReferralCache Referrals { protected get; init; }
    public required ClientCache Clients { protected get; init; }
    public required CourtCache Courts { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Matter Input, QueryExtractorInputContext InputContext)
    {
        string MatterId = GetMatterId(Input.Id);

        string Prefix = MigrationDbContextTables.MatterPacket;
        string Account_Matter = Input.ReferenceCode;
        // These stay null unless the account lookup below succeeds, so every later use must
        // tolerate null.
        string OriginatingAttorneyId = null!;
        string ResponsibleAttorneyId = null!;
        string ClientContactId = null!;
        string Created_By_UserId = null!;;

        if (AccountCache.ById.TryGetValue(Input.ARootId, out var Account))
        {
            // If Referrals.ById is null or the referral source is not in it, the null-conditional
            // chain leaves Referral null, and that null is then passed to GetContactId.
            var Referral = Referrals.ById?.TryGetValue(Account.ReferralSourceId)?.ContactId ?? null!;

            // The display number combines the matter's and the account's reference codes; without
            // an account, the plain matter code set above is kept.
            Account_Matter = MatterPacket.Create_DisplayNumber(Input.ReferenceCode, Account.ReferenceCode);
            OriginatingAttorneyId = GetUserId(Account.OriginatingAttorneyId);
            ResponsibleAttorneyId = GetUserId(Account.ResponsibleAttorneyId);
            ClientContactId = GetContactId(Referral);
            Created_By_UserId = GetUserId(Account.Created_By_Id);
        }

        if (FlagOptions.IsEnabled(Include_Matter))
        {
            // The matter's client contact comes from the client cache by ClientId, separately from
            // ClientContactId, which holds the account's referral contact used further down.
            string OtherContactId = GetContactId_ByClientId(Clients, Input.ClientId);

            var Packet = new Frame<MatterPacket>()
            {
                Original =
                {
                    Id = MatterId,
                    ReferenceCode = Account_Matter,
                    Subject = Input.Subject,
                    Date_Opened = Input.Date_Opened.WithTimeZone(TargetTimeZone.Value),

                    ClientContact =
                    {
                        Id = OtherContactId
                    },
                    MatterStage =
                    {
                        Id = GetMatterStageId(Input.MatterStageId)
                    },
                    PracticeArea = // DebtCollection
                    {
                        Id = PracticeArea_DebtCollection
                    },
                    Created =
                    {
                        By = PolymorphicIds.FromUser(Created_By_UserId)
                    },
                }
            };

            yield return Packet.Create()!;
        }

        if (FlagOptions.IsEnabled(Include_MatterParticipatingUser))
        {
            // Yields one participating-entity packet per role, pairing each role name with the
            // attorney id resolved from the account.
            foreach (var (Role, UserId) in new[]
                     {
                         (CustomFieldDefinitionPacketNames.OriginatingAttorney, OriginatingAttorneyId),
                         (CustomFieldDefinitionPacketNames.ResponsibleAttorney, ResponsibleAttorneyId),
                     })
            {
                // Prefixing MatterId with the role keeps the two ids distinct, so one matter gets
                // separate entity ids for its originating and its responsible attorney.
                string MatterParticipatingEntityId = Frame.PrefixId(MatterId, Role);

                var Packet = new Frame<MatterParticipatingEntityPacket>()
                {
                    Original =
                    {
                        Id = MatterParticipatingEntityId,
                        Matter =
                        {
                            Id = MatterId
                        },
                        Participant =
                        {
                            Type = MigrationDbContextTables.UserPacket,
                            Id = UserId,
                            Role = Role
                        }
                    }
                };

                yield return Packet.CreateIfValid()!;
            }
        }

        if (FlagOptions.IsEnabled(Include_RateClassAssignedToMatter))
        {
            string RateClassId = GetRateClassId(Input.RateClassId);

            // The packet reuses MatterId as its Id because this code makes exactly one rate class
            // assignment per matter.
            var Packet = new Frame<RateClassAssignedToEntityPacket>()
            {
                Original =
                {
                    Id = MatterId,
                    RateClass =
                    {
                        Id = RateClassId
                    },
                    AssignedTo = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
                }
            };

            yield return Packet.CreateIfValid()!;
        }

        if (FlagOptions.IsEnabled(Include_MatterCustomFieldValue))
        {
            // ClientContactId here already holds the referral contact, as in the bankruptcy cases.
            string ReferralContactId = ClientContactId;

            // Each entry pairs a field name with its value; the two dates are shifted into the
            // target time zone and turned into strings, and the court is resolved to a contact id
            // through the court cache.
            foreach (var (Name, Value) in new[]
                     {
                         (CustomFieldDefinitionPacketNames.File_Number, Input.Custom_Matter_FileNumber),
                         (Custom_Matter_BeginDate, CustomFieldValuePacket.StringValue(Input.Custom_Matter_BeginDate.WithTimeZone(TargetTimeZone.Value))),
                         (Custom_Matter_CurrentDate, CustomFieldValuePacket.StringValue(Input.Custom_Matter_CurrentDate.WithTimeZone(TargetTimeZone.Value))),
                         (CustomFieldDefinitionPacketNames.Referral_Source, ReferralContactId),
                         (CustomFieldDefinitionPacketNames.Court, GetContactId_ByCourtId(Courts, Input.Custom_Matter_Court)),
                     })
            {
                // The definition id depends only on the matter table prefix and the field name, so
                // it is shared by all matters; prefixing it with MatterId below gives each matter
                // its own value id per field.
                string CustomFieldDefinitionId = GetStaticCustomFieldIdId(Prefix, Name);
                string CustomFieldValueId = Frame.PrefixId(CustomFieldDefinitionId, MatterId);

                var Packet = new Frame<CustomFieldValuePacket>()
                {
                    Original =
                    {
                        Id = CustomFieldValueId,
                        Value = Value,
                        Parent = PolymorphicIds.From(MatterId, Prefix),
                        CustomFieldDefinition =
                        {
                            Id = CustomFieldDefinitionId
                        }
                    }
                };

                yield return Packet.CreateIfValid()!;
            }
        }
    }
}
