/*
 * Holds the settings of one extraction as init-only sections: three sign-in sections and one
 * Include_* switch per kind of record. The agents check these switches as they convert, as the
 * document agent does with the four document sections. InvokeAsync hands the whole record to a new
 * MigrationEngine, which runs sign-in and client info before the extraction phase.
 */
using System.Collections.Generic;
using System.Threading;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Bill4Time;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Bill4Time;

/// <summary>
/// Options of one extraction: the ways to sign in on a shard, and one switch per kind of record
/// the agents read.
/// </summary>
public record MigrationEngineOptions : ExtractorEngineOptionsBase
{
	public Authorization_Shard<Shard> Authorization_Shard { get; init; }
	public Authorization_AccessTokens Authorization_AccessTokens { get; init; }
	public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }

	/// <summary>
	/// None of these sections has an initializer, so one left out of the options stays at its
	/// type's default value.
	/// </summary>
	public Include_User Include_User { get; init; }
	public Include_PracticeArea Include_PracticeArea { get; init; }

	public Include_Contact Include_Contact { get; init; }
	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }
	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }
	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }
	public Include_ContactNote Include_ContactNote { get; init; }
	public Include_ContactRelatedContact Include_ContactRelatedContact { get; init; }

	public Include_Matter Include_Matter { get; init; }
	public Include_MatterNote Include_MatterNote { get; init; }
	public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; }
	public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; }

	public Include_TaskEntry Include_TaskEntry { get; init; }
	public Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { get; init; }
	public Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact { get; init; }
	public Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { get; init; }

	public Include_TimeActivity Include_TimeActivity { get; init; }
	public Include_ExpenseActivity Include_ExpenseActivity { get; init; }
	public Include_ArInvoice Include_ArInvoice { get; init; }
	public Include_ArInvoiceRelatedContact Include_ArInvoiceRelatedContact { get; init; }
	public Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { get; init; }
	public Include_ArPayment Include_ArPayment { get; init; }
	public Include_ArPaymentAllocation Include_ArPaymentAllocation { get; init; }

	/// <summary>
	/// The document agent checks the folder and file switches separately, so files can be extracted
	/// without their folders.
	/// </summary>
	public Include_DocumentFolder Include_DocumentFolder { get; init; }
	public Include_DocumentFile Include_DocumentFile { get; init; }
	/// <summary>
	/// Gates the latest-version frame independently of Include_DocumentFile. The cache path below
	/// adds downloaded content to those versions only when a default client exists.
	/// </summary>
	public Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { get; init; }
	public Include_DocumentContent_CachePath Include_DocumentContent_CachePath { get; init; }

	/// <summary>
	/// Each call starts a fresh engine over this options instance; its results stream lazily as
	/// they are enumerated.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token)
		=> new MigrationEngine().InvokeAsync(this, Logger, Token);
}
