/*
 * Maps one legacy contact email record to an email address packet attached to its contact, emitted
 * only when Include_ContactEmailAddress is enabled.
 */
using System.Collections.Generic;

using UniversalMigrator.Extract.LorraVex.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LorraVex.Agents
{
    internal class ContactEmailAddressAgent
        : Agent<Legacy.ContactEmailAddress, Include_Any>
    {
        public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.ContactEmailAddress Input, QueryExtractorInputContext InputContext)
        {
            var recordId = Input.Id;
            // Parent pairs Input.ContactId with the contact packet table, tying the email to the
            // packet ContactAgent emits. The record's own Id is used as-is, with no null fallback.
            var recordTable = MigrationDbContextTables.ContactPacket;

            if (FlagOptions.IsEnabled(Include_ContactEmailAddress))
            {
                // The raw Type is kept as Subject and is also parsed into a Location.
                var addressLocation = AddressPacketLocations.Parse(Input.Type);

                yield return new Frame<EmailAddressPacket>()
                {
                    Original =
                    {
                        Id = recordId,

                        Subject = Input.Type,
                        Location = addressLocation,
                        Value = Input.Value,
                        Parent = PolymorphicIds.From(Input.ContactId, recordTable)
                    }
                }.WithMeta(Input).Create();
            }
        }
    }
}
