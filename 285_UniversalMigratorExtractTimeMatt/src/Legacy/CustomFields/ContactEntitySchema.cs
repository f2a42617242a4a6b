/*
 * Builds the fixed contact schema used by the legacy custom-field extraction. Create declares one
 * CustomColumnSchema per contact field, each pairing a numeric PropertyId with a column descriptor
 * made from two strings and a one-element list. It then assembles a header area and three tabs of
 * areas, and returns everything in one ContactEntitySchema. The record adds fifteen required
 * contact columns to those it inherits from EntitySchema, and the initializer at the end must set
 * every required member, so a new property needs a matching local here. Some column objects are
 * shared between the flat properties and the custom-field layout, while others are duplicated by
 * value.
 */
using System.Collections.Immutable;
using System.Runtime.InteropServices;

namespace UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields;

/// <summary>
/// As a record, instances compare by value and can be copied with a `with` expression. Being
/// internal, it is visible only inside this assembly.
/// </summary>
internal record ContactEntitySchema : EntitySchema
{
    /// <summary>
    /// Each call builds every object afresh, since nothing here is cached or static, so two calls
    /// return distinct but value-equal schemas.
    /// </summary>
    public static ContactEntitySchema Create()
    {
        // Most column entries in this method set only PropertyId and Column, leaving FieldNumber
        // unset. Only the three phone entries below also set FieldNumber.
        var classification = new CustomColumnSchema
        {
            PropertyId = 3,
            Column = new("REBELIPRODUC", "REBELIPRODUC_sql", ["Staff"])
        };

        var staff = new CustomColumnSchema
        {
            PropertyId = 7,
            Column = new("INTERMATTER", "INTERMATTER_user", ["cl_code"])
        };

        var flags_notify = new CustomColumnSchema
        {
            PropertyId = 16,
            Column = new("Contact", "u_bNotify", ["Notify"])
        };

        var flags_trigger = new CustomColumnSchema
        {
            PropertyId = 17,
            Column = new("Contact", "u_bTrigger", ["Trigger"])
        };

        var flags_review = new CustomColumnSchema
        {
            PropertyId = 190,
            Column = new("Contact", "u_bReview", ["Review"])
        };

        var flags_billable = new CustomColumnSchema
        {
            PropertyId = 189,
            Column = new("Contact", "u_bBillable", ["Billable"])
        };

        var flags_private = new CustomColumnSchema
        {
            PropertyId = 18,
            Column = new("Contact", "bPrivate", ["Private"])
        };

        var flags_status = new CustomColumnSchema
        {
            PropertyId = 19,
            Column = new("Contact", "u_status", ["Status"])
        };

        var memo = new CustomColumnSchema
        {
            PropertyId = 38,
            Column = new("HISTORY", "txMemo", ["Memo"])
        };

        var matter_reference = new CustomColumnSchema
        {
            PropertyId = 14,
            Column = new("MATTER", "Matter reference", ["Matter reference"])
        };

        var matter_number = new CustomColumnSchema
        {
            PropertyId = 15,
            Column = new("MATTER", "Matter", ["Matter"])
        };

        var fullname = new CustomColumnSchema
        {
            PropertyId = 2,
            Column = new("Contact", "txName", ["Name"])
        };

        var lastname = new CustomColumnSchema
        {
            PropertyId = 4,
            Column = new("Contact", "txFirst", ["First"])
        };

        var firstname = new CustomColumnSchema
        {
            PropertyId = 5,
            Column = new("Contact", "txMiddle", ["Middle"])
        };

        var middlename = new CustomColumnSchema
        {
            PropertyId = 6,
            Column = new("Contact", "txLast", ["Last"])
        };

        var salutation = new CustomColumnSchema
        {
            PropertyId = 8,
            Column = new("Contact", "txSalutation", ["Salutation"])
        };

        var prefix = new CustomColumnSchema
        {
            PropertyId = 9,
            Column = new("Contact", "txPrefix", ["Prefix"])
        };

        var suffix = new CustomColumnSchema
        {
            PropertyId = 10,
            Column = new("Contact", "txSuffix", ["Suffix"])
        };

        // The phone entries set FieldNumber 1 to 3, in the same order as their PropertyIds 11 to
        // 13. The same three objects are placed both in the header's extendable area and in the
        // Phone1 to Phone3 properties, so one instance serves both places.
        var phone1 = new CustomColumnSchema
        {
            PropertyId = 11,
            FieldNumber = 1,
            Column = new("Contact", "txPhone1", ["Phone1"])
        };

        var phone2 = new CustomColumnSchema
        {
            PropertyId = 12,
            FieldNumber = 2,
            Column = new("Contact", "txPhone2", ["Phone2"])
        };

        var phone3 = new CustomColumnSchema
        {
            PropertyId = 13,
            FieldNumber = 3,
            Column = new("Contact", "txPhone3", ["Phone3"])
        };

        var firm = new CustomColumnSchema
        {
            PropertyId = 20,
            Column = new("Contact", "txFirm", ["Firm"])
        };

        var title = new CustomColumnSchema
        {
            PropertyId = 21,
            Column = new("Contact", "txTitle", ["Title"])
        };

        var client_number = new CustomColumnSchema
        {
            PropertyId = 198,
            Column = new("¶", "¶CNT_ClientID", ["Client #"])
        };

        // Starts from the generic area that AreaSchemas.CreateUnknown returns for tab 1, area 2,
        // then uses a `with` copy to replace Column1 and Column2. The replacements are new objects
        // whose PropertyId and Column match firm and title, not those instances themselves, so an
        // edit to either local must be repeated here.
        var header_tab01_column1 = AreaSchemas.CreateUnknown(Resources.Legacy_CustomFields_ContactEntitySchema_Tab01, 1, 2, -102, null, null, 22, 23, 24, 25, 26, 27, 28)
            with { Column1 = new() { FieldNumber = 1, PropertyId = 20, Column = new("Contact", "txFirm", ["Firm"]) }, Column2 = new() { FieldNumber = 2, PropertyId = 21, Column = new("Contact", "txTitle", ["Title"]) } };

        // Tab and area entries carry zero, negative or long.MinValue PropertyIds, while every
        // column entry in this method has a positive one. In each CreateUnknown call below, the
        // second argument equals the enclosing tab's TabNumber and the third runs from 2 to 7. In
        // Tab01, header_tab01_column1 supplies area 2 and the calls continue from 3.
        var customFields = new CustomFieldSchema
        {
            Header = new()
            {
                TabNumber = 0,
                PropertyId = long.MinValue,

                Areas = ImmutableCollectionsMarshal.AsImmutableArray<AreaSchema>(
                [
                    new ExtendableAreaSchema
                    {
                        // The header's single area is an ExtendableAreaSchema holding phone1 to
                        // phone3. AsImmutableArray wraps the collection-expression array without
                        // copying it, which keeps the result unchanging only because no other
                        // reference to that fresh array exists.
                        AreaNumber = 0,
                        PropertyId = long.MinValue,
                        TabNumber = 0,
                        Columns = ImmutableCollectionsMarshal.AsImmutableArray<CustomColumnSchema>([phone1, phone2, phone3])
                    }
                ])
            },

            Tab01 = new()
            {
                TabNumber = 1,
                PropertyId = -1,

                Areas = ImmutableCollectionsMarshal.AsImmutableArray<AreaSchema>
                ([
                    header_tab01_column1,
                    AreaSchemas.CreateUnknown(Resources.Legacy_CustomFields_ContactEntitySchema_Tab01, 1, 3, -103, 29, 30, 31, 32, 33, 34, 35, 36, 37),
                    AreaSchemas.CreateUnknown(Resources.Legacy_CustomFields_ContactEntitySchema_Tab01, 1, 4, -104, 38, 39, 40, 123, 124, 125, 126, 127, 128),
                    AreaSchemas.CreateUnknown(Resources.Legacy_CustomFields_ContactEntitySchema_Tab01, 1, 5, -105, 41, 42, 43, 129, 130, 131, 132, 133, 134),
                    AreaSchemas.CreateUnknown(Resources.Legacy_CustomFields_ContactEntitySchema_Tab01, 1, 6, -106, 135, 136, 137, 138, 139, 140, 141, 142, 143),
                    AreaSchemas.CreateUnknown(Resources.Legacy_CustomFields_ContactEntitySchema_Tab01, 1, 7, -107, 144, 145, 146, 147, 148, 149, 150, 151, 152)
                ])
            },

            Tab02 = new()
            {
                TabNumber = 2,
                PropertyId = -2,

                Areas = ImmutableCollectionsMarshal.AsImmutableArray<AreaSchema>
                ([
                    AreaSchemas.CreateUnknown(Resources.Legacy_CustomFields_ContactEntitySchema_Tab01, 2, 2, -109, 45, 46, 47, 48, 49, 50, 51, 52, 53),
                    AreaSchemas.CreateUnknown(Resources.Legacy_CustomFields_ContactEntitySchema_Tab01, 2, 3, -110, 54, 55, 56, 57, 58, 59, 60, 61, 62),
                    AreaSchemas.CreateUnknown(Resources.Legacy_CustomFields_ContactEntitySchema_Tab01, 2, 4, -111, 63, 64, 65, 66, 67, 68, 69, 70, 71),
                    AreaSchemas.CreateUnknown(Resources.Legacy_CustomFields_ContactEntitySchema_Tab01, 2, 5, -112, 72, 73, 74, 75, 76, 77, 78, 79, 80),
                    AreaSchemas.CreateUnknown(Resources.Legacy_CustomFields_ContactEntitySchema_Tab01, 2, 6, -113, 153, 154, 155, 156, 157, 158, 159, 160, 161),
                    AreaSchemas.CreateUnknown(Resources.Legacy_CustomFields_ContactEntitySchema_Tab01, 2, 7, -114, 162, 163, 164, 165, 166, 167, 168, 169, 170)
                ])
            },

            Tab03 = new()
            {
                TabNumber = 3,
                PropertyId = -3,

                Areas = ImmutableCollectionsMarshal.AsImmutableArray<AreaSchema>
                ([
                    AreaSchemas.CreateUnknown(Resources.Legacy_CustomFields_ContactEntitySchema_Tab01, 3, 2, -115, 81, 82, 83, 84, 85, 86, 87, 88, 89),
                    AreaSchemas.CreateUnknown(Resources.Legacy_CustomFields_ContactEntitySchema_Tab01, 3, 3, -116, 90, 91, 92, 93, 94, 95, 96, 97, 98),
                    AreaSchemas.CreateUnknown(Resources.Legacy_CustomFields_ContactEntitySchema_Tab01, 3, 4, -117, 99, 100, 101, 102, 103, 104, 105, 106, 107),
                    AreaSchemas.CreateUnknown(Resources.Legacy_CustomFields_ContactEntitySchema_Tab01, 3, 5, -118, 108, 109, 110, 111, 112, 113, 114, 115, 116),
                    AreaSchemas.CreateUnknown(Resources.Legacy_CustomFields_ContactEntitySchema_Tab01, 3, 6, -119, 171, 172, 173, 174, 175, 176, 177, 178, 179),
                    AreaSchemas.CreateUnknown(Resources.Legacy_CustomFields_ContactEntitySchema_Tab01, 3, 7, -120, 180, 181, 182, 183, 184, 185, 186, 187, 188)
                ])
            }
        };

        // The target-typed new builds a ContactEntitySchema, and the compiler rejects it if any
        // required member is missing. The flag, matter, client, staff, classification and memo
        // entries are reachable only through these properties, since none of them is placed in the
        // custom-field layout.
        return new()
        {
            Staff = staff,
            ClassificationCode = classification,
            Memo = memo,
            CustomFields = customFields,
            Flags_Notify = flags_notify,
            Flags_Trigger = flags_trigger,
            Flags_Review = flags_review,
            Flags_Billable = flags_billable,
            Flags_Private = flags_private,
            Flags_Status = flags_status,
            Client_Number = client_number,
            Matter_Reference = matter_reference,
            Matter_Number = matter_number,
            FullName = fullname,
            FirstName = firstname,
            MiddleName = middlename,
            LastName = lastname,
            Salutation = salutation,
            Prefix = prefix,
            Suffix = suffix,
            Firm = firm,
            Title = title,
            Phone1 = phone1,
            Phone2 = phone2,
            Phone3 = phone3
        };
    }

