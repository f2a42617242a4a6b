/*
 * Holds one run's extraction settings as init-only properties and passes the whole set to a
 * migration engine, which yields the run's results as an asynchronous stream of objects. The
 * settings fall into four groups: how to authorize, which users, drives, sites, groups and folders
 * to return and from what starting point, which kinds of records to include, and a CSV filter of
 * matter ids. Nothing here reads the settings itself; InvokeAsync hands this instance to the
 * engine unchanged.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Graph;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Graph;

/// <summary>
/// As a record, two options objects with equal property values compare equal, and a with-expression
/// gives a copy with some settings changed while the original stays as it was.
/// </summary>
public record MigrationEngineOptions
    : UniversalMigrator.Engine.ExtractorEngineOptionsBase
{
    /// <summary>
    /// A setting left out of an object initializer stays null, and the agents that read it stay
    /// off; the desktop host builds options holding only the settings of one step.
    /// </summary>
    public Authorization_Shard<Shard> Authorization_Shard { get; init; }

    public Authorization_Browser Authorization_Browser { get; init; }

    public Authorization_ServiceTokenCsv Authorization_ServiceTokenCsv { get; init; }

    public Authorization_ServiceTokens<ServiceAccountApiClientToken> Authorization_ServiceTokens { get; init; }

    public Authorization_ServiceTokenCsv_CachePath Authorization_ServiceTokenCsv_CachePath { get; init; }

    public Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { get; init; }

    public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }

    public Return_Users_FromOrganization Return_Users_FromOrganization { get; init; }

    public Return_Users_FromGroupId Return_Users_FromGroupId { get; init; }

    /// <summary>
    /// Each Return_ setting that starts from an id has a matching _Filter setting of its own type,
    /// held in a separate property.
    /// </summary>
    public Return_Users_FromGroupId_Filter Return_Users_FromGroupId_Filter { get; init; }

    public Return_Users_FromUserId Return_Users_FromUserId { get; init; }

    public Return_Users_FromUserId_Filter Return_Users_FromUserId_Filter { get; init; }

    public Return_Users_FromMe Return_Users_FromMe { get; init; }

    public Return_Drives_FromUserId Return_Drives_FromUserId { get; init; }

    public Return_Drives_FromUserId_Filter Return_Drives_FromUserId_Filter { get; init; }

    public Return_Drives_FromOrganization Return_Drives_FromOrganization { get; init; }

    public Return_Drives_FromDriveId Return_Drives_FromDriveId { get; init; }

    public Return_Drives_FromDriveId_Filter Return_Drives_FromDriveId_Filter { get; init; }

    /// <summary>
    /// The property name drops the "Id" that its type carries, so code reading these options uses
    /// Return_Drives_FromSite, not Return_Drives_FromSiteId.
    /// </summary>
    public Return_Drives_FromSiteId Return_Drives_FromSite { get; init; }

    public Return_Drives_FromSiteId_Filter Return_Drives_FromSite_Filter { get; init; }

    public Return_Drives_FromGroupId Return_Drives_FromGroup { get; init; }

    public Return_Drives_FromGroupId_Filter Return_Drives_FromGroup_Filter { get; init; }

    public Return_Sites_FromOrganization Return_Sites_FromOrganization { get; init; }

    /// <summary>
    /// Here the type names a parent site id while the property is named Return_Sites_FromSite;
    /// Return_Sites_FromSiteId below is a separate setting with a different type.
    /// </summary>
    public Return_Sites_FromParentSiteId Return_Sites_FromSite { get; init; }

    public Return_Sites_FromParentSiteId_Filter Return_Sites_FromSite_Filter { get; init; }

    public Return_Sites_FromGroupId Return_Sites_FromGroupId { get; init; }

    public Return_Sites_FromGroupId_Filter Return_Sites_FromGroupId_Filter { get; init; }

    public Return_Sites_FromSiteId Return_Sites_FromSiteId { get; init; }

    public Return_Sites_FromSiteId_Filter Return_Sites_FromSiteId_Filter { get; init; }

    public Return_Sites_FromUserId Return_Sites_FromUserId { get; init; }

    public Return_Sites_FromUserId_Filter Return_Sites_FromUserId_Filter { get; init; }

    public Return_Groups_FromOrganization Return_Groups_FromOrganization { get; init; }

    public Return_Groups_FromUserId Return_Groups_FromUserId { get; init; }

    public Return_Groups_FromUserId_Filter Return_Groups_FromUserId_Filter { get; init; }

    public Return_Groups_FromGroupId Return_Groups_FromGroupId { get; init; }

    public Return_Groups_FromGroupId_Filter Return_Groups_FromGroupId_Filter { get; init; }

    public Return_Folders_FromDriveId Return_Folders_FromDriveId { get; init; }

    public Return_Folders_FromDriveId_Filter Return_Folders_FromDriveId_Filter { get; init; }

    public Return_Folders_FromFolderId Return_Folders_FromFolderId { get; init; }

    public Return_Folders_FromFolderId_Filter Return_Folders_FromFolderId_Filter { get; init; }

    /// <summary>
    /// Unlike the other Include_ settings, this one wraps a nullable immutable array of
    /// Include_Content values in Authorization_Scope, so one setting can carry several content
    /// kinds, or a null array.
    /// </summary>
    public Authorization_Scope<ImmutableArray<Include_Content>?> Include_Content { get; init; }

    public Include_TestCode Include_TestCode { get; init; }

    public Include_User Include_User { get; init; }

    public Include_UserCategory Include_UserCategory { get; init; }

    public Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { get; init; }

    public Include_Contact Include_Contact { get; init; }

    public Include_Matter Include_Matter { get; init; }

    public Include_DocumentFolder Include_DocumentFolder { get; init; }

    public Include_DocumentFolderCustomFieldDefinition Include_DocumentFolderCustomFieldDefinition { get; init; }

    public Include_DocumentFolderCustomFieldValue Include_DocumentFolderCustomFieldValue { get; init; }

    public Include_DocumentFile Include_DocumentFile { get; init; }

    public Include_DocumentFileCustomFieldDefinition Include_DocumentFileCustomFieldDefinition { get; init; }

    public Include_DocumentFileCustomFieldValue Include_DocumentFileCustomFieldValue { get; init; }

    public Include_DocumentFileVersion Include_DocumentFileVersion { get; init; }

    public Include_DocumentFileVersionNote Include_DocumentFileVersionNote { get; init; }

    public Include_DocumentContent_CachePath Include_DocumentContent_CachePath { get; init; }

    /// <summary>
    /// The only Filter_ setting; its type argument is MatterPacket, while the property name speaks
    /// of matter ids.
    /// </summary>
    public Filter_Ids_FromCsv_CachePath<MatterPacket> Filter_MatterIds_FromCsv { get; init; }

    /// <summary>
    /// The returned stream comes straight from the engine, with no buffering or wrapping here.
    /// </summary>
    public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token)
    {
        // A new engine is made on each call, so two invocations on the same options never share an
        // engine instance.
        var Engine = new MigrationEngine();
        // The options object itself is passed, so the engine sees every setting, including those
        // left null.
        return Engine.InvokeAsync(this, Logger, Token);
    }
}
