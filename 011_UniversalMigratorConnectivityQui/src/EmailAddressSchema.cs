/*
 * Holds the single JSON key, "Address", under which an email object stores its string value.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks
{
    public static class EmailAddressSchema
    {
        #region Details

        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Value = "Address";

        #endregion
    }
}
