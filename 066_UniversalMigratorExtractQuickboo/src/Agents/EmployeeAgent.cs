/*
 * Turns one source employee record into a stream of migration packets: a user packet, one custom
 * field value packet per mapped employee field, and whatever contact packets the additional
 * address helper produces. Each group is switched on or off by the flag properties, checked
 * through FlagOptions.IsEnabled, while the four contact flags are handed to the helper rather than
 * checked here. Packets are yielded in that order, so the user packet comes before the values and
 * addresses that point back to it. All three groups share the id from GetEmployeeId and the user
 * packet table.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.QuickbooksDb.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.QuickbooksDb.Agents;

/// <summary>
/// Agent subclass whose only override is ConvertItemAsync; the flags are required init-only
/// members, so the compiler rejects an object initializer that leaves any of them out.
/// </summary>
class EmployeeAgent : Agent<Employee, Include_Any>
{
    public required Include_User Include_User { protected get; init; }
    public required Include_UserCustomFieldValue Include_UserCustomFieldValue { protected get; init; }
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
    public required Include_ContactSocialAddress Include_ContactSocialAddress { protected get; init; }
    /// <summary>
    /// The four contact flags are never read in this class; they go to ParseAddressAsync unchanged.
    /// </summary>
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(Employee Input, QueryExtractorInputContext InputContext)
    {
        // The employee id is the user packet's own Id, the polymorphic parent of its custom
        // values and additional addresses, and the base of value ids.
        var entity_id = GetEmployeeId(Input.Id);
        // Same call as the line above, so employee_id and entity_id hold equal values; the user
        // packet's Id, the value parents and the address ids all come from one value.
        var employee_id = GetEmployeeId(Input.Id);
        var entityTable = MigrationDbContextTables.UserPacket;
        var contactTable = MigrationDbContextTables.ContactPacket;

        if (FlagOptions.IsEnabled(Include_User))
        {
            // The nested initializer sets properties on the Frame's existing Original object
            // instead of assigning a new one. Status maps IsActive true to Active and false to
            // Archived, and WithMeta receives Input and the target time zone before Create is
            // called.
            var o = new Frame<UserPacket>
            {
                Original =
                {
                    Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Archived,
                    Id = employee_id,
                    ReferenceCode = Input.Description,
                    Prefix = Input.Salutation,
                    FirstName = Input.FirstName,
                    MiddleName = Input.MiddleName,
                    LastName = Input.LastName,
                    UserName = Input.UserName,
                    Email = Input.Email,
                    Phone = Input.Phone,
                    Title = Input.JobTitle,
                }
            }.WithMeta(Input, TargetTimeZone).Create();
            yield return o;
        }
        
        if (FlagOptions.IsEnabled(Include_UserCustomFieldValue))
        {
            // Each entry pairs a definition tag with an already converted value; the element names
            // in the tuples are ignored, because the loop deconstructs by position. Dates go
            // through WithTimeZone with TargetTimeZone.Value and then StringValue, the key
            // employee and supervisor references become user ids through GetEmployeeId, and
            // marital status becomes a preset id through GetEmployeePresetId; the rest pass
            // through unchanged.
            foreach (var tuple in new[]
                     {
                         (Custom_User_DateHired, Custom_User_DateHired: CustomFieldValuePacket.StringValue(Input.Custom_User_DateHired.WithTimeZone(TargetTimeZone.Value))),
                         (Custom_User_DateHired_Original, Custom_User_DateHired_Original: CustomFieldValuePacket.StringValue(Input.Custom_User_DateHired_Original.WithTimeZone(TargetTimeZone.Value))),
                         (CustomFieldDefinitionPacketNames.Birth_Date, Birth_Date: CustomFieldValuePacket.StringValue(Input.Custom_User_DateOfBirth.WithTimeZone(TargetTimeZone.Value))),
                         (Custom_User_DateReleased, Custom_User_DateReleased: CustomFieldValuePacket.StringValue(Input.Custom_User_DateReleased.WithTimeZone(TargetTimeZone.Value))),
                         (CustomFieldDefinitionPacketNames.Medical_IsDisabled, Custom_User_Disabled: Input.Custom_User_Disabled),
                         (CustomFieldDefinitionPacketNames.Medical_Disability_Type, Custom_User_DisabilityDesc: Input.Custom_User_DisabilityDesc),
                         (Custom_User_EmergencyContactsPrimaryName, Custom_User_EmergencyContactsPrimaryName: Input.Custom_User_EmergencyContactsPrimaryName),
                         (Custom_User_EmergencyContactsPrimaryRelation, Custom_User_EmergencyContactsPrimaryRelation: Input.Custom_User_EmergencyContactsPrimaryRelation),
                         (Custom_User_EmergencyContactsPrimaryValue, Custom_User_EmergencyContactsPrimaryValue: Input.Custom_User_EmergencyContactsPrimaryValue),
                         (Custom_User_EmergencyContactsSecondaryName, Custom_User_EmergencyContactsSecondaryName: Input.Custom_User_EmergencyContactsSecondaryName),
                         (Custom_User_EmergencyContactsSecondaryRelation, Custom_User_EmergencyContactsSecondaryRelation: Input.Custom_User_EmergencyContactsSecondaryRelation),
                         (Custom_User_EmergencyContactsSecondaryValue, Custom_User_EmergencyContactsSecondaryValue: Input.Custom_User_EmergencyContactsSecondaryValue),
                         (CustomFieldDefinitionPacketNames.Ethnicity, Ethnicity: Input.Custom_User_Ethnicity),
                         (Custom_User_Exempt, Custom_User_Exempt: Input.Custom_User_Exempt),
                         (Custom_User_KeyEmployee, Custom_User_KeyEmployee: GetEmployeeId(Input.Custom_User_KeyEmployee)),
                         (CustomFieldDefinitionPacketNames.Marriage_Status, Marriage_Status: GetEmployeePresetId(CustomFieldDefinitionPacketNames.Marriage_Status, Input.Custom_User_Maritalstatus)),
                         (CustomFieldDefinitionPacketNames.Military_Service, Military_Service: Input.Custom_User_MilitaryStatus),
                         (CustomFieldDefinitionPacketNames.NationalInsuranceNumber, NationalInsuranceNumber: Input.Custom_User_Ninumber),
                         (Custom_User_OnFile, Custom_User_OnFile: Input.Custom_User_OnFile),
                         (Custom_User_PartOrFullTime, Custom_User_PartOrFullTime: Input.Custom_User_PartOrFullTime),
                         (CustomFieldDefinitionPacketNames.Gender, Gender: Input.Custom_User_Gender),
                         (Custom_User_Sex, Custom_User_Sex: Input.Custom_User_Sex),
                         (Custom_User_Sin, Custom_User_Sin: Input.Custom_User_Sin),
                         (CustomFieldDefinitionPacketNames.SocialSecurityNumber, SocialSecurityNumber: Input.Custom_User_Ssn),
                         (Custom_User_SupervisorRef_ListId, Custom_User_SupervisorRef_ListId: GetEmployeeId(Input.Custom_User_SupervisorRef_ListId)),
                         (Custom_User_TargetHours, Custom_User_TargetHours: CustomFieldValuePacket.StringValue(Input.Custom_User_TargetHours)),
                         (Custom_User_UsCitizen, Custom_User_UsCitizen: Input.Custom_User_UsCitizen),
                         (CustomFieldDefinitionPacketNames.Military_IsVeteran, Military_IsVeteran: Input.Custom_User_UsVeteran),
                         (CustomFieldDefinitionPacketNames.Accounting_Number, Accounting_Number: Input.Custom_User_AccountNumber),
                     })
            {
                var (tag, value) = tuple;
                // The definition id comes from the user packet table plus the tag, while the value
                // id on the next line comes from the employee id plus the tag.
                var customFieldDefinitionId = GetCustomFieldDefinitionId(entityTable, tag);
                var customFieldValueId = GetEmployeeCustomFieldValueId(employee_id, tag);
                // Unlike the user packet, each value finishes with CreateIfValid, and its result
                // is yielded with no further check here.
                var o = new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Id = customFieldValueId,
                        Value = value,
                        Parent = PolymorphicIds.From(entity_id, entityTable),
                        CustomFieldDefinition =
                        {
                            Id = customFieldDefinitionId
                        },
                    }
                }.WithMeta(Input, TargetTimeZone).CreateIfValid();
                yield return o;
            }
        }

        // Runs whether Include_User is on or off; the helper receives the raw CustomAddresses,
        // both ids, the user table and the four contact flags, and each packet it produces is
        // passed straight through in the order received.
        await foreach (var packet in AdditionalAddressHelper.ParseAddressAsync(Input.CustomAddresses, employee_id, entity_id, entityTable, Input, TargetTimeZone, Include_ContactEmailAddress, Include_ContactWebAddress, Include_ContactSocialAddress, Include_ContactPhoneNumber))
        {
            yield return packet;
        }
    }
}
