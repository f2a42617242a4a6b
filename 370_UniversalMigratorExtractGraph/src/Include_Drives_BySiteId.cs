using Graph = Microsoft.Graph.Models;
using Stor = UniversalMigrator.Storage;
using UMContent = UniversalMigrator.Content;

namespace UniversalMigrator.Extract.Graph;

#region Include_Drives_BySiteId
/// <inheritdoc cref="Graph.Drive"/>
/// <remarks/>
public record Include_Drives_BySiteId
: Include_Drives
{

    /// <summary>
    /// Gets or inits the id of the site that will can render their drives.
    /// </summary>
    /// <value>
    /// The id of the site that will can render their drives.
    /// </value>
    public required string Site_Id
    {
        // Required, so every instance names one site; the drives of that site are the ones
        // selected.
        get;
        init;
    }
}
#endregion
