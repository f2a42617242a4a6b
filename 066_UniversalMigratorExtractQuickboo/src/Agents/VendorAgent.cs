/*
 * Converts one legacy Vendor row into a stream of migration packets attached to a contact entity.
 * ConvertItemAsync derives an entity id and a vendor id from the row, then yields, in order, main
 * and shipping postal addresses, a vendor contact-category participation, a fixed set of custom
 * field values, and whatever the additional-address helper builds from the row's custom addresses.
 * The first three sections each run only when their Include_* toggle is enabled. Every frame built
 * here is stamped with the row's metadata and the target time zone before CreateIfValid.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.QuickbooksDb.Legacy;
using UniversalMigrator.Extract.QuickbooksDb.Legacy.Extensions;
using UniversalMigrator.Storage;
using Framework;

namespace UniversalMigrator.Extract.QuickbooksDb.Agents;

class VendorAgent : Agent<Vendor, Include_Any>
{
    /// <summary>
    /// The toggles must be set at construction and can be read only by this type and its
    /// subclasses.
    /// </summary>
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
    public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    /// <summary>
    /// The email, web, social and phone toggles are never checked here; they are only forwarded to
    /// AdditionalAddressHelper.ParseAddressAsync.
    /// </summary>
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
    public required Include_ContactSocialAddress Include_ContactSocialAddress { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync
    (
        Vendor Input
      , QueryExtractorInputContext InputContext
    )
    {
        // Both ids come from the same Input.Id: entityId is the parent every packet points to, and
        // vendorId seeds the packets' own ids.
        string entityId = GetEntityId(Input.Id);
        string vendorId = GetVendorId(Input.Id);
        // Parent links, the participant and custom field definition lookups all use the contact
        // packet table as their type.
        var type = MigrationDbContextTables.ContactPacket;

        if (Include_ContactPostalAddress.IsEnabled())
        {
            // The main address takes every part from the row and display order 1.
            var mainAddress = (
                Input.Street_1, Input.Street_2, Input.Street_3, Input.Street_4, Input.Street_5
              , Input.City, Input.State
              , Fields: (
                      Input.Province, Input.County, Input.PostalCode, Input.Country
                    , DisplayOrder: 1
                )
            );

            // The shipping address has only block lines; city, region, county, postal code and
            // country are null, and it takes display order 2.
            var shippingAddress = (
                Input.Block_Line_1, Input.Block_Line_2, Input.Block_Line_3, Input.Block_Line_4, Input.Block_Line_5
              , City: (string)null!, Region: (string)null!
              , Fields: (
                      County: (string)null!, PostalCode: (string)null!, Code: (string)null!, Country: (string)null!
                    , DisplayOrder: 2
                )
            );

            // Both tuples convert by position into this element type, so values land by position,
            // not by their original element names.
            var addresses = new (        
                string a1, string a2, string a3, string a4, string a5, string? city, string? state,
                (string province, string county, string zip, string country, int order) a
            )[]
            {
                mainAddress,
                shippingAddress
            };


            foreach (var (a1, a2, a3, a4, a5, city, state, (province, county, zip, country, displayOrder)) in addresses)
            {

                // Region joins state and province after dropping blanks and duplicates: state CA
                // with a blank province gives just CA, and equal values appear once; a null join
                // becomes an empty string.
                var _region = new[] { state, province }

                    .WhereIsNotBlank()
                    .Distinct()
                    .JoinDash()
                    ?? string.Empty;

                // The fourth and fifth street parts are merged into one entry, so the packet gets
                // four street lines: a1, a2, a3 and this merged value.
                var streetAddress = new[] { a4, a5 }

                    .WhereIsNotBlank()
                    .Distinct()
                    .JoinLine()
                    ?? string.Empty;

                // The id prefixes vendorId with the display order, keeping the main (1) and
                // shipping (2) ids apart for one vendor; order 1 maps to Main and any other value
                // to Shipping.
                var record = new Frame<PostalAddressPacket>
                {
                    Original = 
                    {
                        Id = Frame.PrefixId(vendorId, displayOrder)
                      , DisplayOrder = displayOrder
                      , Location = displayOrder == 1 ? AddressPacketLocation.Main : AddressPacketLocation.Shipping
                      , City = city
                      , Region = _region
                      , PostalCode = zip
                      , County = county
                      , Country = country
                      , Parent = PolymorphicIds.From(entityId, type)
                    }
                };

                // One frame is yielded per loop pass, so an enabled section yields two postal
                // address frames per vendor.
                yield return record.WithStreets(
                [
                    a1,
                    a2,
                    a3,
                    streetAddress                   
                ]).WithMeta(Input, TargetTimeZone).CreateIfValid();
            }
        }

        if (Include_ContactCategoryParticipatingContact .IsEnabled())
        {
            // The participation reuses vendorId as its id and links the vendor's contact category
            // to the contact entity, giving one frame per row.
            var record = new Frame<ContactCategoryParticipatingEntityPacket>
            {
                Original =
                {
                    Id = vendorId
                  , ContactCategory = { Id = GetContactCategoryVendorId(Input.ContactCategoryVendor_Id) }
                  , Participant =
                    {
                        Type = type
                      , Id = entityId
                    }
                }
            };

            yield return record.WithMeta(Input, TargetTimeZone).CreateIfValid();
        }
        if (Include_ContactCustomFieldValue.IsEnabled())
        {
            // Each pair is a custom field name and its value; values wrapped in StringValue become
            // text first, the open balance date is shifted into the target time zone before that,
            // chart of account references go through GetChartOfAccountId, and the business number
            // is filed under the shared Employee_IdentificationNumber name.
            var values = new[]
            {
                (
                    Custom_Contact_OpenBalance
                  , CustomFieldValuePacket.StringValue(Input.Custom_Contact_OpenBalance)
                ),

                (
                    Custom_Contact_OpenBalanceDate
                  , CustomFieldValuePacket.StringValue(Input.Custom_Contact_OpenBalanceDate.WithTimeZone(TargetTimeZone.Value))
                ),

                (
                    Custom_Contact_PointOfContact_Alt
                  , Input.Custom_Contact_PointOfContact_Alt
                ),
                (
                    CustomFieldDefinitionPacketNames.Employee_IdentificationNumber
                  , Input.Custom_Contact_BusinessNumber
                ),

                (
                    Custom_Contact_SalesTaxCountry
                  , Input.Custom_Contact_SalesTaxCountry
                ),

                (
                    Custom_Contact_NameOnCheck
                  , Input.Custom_Contact_NameOnCheck
                ),

                (
                    Custom_Contact_VendorTaxIdent
                  , Input.Custom_Contact_VendorTaxIdent
                ),

                (
                    Custom_Contact_BillingRate
                  , CustomFieldValuePacket.StringValue(Input.Custom_Contact_BillingRate)
                ),

                (
                    Custom_Contact_ChartOfAccount_1
                  , GetChartOfAccountId(Input.Custom_Contact_ChartOfAccount_1)
                ),
                (
                    Custom_Contact_ChartOfAccount_2
                  , GetChartOfAccountId(Input.Custom_Contact_ChartOfAccount_2)
                ),
                (
                    Custom_Contact_ChartOfAccount_3
                  , GetChartOfAccountId(Input.Custom_Contact_ChartOfAccount_3)
                ),

                (
                    Custom_Contact_SalesTaxReturn
                  , Input.Custom_Contact_SalesTaxReturn
                ),
                (
                    Custom_Contact_IsSalesTaxAgency
                  , CustomFieldValuePacket.StringValue(Input.Custom_Contact_IsSalesTaxAgency)
                ),
                (
                    Custom_Contact_IsVendorEligibleFor1099
                  , CustomFieldValuePacket.StringValue(Input.Custom_Contact_IsVendorEligibleFor1099)
                ),
                (
                    Custom_Contact_IsVendorEligibleForT4a
                  , CustomFieldValuePacket.StringValue(Input.Custom_Contact_IsVendorEligibleForT4a)
                ),
                (
                    Custom_Contact_IsTaxAgency
                  , CustomFieldValuePacket.StringValue(Input.Custom_Contact_IsTaxAgency)
                ),
            };

            // Every pair is built into a frame and handed to CreateIfValid, even when its value is
            // null.
            foreach (var (inputName, value) in values)
            {
                var inputCustomFieldDefinitionId = GetCustomFieldDefinitionId(type, inputName);
                // The definition id comes from the contact type and field name; prefixing it with
                // vendorId gives one value id per field per vendor.
                var customFieldValue = new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Id = Frame.PrefixId(inputCustomFieldDefinitionId, vendorId),
                        Value = value,
                        Parent = PolymorphicIds.From(entityId, type),
                        CustomFieldDefinition = { Id = inputCustomFieldDefinitionId }
                    }
                };

                yield return customFieldValue.WithMeta(Input, TargetTimeZone).CreateIfValid();
            }
        }
        // Custom addresses are parsed last and are not gated by the three toggles above; each
        // frame the helper yields is passed on unchanged.
        await foreach (var frame in AdditionalAddressHelper.ParseAddressAsync(
        Input.CustomAddresses,
        vendorId,
        entityId,
        type,              
        Input,
        TargetTimeZone,
        Include_ContactEmailAddress,
        Include_ContactWebAddress,
        Include_ContactSocialAddress,
        Include_ContactPhoneNumber
    ).DefaultAwait())
        {
            yield return frame;
        }
    }
}
