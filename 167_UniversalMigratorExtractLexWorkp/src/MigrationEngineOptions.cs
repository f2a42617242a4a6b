/*
 * Carries the run's sign-in, filter and switch values as init-only members of a record, and
 * InvokeAsync hands the whole record to the engine. Agents of the run declare members of the same
 * types and names, such as MatterAgent's Include_Matter and MatterFilter.
 */
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LexWorkplace;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LexWorkplace;

/// <summary>
/// Settings for one extraction run: how the run signs in (Authorization_), which matters it takes
/// (Filter_) and which record kinds it extracts (Include_), as the agents of
/// <see cref="MigrationEngine"/> take them.
/// </summary>
public record MigrationEngineOptions : ExtractorEngineOptionsBase
{
	/// <summary>
	/// The client type is this module's ApiClient, the one that ApiQuery and DocumentTreeAgent
	/// call; ApiQuery streams nothing unless a default client and a default user are both known.
	/// </summary>
	public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }
	public Authorization_AccessTokens Authorization_AccessTokens { get; init; }
	public Authorization_RefreshTokens Authorization_RefreshTokens { get; init; }
	public Authorization_BotClicker Authorization_BotClicker { get; init; }
	public Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { get; init; }
	public Authorization_Shard<Shard> Authorization_Shard { get; init; }

	/// <summary>
	/// MatterAgent and DocumentTreeAgent.ExtractMatterAsync test each matter id with IsIdIncluded
	/// on a filter of this type, so an excluded matter gives neither a matter record nor a node of
	/// the document tree.
	/// </summary>
	public Filter_Ids_FromCsv<MatterPacket> MatterFilter { get; init; }

	public Include_User Include_User { get; init; }
	public Include_UserCategory Include_UserCategory { get; init; }
	public Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { get; init; }
	public Include_Office Include_Office { get; init; }
	public Include_PracticeArea Include_PracticeArea { get; init; }
	public Include_Tag Include_Tag { get; init; }
	public Include_Error Include_Error { get; init; }

	public Include_Contact Include_Contact { get; init; }
	public Include_ContactCategory Include_ContactCategory { get; init; }
	public Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { get; init; }
	public Include_ContactRelatedUser Include_ContactRelatedUser { get; init; }

	/// <summary>
	/// MatterAgent emits a matter only when its switch of this type is on and the matter filter
	/// also lets the id through; both checks must pass.
	/// </summary>
	public Include_Matter Include_Matter { get; init; }
	public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; }
	public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; }
	public Include_MatterNote Include_MatterNote { get; init; }
	/// <summary>
	/// MatterTagAgent turns each matter tag into a matter category only while its switch of this
	/// type is enabled.
	/// </summary>
	public Include_MatterCategory Include_MatterCategory { get; init; }

	public Include_DocumentCategory Include_DocumentCategory { get; init; }
	public Include_DocumentFolder Include_DocumentFolder { get; init; }
	public Include_DocumentFolderNote Include_DocumentFolderNote { get; init; }
	public Include_DocumentFile Include_DocumentFile { get; init; }
	public Include_DocumentFileNote Include_DocumentFileNote { get; init; }
	public Include_DocumentFileCustomFieldDefinition Include_DocumentFileCustomFieldDefinition { get; init; }
	public Include_DocumentFileCustomFieldPreset Include_DocumentFileCustomFieldPreset { get; init; }
	public Include_DocumentFileCustomFieldValue Include_DocumentFileCustomFieldValue { get; init; }
	public Include_TagRelatedDocumentFile Include_TagRelatedDocumentFile { get; init; }
	public Include_DocumentFileVersion Include_DocumentFileVersion { get; init; }
	public Include_DocumentFileVersionNote Include_DocumentFileVersionNote { get; init; }
	public Include_DocumentContent_CachePath Include_DocumentContent_CachePath { get; init; }

	/// <summary>
	/// Each call builds a new engine, so separate calls do not share engine state even though they
	/// read the same settings record.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
