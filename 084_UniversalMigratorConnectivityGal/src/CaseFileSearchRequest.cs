using System.IO;
using System.Text.Json;
using System.Web;

#pragma warning disable XS9030

#if DEBUG
#endif

namespace UniversalMigrator.Connectivity.Galnonix;

/// <summary>Represents the fields associated with searching Case File data.</summary>
public record CaseFileSearchRequest : DisplayRecord, IEquatable<CaseFileSearchRequest>
{
	/// <summary>Search words to find within the endpoint.</summary>
	public required string Search { get; init; }
	/// <summary>Whether to include deleted records.</summary>
	public bool IncludeDeleted { get; init; } = false;
	/// <summary>The count.</summary>
	public int Count { get; init; }
}
