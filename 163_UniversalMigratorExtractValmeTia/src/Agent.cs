/*
 * Base for the extractor agents: each one lists every row of its data type from the legacy
 * database as the item stream for QueryExtractorAgent, with no extra agent arguments.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.ValmeTia
{
    internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
        where TOptions : class
    {
        /// <summary>
        /// Required and init-only, so it must be set when the agent is created; the protected
        /// getter lets only subclasses read it.
        /// </summary>
        public required LegacyDatabase LegacyDb { protected get; init; }

        public required Target_TimeZone_Resolved TargetTimeZone { protected get; init; }

        protected static string CustomField_DateArchived { get; } = "Date Archived";
        protected static string CustomField_DateToDestroy { get; } = "Date To Destroy";
        protected static string CustomField_DateDestroyed { get; } = "Date Destroyed";
        protected static string CustomField_AlternateReference { get; } = "Alternate Reference";
        protected static string CustomField_ReviewPeriod { get; } = "Review Period";
        protected static string CustomField_RiskAssessmentLevel { get; } = "Risk Assessment Level";

        /// <summary>
        /// The stream is produced lazily, and the token is passed straight through to the database
        /// listing.
        /// </summary>
        protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token)
        {
            return LegacyDb.ListAsync<TData>(Token);
        }
    }
}
