using Graph = Microsoft.Graph.Models;
using Stor = UniversalMigrator.Storage;
using UMContent = UniversalMigrator.Content;

namespace UniversalMigrator.Extract.Graph;

#region Include_Drives_ForAllUsers
/// <inheritdoc cref="Graph.Drive"/>
/// <remarks/>
public record Include_Drives_ForAllUsers
: Include_Drives
{
}
#endregion
