/*
 * Turns one legacy contact record into migration packets. It emits a contact packet when
 * Include_Contact is enabled, then one custom field value packet per mapped legacy field when
 * Include_ContactCustomFieldValue is enabled. Both branches use the same contact id, so the value
 * packets point back at the contact packet through their Parent and their own ids. The two flags
 * are checked independently, so a record may produce either kind of packet, both, or neither.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using UniversalMigrator.Extract.LorraVex.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LorraVex.Agents
{
    internal class ContactAgent
        : Agent<Legacy.Contact, Include_Any>
    {
        public required Include_Contact Include_Contact { protected get; init; }
        public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
        /// <summary>
        /// Lookup caches that turn the record's PrefixId and SuffixId into display text.
        /// </summary>
        public required Legacy.PrefixCache Prefixes { protected get; init; }
        public required Legacy.SuffixCache Suffixes { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.Contact Input, QueryExtractorInputContext InputContext)
        {
            // A null legacy id falls back to FlagOptions.NoPad. The same value is reused below for
            // the contact packet id, every custom field value id and each Parent link, which keeps
            // them consistent.
            var contactId = Input.Id ?? FlagOptions.NoPad;

            if (FlagOptions.IsEnabled(Include_Contact))
            {
                var contactKind = Input.IsCompany ? ContactPacketKind.Company : ContactPacketKind.Individual;
                var companyName = Input.CompanyName;
                var firstName = Input.Name_First;
                var middleName = Input.Name_Middle;
                var lastName = Input.Name_Last;
                // For an id missing from the cache, TryGetValue returns the null default, so
                // ?.Value is null and the prefix becomes FlagOptions.NoPad. The suffix on the next
                // line works the same way.
                var prefix = Prefixes.ById.TryGetValue(Input.PrefixId, null)?.Value ?? FlagOptions.NoPad;
                var suffix = Suffixes.ById.TryGetValue(Input.SuffixId, null)?.Value ?? FlagOptions.NoPad;

                // FullName carries the company name only for company contacts; an individual's
                // CompanyName is discarded.
                if (contactKind == ContactPacketKind.Individual)
                    companyName = FlagOptions.NoPad;

                yield return new Frame<ContactPacket>()
                {
                    Original =
                    {
                        Id = contactId,

                        Kind = contactKind,
                        FullName = companyName,
                        Prefix = prefix,
                        FirstName = firstName,
                        MiddleName = middleName,
                        LastName = lastName,
                        Suffix = suffix,
                    }
                }.WithMeta(Input).Create();
            }

            if (FlagOptions.IsEnabled(Include_ContactCustomFieldValue))
            {
                // Gender is not stored as raw text but as an id built with AggregateId from the
                // contact table, the Gender field name and the stringified Input.Gender.
                var genderId = new[] { MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Gender, $"{Input.Gender}" }.AggregateId();

                (string CustomFieldDefinitionTable, string CustomFieldDefinitionId, string Value)[] values =
                [
                    (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Name_AlsoKnownAs, Input.AKA_Full),
                    (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.BarNumber, Input.BarNumber),
                    (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldValuePacket.StringValue(Input.Date_Of_Birth)),
                    (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Death_Date, CustomFieldValuePacket.StringValue(Input.Date_Of_Death)),
                    (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Death_IsDeceased, CustomFieldValuePacket.StringValue(Input.IsDeceased)),
                    (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Gender, genderId),
                    (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Name_Nickname, Input.AKA_First),
                    (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.SocialSecurityNumber, Input.SSN_Number),
                    (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Tax_IdentificationNumber, Input.TIN_Number),
                ];

                // Each value id combines the contact id, table and field name, so a contact's
                // values differ only by field name. The definition id leaves out the contact id,
                // so every contact points at the same definition for a given field. Unlike the
                // contact packet, these frames go through CreateIfValid and have no WithMeta.
                foreach (var (customFieldDefinitionTable, customFieldDefinitionId, value) in values)
                {
                    yield return new Frame<CustomFieldValuePacket>()
                    {
                        Original =
                        {
                            Id = new[] { contactId, customFieldDefinitionTable, customFieldDefinitionId }.AggregateId(),

                            Value = value,
                            Parent = PolymorphicIds.From(contactId, customFieldDefinitionTable),
                            CustomFieldDefinition = { Id = new[] { customFieldDefinitionTable, customFieldDefinitionId }.AggregateId() }
                        }
                    }.CreateIfValid();
                }
            }
        }
    }
}
