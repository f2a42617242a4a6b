/*
 * Record for a contact label, keyed through its base record, carrying namespace, display names and
 * a label type.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Wix;

public record ContactLabelJson : KeyJsonBase
{
	public string? Namespace { get; init; }
	public string? NamespaceDisplayName { get; init; }
	public string? DisplayName { get; init; }
	public string? LabelType { get; init; }

	/// <summary>
	/// Keeps whatever the base adds to the debugger text, then puts the label type in the type slot
	/// and the display name in the data slot.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Type.Add(LabelType).Data.Add(DisplayName);
}
