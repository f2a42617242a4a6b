/*
 * Turns each participating-contact record from the query into a packet that links a contact to a
 * matter with its role. Because the agent's include type is Include_Any, a separate
 * Include_MatterParticipatingContact switch gates output, and nothing is yielded while it is off.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZolaSuite;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.ZolaSuite.Agents;

namespace UniversalMigrator.Extract.ZolaSuite.Agents
{
    using Claim = UniversalMigrator.Storage.MatterParticipatingEntityPacket;

    internal class MatterParticipatingContactAgent : Agent<MatterParticipatingContactJson, Include_Any>
    {
        public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
        public required MatterParticipatingContactApiQuery Cache { protected get; init; }

        /// <inheritdoc />
        protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterParticipatingContactJson Input, AgentContext InputContext)
        {
            // The packet id comes from the record's own Id, not its contact id.
            var id = Frame.AggregateId($"{Input.Id}", MigrationDbContextTables.ContactPacket);

            if (Include_MatterParticipatingContact.IsEnabled())
            {
                var output = new Frame<Claim>();
                output.Original.Id = id;
                output.Original.Matter.Id = $"{Input.MatterId}";
                output.Original.Participant.Type = MigrationDbContextTables.ContactPacket;
                // A missing contact id or role becomes an empty string rather than null, and the
                // participant type is always contact packets.
                output.Original.Participant.Id = Input.ContactId ?? string.Empty;
                output.Original.Participant.Role = Input.RoleInMatter ?? string.Empty;
                output.Source.Content = Serialize(Input);
                output.Source.View_Url = GetViewUrl(Input);

                // Invalid frames are dropped, so a record can yield no items.
                var final = output.CreateIfValid();
                if (final is not null) yield return final;
            }
        }

        /// <inheritdoc />
        protected override IAsyncEnumerable<MatterParticipatingContactJson> GetItemsAsync(CancellationToken Token)
        {
            // The query itself is the item source and is enumerated as given.
            return Cache;
        }
    }
}
