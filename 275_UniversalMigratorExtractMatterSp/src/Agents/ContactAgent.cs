/*
 * Converts each legacy MatterSphere contact into a stream of migration packets: a contact packet,
 * a web address packet, a contact-category participation packet and a series of custom field value
 * packets. Person and company details come from two injected caches keyed by the legacy contact
 * id. Picklist ids are resolved through the picklist lookup before being turned into target ids.
 * Each packet group is produced only when its Include switch is enabled, and the groups are
 * yielded in a fixed order for each contact.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.MatterSphere.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MatterSphere.Agents
{
    /// <summary>
    /// Agent that takes one legacy contact and yields packets of several types, so its output
    /// element type is object rather than a single packet type.
    /// </summary>
    internal class ContactAgent : Agent<
        MatterSphere.Legacy.Contact,
        Include_Any
    >
    {
        /// <summary>
        /// These four Include switches each gate one block in ConvertItemAsync, so disabling one
        /// drops that packet group without affecting the others.
        /// </summary>
        public required Include_Contact Include_Contact { protected get; init; }
        public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
        public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }
        public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
        /// <summary>
        /// Company and person caches are looked up by the same legacy contact id as the input. A
        /// contact may have an entry in one, both or neither.
        /// </summary>
        public required MatterSphere.Legacy.ContactCompanyCache ContactCompany { protected get; init; }
        public required MatterSphere.Legacy.ContactPersonCache ContactPerson { protected get; init; }
        /// <summary>
        /// Resolves legacy picklist ids by picklist type. It is used only for the custom field
        /// values.
        /// </summary>
        public required PicklistItemLookup_ByTypeByCodeByCulture Picklists { protected get; init; }

        /// <summary>
        /// Works through the four Include blocks in order and yields lazily, so a consumer that
        /// stops early never builds the later packets.
        /// </summary>
        protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterSphere.Legacy.Contact Input, QueryExtractorInputContext InputContext)
        {
            // contactId is reused as the Id of the contact, web address and participation packets.
            // It is also the parent reference and part of each custom field value id, which keeps
            // all packets from one contact linked together.
            var contactId = Input.Id.GetContactId();
            var contactTable = MigrationDbContextTables.ContactPacket;

            // Both lookups are treated as possibly null; the code below guards them with a null
            // check or the ?. operator.
            var contactPerson = ContactPerson.ById.TryGetValue(Input.Id);
            var contactCompany = ContactCompany.ById.TryGetValue(Input.Id);

            if (Include_Contact.IsEnabled())
            {
                // Only an exact match on the person type text gives Person, so every other contact
                // type, including unknown ones, becomes Company.
                var kind = Input.ContactTypeId.AsText().Equals(ContactTypes.Person) ? ContactPacketKind.Person : ContactPacketKind.Company;

                string? name = null,
                    prefix = null,
                    firstName = null,
                    middleName = null,
                    lastName = null;

                // FullName is used for both kinds; only persons get the separate name parts.
                name = Input.FullName;

                // A company, or a person with no cached person record, keeps prefix and the first,
                // middle and last names null.
                if (kind == ContactPacketKind.Person && contactPerson != null)
                {
                    prefix = contactPerson.Name_Prefix;
                    firstName = contactPerson.Name_First;
                    middleName = contactPerson.Name_Middle;
                    lastName = contactPerson.Name_Last;
                }

                // The approval flag maps to Approved or Draft. Meta from the input is applied
                // using TargetTimeZone. Unlike the other groups, this packet is finished with
                // Create rather than CreateIfValid.
                var item = new Frame<ContactPacket>
                {
                    Original =
                    {
                        Status = Input.IsApproved ? PacketStatus.Approved : PacketStatus.Draft,
                        Id = contactId,

                        Kind = kind,
                        FullName = name,
                        Prefix = prefix,
                        FirstName = firstName,
                        MiddleName = middleName,
                        LastName = lastName,
                    },
                }.WithMeta(Input, TargetTimeZone)
                .Create();

                yield return item;
            }

            if (Include_ContactWebAddress.IsEnabled())
            {
                // The web address takes the contact id as its own id, so there is at most one per
                // contact. Its Parent points back to the contact through the contact table.
                var item = new Frame<WebAddressPacket>()
                {
                    Original =
                    {
                        Id = contactId,

                        Value = Input.Website,

                        Parent = PolymorphicIds.From(contactId, contactTable),
                    },
                }.CreateIfValid();

                yield return item;
            }

            if (Include_ContactCategoryParticipatingContact.IsEnabled())
            {
                // Records the contact as a participant in the category derived from its
                // ContactTypeId. The participant is identified by the contact table plus the
                // contact id.
                var item = new Frame<ContactCategoryParticipatingEntityPacket>()
                {
                    Original =
                    {
                        Id = contactId,

                        ContactCategory = { Id = Input.ContactTypeId.GetContactTypeId() },
                        Participant = { Type = contactTable, Id = contactId },
                    },
                }.CreateIfValid();

                yield return item;
            }

            if (Include_ContactCustomFieldValue.IsEnabled())
            {
                // FirstOrDefault yields null when no picklist item matches. ?.Id then passes null
                // into the matching Get...Id conversion below.
                var marketingSource = Picklists.GetByIds(PicklistItemTypes.MarketingSource, Input.MarketingSourceId).FirstOrDefault();
                var identificationMethod1 = Picklists.GetByIds(PicklistItemTypes.IdentificationMethod, Input.IdentificationMethod1Id).FirstOrDefault();
                var identificationMethod2 = Picklists.GetByIds(PicklistItemTypes.IdentificationMethod, Input.IdentificationMethod2Id).FirstOrDefault();
                // These lookups read from the company or person record through ?., so a contact
                // missing from a cache also gives a null picklist id.
                var companyType = Picklists.GetByIds(PicklistItemTypes.CompanyType, contactCompany?.CompanyTypeId).FirstOrDefault();
                var maritalStatus = Picklists.GetByIds(PicklistItemTypes.MaritalStatus, contactPerson?.MarriageStatusId).FirstOrDefault();
                var occupation = Picklists.GetByIds(PicklistItemTypes.Occupation, contactPerson?.OccupationId).FirstOrDefault();
                var gender = Picklists.GetByIds(PicklistItemTypes.Gender, contactPerson?.GenderId).FirstOrDefault();
                var disability = Picklists.GetByIds(PicklistItemTypes.Disability, contactPerson?.DisabilityId).FirstOrDefault();

                // Each entry pairs a static custom field definition id on the contact table with a
                // raw value. The numbered overloads (1 and 2) keep the two identification methods
                // and the two spouse names as separate definitions. Company and person entries are
                // null when that cache has no record for the contact.
                var fields = new (string?, object?)[]
                {
                    (contactTable.GetStaticCustomFieldDefinitionId(CustomFieldDefinitionPacketNames.Special_Note), Input.SpecialNote),
                    (contactTable.GetStaticCustomFieldDefinitionId(CustomFieldDefinitionPacketNames.Name_Nickname), Input.ShortName),
                    (contactTable.GetStaticCustomFieldDefinitionId(CustomFieldDefinitionPacketNames.Marketing_Source), (marketingSource?.Id).GetMarketingSourceId(contactTable)),
                    (contactTable.GetStaticCustomFieldDefinitionId(CustomFieldDefinitionPacketNames.IdentificationMethod, 1), (identificationMethod1?.Id).GetIdentificationMethod1Id(contactTable)),
                    (contactTable.GetStaticCustomFieldDefinitionId(CustomFieldDefinitionPacketNames.IdentificationMethod, 2), (identificationMethod2?.Id).GetIdentificationMethod2Id(contactTable)),
                    (contactTable.GetStaticCustomFieldDefinitionId(CustomFieldDefinitionPacketNames.Secretary_Name), contactCompany?.SecretaryName),
                    (contactTable.GetStaticCustomFieldDefinitionId(CustomFieldDefinitionPacketNames.Company_RegistrationName), contactCompany?.RegisteredName),
                    (contactTable.GetStaticCustomFieldDefinitionId(CustomFieldDefinitionPacketNames.Company_RegistrationNumber), contactCompany?.RegisteredNumber),
                    (contactTable.GetStaticCustomFieldDefinitionId(CustomFieldDefinitionPacketNames.Company_VatNumber), contactCompany?.RegisteredNumber_VAT),
                    (contactTable.GetStaticCustomFieldDefinitionId(CustomFieldDefinitionPacketNames.Company_BusinessActivity), contactCompany?.BusinessActivity),
                    (contactTable.GetStaticCustomFieldDefinitionId(CustomFieldDefinitionPacketNames.Company_EmployeeCount), contactCompany?.Employee_Count),
                    (contactTable.GetStaticCustomFieldDefinitionId(CustomFieldDefinitionPacketNames.Company_BranchCount), contactCompany?.Branch_Count),
                    (contactTable.GetStaticCustomFieldDefinitionId(CustomFieldDefinitionPacketNames.Company_IncorporationDate), contactCompany?.Incorporation_Date),
                    (contactTable.GetStaticCustomFieldDefinitionId(CustomFieldDefinitionPacketNames.Company_Type), (companyType?.Id).GetCompanyTypeId(contactTable)),
                    (contactTable.GetStaticCustomFieldDefinitionId(CustomFieldDefinitionPacketNames.Name_Maiden), contactPerson?.Name_Maiden),
                    (contactTable.GetStaticCustomFieldDefinitionId(CustomFieldDefinitionPacketNames.Marriage_Status), (maritalStatus?.Id).GetMaritalStatusId(contactTable)),
                    (contactTable.GetStaticCustomFieldDefinitionId(CustomFieldDefinitionPacketNames.Occupation), (occupation?.Id).GetOccupationId(contactTable)),
                    (contactTable.GetStaticCustomFieldDefinitionId(CustomFieldDefinitionPacketNames.Birth_Date), contactPerson?.Birth_Date),
                    (contactTable.GetStaticCustomFieldDefinitionId(CustomFieldDefinitionPacketNames.Death_Date), contactPerson?.Death_Date),
                    (contactTable.GetStaticCustomFieldDefinitionId(CustomFieldDefinitionPacketNames.Birth_Place), contactPerson?.Birth_Place),
                    (contactTable.GetStaticCustomFieldDefinitionId(CustomFieldDefinitionPacketNames.Gender), (gender?.Id).GetGenderId(contactTable)),
                    (contactTable.GetStaticCustomFieldDefinitionId(CustomFieldDefinitionPacketNames.Religion), contactPerson?.Religion),
                    (contactTable.GetStaticCustomFieldDefinitionId(CustomFieldDefinitionPacketNames.Nationality), contactPerson?.Nationality),
                    (contactTable.GetStaticCustomFieldDefinitionId(CustomFieldDefinitionPacketNames.NationalInsuranceNumber), contactPerson?.NationalInsuranceNumber),
                    (contactTable.GetStaticCustomFieldDefinitionId(CustomFieldDefinitionPacketNames.Spouse_Name, 1), contactPerson?.SpouseName1),
                    (contactTable.GetStaticCustomFieldDefinitionId(CustomFieldDefinitionPacketNames.Spouse_Name, 2), contactPerson?.SpouseName2),
                    (contactTable.GetStaticCustomFieldDefinitionId(CustomFieldDefinitionPacketNames.Medical_Disability_Type), (disability?.Id).GetDisabilityId(contactTable)),
                };

                // One packet is built per pair, and whether it is kept is left to CreateIfValid.
                // The id combines contactId with the definition id, so it stays stable for each
                // contact and field. The ! only silences the nullable warning and does not check
                // the definition id.
                foreach (var (customFieldDefinitionId, value) in fields)
                {
                    var item = new Frame<CustomFieldValuePacket>()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(contactId, customFieldDefinitionId!),

                            Value = CustomFieldValuePacket.StringValue(value),

                            Parent = PolymorphicIds.From(contactId, contactTable),
                            CustomFieldDefinition = { Id = customFieldDefinitionId },
                        },
                    }.CreateIfValid();

                    // Custom field packets are yielded in the order of the fields array.
                    yield return item;
                }
            }
        }
    }
}
