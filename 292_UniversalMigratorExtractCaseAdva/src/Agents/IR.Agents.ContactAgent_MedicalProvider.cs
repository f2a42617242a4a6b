/*
 * Converts one legacy medical-provider contact row into a stream of storage frames: a contact
 * packet, mailing and billing postal addresses, up to three phone numbers, one email address and a
 * contact-category participation record. Each group is yielded only when its own include flag is
 * enabled in FlagOptions, and the groups always come out in that fixed order. Each child packet's
 * id combines the contact id with a fixed per-slot id, and the child points back to the contact
 * through a parent reference built from the same contact id and the contact-packet table. Address,
 * phone and email frames go through CreateIfValid, while the contact and category frames use
 * Create.
 */
using UniversalMigrator.Agents;
using IR = UniversalMigrator.Extract.CaseAdvantage.Legacy;

namespace UniversalMigrator.Extract.CaseAdvantage.Agents;

internal class ContactAgent_MedicalProvider : Agent<IR.Contact_MedicalProvider, Include_Any>
{
    /// <summary>
    /// These five required include flags are set at construction and are read only through
    /// FlagOptions.IsEnabled. Each one gates a separate block of ConvertItemAsync, so any
    /// combination can be switched off independently.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(IR.Contact_MedicalProvider Input, QueryExtractorInputContext InputContext)
    {
        // This id is reused as the contact packet id, inside every child id and parent reference,
        // and as both ids of the category record, which keeps all frames from one input linked.
        var Id = GetContactId_MedicalProvider(Input.Id);
        // Type names the contact-packet table and is paired with Id in every child's Parent.
        var Type = Storage.MigrationDbContextTables.ContactPacket;

        if (FlagOptions.IsEnabled(Include_Contact))
        {
            // ParseName splits the full name into its parts and also proposes a contact kind from
            // the name alone.
            Storage.ContactPacket.ParseName(Input.FullName,
                out var Kind,
                out var Prefix,
                out var FirstName,
                out var MiddleName,
                out var LastName,
                out var Suffix);
            // A non-null GetContactType result for Input.Type overrides the kind proposed by the
            // name; a null result keeps the parsed kind.
            Kind = GetContactType(Input.Type) ?? Kind;
            // Updated.At is the input's Updated_At converted to TargetTimeZone.Value.
            yield return new Storage.Frame<Storage.ContactPacket>
            {
                Original =
                {
                    Id = Id,
                    Kind = Kind,
                    FullName = Input.FullName,
                    Prefix = Prefix,
                    FirstName = FirstName,
                    MiddleName = MiddleName,
                    LastName = LastName,
                    Suffix = Suffix,
                    Updated =
                    {
                        At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value)
                    }
                }
            }.Create();
        }

        if (FlagOptions.IsEnabled(Include_ContactPostalAddress))
        {
            // Both addresses carry DisplayOrder 1. They differ by slot id, subject and location:
            // Office for mailing and Billing for billing.
            foreach (var (PostalAddressId, PostalAddressSubject, PostalAddressLocation, DisplayOrder, AddressLine1, AddressLine2, City,
                         (Region, PostalCode)) in new[]
                         {
                             (
                                 Ids.ContactPostalAddress_Mailing, Localized.PostalAddressType_Mailing(),
                                 Storage.AddressPacketLocation.Office, 1, Input.Mailing_Line1, Input.Mailing_Line2,
                                 Input.Mailing_City, (Input.Mailing_Region, Input.Mailing_PostalCode)),
                             (
                                 Ids.ContactPostalAddress_Billing, Localized.PostalAddressType_Billing(),
                                 Storage.AddressPacketLocation.Billing, 1, Input.Billing_Line1, Input.Billing_Line2,
                                 Input.Billing_City, (Input.Billing_Region, Input.Billing_PostalCode))
                         })
            {
                // Both street lines go to WithStreets, and CreateIfValid rather than Create lets
                // the assembled packet's validity decide whether the address is produced.
                yield return new Storage.Frame<Storage.PostalAddressPacket>
                {
                    Original =
                    {
                        Id = Storage.Frame.AggregateId(Id, PostalAddressId),
                        DisplayOrder = DisplayOrder,
                        Subject = PostalAddressSubject,
                        Location = PostalAddressLocation,
                        City = City,
                        Region = Region,
                        PostalCode = PostalCode,
                        Parent = Storage.PolymorphicIds.From(Id, Type),
                    }
                }.WithStreets([
                    AddressLine1,
                    AddressLine2
                ]).CreateIfValid();
            }
        }

