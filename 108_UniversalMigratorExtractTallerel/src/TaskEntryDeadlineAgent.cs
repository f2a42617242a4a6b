namespace UniversalMigrator.Extract.Tallerel.Agents
{
    using UniversalMigrator.Agents;
    using UniversalMigrator.Connectivity.Tallerel;
    using UniversalMigrator.Storage;

    /// <summary>
    /// Converts Tallerel deadlines into <see cref="TaskEntryPacket"/> records and, when
    /// relevant, the matter-link junctions that connect those tasks back to matters.
    /// </summary>
    internal partial class TaskEntryDeadlineAgent
    : Agent<DeadlineJson, Include_Any>
    {
        /// <summary>
        /// Gets the required flag controlling TaskEntry extraction.
        /// </summary>
        public required Include_TaskEntry Include_TaskEntry { protected get; init; }

        /// <summary>
        /// Gets the required flag controlling TaskEntryRelatedMatter extraction.
        /// </summary>
        public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }

        /// <summary>
        /// Gets the API-project index whose project ids drive deadline enumeration.
        /// </summary>
        public required ProjectIdApiCache Projects { protected get; init; }
    }
}
