/*
 * Carries one include setting for each kind of migrated entity and starts a migration with them.
 * Every Include_ property is init-only, so the settings are fixed once the record is built, and a
 * with-expression makes changed copies. InvokeAsync passes the whole record to a new
 * MigrationEngine, along with the logger and the cancellation token. It returns the engine's
 * sequence of objects as it is.
 */
using System.Collections.Generic;
using System.Threading;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.LawBase;

public record MigrationEngineOptions
	: TargetMigrationEngineOptionsBase {
	/// <summary>
	/// Each of these nineteen properties keeps its type's default value unless an object
	/// initializer sets it.
	/// </summary>
	public Include_PracticeArea Include_PracticeArea { get; init; }
	public Include_User Include_User { get; init; }
	public Include_Contact Include_Contact { get; init; }
	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }
	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }
	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }
	public Include_Matter Include_Matter { get; init; }
	public Include_MatterNote Include_MatterNote { get; init; }
	public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; }
	public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; }
	public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; }
	public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; }
	public Include_TimeActivity Include_TimeActivity { get; init; }
	public Include_ExpenseActivity Include_ExpenseActivity { get; init; }
	public Include_ArInvoice Include_ArInvoice { get; init; }
	public Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { get; init; }
	public Include_CalendarEntry Include_CalendarEntry { get; init; }
	public Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { get; init; }
	public Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { get; init; }

	/// <summary>
	/// A new MigrationEngine is created on every call, so no engine instance is shared between
	/// runs.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) {
		return new MigrationEngine().InvokeAsync(this, Logger, Token);
	}
}
