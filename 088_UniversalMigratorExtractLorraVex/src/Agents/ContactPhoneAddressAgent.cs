/*
 * Maps one legacy contact phone record to a phone address packet under its contact, emitted only
 * when Include_ContactPhoneNumber is enabled.
 */
using System.Collections.Generic;

using UniversalMigrator.Extract.LorraVex.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LorraVex.Agents
{
    internal class ContactPhoneAddressAgent
        : Agent<Legacy.ContactPhoneAddress, Include_Any>
    {
        public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.ContactPhoneAddress Input, QueryExtractorInputContext InputContext)
        {
            var recordId = Input.Id;
            // As with email addresses, Parent pairs Input.ContactId with the contact packet table,
            // and the record Id passes through unchanged.
            var recordTable = MigrationDbContextTables.ContactPacket;

            if (FlagOptions.IsEnabled(Include_ContactPhoneNumber))
            {
                // One Type string drives three fields: it is parsed once for Location and once for
                // Kind, and is also stored raw as Subject.
                var addressLocation = AddressPacketLocations.Parse(Input.Type);
                var addressKind = PhoneAddressPacketKinds.Parse(Input.Type);

                // DisplayOrder, Number and Extension are copied unchanged, and the legacy record
                // goes to WithMeta before Create.
                yield return new Frame<PhoneAddressPacket>()
                {
                    Original =
                    {
                        Id = recordId,

                        Kind = addressKind,
                        DisplayOrder = Input.DisplayOrder,
                        Subject = Input.Type,
                        Location = addressLocation,
                        PhoneNumber = Input.Number,
                        Extension = Input.Extension,
                        Parent = PolymorphicIds.From(Input.ContactId, recordTable)
                    }
                }.WithMeta(Input).Create();
            }
        }
    }
}
