/*
 * Immutable picklist option record keyed by a long Id that carries its Option text and, through
 * IDeleted_At, a nullable deletion time. Only Option reaches the debugger text.
 */
using System.Diagnostics;

namespace CYNOVIA.Clio.Entities.Json;
[DebuggerDisplay("{Id} {GetDebuggerDisplay(), nq}")]
public record CustomFieldDefinitionPicklistOptionJson : JsonBase<long, CustomFieldDefinitionPicklistOptionJson>, IDeleted_At
{
	public string? Option { get; init; }

	public DateTimeOffset? Deleted_At { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Option);
}
