/*
 * Converts each legacy matter participating contact into a matter participating entity packet that
 * links a matter to a contact in a role. The role comes from a picklist lookup. Nothing is yielded
 * when the include switch is disabled.
 */
#pragma warning disable CS1591
namespace UniversalMigrator.Extract.MatterSphere.Agents;

internal class MatterParticipatingContactAgent
    : Agent<Legacy.MatterParticipatingContact, Include_Any>
{
    public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
    public required Legacy.PicklistItemLookup_ByTypeByCodeByCulture Picklists { protected get; init; }

    /// <summary>
    /// Prefixes the nullable id with the temporal prefix of
    /// Legacy.MatterParticipatingContactAgent_By_dbo_nMatterContacts to form the packet's external
    /// id.
    /// </summary>
    protected static string GetMatterParticipatingContactId(long? Id) =>
        Frame.PrefixId(Legacy.MatterParticipatingContactAgent_By_dbo_nMatterContacts.TemporalPrefix, Id);

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        Legacy.MatterParticipatingContact Input,
        QueryExtractorInputContext InputContext)
    {
        var externalId = GetMatterParticipatingContactId(Input.Id);

        if (Include_MatterParticipatingContact.IsEnabled())
        {
            // Looks up the participating contact type picklist item by the input's type id and
            // takes the first match, or null if there is none.
            var lookupITem = Picklists
                .GetByIds(Legacy.PicklistItemTypes.MatterParticipatingContactType, Input.MatterParticipatingContactTypeId)
                .FirstOrDefault();

            // The role is the picklist subject when it is not blank, and otherwise the raw type
            // id. For example, if no picklist item matches, the type id code itself becomes the
            // role.
            var role = new[] { lookupITem?.Subject, Input.MatterParticipatingContactTypeId }.WhereIsNotBlank().Coalesce();

            // The participant is typed as a contact packet, and its id is built from the contact
            // id, so it points at the contact record.
            var participant = new Frame<MatterParticipatingEntityPacket>
            {
                Original =
                {
                    Id = externalId,
                    Matter =
                    {
                        Id = AgentExtensions.GetMatterId(Input.MatterId),
                    },
                    Participant =
                    {
                        Type = MigrationDbContextTables.ContactPacket,
                        Id = AgentExtensions.GetContactId(Input.ContactId),
                        Role = role,
                    },
                },
            }.Create();

            yield return participant;
        }
    }
}
