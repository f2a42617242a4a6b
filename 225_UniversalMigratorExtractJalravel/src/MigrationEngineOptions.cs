/*
 * Holds the Include_ settings for one extract run as a record and starts that run. InvokeAsync
 * hands the record itself, together with the caller's logger and cancellation token, to a new
 * MigrationEngine and returns that engine's result stream. The properties can be set only while
 * the record is being built, so the engine sees values that cannot be reassigned afterwards.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Jalravel;

/// <summary>
/// This record derives from TargetMigrationEngineOptionsBase and supplies its InvokeAsync. To get a
/// record with changed settings, make a copy with a with-expression, since the properties cannot be
/// set later.
/// </summary>
public record MigrationEngineOptions : TargetMigrationEngineOptionsBase {
	/// <summary>
	/// Every Include_ property below follows this pattern. It is init-only and starts as null with
	/// the nullable warning suppressed, so a caller that leaves one out gets null at run time
	/// despite the non-nullable type.
	/// </summary>
	public Include_PracticeArea Include_PracticeArea {
		get;
		init;
	} = null!;

	public Include_CustomFieldDefinition_RootPath Include_CustomFieldDefinition_RootPath {
		get;
		init;
	} = null!;

	public Include_DocumentFolder Include_DocumentFolder {
		get;
		init;
	} = null!;

	public Include_DocumentFile Include_DocumentFile {
		get;
		init;
	} = null!;

	public Include_DocumentFileVersion Include_DocumentFileVersion {
		get;
		init;
	} = null!;

	public Include_DocumentContent_RootPath Include_DocumentContent_RootPath {
		get;
		init;
	} = null!;

	public Include_User Include_User {
		get;
		init;
	} = null!;

	public Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser {
		get;
		init;
	} = null!;

	public Include_UserCategory Include_UserCategory {
		get;
		init;
	} = null!;

	public Include_ContactCategory Include_ContactCategory {
		get;
		init;
	} = null!;

	public Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact {
		get;
		init;
	} = null!;

	public Include_Contact Include_Contact {
		get;
		init;
	} = null!;

	public Include_ContactNote Include_ContactNote {
		get;
		init;
	} = null!;

	public Include_ContactPhoneNumber Include_ContactPhoneNumber {
		get;
		init;
	} = null!;

	public Include_ContactEmailAddress Include_ContactEmailAddress {
		get;
		init;
	} = null!;

	public Include_ContactPostalAddress Include_ContactPostalAddress {
		get;
		init;
	} = null!;

	public Include_ContactWebAddress Include_ContactWebAddress {
		get;
		init;
	} = null!;

	public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition {
		get;
		init;
	} = null!;

	public Include_ContactCustomFieldValue Include_ContactCustomFieldValue {
		get;
		init;
	} = null!;

	public Include_ContactRelatedContact Include_ContactRelatedContact {
		get;
		init;
	} = null!;

	public Include_ContactRelatedUser Include_ContactRelatedUser {
		get;
		init;
	} = null!;

	public Include_Matter Include_Matter {
		get;
		init;
	} = null!;

	public Include_MatterParticipatingContact Include_MatterParticipatingContact {
		get;
		init;
	} = null!;

	public Include_MatterParticipatingUser Include_MatterParticipatingUser {
		get;
		init;
	} = null!;

	public Include_MatterCustomFieldCategory Include_MatterCustomFieldCategory {
		get;
		init;
	} = null!;

	public Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition {
		get;
		init;
	} = null!;

	public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition {
		get;
		init;
	} = null!;

	public Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset {
		get;
		init;
	} = null!;

	public Include_MatterCustomFieldValue Include_MatterCustomFieldValue {
		get;
		init;
	} = null!;

	/// <summary>
	/// Each call builds its own MigrationEngine and returns the engine's sequence as it is. The
	/// record passes itself as Options, which gives the engine all the properties above.
	/// </summary>
	public override IAsyncEnumerable<object?> InvokeAsync(Framework.ILogger Logger, CancellationToken Token) {
		return new MigrationEngine()
			.InvokeAsync(
				Options: this,
				Logger: Logger,
				Token: Token);
	}
}
