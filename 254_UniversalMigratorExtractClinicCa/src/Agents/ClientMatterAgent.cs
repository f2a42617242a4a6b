/*
 * Turns one legacy ClientMatter row into a lazy stream of migration packets: a client contact with
 * its email, phone, postal and custom-field records, then the matter with its notes, participating
 * users and matter custom fields. Each group is produced only when its flag, supplied through a
 * required init property, passes FlagOptions.IsEnabled. Every id is built from Input.Id, and child
 * packets point back to the contact or matter through Parent, Matter or ClientContact. The subject
 * and user caches turn legacy text into target ids through the Get*_Id helpers while packets are
 * built. Packets are yielded in source order, contact records first and matter records after.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ClinicCases.Agents;
using UniversalMigrator.Extract.ClinicCases.Legacy;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.ClinicCases.Agents
{
    internal class ClientMatterAgent
        : Agent<ClientMatter, Include_Any>
    {
        /// <summary>
        /// Each Include_* value is a flag tested with FlagOptions.IsEnabled, so that the packet
        /// group it guards can be switched on or off without touching the other groups.
        /// </summary>
        public required Include_Contact Include_Contact { protected get; init; }
        public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
        public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
        public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
        public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
        public required Include_Matter Include_Matter { protected get; init; }
        public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
        public required Include_MatterNote Include_MatterNote { protected get; init; }
        public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
        /// <summary>
        /// The two user caches are used for different lists: participating users are looked up by
        /// full name, and professors by username.
        /// </summary>
        public required UserCache_ByFullName UserCache_ByFullName { protected get; init; }
        public required UserCache_ByUsername UserCache_ByUsername { protected get; init; }
        /// <summary>
        /// These caches map legacy subject text to target ids; the same clinic type lookup supplies
        /// both the matter's PracticeArea and the ClinicType custom field.
        /// </summary>
        public required ClinicTypeCache_BySubject ClinicTypeCache_BySubject { protected get; init; }
        public required CaseTypeCache_BySubject CaseTypeCache_BySubject { protected get; init; }
        public required CustomFieldOptions_DispositionCache_BySubject CustomFieldOptions_DispositionCache_BySubject { protected get; init; }
        public required CourtCache_BySubject CourtCache_BySubject { protected get; init; }
        /// <summary>
        /// This is an async iterator that awaits nothing, so packets are built only as the caller
        /// enumerates. If the caller stops early, later groups are never produced.
        /// </summary>
        protected override async IAsyncEnumerable<object> ConvertItemAsync(
            ClientMatter Input,
            QueryExtractorInputContext InputContext)
        {
            // Both ids come from Input.Id but must not be equal, so the contact id also takes in
            // "ClientProfile". For example, Input.Id 42 gives matter id "42" and a separate
            // aggregated contact id.
            var ContactId = Frame.AggregateId($"{Input.Id}", "ClientProfile");
            var MatterId = $"{Input.Id}";

            // The contact starts as an organization named after Contact_Organization. Any
            // non-blank first, middle or last name makes it a person and clears FullName. For
            // example, organization "Acme" with first name "Ann" gives a Person with an empty
            // FullName, and "Acme" is then used as the Employer custom field.
            var ContactKind = ContactPacketKind.Organization;
            var Contact_FullName = Input.Contact_Organization;
            if (Input.Contact_FirstName.IsNotBlank()
                || Input.Contact_MiddleName.IsNotBlank()
                || Input.Contact_LastName.IsNotBlank())
            {
                ContactKind = ContactPacketKind.Person;
                Contact_FullName = Frame.EmptyText;
            }

            if (FlagOptions.IsEnabled(Include_Contact))
                yield return new Frame<ContactPacket>
                {
                    Original =
                    {
                        Id = ContactId,
                        Kind = ContactKind,
                        FullName = Contact_FullName,
                        FirstName = Input.Contact_FirstName,
                        MiddleName = Input.Contact_MiddleName,
                        LastName = Input.Contact_LastName,
                    },
                }.Create();

            // One email packet is made per entry, and DisplayOrder is the entry's index. The raw
            // location text is kept as Subject and also parsed into Location. A null location or
            // value becomes EmptyText.
            if (FlagOptions.IsEnabled(Include_ContactEmailAddress))
                foreach (var (DisplayOrder, (Location, Value)) in Input.Address_EmailAddresses.WithIndexes())
                    yield return new Frame<EmailAddressPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(
                                [ContactId, MigrationDbContextTables.MatterPacket, $"{DisplayOrder}"]),

                            DisplayOrder = DisplayOrder,
                            Subject = Location ?? Frame.EmptyText,
                            Location = AddressPacketLocations.Parse(Location),
                            Value = Value ?? Frame.EmptyText,

                            Parent = PolymorphicIds.FromContact(ContactId),
                        },
                    }.CreateIfValid();

            // The one location text feeds Subject, the parsed Location and the phone Kind, so a
            // single legacy label sets all three.
            if (FlagOptions.IsEnabled(Include_ContactPhoneNumber))
                foreach (var (DisplayOrder, (Location, PhoneNumber)) in Input.Address_PhoneNumbers.WithIndexes())
                    yield return new Frame<PhoneAddressPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(
                                [ContactId, $"{DisplayOrder}"]),

                            DisplayOrder = DisplayOrder,
                            Subject = Location ?? Frame.EmptyText,
                            Location = AddressPacketLocations.Parse(Location),
                            Kind = PhoneAddressPacketKinds.Parse(Location),
                            PhoneNumber = PhoneNumber ?? Frame.EmptyText,

                            Parent = PolymorphicIds.FromContact(ContactId),
                        },
                    }.CreateIfValid();

            // Only one postal address is made per row. It reuses ContactId as its own id, is
            // always marked Work, and takes both street lines through WithStreets.
            if (FlagOptions.IsEnabled(Include_ContactPostalAddress))
                yield return new Frame<PostalAddressPacket>
                {
                    Original =
                    {
                        Id = ContactId,

                        Location = AddressPacketLocation.Work,
                        City = Input.Address_City,
                        Region = Input.Address_Region,
                        PostalCode = Input.Address_PostalCode,

                        Parent = PolymorphicIds.FromContact(ContactId),
                    },

                }.WithStreets([
                    Input.Address_Street_1,
                    Input.Address_Street_2,
                ]).CreateIfValid();

            // The five contact fields form a fixed list, and each id joins ContactId with the
            // definition name, so each field occurs once per contact. The birth date goes through
            // StringValue to become text. Employer is filled only for a person, because an
            // organization's name is already its FullName.
            if (FlagOptions.IsEnabled(Include_ContactCustomFieldValue))
                foreach (var (CustomFieldDefinitionId, CustomFieldValueText) in new (string, string)[]
                {
                    (CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldValuePacket.StringValue(Input.CustomField_DateOfBirth)),
                    (CustomFieldDefinitionPacketNames.Employer, ContactKind is ContactPacketKind.Person ? Input.Contact_Organization : Frame.EmptyText),
                    (CustomFieldDefinitionPacketNames.Gender, Input.CustomField_Gender),
                    (CustomFieldDefinitionPacketNames.Race, Input.CustomField_Race),
                    (CustomFieldDefinitionPacketNames.SocialSecurityNumber, Input.CustomField_SocialSecurityNumber)
                })
                    yield return new Frame<CustomFieldValuePacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId([ContactId, CustomFieldDefinitionId]),

                            Value = CustomFieldValueText,
                            Parent = PolymorphicIds.FromContact(ContactId),
                            CustomFieldDefinition = { Id = CustomFieldDefinitionId },
                        },

                    }.CreateIfValid();

            if (FlagOptions.IsEnabled(Include_Matter))
            {
                // The close date is moved to the target time zone before it is tested. Any close
                // date makes the matter Closed, and a missing one leaves it Active.
                var Matter_Date_Closed = Input.Matter_Date_Closed.WithTimeZone(TargetTimeZone.Value);
                var Matter_Status = PacketStatus.Active;
                if (Matter_Date_Closed is not null)
                    Matter_Status = PacketStatus.Closed;

                // The matter is linked to the contact made above through ClientContact, and the
                // opened date gets the same time zone conversion as the close date.
                yield return new Frame<MatterPacket>
                {
                    Original =
                    {
                        Status = Matter_Status,

                        Id = MatterId,
                        ReferenceCode = Input.Matter_ReferenceCode,
                        Subject = Input.Subject,

                        Date_Closed = Matter_Date_Closed,
                        Date_Opened = Input.Matter_Date_Opened.WithTimeZone(TargetTimeZone.Value),

                        ClientContact = { Id = ContactId },
                        PracticeArea = { Id = GetClinicType_Id(Input.Matter_Clinic_Type, ClinicTypeCache_BySubject) },
                    },

                }.Create();
            }

            // Two notes, the regular note and the close note, are emitted under the matter. Their
            // ids differ only by Case.Id_Note and Case.Id_CloseNote.
            if (FlagOptions.IsEnabled(Include_MatterNote))
                foreach (var (Id, Description) in new (string, string)[] { (Case.Id_Note, Input.MatterNote_Note), (Case.Id_CloseNote, Input.MatterNote_CloseNote) })
                    yield return new Frame<NotePacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(ContactId, Id),

                            Description = TextMember.FromText(Description),
                            Parent = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
                        },

                    }.CreateIfValid();

            if (FlagOptions.IsEnabled(Include_MatterParticipatingUser))
            {
                // Participating users are resolved by full name and given the ResponsibleAttorney
                // role.
                foreach (var (DisplayOrder, Professor) in Input.MatterRelatedUser_ParticipatingUsers.WithIndexes())
                {
                    yield return new Frame<MatterParticipatingEntityPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(MatterId, CustomFieldDefinitionPacketNames.ResponsibleAttorney, $"{DisplayOrder}"),

                            Matter = { Id = MatterId },
                            Participant = { Type = MigrationDbContextTables.UserPacket, Id = GetUserIdByFullName(Professor, UserCache_ByFullName), Role = CustomFieldDefinitionPacketNames.ResponsibleAttorney },
                        },

                    }.CreateIfValid();
                }

                // Professors are resolved by username rather than full name, and are given the
                // SupervisingAttorney role.
                foreach (var (DisplayOrder, Professor) in Input.MatterRelatedUser_Professors.WithIndexes())
                {
                    yield return new Frame<MatterParticipatingEntityPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(MatterId, CustomFieldDefinitionPacketNames.SupervisingAttorney, $"{DisplayOrder}"),

                            Matter = { Id = MatterId },
                            Participant = { Type = MigrationDbContextTables.UserPacket, Id = GetUserIdByUserName(Professor, UserCache_ByUsername), Role = CustomFieldDefinitionPacketNames.SupervisingAttorney },
                        },

                    }.CreateIfValid();
                }
            }

            // Each matter custom field id joins MatterId with the definition name. Adverse parties
            // are joined into one line-separated value. Both case types use the same cache, but
            // the Case_Type argument tells them apart. Income is formatted by interpolation, so a
            // null income becomes an empty string.
            if (FlagOptions.IsEnabled(Include_MatterCustomFieldValue))
                foreach (var (CustomFieldDefinitionId, CustomFieldValueText) in new (string, string)[]
                {
                    (CustomField_AdverseParties, Input.MatterParticipatingContact_AdverseParties.JoinLine()),
                    (CustomField_CaseType_1, GetCaseType_Id(Input.Matter_CaseType_1, CaseTypeCache_BySubject, Case_Type.Type_1)),
                    (CustomField_CaseType_2, GetCaseType_Id(Input.Matter_CaseType_2, CaseTypeCache_BySubject, Case_Type.Type_2)),
                    (CustomField_ClientRole, Input.CustomField_ClientRole),
                    (CustomField_ClinicType, GetClinicType_Id(Input.Matter_Clinic_Type, ClinicTypeCache_BySubject)),
                    (CustomField_Income, $"{Input.CustomField_Income}"),
                    (CustomField_IncomePeriod, Input.CustomField_IncomePeriod),
                    (CustomField_MatterDisposition, GetDisposition_Id(Input.CustomField_MatterDisposition, CustomFieldOptions_DispositionCache_BySubject)),
                    (CustomFieldDefinitionPacketNames.Court, GetCourt_Id(Input.CustomField_Court, CourtCache_BySubject)),
                    (CustomFieldDefinitionPacketNames.Custom_ReferenceCode, Input.Matter_CustomCode),
                    (CustomFieldDefinitionPacketNames.Judge, Input.CustomField_Judge),
                    (CustomFieldDefinitionPacketNames.Location, Input.Matter_Location)
                })
                    yield return new Frame<CustomFieldValuePacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId([MatterId, CustomFieldDefinitionId]),

                            Value = CustomFieldValueText,
                            Parent = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
                            CustomFieldDefinition = { Id = CustomFieldDefinitionId },
                        },

                    }.CreateIfValid();
        }
    }
}
