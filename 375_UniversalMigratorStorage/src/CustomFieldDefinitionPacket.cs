/*
 * Defines a custom field: the entity type it attaches to, an optional container, its kind as a
 * string, its cardinality (one value by default), a required flag, visibility and security. It is
 * valid only with a valid parent type and a non-blank kind.
 */
namespace UniversalMigrator.Storage;

public class CustomFieldDefinitionPacket : CategoryPacket {
	/// <summary>
	/// A new definition frame with the setter applied to it, then created (see Frame.Create).
	/// </summary>
	public static Frame<CustomFieldDefinitionPacket> Create(Action<Frame<CustomFieldDefinitionPacket>> Setter) => Frame.Create(Setter);

	public PolymorphicType Parent { get; set; } = new();
	public PolymorphicId Container { get; set; } = new();

	#region Polymorphic member Kind
	public string Kind { get; set; } = "";
	#endregion

	public CustomFieldDefinitionPacketCardinality Cardinality { get; set; } = CustomFieldDefinitionPacketCardinality.OneValue;
	public bool Required { get; set; }
	public CustomFieldDefinitionPacketVisibility Visibility { get; set; }
	public CustomFieldDefinitionPacketSecurity Security { get; set; }

	public override bool IsValid() => base.IsValid() && Parent.IsValid() && Kind.IsNotBlank();

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Kind).Data.Add(Subject).Status.IsRequired(Required);

	/// <summary>
	/// Keeps the non-blank values among reference code, subject, description and the supplied id,
	/// in that order, and reduces them with Coalesce into a merge-field name.
	/// </summary>
	public string MergeField_Computed(string? Id = null) => new string?[] {
		ReferenceCode,
		Subject,
		Description,
		Id,
	}.WhereIsNotBlank().Coalesce();
}
