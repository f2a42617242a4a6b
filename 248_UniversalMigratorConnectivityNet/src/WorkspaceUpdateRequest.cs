/*
 * Carries optional workspace changes under the JSON names given in the attributes: an index
 * priority that stays null unless set, profile attributes keyed by number, and two flags that
 * default to true. The debugger view adds nothing beyond the base record. ToString prints all four
 * members.
 */
using System.Collections.Immutable;
using System.Text;
using System.Text.Json.Serialization;



namespace UniversalMigrator.Connectivity.NetDocuments;






public record WorkspaceUpdateRequest : DisplayRecord
{
	[JsonPropertyName("indexPriority")]
	public IndexPriority? IndexPriority { get; init; }
	[JsonPropertyName("profileAttributes")]
	public ImmutableDictionary<long, string> ProfileAttributes { get; init; } = ImmutableDictionary<long, string>.Empty;
	[JsonPropertyName("profileAttributesAllowPartial")]
	public bool ProfileAttributes_AllowPartial { get; init; } = true;
	[JsonPropertyName("profileAttributesAllowClosed")]
	public bool ProfileAttributes_AllowClosed { get; init; } = true;



	#region Display

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder);


	public override string ToString()
	{
		StringBuilder builder = new();
		builder.Append($"{GetType().Name} {{");
		if (PrintMembers(builder)) { builder.Append(' '); }
		builder.Append('}');
		return builder.ToString();
	}


	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder)) { builder.Append(", "); }
		builder.Append($"{nameof(IndexPriority)} = {IndexPriority.ToString()}, {nameof(ProfileAttributes)} = {ProfileAttributes}, {nameof(ProfileAttributes_AllowPartial)} = {ProfileAttributes_AllowPartial.ToString()}, {nameof(ProfileAttributes_AllowClosed)} = {ProfileAttributes_AllowClosed.ToString()}");
		return true;
	}

	#endregion
}