    /// <summary>
    /// Every contact-specific column is required with init-only access, so any object initializer,
    /// not only Create, must supply all fifteen, and they cannot change afterwards.
    /// </summary>
    public required CustomColumnSchema Matter_Reference { get; init; }
    public required CustomColumnSchema Matter_Number { get; init; }
    public required CustomColumnSchema FullName { get; init; }
    public required CustomColumnSchema LastName { get; init; }
    public required CustomColumnSchema FirstName { get; init; }
    public required CustomColumnSchema MiddleName { get; init; }
    public required CustomColumnSchema Salutation { get; init; }
    public required CustomColumnSchema Prefix { get; init; }
    public required CustomColumnSchema Suffix { get; init; }
    /// <summary>
    /// These three hold the same objects as the header's extendable area. Replacing one through a
    /// `with` copy of the schema updates only the property, not the area's Columns array.
    /// </summary>
    public required CustomColumnSchema Phone1 { get; init; }
    public required CustomColumnSchema Phone2 { get; init; }
    public required CustomColumnSchema Phone3 { get; init; }
    /// <summary>
    /// Firm and Title have value-equal twins inside the first area of Tab01, so changing either
    /// definition in Create means changing that area too.
    /// </summary>
    public required CustomColumnSchema Firm { get; init; }
    public required CustomColumnSchema Title { get; init; }
    public required CustomColumnSchema Client_Number { get; init; }
}
