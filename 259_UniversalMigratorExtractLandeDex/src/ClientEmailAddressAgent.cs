/*
 * Turns each client email address record from the cached API query into an email address packet
 * linked to its client's contact packet. GetItemsAsync hands the cache to the agent as its input
 * stream. ConvertItemAsync then yields at most one frame per record, and only when the contact
 * email address option is enabled.
 */
using Framework.Extensions;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using static UniversalMigrator.Storage.MigrationDbContextTables;
using IO = System.IO;

namespace UniversalMigrator.Extract.LandeDex.Agents
{
    internal class ClientEmailAddressAgent : Agent<Connectivity.LandeDex.ClientEmailAddressJson, Include_Any>
    {
        public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
        public required Common.LandeDex.Caching.ClientEmailAddressApiQuery Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(Connectivity.LandeDex.ClientEmailAddressJson Input, QueryExtractorInputContext InputContext, AgentContext Context)
        {
            // Both source ids go through the agent's id helpers. ClientId is used only to build
            // the parent link.
            var EmailAddressId = GetClientEmailAddressId(Input.Id);
            var ClientId = GetClientId(Input.ClientId);
            // The parent is the contact packet table, so the email address attaches to the
            // client's contact rather than to a separate client table.
            var ParentTable = MigrationDbContextTables.ContactPacket;

            if (Include_ContactEmailAddress.IsEnabled())
            {
                // A null Email becomes an empty string, and the whole input is serialized into
                // Source.Content. This frame ends with CreateIfValid, while the other agents here
                // call Create.
                var EmailAddressFrame = new Storage.Frame<Storage.EmailAddressPacket>
                {
                    Original =
                    {
                        Id = EmailAddressId,
                        Value = Input.Email ?? string.Empty,
                        Parent = PolymorphicIds.From(ClientId, ParentTable)
                    },

                    Source = { Content = Serialize(Input) }
                }.CreateIfValid();

                yield return EmailAddressFrame;
            }
        }

        /// <summary>
        /// The cache query is itself the item stream, and Token is not passed to it.
        /// </summary>
        protected override IAsyncEnumerable<Connectivity.LandeDex.ClientEmailAddressJson> GetItemsAsync(CancellationToken Token) => Cache;
    }
}
