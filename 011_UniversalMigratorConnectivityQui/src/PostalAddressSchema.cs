namespace UniversalMigrator.Connectivity.Quickbooks
{
    /// <summary>
    /// Keys of a postal address object. Latitude and longitude use "Lat" and "Long", the same keys
    /// as on attachments.
    /// </summary>
    public static class PostalAddressSchema
    {
        #region Details

        #region Address attributes

        /// <summary json-type="System.String">
        /// A string of where to locate an address
        /// </summary>
        public const string Line1 = "Line1";
        /// <summary json-type="System.String">
        /// A string of where to locate an address
        /// </summary>
        public const string Line2 = "Line2";
        /// <summary json-type="System.String">
        /// A string of where to locate an address
        /// </summary>
        public const string Line3 = "Line3";
        /// <summary json-type="System.String">
        /// A string of where to locate an address
        /// </summary>
        public const string Line4 = "Line4";
        /// <summary json-type="System.String">
        /// A string of where to locate an address
        /// </summary>
        public const string Line5 = "Line5";
        /// <summary json-type="System.String">
        /// The name of the city
        /// </summary>
        public const string City = "City";
        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Region = "CountrySubDivisionCode";
        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string PostalCode = "PostalCode";
        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Country = "Country";
        /// <summary json-type="System.Single?">
        /// Latitude
        /// </summary>
        public const string Latitude = "Lat";
        /// <summary json-type="System.Single?">
        /// Longitude
        /// </summary>
        public const string Longitude = "Long";
        #endregion

        #endregion

    }
}
