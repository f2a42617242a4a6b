namespace UniversalMigrator.Extract.ObleLin.Legacy
{
    static class EntityStatuses
    {
        /// <summary>
        /// Maps the single-letter status codes. Any other input, including an empty string or a
        /// different case, becomes Unknown.
        /// </summary>
        public static EntityStatus Parse(string Input) => Input switch
        {
            "A" => EntityStatus.Active,
            "I" => EntityStatus.Inactive,
            "C" => EntityStatus.Closed,
            _ => EntityStatus.Unknown
        };
    }
}
