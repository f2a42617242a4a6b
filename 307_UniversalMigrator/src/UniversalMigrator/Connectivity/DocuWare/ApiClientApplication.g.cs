namespace UniversalMigrator.Connectivity.DocuWare
{
    /// <summary>
    /// Application information for the OAuth code flow
    /// </summary>
    public record ApiClientApplication : DisplayRecord
    {
        public required string Name { get; init; }

        public required string Key { get; init; }

        public required string Secret { get; init; }

        public required string RedirectUri { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Name);
        }
    }
}
