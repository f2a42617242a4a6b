/*
 * Holds the settings for one injection run and starts it. InvokeAsync creates a MigrationEngine
 * and passes this record to it, so the engine reads the authorization, insert and include settings
 * from the properties below. Because the properties are init-only, the settings are fixed once the
 * record is built; a with expression produces a changed copy instead.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using Framework;
using CYNOVIA.FenviRex;
using System.Collections.Immutable;

namespace UniversalMigrator.Inject.FenviRex
{
    public record MigrationEngineOptions : InjectorEngineOptionsBase
    {
        /// <summary>
        /// A parameterless constructor lets callers fill the init-only properties with an object
        /// initializer.
        /// </summary>
        public MigrationEngineOptions()
        {
        }

        /// <summary>
        /// A new engine is built on every call, so no engine instance is shared between runs; the
        /// caller gets the engine's sequence unchanged.
        /// </summary>
        public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token)
        {
            MigrationEngine Engine = new MigrationEngine();
            return Engine.InvokeAsync(this, Logger, Token);
        }

        /// <summary>
        /// Each init accessor only stores the value in the backing field, so these behave like
        /// plain init-only auto-properties. This group holds authorization settings, and several of
        /// the same types appear as required properties on the agents.
        /// </summary>
        public Authorization_Users Authorization_Users { get; init { field = value; } }
        public Authorization_AccountId Authorization_AccountId { get; init { field = value; } }
        public Authorization_Browser Authorization_Browser { get; init { field = value; } }
        public Authorization_Shard<Shard> Authorization_Shard { get; init { field = value; } }
        public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init { field = value; } }
        public Authorization_RefreshTokens Authorization_RefreshTokens { get; init { field = value; } }
        /// <summary>
        /// Data_Insert is the type whose value Agent passes to WhereCanInsert to decide which
        /// frames get inserted.
        /// </summary>
        public Data_Insert Data_Insert { get; init { field = value; } }

        /// <summary>
        /// Include settings, one for each kind of record the run can carry, such as users,
        /// contacts, matters, communications, invoices, unbilled activities and tasks.
        /// </summary>
        public Include_User Include_User { get; init { field = value; } }
        public Include_PracticeArea Include_PracticeArea { get; init { field = value; } }
        public Include_Contact Include_Contact { get; init { field = value; } }
        public Include_ContactNote Include_ContactNote { get; init { field = value; } }
        public Include_Matter Include_Matter { get; init { field = value; } }
        public Include_MatterNote Include_MatterNote { get; init { field = value; } }
        public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init { field = value; } }
        public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init { field = value; } }
        public Include_Communication Include_Communication { get; init { field = value; } }
        public Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { get; init { field = value; } }
        public Include_ArInvoice Include_ArInvoice { get; init { field = value; } }
        public Include_TimeActivity_Unbilled Include_TimeActivity_Unbilled { get; init { field = value; } }
        public Include_ExpenseActivity_Unbilled Include_ExpenseActivity_Unbilled { get; init { field = value; } }
        public Include_FeeActivity_Unbilled Include_FeeActivity_Unbilled { get; init { field = value; } }
        public Include_TaskEntry Include_TaskEntry { get; init { field = value; } }
        public Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { get; init { field = value; } }
        public Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { get; init { field = value; } }
    }
}
