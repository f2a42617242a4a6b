using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks
{
    /// <summary>
    /// JSON property names for a customer record. Keys ending in "Ref" hold reference objects built
    /// with RefSchema, not plain ids. The name parts, phones and addresses each map to a nested
    /// object or string as their json-type notes say.
    /// </summary>
    public static class CustomerSchema
    {
        #region General Properties

        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string SyncToken = "SyncToken";
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string ArAccountId = "ARAccountRef";
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string CurrencyId = "CurrencyRef";
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string CustomerTypeId = "CustomerTypeRef";
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string DefaultTaxCodeId = "DefaultTaxCodeRef";
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string ParentId = "ParentRef";
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string PaymentMethodId = "PaymentMethodRef";
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string SalesTermId = "SalesTermRef";

        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Name_Display = "DisplayName";

        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Name_Title = "Title";
        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Name_First = "GivenName";
        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Name_Middle = "MiddleName";
        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Name_Last = "FamilyName";
        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Name_Suffix = "Suffix";
        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Name_Company = "CompanyName";
        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Name_OnCheck = "PrintOnCheckName";

        /// <summary json-type="NoteSchema">
        /// 
        /// </summary>
        public const string Notes = "Notes";

        /// <summary json-type="EmailAddressSchema">
        /// 
        /// </summary>
        public const string Email_Primary = "PrimaryEmailAddr";

        /// <summary json-type="PhoneNumberSchema">
        /// 
        /// </summary>
        public const string Phone_Primary = "PrimaryPhone";
        /// <summary json-type="PhoneNumberSchema">
        /// 
        /// </summary>
        public const string Phone_Secondary = "AlternatePhone";
        /// <summary json-type="PhoneNumberSchema">
        /// 
        /// </summary>
        public const string Phone_Fax = "Fax";
        /// <summary json-type="PhoneNumberSchema">
        /// 
        /// </summary>
        public const string Phone_Mobile = "Mobile";

        /// <summary json-type="PostalAddressSchema">
        /// 
        /// </summary>
        public const string Address_Billing = "BillAddr";
        /// <summary json-type="PostalAddressSchema">
        /// 
        /// </summary>
        public const string Address_Shipping = "ShipAddr";
        /// <summary json-type="System.Uri">
        /// 
        /// </summary>
        public const string WebAddress = "WebAddr";

        /// <summary json-type="System.Boolean">
        /// 
        /// </summary>
        public const string IsActive = "Active";
        /// <summary json-type="System.Boolean">
        /// 
        /// </summary>
        public const string IsCompany = "Organization";
        /// <summary json-type="System.Boolean">
        /// 
        /// </summary>
        public const string IsJob = "Job";
        /// <summary json-type="System.Boolean">
        /// 
        /// </summary>
        public const string IsProject = "IsProject";
        /// <summary json-type="System.Boolean">
        /// 
        /// </summary>
        public const string IsTaxable = "Taxable";

        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Identifier_Business = "BusinessNumber";
        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Identifier_Tax_Secondary = "SecondaryTaxIdentifier";
        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Identifier_Tax_Primary = "PrimaryTaxIdentifier";
        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string ResaleNum = "ResaleNum";
        /// <summary json-type="PreferredDeliveryMethod">
        /// 
        /// </summary>
        public const string PreferredDeliveryMethod = "PreferredDeliveryMethod";
        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string GSTIN = "GSTIN";
        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string GSTRegistrationType = "GSTRegistrationType";
        /// <summary json-type="System.Boolean">
        /// 
        /// </summary>
        public const string BillWithParent = "BillWithParent";

        /// <summary json-type="System.Decimal">
        /// 
        /// </summary>
        public const string Balance = "Balance";
        /// <summary json-type="System.DateTime">
        /// 
        /// </summary>
        public const string Balance_OpenDate = "OpenBalanceDate";
        /// <summary json-type="System.Decimal">
        /// 
        /// </summary>
        public const string Balance_IncludingJobs = "BalanceWithJobs";
        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Source = "Source";
        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Name_FullyQualified = "FullyQualifiedName";
        /// <summary json-type="System.Int64">
        /// 
        /// </summary>
        public const string Level = "Level";
        /// <summary json-type="TaxExemptionReason">
        /// 
        /// </summary>
        public const string TaxExemptionReason = "TaxExemptionReasonId";

        #endregion
    }

    /// <summary>
    /// Gender read from an employee's "Gender" key. Unknown is the zero default.
    /// </summary>
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }

    /// <summary>
    /// Delivery preference read from "PreferredDeliveryMethod". None is a real value sent by the
    /// service and is kept apart from Unknown, the zero default.
    /// </summary>
    public enum PreferredDeliveryMethod
    {
        Unknown,
        None,
        Print,
        Email
    }
}
