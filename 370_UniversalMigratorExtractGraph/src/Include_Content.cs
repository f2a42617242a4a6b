using System.Text.Json.Serialization;
using Graph = Microsoft.Graph.Models;

namespace UniversalMigrator.Extract.Graph;

#region Include_Content
/// <inheritdoc cref="Graph.DirectoryObject"/>
/// <remarks/>
[JsonDerivedType(typeof(Include_Folders_ById))]
[JsonDerivedType(typeof(Include_Drives_ById))]
[JsonDerivedType(typeof(Include_Drives_BySiteId))]
[JsonDerivedType(typeof(Include_Drives_ByUserId))]
[JsonDerivedType(typeof(Include_Drives_ByGroupId))]
[JsonDerivedType(typeof(Include_Drives_ForMe))]
[JsonDerivedType(typeof(Include_Drives_ForOrganization))]
[JsonDerivedType(typeof(Include_Drives_ForAllSites))]
[JsonDerivedType(typeof(Include_Drives_ForAllUsers))]
[JsonDerivedType(typeof(Include_Drives_ForAllGroups))]
public abstract record Include_Content
: DisplayRecord
{
}
#endregion
