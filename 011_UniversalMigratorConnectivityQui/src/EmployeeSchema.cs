using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks
{
    /// <summary>
    /// JSON property names for an employee record. The primary phone key here is "TelephoneNumber",
    /// not "PrimaryPhone" as on customers. "ReleasedDate" is read as the termination date.
    /// </summary>
    public static class EmployeeSchema
    {
        #region General Properties

        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string SyncToken = "SyncToken";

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
        public const string Name_OnCheck = "PrintOnCheckName";

        /// <summary json-type="EmailAddressSchema">
        /// 
        /// </summary>
        public const string Email_Primary = "PrimaryEmailAddr";

        /// <summary json-type="PhoneNumberSchema">
        /// 
        /// </summary>
        public const string Phone_Primary = "TelephoneNumber";
        /// <summary json-type="PhoneNumberSchema">
        /// 
        /// </summary>
        public const string Phone_Mobile = "Mobile";

        /// <summary json-type="PostalAddressSchema">
        /// 
        /// </summary>
        public const string Address_Primary = "PrimaryAddr";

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
        public const string CanBillTime = "BillableTime";

        /// <summary json-type="System.DateTime">
        /// 
        /// </summary>
        public const string Profile_Born_On = "BirthDate";
        /// <summary json-type="System.DateTime">
        /// 
        /// </summary>
        public const string Profile_Hired_On = "HiredDate";
        /// <summary json-type="System.DateTime">
        /// 
        /// </summary>
        public const string Profile_Terminated_On = "ReleasedDate";
        /// <summary json-type="Gender">
        /// 
        /// </summary>
        public const string Profile_Gender = "Gender";

        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Identifier_SocialSecurityNumber = "SSN";
        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Identifier_EmployeeNumber = "EmployeeNumber";
        /// <summary json-type="System.Decimal">
        /// 
        /// </summary>
        public const string Rate_Cost = "CostRate";
        /// <summary json-type="System.Decimal">
        /// 
        /// </summary>
        public const string Rate_Bill = "BillRate";

        #endregion
    }
}
