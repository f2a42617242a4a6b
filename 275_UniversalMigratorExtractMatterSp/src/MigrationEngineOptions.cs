/*
 * Holds the options for a MatterSphere extraction run and starts that run. Each Include_ property
 * is init-only and carries the setting for one kind of entity: offices, users, contacts and their
 * details, matters and their notes, participants and custom fields, and document categories,
 * folders, files, versions and version notes. Because the type is a record, a variant can be made
 * with a with-expression instead of changing a shared instance. InvokeAsync passes this whole
 * options object to a new MigrationEngine, so any setting a run needs must be in place before the
 * call.
 */
using System.Collections.Generic;
using System.Threading;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.MatterSphere;

public record MigrationEngineOptions : TargetMigrationEngineOptionsBase
{
	public Include_Office Include_Office { get; init; }

	public Include_OfficeParticipatingUser Include_OfficeParticipatingUser { get; init; }

	public Include_OfficeParticipatingContact Include_OfficeParticipatingContact { get; init; }

	public Include_OfficeParticipatingMatter Include_OfficeParticipatingMatter { get; init; }

	public Include_UserCategory Include_UserCategory { get; init; }

	public Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { get; init; }

	public Include_User Include_User { get; init; }

	public Include_ContactCategory Include_ContactCategory { get; init; }

	public Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { get; init; }

	public Include_Contact Include_Contact { get; init; }

	public Include_ContactRelatedContact Include_ContactRelatedContact { get; init; }

	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }

	public Include_ContactWebAddress Include_ContactWebAddress { get; init; }

	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }

	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }

	public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; }

	public Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { get; init; }

	public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; }

	public Include_PracticeArea Include_PracticeArea { get; init; }

	public Include_Matter Include_Matter { get; init; }

	public Include_MatterNote Include_MatterNote { get; init; }

	public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; }

	public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; }

	public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; }

	public Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { get; init; }

	public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; }

	public Include_DocumentCategory Include_DocumentCategory { get; init; }

	public Include_DocumentFolder Include_DocumentFolder { get; init; }

	public Include_DocumentFile Include_DocumentFile { get; init; }

	public Include_DocumentFileVersion Include_DocumentFileVersion { get; init; }

	public Include_DocumentFileVersionNote Include_DocumentFileVersionNote { get; init; }

	public MigrationEngineOptions()
	{
	}

	/// <summary>
	/// Each call builds a new MigrationEngine and returns that engine's async stream directly. The
	/// caller enumerates the stream, and the logger and cancellation token are forwarded unchanged.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token)
	{
		return new MigrationEngine().InvokeAsync(this, Logger, Token);
	}
}
