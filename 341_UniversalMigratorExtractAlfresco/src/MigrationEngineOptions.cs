/*
 * Gathers the settings of one extraction as init-only properties, set when the record is built and
 * read afterwards by the engine that InvokeAsync starts with this same record. Because it is a
 * record, a with-expression can copy a configured instance while replacing single members, and two
 * instances compare equal only when their members do. The authorization members come first and
 * give the run its users, shard, scope and API clients. The include members follow in groups for
 * users, contacts, matters, document folders, files, versions, content and tags.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Alfresco;

namespace UniversalMigrator.Extract.Alfresco;

/// <summary>
/// Options for extracting one repository: Authorization_* members supply access, and each Include_*
/// member selects a kind of item to extract.
/// </summary>
public record MigrationEngineOptions : Engine.ExtractorEngineOptionsBase
{
    public Authorization_Users Authorization_Users { get; init; }

    /// <summary>
    /// Shard and ApiClient come from the Alfresco connectivity namespace imported above, while the
    /// scope is carried as a plain string.
    /// </summary>
    public Authorization_Shard<Shard> Authorization_Shard { get; init; }

    public Authorization_Scope<string> Authorization_Scope { get; init; }

    public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }

    public Include_UserCategory Include_UserCategory { get; init; }

    public Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { get; init; }

    public Include_User Include_User { get; init; }

    public Include_ContactCategory Include_ContactCategory { get; init; }

    public Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { get; init; }

    public Include_Contact Include_Contact { get; init; }

    public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }

    public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }

    public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }

    public Include_ContactSocialAddress Include_ContactSocialAddress { get; init; }

    public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; }

    public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; }

    /// <summary>
    /// Matters have only a participating-user option, without the custom field options that
    /// contacts, folders, files and versions each have.
    /// </summary>
    public Include_Matter Include_Matter { get; init; }

    public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; }

    /// <summary>
    /// The folder, file and version groups repeat one pattern: the item, its notes, a custom field
    /// category, the category's participating definitions, the definitions, and then their values.
    /// </summary>
    public Include_DocumentFolder Include_DocumentFolder { get; init; }

    public Include_DocumentFolderNote Include_DocumentFolderNote { get; init; }

    public Include_DocumentFolderCustomFieldCategory Include_DocumentFolderCustomFieldCategory { get; init; }

    public Include_DocumentFolderCustomFieldCategoryParticipatingCustomFieldDefinition Include_DocumentFolderCustomFieldCategoryParticipatingCustomFieldDefinition { get; init; }

    public Include_DocumentFolderCustomFieldDefinition Include_DocumentFolderCustomFieldDefinition { get; init; }

    public Include_DocumentFolderCustomFieldValue Include_DocumentFolderCustomFieldValue { get; init; }

    public Include_DocumentFile Include_DocumentFile { get; init; }

    public Include_DocumentFileNote Include_DocumentFileNote { get; init; }

    public Include_DocumentFileCustomFieldCategory Include_DocumentFileCustomFieldCategory { get; init; }

    public Include_DocumentFileCustomFieldCategoryParticipatingCustomFieldDefinition Include_DocumentFileCustomFieldCategoryParticipatingCustomFieldDefinition { get; init; }

    public Include_DocumentFileCustomFieldDefinition Include_DocumentFileCustomFieldDefinition { get; init; }

    public Include_DocumentFileCustomFieldValue Include_DocumentFileCustomFieldValue { get; init; }

    public Include_DocumentFileVersion Include_DocumentFileVersion { get; init; }

    public Include_DocumentFileVersionNote Include_DocumentFileVersionNote { get; init; }

    public Include_DocumentFileVersionCustomFieldCategory Include_DocumentFileVersionCustomFieldCategory { get; init; }

    public Include_DocumentFileVersionCustomFieldCategoryParticipatingCustomFieldDefinition Include_DocumentFileVersionCustomFieldCategoryParticipatingCustomFieldDefinition { get; init; }

    public Include_DocumentFileVersionCustomFieldDefinition Include_DocumentFileVersionCustomFieldDefinition { get; init; }

    public Include_DocumentFileVersionCustomFieldValue Include_DocumentFileVersionCustomFieldValue { get; init; }

    /// <summary>
    /// The document content step calls this option's JoinPath to place each downloaded version
    /// under its folderized version id and node name. Its Agent is null, so the downloads run
    /// without a wrapping content agent.
    /// </summary>
    public Include_DocumentContent_CachePath Include_DocumentContent_CachePath { get; init; }

    /// <summary>
    /// Tags relate to both files and folders, with one option for each relation.
    /// </summary>
    public Include_Tag Include_Tag { get; init; }

    public Include_TagRelatedDocumentFile Include_TagRelatedDocumentFile { get; init; }

    public Include_TagRelatedDocumentFolder Include_TagRelatedDocumentFolder { get; init; }

    /// <summary>
    /// A new MigrationEngine is created on every call, so no engine state carries over between runs.
    /// </summary>
    public override IAsyncEnumerable<object> InvokeAsync(Framework.ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
