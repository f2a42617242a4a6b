using Graph = Microsoft.Graph.Models;
using Stor = UniversalMigrator.Storage;
using UMContent = UniversalMigrator.Content;

namespace UniversalMigrator.Extract.Graph;

#region Include_Drives_ForAllGroups
/// <inheritdoc cref="Graph.Drive"/>
/// <remarks/>
public record Include_Drives_ForAllGroups
: Include_Drives
{
}
#endregion
