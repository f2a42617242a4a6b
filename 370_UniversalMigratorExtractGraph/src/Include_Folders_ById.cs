using Graph = Microsoft.Graph.Models;
using Stor = UniversalMigrator.Storage;
using UMContent = UniversalMigrator.Content;

namespace UniversalMigrator.Extract.Graph;

#region Include_Folders_ById
/// <inheritdoc cref="Graph.Drive"/>
/// <remarks/>
public record Include_Folders_ById
: Include_Folders
{

    /// <summary>
    /// Gets or inits the id of the drive that the folder is in.
    /// </summary>
    /// <value>
    /// The id of the drive that the folder is in.
    /// </value>
    public required string Drive_Id
    {
        // A folder id alone is not enough; the drive id must be set with it to locate the folder.
        get;
        init;
    }

    /// <summary>
    /// Gets or inits the id of the folder to render.
    /// </summary>
    /// <value>
    /// The id of the folder to render.
    /// </value>
    public required string Folder_Id
    {
        // Required alongside the drive id; both must be given when the record is created.
        get;
        init;
    }
}
#endregion
