using Graph = Microsoft.Graph.Models;
using Stor = UniversalMigrator.Storage;
using UMContent = UniversalMigrator.Content;

namespace UniversalMigrator.Extract.Graph;

#region Include_Drives
/// <inheritdoc cref="Graph.Drive"/>
/// <remarks/>
public abstract record Include_Drives
: Include_Content
{
}
#endregion
