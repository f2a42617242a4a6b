/*
 * An immutable set of settings for one Galnonix extraction. Every property is init-only, so an
 * instance is filled in an object initializer or copied and changed with a `with` expression.
 * Because it is a record, two instances compare equal only when all their members match, including
 * the base record's. InvokeAsync passes this same instance to a new MigrationEngine, so the run
 * uses the settings the instance holds at the moment of the call. Any property left unset keeps
 * its type's default value.
 */
using System.Collections.Generic;
using System.Threading;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Galnonix;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Galnonix;

/// <summary>
/// Options of one extraction: the signed-in clients or the browser sign-in on a shard, and one
/// switch per kind of record the agents read.
/// </summary>
public record MigrationEngineOptions : ExtractorEngineOptionsBase
{
	/// <summary>
	/// The sign-in settings come first. The engine runs its locked sign-in and client-info phases
	/// before the extraction phase reads any record.
	/// </summary>
	public Authorization_Shard<Shard> Authorization_Shard { get; init; }
	public Authorization_BotClicker Authorization_BotClicker { get; init; }
	public Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { get; init; }
	public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }

	/// <summary>
	/// Each switch has a type of its own and is grouped with the kind of record it covers. The
	/// switches for related records, such as the participating users, sit next to the switch for
	/// their parent kind.
	/// </summary>
	public Include_UserCategory Include_UserCategory { get; init; }
	public Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { get; init; }
	public Include_User Include_User { get; init; }

	public Include_ContactCategory Include_ContactCategory { get; init; }
	public Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { get; init; }
	public Include_Contact Include_Contact { get; init; }
	public Include_ContactNote Include_ContactNote { get; init; }
	public Include_ContactSocialAddress Include_ContactSocialAddress { get; init; }
	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }
	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }
	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }
	public Include_ContactWebAddress Include_ContactWebAddress { get; init; }
	public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; }
	public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; }

	public Include_PracticeArea Include_PracticeArea { get; init; }
	public Include_Matter Include_Matter { get; init; }
	public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; }
	public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; }
	public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; }

	public Include_TimeActivityTemplate Include_TimeActivityTemplate { get; init; }
	public Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { get; init; }
	public Include_TimeActivity Include_TimeActivity { get; init; }

	public Include_RateClass Include_RateClass { get; init; }
	public Include_RateClassAssignedToMatter Include_RateClassAssignedToMatter { get; init; }
	public Include_RateClassParticipatingUser Include_RateClassParticipatingUser { get; init; }

	public Include_GlBankAccount Include_GlBankAccount { get; init; }
	public Include_GlCategory Include_GlCategory { get; init; }

	public Include_Tag Include_Tag { get; init; }
	public Include_TagRelatedContact Include_TagRelatedContact { get; init; }

	/// <summary>
	/// Each call starts a fresh engine over this options instance; its results stream lazily as
	/// they are enumerated.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token)
		=> new MigrationEngine().InvokeAsync(this, Logger, Token);
}
