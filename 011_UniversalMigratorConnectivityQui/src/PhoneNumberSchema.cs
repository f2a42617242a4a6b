/*
 * Holds the one JSON key, "FreeFormNumber", under which a phone number object stores its text.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks
{
    public static class PhoneNumberSchema
    {
        #region Details

        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Value = "FreeFormNumber";

        #endregion
    }
}
