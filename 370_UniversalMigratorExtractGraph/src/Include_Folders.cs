using Graph = Microsoft.Graph.Models;
using Stor = UniversalMigrator.Storage;
using UMContent = UniversalMigrator.Content;

namespace UniversalMigrator.Extract.Graph;

#region Include_Folders
/// <inheritdoc cref="Graph.Drive"/>
/// <remarks/>
public abstract record Include_Folders
: Include_Content
{
}
#endregion
