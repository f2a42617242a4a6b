using Graph = Microsoft.Graph.Models;

namespace UniversalMigrator.Extract.Graph;

#region Return_Result
/// <summary>
/// Represents the common set of properties for a <see cref="ReturnResult"/>.
/// </summary>
/// <remarks>
/// Please derive new types from this type rather than use this directly.
/// </remarks>
public record ReturnResult
: DisplayRecord
{
}
#endregion
