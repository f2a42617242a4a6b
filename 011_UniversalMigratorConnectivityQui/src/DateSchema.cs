using System;

namespace UniversalMigrator.Connectivity.Quickbooks
{
    /// <summary json-type="date">
    /// Use the date structure to share calendar dates, without specifying a time. For example, the publication date of an article or a birthday for a person could be shared using the 
    /// date structure. 
    /// The date type is a calendar date without timezone or time.
    /// See also https://developers.google.com/gmail/actions/reference/types/common#date
    /// </summary>
    public static class DateSchema
    {
        #region Details

        /// <summary json-type="System.Byte[]">
        /// 
        /// </summary>
        public const string Value = "date";

        #endregion
    }
}
