/*
 * Lists the JSON keys for a customer type record, "SyncToken", "Name" and "Active", with each
 * summary's json-type naming the value type: string, string and Boolean.
 */
using System;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks
{
    public static class CustomerTypeSchema
    {
        #region General Properties

        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string SyncToken = "SyncToken";
        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Name = "Name";
        /// <summary json-type="System.Boolean">
        /// 
        /// </summary>
        public const string IsActive = "Active";

        #endregion
    }
}
