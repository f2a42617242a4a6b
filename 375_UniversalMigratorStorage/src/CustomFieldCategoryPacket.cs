/*
 * Defines a category of custom fields with its kind, its visibility, the entity type it belongs to
 * and an optional parent category, plus a packet that links participants to such a category. The
 * parent category is read and written through the IParentCategoryPacket interface, whose
 * ParentCategory maps onto ParentCustomFieldCategory, so both names share one stored value.
 * PolymorphicType holds a type name, is valid only when that name is not blank, and carries an
 * Entity Framework Core index on Type.
 */
using Microsoft.EntityFrameworkCore;

namespace UniversalMigrator.Storage;

public class CustomFieldCategoryPacket : CategoryPacket, IParentCategoryPacket<CustomFieldCategoryPacket, CustomFieldCategoryPacketId>, IKind<CustomFieldCategoryPacketKind> {

	#region Polymorphic member Kind
	/// <summary>
	/// Storage.CustomFieldCategoryPacketKind
	/// </summary>
	public CustomFieldCategoryPacketKind Kind { get; set; }

	#endregion

	#region Polymorphic member ParentCategory
	/// <summary>
	/// Storage.CustomFieldCategoryPacket
	/// </summary>
	CustomFieldCategoryPacketId IParentCategoryPacket<CustomFieldCategoryPacket, CustomFieldCategoryPacketId>.ParentCategory {
		// This member is an explicit interface implementation, so it is reachable only through the
		// interface. The value lives in ParentCustomFieldCategory.
		get => ParentCustomFieldCategory;
		set => ParentCustomFieldCategory = value;
	}

	#endregion

	#region Polymorphic member Visibility
	/// <summary>
	/// Storage.CustomFieldCategoryPacketVisibility
	/// </summary>
	public CustomFieldCategoryPacketVisibility Visibility { get; set; }

	#endregion

	public PolymorphicType Parent { get; set; } = new();
	public CustomFieldCategoryPacketId ParentCustomFieldCategory { get; set; } = new();

	/// <summary>
	/// The debugger shows the parent type and marks the category visible only for the Visible
	/// value.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Parent.Type).Status.IsVisible(Visibility == CustomFieldCategoryPacketVisibility.Visible);
}

public class CustomFieldCategoryParticipatingEntityPacket : Packet {
	public PolymorphicIdKindRole Participant { get; set; } = new();
	public CustomFieldCategoryPacketId CustomFieldCategory { get; set; } = new();
	/// <summary>
	/// Valid only when the base packet, the category id and the participant all validate.
	/// </summary>
	public override bool IsValid() => base.IsValid() && CustomFieldCategory.IsValid() && Participant.IsValid();
}

[Index(nameof(Type))]
public class PolymorphicType : OwnedMember {
	public string Type { get; set; } = "";
	public override bool IsValid() => base.IsValid() && Type.IsNotBlank();
}
