using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LexWorkplace.Endpoints;

/// <summary>
/// A tag reference used in document JSON requests and responses.
/// </summary>
public record DocumentTagReferenceJson : JsonRecord<long>
{
	/// <summary>
	/// The Id of the referenced tag.
	/// </summary>
	[JsonConverter(typeof(LongParseJsonConverter))]
	public override long Id { get => base.Id; init => base.Id = value; }

	/// <summary>
	/// The Name of the referenced tag.
	/// </summary>
	public string? Name { get; init; }

	/// <inheritdoc/>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Adds the tag name to the debugger text built by the base record, so a tag shows as its
		// Id and name together.
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
	}
}
