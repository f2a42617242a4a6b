using Graph = Microsoft.Graph.Models;
using Stor = UniversalMigrator.Storage;
using UMContent = UniversalMigrator.Content;

namespace UniversalMigrator.Extract.Graph;

#region Include_Drives_ByGroupId
/// <inheritdoc cref="Graph.Drive"/>
/// <remarks/>
public record Include_Drives_ByGroupId
: Include_Drives
{

    /// <summary>
    /// Gets or inits the id of the group that will can render their drives.
    /// </summary>
    /// <value>
    /// The id of the group that will can render their drives.
    /// </value>
    public required string Group_Id
    {
        // Required, so every instance names one group; the drives of that group are the ones
        // selected.
        get;
        init;
    }
}
#endregion
