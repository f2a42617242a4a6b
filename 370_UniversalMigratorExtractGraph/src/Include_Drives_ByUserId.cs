using Graph = Microsoft.Graph.Models;
using Stor = UniversalMigrator.Storage;
using UMContent = UniversalMigrator.Content;

namespace UniversalMigrator.Extract.Graph;

#region Include_Drives_ByUserId
/// <inheritdoc cref="Graph.Drive"/>
/// <remarks/>
public record Include_Drives_ByUserId
: Include_Drives
{

    /// <summary>
    /// Gets or inits the id of the user that will can render their drives.
    /// </summary>
    /// <value>
    /// The id of the user that will can render their drives.
    /// </value>
    public required string User_Id
    {
        // Required, so every instance names one user; the drives of that user are the ones
        // selected.
        get;
        init;
    }
}
#endregion
