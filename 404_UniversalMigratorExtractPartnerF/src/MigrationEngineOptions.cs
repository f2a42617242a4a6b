/*
 * Settings record for one extraction run, built on TargetMigrationEngineOptionsBase. It carries
 * one Include_* section per record kind, and each section is filled in with a default when the
 * record is created. A caller sets any sections it needs and then calls InvokeAsync, which gives
 * the whole record to a new MigrationEngine. Results stream back as objects while the engine runs.
 */
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.PartnerForWindows;

/// <summary>
/// The source database comes in Target_Database; each Include_* section switches on what its
/// agents write.
/// </summary>
public record MigrationEngineOptions : TargetMigrationEngineOptionsBase
{
	/// <summary>
	/// Every section starts as a new instance from its initializer, so a section the caller leaves
	/// out holds that section type's own defaults and is never null. Because the properties are
	/// init-only, a section can change only in an object initializer or a with-expression that
	/// copies this record.
	/// </summary>
	public Include_Communication Include_Communication { get; init; } = new();
	public Include_CommunicationParticipatingEmailAddress Include_CommunicationParticipatingEmailAddress { get; init; } = new();
	public Include_CommunicationRelatedContact Include_CommunicationRelatedContact { get; init; } = new();
	public Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { get; init; } = new();
	public Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { get; init; } = new();
	public Include_Contact Include_Contact { get; init; } = new();
	public Include_ContactCategory Include_ContactCategory { get; init; } = new();
	public Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { get; init; } = new();
	public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; } = new();
	public Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { get; init; } = new();
	public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; } = new();
	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; } = new();
	public Include_ContactNote Include_ContactNote { get; init; } = new();
	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; } = new();
	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; } = new();
	public Include_ContactRelatedContact Include_ContactRelatedContact { get; init; } = new();
	public Include_ContactWebAddress Include_ContactWebAddress { get; init; } = new();
	/// <summary>
	/// The matter sections follow the contact sections; the list is sorted by name, not by the
	/// order in which the engine runs its agents.
	/// </summary>
	public Include_Matter Include_Matter { get; init; } = new();
	public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; } = new();
	public Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { get; init; } = new();
	public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; } = new();
	public Include_MatterNote Include_MatterNote { get; init; } = new();
	public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; } = new();
	public Include_Office Include_Office { get; init; } = new();
	public Include_OfficeParticipatingContact Include_OfficeParticipatingContact { get; init; } = new();
	public Include_OfficeParticipatingMatter Include_OfficeParticipatingMatter { get; init; } = new();
	public Include_OfficeParticipatingUser Include_OfficeParticipatingUser { get; init; } = new();
	public Include_PracticeArea Include_PracticeArea { get; init; } = new();
	public Include_TimeActivity Include_TimeActivity { get; init; } = new();
	public Include_TimeActivityTemplate Include_TimeActivityTemplate { get; init; } = new();
	/// <summary>
	/// A new section needs its own property here, declared the same way with a new() default.
	/// </summary>
	public Include_User Include_User { get; init; } = new();
	public Include_UserCategory Include_UserCategory { get; init; } = new();
	public Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { get; init; } = new();

	/// <summary>
	/// Each call starts a fresh engine over these options.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
