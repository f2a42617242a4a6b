/*
 * Turns rows of the tblVendor table into immutable Vendor records. ListAsync pairs a fixed SELECT
 * statement with the private Parser and hands both to LegacyParser.ListAsync, which returns the
 * results as an async stream. Parser reads each column by name through a DataReaderParserContext,
 * so the names in the SQL and the names used in Parser have to agree. Eight numbered custom
 * address name/value column pairs are folded into one CustomAddresses array, while every other
 * column maps to its own property.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Runtime.InteropServices;
using System.Threading;
using UniversalMigrator.Extract.QuickbooksDb.Legacy.Extensions;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.QuickbooksDb.Legacy;

/// <summary>
/// Every property declared here is required and init-only, so a Vendor can only be built with all
/// of them set at once, as Parser does; Id, Created_At and Updated_At are not declared here and
/// come from LegacyBase.
/// </summary>
internal record Vendor : LegacyBase
{
    /// <summary>
    /// Holds the same string as Id, because Parser reads the Id column once and assigns it to both.
    /// </summary>
    public required string EntityId { get; init; }

    /// <summary>
    /// Parser fills this with exactly eight entries in Index order 1 to 8, one per custom address
    /// column pair, whether or not those columns hold anything.
    /// </summary>
    public required ImmutableArray<CustomAddressField> CustomAddresses { get; init; }

    public required string Class_Id { get; init; }

    public required string Street_1 { get; init; }

    public required string Street_2 { get; init; }

    public required string Street_3 { get; init; }

    public required string Street_4 { get; init; }

    public required string Street_5 { get; init; }

    public required string City { get; init; }

    public required string State { get; init; }

    public required string Province { get; init; }

    public required string County { get; init; }

    public required string PostalCode { get; init; }

    public required string Country { get; init; }

    public required string Block_Line_1 { get; init; }

    public required string Block_Line_2 { get; init; }

    public required string Block_Line_3 { get; init; }

    public required string Block_Line_4 { get; init; }

    public required string Block_Line_5 { get; init; }

    public required string Note { get; init; }

    public required string Custom_Contact_PointOfContact_Alt { get; init; }

    public required string Custom_Contact_BusinessNumber { get; init; }

    public required string Custom_Contact_SalesTaxCountry { get; init; }

    public required string Custom_Contact_NameOnCheck { get; init; }

    public required string Custom_Contact_VendorTaxIdent { get; init; }

    public required string ContactCategoryVendor_Id { get; init; }

    public required string Custom_Contact_BillingRate { get; init; }

    public required string Custom_Contact_ChartOfAccount_1 { get; init; }

    public required string Custom_Contact_ChartOfAccount_2 { get; init; }

    public required string Custom_Contact_ChartOfAccount_3 { get; init; }

    public required string Custom_Contact_SalesTaxReturn { get; init; }

    /// <summary>
    /// These four flags are plain bools, unlike the nullable open balance and its date below, so
    /// each always carries whatever TryParseBool returned.
    /// </summary>
    public required bool Custom_Contact_IsSalesTaxAgency { get; init; }

    public required bool Custom_Contact_IsVendorEligibleFor1099 { get; init; }

    public required bool Custom_Contact_IsVendorEligibleForT4a { get; init; }

    public required bool Custom_Contact_IsTaxAgency { get; init; }

    public required decimal? Custom_Contact_OpenBalance { get; init; }

    public required DateOnly? Custom_Contact_OpenBalanceDate { get; init; }

    /// <summary>
    /// Starts from the base class's debugger display and appends Class_Id as a postfix expression
    /// labelled with its property name, so debugger views show the class id after the base fields.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Postfix.AddExpression(Class_Id, nameof(Class_Id));

    /// <summary>
    /// Builds one Vendor from the row Context currently exposes; every value is requested by column
    /// name, so the SQL in ListAsync must select each name used here.
    /// </summary>
    private static Vendor Parser(DataReaderParserContext Context)
    {
        var addresses = new List<CustomAddressField>();
        // Runs i from 1 to 8 inclusive, giving eight entries; the bound matches the eight
        // AddressField pairs selected in the SQL, so changing one means changing the other.
        for (var i = 1; i <= 8; i++)
        {
            // For i = 3 these become "Custom_Contact_AddressField_3" for the label column and
            // "Custom_Contact_AddressField_3_Value" for its content.
            var fieldName = $"Custom_Contact_AddressField_{i}";
            var fieldValue = $"Custom_Contact_AddressField_{i}_Value";

            var name = Context.TryParseString(fieldName);
            var value = Context.TryParseString(fieldValue);

            // Index keeps the 1-based column number, so a consumer can tell which pair an entry
            // came from even though all eight are kept.
            addresses.Add(new CustomAddressField
            {
                Index = i,
                Name = name,
                Value = value
            });
        }

        // Read once and reused so Id and EntityId always hold the same value.
        var id = Context.TryParseString("Id");
        // Strings use TryParseString and flags TryParseBool; the open balance goes through
        // DefaultIsNull(decimal.Zero) and its date through OldIsNull before landing in their
        // nullable properties. CustomAddresses wraps addresses.ToArray() with
        // ImmutableCollectionsMarshal.AsImmutableArray, which does not copy; because ToArray made
        // a fresh array that nothing else references, the wrapped contents cannot change
        // afterwards. Created_At and Updated_At use the context's own helpers rather than a plain
        // parse.
        var ret = new Vendor
        {
            Id = id,
            EntityId = id,
            Class_Id = Context.TryParseString("Class_Id"),
            ContactCategoryVendor_Id = Context.TryParseString("ContactCategoryVendor_Id"),
            Street_1 = Context.TryParseString("Street_1"),
            Street_2 = Context.TryParseString("Street_2"),
            Street_3 = Context.TryParseString("Street_3"),
            Street_4 = Context.TryParseString("Street_4"),
            Street_5 = Context.TryParseString("Street_5"),
            City = Context.TryParseString("City"),
            State = Context.TryParseString("State"),
            Province = Context.TryParseString("Province"),
            County = Context.TryParseString("County"),
            PostalCode = Context.TryParseString("PostalCode"),
            Country = Context.TryParseString("Country"),
            Block_Line_1 = Context.TryParseString("Block_Line_1"),
            Block_Line_2 = Context.TryParseString("Block_Line_2"),
            Block_Line_3 = Context.TryParseString("Block_Line_3"),
            Block_Line_4 = Context.TryParseString("Block_Line_4"),
            Block_Line_5 = Context.TryParseString("Block_Line_5"),
            Note = Context.TryParseString("Note"),
            Custom_Contact_PointOfContact_Alt = Context.TryParseString("Custom_Contact_PointOfContact_Alt"),
            Custom_Contact_BusinessNumber = Context.TryParseString("Custom_Contact_BusinessNumber"),
            Custom_Contact_SalesTaxCountry = Context.TryParseString("Custom_Contact_SalesTaxCountry"),
            Custom_Contact_NameOnCheck = Context.TryParseString("Custom_Contact_NameOnCheck"),
            Custom_Contact_VendorTaxIdent = Context.TryParseString("Custom_Contact_VendorTaxIdent"),
            Custom_Contact_BillingRate = Context.TryParseString("Custom_Contact_BillingRate"),
            Custom_Contact_ChartOfAccount_1 = Context.TryParseString("Custom_Contact_ChartOfAccount_1"),
            Custom_Contact_ChartOfAccount_2 = Context.TryParseString("Custom_Contact_ChartOfAccount_2"),
            Custom_Contact_ChartOfAccount_3 = Context.TryParseString("Custom_Contact_ChartOfAccount_3"),
            Custom_Contact_SalesTaxReturn = Context.TryParseString("Custom_Contact_SalesTaxReturn"),
            Custom_Contact_IsSalesTaxAgency = Context.TryParseBool("Custom_Contact_IsSalesTaxAgency"),
            Custom_Contact_IsVendorEligibleFor1099 = Context.TryParseBool("Custom_Contact_IsVendorEligibleFor1099"),
            Custom_Contact_IsVendorEligibleForT4a = Context.TryParseBool("Custom_Contact_IsVendorEligibleForT4a"),
            Custom_Contact_IsTaxAgency = Context.TryParseBool("Custom_Contact_IsTaxAgency"),
            Custom_Contact_OpenBalance = Context.TryParseDecimal("Custom_Contact_OpenBalance")
                .DefaultIsNull(decimal.Zero),
            Custom_Contact_OpenBalanceDate = Context.TryParseDateOnly("Custom_Contact_OpenBalanceDate")
                .OldIsNull(),
            CustomAddresses = ImmutableCollectionsMarshal.AsImmutableArray(addresses.ToArray()),
            Created_At = Context.Created_At("Created_At"),
            Updated_At = Context.Updated_At("Updated_At")
        };
        return ret;
    }

    /// <summary>
    /// Builds no records itself: it forwards the connection string, connection type and Token to
    /// LegacyParser, so cancelling Token is how a caller stops the enumeration.
    /// </summary>
    public static IAsyncEnumerable<Vendor> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Raw string literal; each column name here must match a name Parser asks the context for,
        // including the sixteen custom address columns on the second line and the two timestamps
        // on the third.
        const string sql = """
                           SELECT Id, Class_Id, ContactCategoryVendor_Id, Street_1, Street_2, Street_3, Street_4, Street_5, City, Street_1, State, Province, County, PostalCode, Country, Block_Line_1, Block_Line_2, Block_Line_3, Block_Line_4, Block_Line_5, Note, Custom_Contact_PointOfContact_Alt, Custom_Contact_BusinessNumber, Custom_Contact_SalesTaxCountry, Custom_Contact_NameOnCheck, Custom_Contact_VendorTaxIdent, Custom_Contact_BillingRate, Custom_Contact_ChartOfAccount_1, Custom_Contact_ChartOfAccount_2, Custom_Contact_ChartOfAccount_3, Custom_Contact_SalesTaxReturn, Custom_Contact_IsSalesTaxAgency, Custom_Contact_IsVendorEligibleFor1099, Custom_Contact_IsVendorEligibleForT4a, Custom_Contact_IsTaxAgency, Custom_Contact_OpenBalance, Custom_Contact_OpenBalanceDate
                                 , Custom_Contact_AddressField_1, Custom_Contact_AddressField_1_Value, Custom_Contact_AddressField_2, Custom_Contact_AddressField_2_Value, Custom_Contact_AddressField_3, Custom_Contact_AddressField_3_Value, Custom_Contact_AddressField_4, Custom_Contact_AddressField_4_Value, Custom_Contact_AddressField_5, Custom_Contact_AddressField_5_Value, Custom_Contact_AddressField_6, Custom_Contact_AddressField_6_Value, Custom_Contact_AddressField_7, Custom_Contact_AddressField_7_Value, Custom_Contact_AddressField_8, Custom_Contact_AddressField_8_Value
                                 , Created_At, Updated_At
                           FROM tblVendor
                           """;
        // Parser is passed as a method group, the function that turns each DataReaderParserContext
        // into a Vendor.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
