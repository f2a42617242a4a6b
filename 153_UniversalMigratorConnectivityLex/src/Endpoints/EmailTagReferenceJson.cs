using System.Text.Json;

namespace UniversalMigrator.Connectivity.LexWorkplace.Endpoints;

/// <summary>
/// A tag reference used in email JSON requests and responses.
/// </summary>
public record EmailTagReferenceJson : JsonRecord<long>
{
	/// <summary>
	/// The Name of the referenced tag.
	/// </summary>
	public string? Name { get; init; }

	/// <inheritdoc/>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Unlike the document tag reference, the Id here has no custom converter and is read by
		// the base record.
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
	}
}