        if (FlagOptions.IsEnabled(Include_ContactPhoneNumber))
        {
            // The phone slots get DisplayOrder 1, 2 and 3. Each raw type string feeds three
            // fields: Subject verbatim, and Kind and Location through their parsers, each given
            // Office as the default.
            foreach (var (PhoneAddressId, DisplayOrder, PhoneAddressNumberType, PhoneNumber, PhoneNumberExtension) in
                     new[]
                     {
                         (Ids.ContactPhoneAddress_PrimaryPhoneNumber, 1, Input.Phone1_Type, Input.Phone1, Input.Phone1_Ext),
                         (Ids.ContactPhoneAddress_SecondaryPhoneNumber, 2, Input.Phone2_Type, Input.Phone2, Input.Phone2_Ext),
                         (Ids.ContactPhoneAddress_ThirdPhoneNumber, 3, Input.Phone3_Type, Input.Phone3, Input.Phone3_Ext)
                     })
            {
                yield return new Storage.Frame<Storage.PhoneAddressPacket>
                {
                    Original =
                    {
                        Id = Storage.Frame.AggregateId(Id, PhoneAddressId),
                        Kind = Storage.PhoneAddressPacketKinds.Parse(PhoneAddressNumberType,
                            Storage.PhoneAddressPacketKind.Office),
                        DisplayOrder = DisplayOrder,
                        Subject = PhoneAddressNumberType,
                        Location = Storage.AddressPacketLocations.Parse(PhoneAddressNumberType,
                            Storage.AddressPacketLocation.Office),
                        PhoneNumber = PhoneNumber,
                        Extension = PhoneNumberExtension,
                        Parent = Storage.PolymorphicIds.From(Id, Type)
                    }
                }.CreateIfValid();
            }
        }

        if (FlagOptions.IsEnabled(Include_ContactEmailAddress))
        {
            // Only the single Email field is mapped, as an Office address with DisplayOrder 1. The
            // one-element array keeps the same shape as the other blocks.
            foreach (var (EmailAddressId, EmailAddressLocation, DisplayOrder, EmailAddressValue) in new[]
                     {
                         (Ids.ContactEmailAddress_OfficeEmailAddress, Storage.AddressPacketLocation.Office, 1, Input.Email),
                     })
            {
                yield return new Storage.Frame<Storage.EmailAddressPacket>
                {
                    Original =
                    {
                        Id = Storage.Frame.AggregateId(Id, EmailAddressId),
                        DisplayOrder = DisplayOrder,
                        Location = EmailAddressLocation,
                        Value = EmailAddressValue,
                        Parent = Storage.PolymorphicIds.From(Id, Type)
                    }
                }.CreateIfValid();
            }
        }

        if (FlagOptions.IsEnabled(Include_ContactCategoryParticipatingContact))
        {
            // The category id is Input.Type rendered through string interpolation, so a null Type
            // becomes an empty string. The participant is the contact itself, identified by the
            // contact table and Id.
            yield return new Storage.Frame<Storage.ContactCategoryParticipatingEntityPacket>
            {
                Original =
                {
                    Id = Id,
                    ContactCategory = { Id = $"{Input.Type}" },
                    Participant =
                    {
                        Type = Storage.MigrationDbContextTables.ContactPacket,
                        Id = Id,
                    }
                }
            }.Create();
        }
    }
}
