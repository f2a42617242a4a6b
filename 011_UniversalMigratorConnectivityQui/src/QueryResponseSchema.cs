/*
 * Names the top-level "QueryResponse" key, whose value is recorded as a collection of JsonElement.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Connectivity.Quickbooks
{
    public static class QueryResponseSchema
    {
        /// <summary json-type="IReadOnlyCollection<JsonElement>">
        /// 
        /// </summary>
        public const string QueryResponse = "QueryResponse";
    }
}
