/*
 * Holds the Drop Box extraction settings and turns them into a MigrationEngineOptions instance.
 * Shared settings come from ExtractorDataModel, and a login model adds the API clients. ToOptions
 * reads both sources on each call.
 */
#nullable enable
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Connectivity.DropBox;
using UniversalMigrator.Connectivity.DropBox.Wpf;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.DropBox.Wpf;

#pragma warning disable MA0048
public class MigrationEngineModel : ExtractorDataModel
{
    /// <summary>
    /// Created with the model and exposed only through a getter, so callers can edit its contents
    /// but cannot replace it.
    /// </summary>
    private LoginDataModel Authorization0 = new();

    protected override string AppName
        => "DropBox";

    public LoginDataModel Authorization
        => this.Authorization0;

    /// <summary>
    /// Builds a new options object from the current state on every call. Project creation and API
    /// client authorization are always switched on. The client list is spread into a new
    /// collection, so clients added to or removed from the login model later do not change options
    /// already returned.
    /// </summary>
    public MigrationEngineOptions ToOptions()
    {
        return new()
        {
            License_Engine = this.License_Engine,
            Include_OutputLog_CachePath = this.IInclude_OutputLog_CachePath(),
            Project_Database = this.IProject_Database(),
            Project_Create = new Project_Create()
            {
                Include = true
            },
            Authorization_ApiClients = new Authorization_ApiClients<ApiClient>()
            {
                Enabled = true,
                Value = [.. this.Authorization.Authorization_ApiClients],
            },
            Include_UserCategory = this.IInclude_UserCategory(),
            Include_UserCategoryParticipatingUser = this.IInclude_UserCategoryParticipatingUser(),
            Include_User = this.IInclude_User(),
            Include_DocumentFolder = this.IInclude_DocumentFolder(),
            Include_DocumentFile = this.IInclude_DocumentFile(),
            Include_DocumentFileVersion = this.IInclude_DocumentFileVersion(),
            Include_DocumentContent_CachePath = this.IInclude_DocumentContent_CachePath(),
        };
    }
}
