/*
 * Turns each matter's participating-user lists, read from the cache via GetItemsAsync, into one
 * matter-participant packet per distinct user per role, only when the include option is enabled.
 * ConvertItemAsync maps six user lists to role names, and splits attorneys into responsible and
 * assisting by the IsLead flag.
 */
namespace UniversalMigrator.Extract.CloudLex.Agents;

internal class MatterParticipatingUserAgent() : Agent<MatterParticipatingUserListJson, Include_Any>
{
    public required Include_MatterParticipatingUser Include_MatterParticipatingUser
    {
        protected get;
        init;
    }

    public required MatterParticipatingUserApiQuery Cache
    {
        protected get;
        init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterParticipatingUserListJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        String MatterId = GetMatterId(Input.Matter_Id);

        if (this.Include_MatterParticipatingUser.IsEnabled())
            foreach ((String key, ImmutableArray<MatterParticipantJsonUser>?collection) in new[]
            {
                (CustomFieldDefinitionPacketNames.ResponsibleAttorney, Input.Attorney?.Where (x => x.IsLead != 0).ToImmutableArray()),
                (CustomFieldDefinitionPacketNames.AssistingAttorney, Input.Attorney?.Where (x => x.IsLead == 0).ToImmutableArray()),
                (CustomFieldDefinitionPacketNames.Paralegal, Input.Paralegal),
                (CustomFieldDefinitionPacketNames.SupervisingAttorney, Input.Partner),
                (CustomFieldDefinitionPacketNames.Assistant, Input.Staffs),
                (CustomFieldDefinitionPacketNames.Subscriber, Input.Subscriber)
            })
            {
                String Role = key;

                // Distinct drops repeated ids within one role, so a user listed twice as paralegal
                // yields one packet, while the same user in two roles yields two.
                foreach (Int64 UserId in collection.EmptyIfNull().Select (x => x.Id).Distinct().ToArray())
                {
                    yield return new Frame<MatterParticipatingEntityPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(MatterId, Role, $"{UserId}"),
                            Matter =
                            {
                                Id = MatterId
                            },
                            Participant =
                            {
                                Type = MigrationDbContextTables.UserPacket,
                                Id = GetUserId(UserId),
                                Role = Role
                            }
                        }
                    }.Create();
                }

            }
    }

    protected override IAsyncEnumerable<MatterParticipatingUserListJson> GetItemsAsync(CancellationToken Token) => Cache;
}
