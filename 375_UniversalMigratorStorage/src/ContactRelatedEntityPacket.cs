/*
 * Links a parent entity to a child entity, each given by id, kind and role, and names the
 * relationship kinds as strings.
 */
namespace UniversalMigrator.Storage;

public class ContactRelatedEntityPacket : Packet {
	public PolymorphicIdKindRole Parent { get; set; } = new();
	public PolymorphicIdKindRole Child { get; set; } = new();

	/// <summary>
	/// The debugger shows the link as "parentId-&gt;childId".
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add($"{Parent.Id}->{Child.Id}");

	/// <summary>
	/// Valid only when the base packet and both ends of the link validate.
	/// </summary>
	public override bool IsValid() => base.IsValid() && Parent.IsValid() && Child.IsValid();
}

/// <summary>
/// Most names form pairs for the two sides of one relationship, such as Employer and Employee or
/// Trust and Trustee. Relative stands alone, and None is the empty string.
/// </summary>
public static class ContactRelatedEntityPacketKind {
	public static string Client => "Client";
	public static string Provider => "Provider";
	public static string BillingDepartment => "BillingDepartment";
	public static string Referrer => "Referrer";
	public static string Referral => "Referral";
	public static string Employer => "Employer";
	public static string Employee => "Employee";
	public static string Relative => "Relative";
	public static string Trust => "Trust";
	public static string Trustee => "Trustee";
	public static string ParentOrganization => "ParentOrganization";
	public static string ChildDepartment => "ChildDepartment";
	public static string Group => "Group";
	public static string GroupMember => "GroupMember";
	public static string None => "";
}
