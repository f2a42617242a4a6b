/*
 * Turns each cached card into a stream of contact-related packets, one card at a time.
 * GetItemsAsync takes the cards from the card details cache, and ConvertItemAsync handles each
 * one. A card found in the demoted-card cache produces nothing. For any other card, the contact
 * packet comes first when enabled. Custom field values, web and email addresses, phone numbers and
 * postal addresses follow, and each points back to the contact packet's id. Each kind of output is
 * gated by its own Include_ setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;
using UniversalMigrator.Storage;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeCard;

namespace UniversalMigrator.Extract.LeapDesktop.Agents
{
    class CardContactAgent : Agent<Card, Include_Any>
    {
        /// <summary>
        /// Each Include_ setting is checked with IsEnabled before its block in ConvertItemAsync
        /// runs, so turning one off drops only that kind of packet.
        /// </summary>
        public required Include_Contact Include_Contact { protected get; init; }
        public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
        public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
        public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
        public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
        public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
        /// <summary>
        /// Supplies the cards that GetItemsAsync enumerates.
        /// </summary>
        public required CardDetailsCache CardDetails { protected get; init; }
        public required PersonDetailsCache PersonDetails { protected get; init; }
        /// <summary>
        /// Consulted twice per card: once to skip the card entirely, and once when deriving the
        /// packet id that child packets use as their parent.
        /// </summary>
        public required DemotedCardCache_ByCardId DemotedCards { protected get; init; }
        public required Map_FieldIds_To_Tables Map_FieldIds_To_Tables { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(Card Input, QueryExtractorInputContext InputContext)
        {
            // The record id is mandatory; a card with no Version or RecordId throws here before
            // anything is yielded for it.
            var cardId = Input.Version?.RecordId ?? throw new NullReferenceException();

            var clear2 = true;

            // Leaving here before any yield means a card present in the demoted cache emits no
            // contact packet and no child rows.
            if (DemotedCards.ById.ContainsKey(cardId))
                yield break;
            var packetStatus = AgentHelpers.GetPacketStatus(Input);

            // Two ids are derived from the same card id. contactId feeds the aggregate ids of
            // child rows. contactPacketId, computed with DemotedCards as well, is the contact
            // packet's Id and the Parent of every child.
            var contactId = GetCardId(cardId);
            var contactPacketId = GetCardId(cardId, DemotedCards);
            var contactPacketTable = MigrationDbContextTables.ContactPacket;

            if (Include_Contact.IsEnabled() && clear2)
            {
                // Every card is written with the Organisation kind, whatever name parts it
                // carries.
                ContactPacketKind packetKind = ContactPacketKind.Organisation;
                // Name parts and the reference code may be absent; each audit field must be present,
                // and a null one throws and ends the enumeration for this card.
                var prefix = Input.Prefix;
                var firstName = Input.FirstName;
                var middleName = Input.MiddleName;
                var lastName = Input.LastName;
                var fullName = Input.FullName;
                var referenceCode = Input.CardNumber;
                var createdByUserId = Input.Version?.UserId ?? throw new NullReferenceException();
                var updatedByUserId = Input.Version?.ModifiedUserId ?? throw new NullReferenceException();

                // Created records only the user, while Updated also carries the parsed LastUpdate
                // time. The whole input card is serialized into Source.Content.
                var contactPacketFrame = new Frame<ContactPacket>()
                {
                    Original =
                    {
                        Status = packetStatus,
                        Id = contactPacketId,
                        Kind = packetKind,
                        ReferenceCode = referenceCode,
                        FullName = fullName,
                        Prefix = prefix,
                        FirstName = firstName,
                        MiddleName = middleName,
                        LastName = lastName,
                        Created =
                        {
                            By = PolymorphicIds.FromUser(GetUserId(createdByUserId)),
                        },
                        Updated =
                        {
                            At = (Input.Version?.LastUpdate ?? throw new NullReferenceException()).Parse().AsDateTimeOffset().TryGetValue(),
                            By = PolymorphicIds.FromUser(GetUserId(updatedByUserId)),
                        },
                    },
                    Source =
                    {
                        Content = Serialize(Input),
                    },
                }.Create();

                // The contact packet is yielded before any packet that references it as a parent.
                yield return contactPacketFrame;
            }

            if (Include_ContactCustomFieldValue.IsEnabled())
            {
                // Six fixed name/value pairs: five come from the optional bank account and one is
                // the view of the card's Type from CardTypes.GetView.
                var values = new[]
                {
                    (CustomFieldDefinitionPacketNames.Bank_Account_Name, Input.BankAccount?.AccountName),
                    (CustomFieldDefinitionPacketNames.Bank_Account_Number, Input.BankAccount?.AccountNumber),
                    (CustomFieldDefinitionPacketNames.Bank_Account_Verified_At, Input.BankAccount?.DateVerified),
                    (CustomFieldDefinitionPacketNames.Bank_Account_Verified_By, Input.BankAccount?.VerifiedBy),
                    (CustomFieldDefinitionPacketNames.Bank_Bsb, Input.BankAccount?.BSB),
                    (CustomFieldDefinitionPacketNames.Company_Type, CardTypes.GetView(Input.Type)),
                };

                // Each pair gets its own id by combining contactId with the field name k. Its
                // definition is looked up statically by the contact packet table and the same
                // name.
                foreach (var (k, v) in values)
                {
                    // Any of these values that is null is left to CreateIfValid, so a card with no
                    // bank account does not fail here.
                    var customFieldValuePacketFrame = new Frame<CustomFieldValuePacket>()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(contactId, k),
                            Value = v,
                            Parent = PolymorphicIds.From(contactPacketId, contactPacketTable),
                            CustomFieldDefinition =
                            {
                                Id = GetStaticCustomFieldDefinitionId(contactPacketTable, k),
                            },
                        },
                    }.CreateIfValid();

                    yield return customFieldValuePacketFrame;
                }
            }

            // This second pass under the same setting handles the card's free-form Fields. Only
            // fields that Map_FieldIds_To_Tables places in a card table, as judged by
            // AgentHelpers.IsCardTable, are passed on.
            if (Include_ContactCustomFieldValue.IsEnabled())
            {
                foreach (var x in ContactCustomFieldValues(contactPacketId, contactId, Input.Fields, Map_FieldIds_To_Tables, x => AgentHelpers.IsCardTable(x)))
                    yield return x;
            }

            // Email and web addresses come from the same WebAddresses list, so one block serves
            // both. Both settings are handed to ContactWebAddresses, which receives them
            // separately.
            if (
                Include_ContactEmailAddress.IsEnabled()
                ||
                Include_ContactWebAddress.IsEnabled()
            )
            {
                // A missing WebAddresses element or inner list falls back to an empty sequence, so
                // a card without any yields nothing here rather than throwing.
                var webAddresses = new List<WebAddress>()
                {
                    Input.WebAddresses?.WebAddress?.EmptyIfNull() ?? Enumerable.Empty<WebAddress>(),
                }
                    ;
                foreach (var x in ContactWebAddresses(contactPacketId, contactId, webAddresses, Include_ContactEmailAddress.IsEnabled(), Include_ContactWebAddress.IsEnabled()))
                    yield return x;
            }

            if (Include_ContactPhoneNumber.IsEnabled())
            {
                // As with web addresses, an absent phone list becomes an empty sequence.
                var phoneNumbers = new List<PhoneNumber>()
                {
                    Input.PhoneNumbers?.PhoneNumber?.EmptyIfNull() ?? Enumerable.Empty<PhoneNumber>(),
                }
                    ;
                foreach (var x in ContactPhoneNumbers(contactPacketId, contactId, phoneNumbers))
                    yield return x;
            }

            if (Include_ContactPostalAddress.IsEnabled())
            {
                // Current and future addresses are passed together in one list, current first.
                // Either may be absent and then contributes an empty sequence.
                var addresses = new List<Address>()
                {
                    Input.Addresses?.Address?.EmptyIfNull() ?? Enumerable.Empty<Address>(),
                    Input.FutureAddresses?.Address?.EmptyIfNull() ?? Enumerable.Empty<Address>(),
                }
                    ;
                foreach (var x in ContactPostalAddresses(contactPacketId, contactId, addresses))
                    yield return x;
            }
        }

        /// <summary>
        /// Each value in the cache's Data becomes one input card. A null Data yields no cards at
        /// all.
        /// </summary>
        protected override IAsyncEnumerable<Card> GetItemsAsync(CancellationToken Token)
        {
            return
                CardDetails
                    .Data
                    .EmptyIfNull()
                    .Select(x => x.Value)
                    .ToAsyncEnumerable();
        }
    }
}
