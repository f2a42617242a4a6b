namespace UniversalMigrator.Connectivity.Quickbooks
{
    /// <summary json-type="MetaSchema">
    /// 
    /// </summary>
    public static class MetaSchema
    {
        /// <summary json-type="System.DateTime">
        /// The time the entity was created in the QuickBooks system.
        /// </summary>
        public const string Created_At = "CreateTime";
        /// <summary json-type="System.DateTime">
        /// The time the entity was last updated in the QuickBooks system.
        /// </summary>
        public const string Updated_At = "LastUpdatedTime";
    }
}
