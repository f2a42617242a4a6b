/*
 * Maps readable C# names to the field-name strings of a vendor record, with prefixes such as
 * Name_, Phone_, Rate_ and Identifier_ grouping related fields. The C# names often differ from the
 * strings, so code should use these constants rather than guess the field text.
 */
namespace UniversalMigrator.Connectivity.Quickbooks;

public static class VendorSchema
{
    /// <summary>
    /// Same string as TermSchema.SyncToken.
    /// </summary>
    public const string SyncToken = "SyncToken";
    public const string ApAccountId = "APAccountRef";
    public const string CurrencyId = "CurrencyRef";
    public const string TermId = "TermRef";

    public const string Name_Display = "DisplayName";
    public const string Name_Title = "Title";
    /// <summary>
    /// Name_First reads "GivenName" and Name_Last reads "FamilyName".
    /// </summary>
    public const string Name_First = "GivenName";
    public const string Name_Middle = "MiddleName";
    public const string Name_Last = "FamilyName";
    public const string Name_Suffix = "Suffix";
    public const string Name_Company = "CompanyName";
    public const string Name_OnCheck = "PrintOnCheckName";

    public const string Notes = "Notes";

    public const string Email_Primary = "PrimaryEmailAddr";
    public const string Phone_Primary = "PrimaryPhone";
    public const string Phone_Secondary = "AlternatePhone";
    public const string Phone_Fax = "Fax";
    public const string Phone_Mobile = "Mobile";

    public const string Address_Billing = "BillAddr";

    public const string WebAddress = "WebAddr";

    /// <summary>
    /// Flag fields use an Is prefix in C#, but their field strings do not, for example "Active".
    /// </summary>
    public const string Is1099 = "Vendor1099";
    public const string IsActive = "Active";
    public const string IsT4AEligible = "T4AEligible";
    public const string IsT5018Eligible = "T5018Eligible";

    /// <summary>
    /// Rate_Cost shares "CostRate" with TimeActivitySchema.Cost.
    /// </summary>
    public const string Rate_Cost = "CostRate";
    public const string Rate_Bill = "BillRate";

    /// <summary>
    /// Identifier_Account maps to the shortened field "AcctNum".
    /// </summary>
    public const string Identifier_Account = "AcctNum";
    public const string Identifier_Business = "BusinessNumber";
    public const string Identifier_Tax_Primary = "TaxIdentifier";
    public const string GSTIN = "GSTIN";
    public const string GSTRegistrationType = "GSTRegistrationType";

    public const string Balance = "Balance";
    public const string Source = "Source";
}
