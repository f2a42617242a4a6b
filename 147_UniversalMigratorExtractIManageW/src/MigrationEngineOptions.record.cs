/*
 * Declares the options for this extractor as init-only properties grouped by name into
 * Authorization_, Include_ and one Filter_ setting, on top of ExtractorEngineOptionsBase. An
 * instance is set once, copied with with-expressions, and handed to MigrationEngine when
 * InvokeAsync runs.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.IManageWork;

public partial record MigrationEngineOptions : ExtractorEngineOptionsBase
{
	/// <summary>
	/// Each property is init-only with no initializer, so it stays at its type's default unless it
	/// is set in an object initializer or a with-expression.
	/// </summary>
	public Authorization_Shard<Connectivity.IManageWork.Shard> Authorization_Shard { get; init; }

	public Authorization_Scope<string> Authorization_Scope { get; init; }

	public Authorization_BotClicker Authorization_BotClicker { get; init; }

	public Authorization_Browser Authorization_Browser { get; init; }

	public Authorization_Browser_Application<Connectivity.IManageWork.ApiClientApplication> Authorization_Browser_Application { get; init; }

	public Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { get; init; }

	public Authorization_SessionTokens<Connectivity.IManageWork.ApiClientToken> Authorization_SessionTokens { get; init; }

	public Authorization_RefreshTokens Authorization_RefreshTokens { get; init; }

	public Authorization_ApiClients<Connectivity.IManageWork.ApiClient> Authorization_ApiClients { get; init; }

	public Authorization_Users Authorization_Users { get; init; }

	public Include_Contact Include_Contact { get; init; }

	public Include_Matter Include_Matter { get; init; }

	public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; }

	public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; }

	public Include_MatterSecurity Include_MatterSecurity { get; init; }

	public Include_DocumentCategory Include_DocumentCategory { get; init; }

	public Include_DocumentFolder Include_DocumentFolder { get; init; }

	public Include_DocumentFolderSecurity Include_DocumentFolderSecurity { get; init; }

	public Include_DocumentFile Include_DocumentFile { get; init; }

	public Include_DocumentFileCustomFieldDefinition Include_DocumentFileCustomFieldDefinition { get; init; }

	public Include_DocumentFileCustomFieldPreset Include_DocumentFileCustomFieldPreset { get; init; }

	public Include_DocumentFileCustomFieldValue Include_DocumentFileCustomFieldValue { get; init; }

	public Include_DocumentFileSecurity Include_DocumentFileSecurity { get; init; }

	public Include_DocumentFileVersion Include_DocumentFileVersion { get; init; }

	public Include_DocumentFileVersionNote Include_DocumentFileVersionNote { get; init; }

	public Include_DocumentContent_CachePath Include_DocumentContent_CachePath { get; init; }

	public Include_User Include_User { get; init; }

	public Include_UserCategory Include_UserCategory { get; init; }

	public Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { get; init; }

	public Include_TestCode Include_TestCode { get; init; }

	public Filter_Ids_FromCsv_CachePath<Storage.MatterPacket> Filter_MatterIds_FromCsv { get; init; }

	/// <summary>
	/// Parameterless, so options can be built with object-initializer syntax.
	/// </summary>
	public MigrationEngineOptions()
		: base()
	{
	}

	/// <summary>
	/// Creates a new MigrationEngine on every call and returns that engine's async sequence
	/// directly, with this instance passed as Options. This method does not enumerate the sequence
	/// itself; the caller does.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(Framework.ILogger Logger, CancellationToken Token)
	{
		var x = new MigrationEngine();

		return x.InvokeAsync(
			Options: this,
			Logger: Logger,
			Token: Token
		);
	}
}
