using Graph = Microsoft.Graph.Models;
using Stor = UniversalMigrator.Storage;
using UMContent = UniversalMigrator.Content;

namespace UniversalMigrator.Extract.Graph;

#region Include_Drives_ById
/// <inheritdoc cref="Graph.Drive"/>
/// <remarks/>
public record Include_Drives_ById
: Include_Drives
{

    /// <summary>
    /// Gets or inits the id of the drive to render.
    /// </summary>
    /// <value>
    /// The id of the drive to render.
    /// </value>
    public required string Drive_Id
    {
        // Required, so an instance always targets exactly one drive by its id.
        get;
        init;
    }
}
#endregion
