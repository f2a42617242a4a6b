namespace UniversalMigrator.Connectivity.SalesForceBase
{
    /// <summary>
    /// The base communications
    /// </summary>
    public record ApiClientBaseUris : DisplayRecord
    {
        /// <summary>
        /// Gets the my URI.
        /// </summary>
        public required string MyUri { get; init; }

        /// <summary>
        /// Gets the lightning URI.
        /// </summary>
        public string? LightningUri { get; init; }

        /// <inheritdoc />
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(LightningUri);
    }
}
