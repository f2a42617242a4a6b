/*
 * Immutable custom action record keyed by a long Id whose debugger text chains UI_Reference into
 * the Prefix section, Label into the Data section and Target_Url into the Postfix section after
 * the base output.
 */
using System.Diagnostics;

namespace CYNOVIA.Clio.Entities.Json;
[DebuggerDisplay("{Id} {GetDebuggerDisplay(), nq}")]
public record CustomActionJson : JsonBase<long, CustomActionJson>
{
	public string? Label { get; init; }

	public string? Target_Url { get; init; }

	public CustomActionUiReference UI_Reference { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Prefix.Add(UI_Reference)
		.Data.Add(Label)
		.Postfix.Add(Target_Url);
}
