namespace UniversalMigrator.Common.EBillity.Agents
{
    /// <summary>
    /// The address prefix that a site's cookies may carry before its host name. The text of this
    /// table is not in this repository: the member gives its own name.
    /// </summary>
    internal static class Text
    {
        public const string Https = nameof(Https);
    }
}
