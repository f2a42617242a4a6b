/*
 * Abstract base for extractor agents that stream one legacy record type, TData, out of the legacy
 * database. Subclasses supply TData and TOptions, and must set LegacyDb and TargetTimeZone at
 * initialisation; only subclasses can read them.
 */
using System.Collections.Generic;
using System.Threading;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.EnterpriseAddressBook;
using UniversalMigrator.Extract.EnterpriseAddressBook.Legacy;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.EnterpriseAddressBook.Agents
{
    internal abstract class Agent<TData, TOptions>
    : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
    where TOptions: class
    {
        public required LegacyDatabase LegacyDb { protected get; init; }
        public required Target_TimeZone_Resolved TargetTimeZone { protected get; init; }

        /// <summary>
        /// Items come straight from LegacyDb's list for TData, with the cancellation token passed
        /// through.
        /// </summary>
        protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token)
        => LegacyDb.ListAsync<TData>(Token);

        public static string Custom_Contact_IsPrivate { get; } = "Contact_IsPrivate-0770c206-4999-40ab-80a2-7cb5f3490530";
    }
}
