/*
 * Paging keys of a query result, "startPosition" and "maxResults", both typed System.UInt64 in
 * their summaries, so neither can hold a negative value.
 */
using System;

namespace UniversalMigrator.Connectivity.Quickbooks
{
    public static class QueryResponseItemSchema
    {
        /// <summary json-type="System.UInt64">
        /// 
        /// </summary>
        public const string StartPosition = "startPosition";
        /// <summary json-type="System.UInt64">
        /// 
        /// </summary>
        public const string MaxResults = "maxResults";
    }
}
