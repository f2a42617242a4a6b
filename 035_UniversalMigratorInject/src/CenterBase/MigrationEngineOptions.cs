/*
 * Holds the settings for one migration run: optional authorization sources, required user
 * authorization, one Include_ setting per migrated record kind, and insert and optional update
 * data settings. It also starts a run through InvokeAsync, which hands this whole record to a new
 * MigrationEngine.
 */
using Framework;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CenterBase;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Inject.CenterBase
{
	/// <summary>
	/// Being a record with init-only properties, it compares by value, and a variant can be made
	/// with a with expression instead of mutating a shared instance.
	/// </summary>
	public record MigrationEngineOptions : InjectorEngineOptionsBase
	{
		public Authorization_Shard<Shard>? Authorization_Shard { get; init; }
		public Authorization_ApiClients<ApiClient>? Authorization_ApiClients { get; init; }

		public Authorization_BotClicker? Authorization_BotClicker { get; init; }

		public Authorization_UrlInvoker_CachePath? Authorization_UrlInvoker_CachePath { get; init; }

		/// <summary>
		/// The null! initializer only silences nullable warnings, so the property stays null unless
		/// an object initializer sets it; nothing in this type checks that.
		/// </summary>
		public Authorization_Users Authorization_Users { get; init; } = null!;

		public Include_PracticeArea Include_PracticeArea { get; init; } = null!;
		public Include_Contact Include_Contact { get; init; } = null!;
		public Include_ContactNote Include_ContactNote { get; init; } = null!;
		public Include_DocumentCategory Include_DocumentCategory { get; init; } = null!;

		public Include_Matter Include_Matter { get; init; } = null!;
		public Include_MatterNote Include_MatterNote { get; init; } = null!;

		public Include_User Include_User { get; init; } = null!;
		public Include_UserCategory Include_UserCategory { get; init; } = null!;

		public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; } = null!;
		public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; } = null!;

		public Include_TaskEntry Include_TaskEntry { get; init; } = null!;
		public Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { get; init; } = null!;
		public Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { get; init; } = null!;

		public Include_ArInvoice Include_ArInvoice { get; init; } = null!;
		/// <summary>
		/// A plain bool, so it is false unless set explicitly.
		/// </summary>
		public bool DANGEROUS_Invoices_MatchBalances { get; init; }

		public Include_TimeActivity Include_TimeActivity { get; init; } = null!;
		public Include_ExpenseActivity Include_ExpenseActivity { get; init; } = null!;
		public Include_FeeActivity Include_FeeActivity { get; init; } = null!;

		public Include_CustomFieldDefinition Include_CustomFieldDefinition { get; init; } = null!;
		public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; } = null!;
		public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; } = null!;

		public Data_Insert Data_Insert { get; init; } = null!;
		/// <summary>
		/// Unlike Data_Insert, this is declared nullable and may be left unset.
		/// </summary>
		public Data_Update? Data_Update { get; init; }

		public MigrationEngineOptions()
		{
		}

		/// <summary>
		/// Each call builds a new MigrationEngine and returns its sequence directly, passing this
		/// record, the logger and the token.
		/// </summary>
		public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token)
		{
			return new MigrationEngine().InvokeAsync(this, Logger, Token);
		}
	}
}
