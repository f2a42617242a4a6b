using System;

namespace UniversalMigrator.Connectivity.Quickbooks
{
    /// <summary>
    /// Keys shared by every entity. "sparse" and "domain" are lower case, unlike the other entity
    /// keys.
    /// </summary>
    public static class JsonBaseSchema
    {
        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Id = "Id";
        /// <summary json-type="System.Boolean">
        /// 
        /// </summary>
        public const string Sparse = "sparse";
        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Domain = "domain";
        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string SyncToken = "SyncToken";
        /// <summary json-type="MetaSchema">
        /// 
        /// </summary>
        public const string Meta = "Metadata";
    }
}
