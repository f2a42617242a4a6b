/*
 * Declares the contact category packet and a set of well-known contact category names. The packet
 * exposes its parent through the generic parent-category interface by forwarding to its own typed
 * property. Each name except ClosingUser is read once from Strings.Current.
 */
using System.ComponentModel.DataAnnotations;
using System.Security;
using System.Text.Json.Serialization;
using Framework.Invalid;

namespace UniversalMigrator.Storage;

#nullable disable

public class ContactCategoryPacket : CategoryPacket, IParentCategoryPacket<ContactCategoryPacket, ContactCategoryPacketId>
{
	/// <summary>
	/// The explicit interface member forwards both get and set to ParentContactCategory, so code
	/// using the generic interface and code using this class change the same value.
	/// </summary>
	ContactCategoryPacketId IParentCategoryPacket<ContactCategoryPacket, ContactCategoryPacketId>.ParentCategory { get => ParentContactCategory; set => ParentContactCategory = value; }

	/// <summary>
	/// Starts as a new id object rather than null.
	/// </summary>
	public ContactCategoryPacketId ParentContactCategory { get; set; } = new();
}

public static class ContactCategoryPacketNames
{
	/// <summary>
	/// A get-only auto-property with an initializer is evaluated once, when the class is first
	/// used. A later change to Strings.Current is not picked up.
	/// </summary>
	public static string AdverseParty { get; } = Strings.Current.ContactCategoryPacketName_AdverseParty();

	public static string Bank { get; } = Strings.Current.ContactCategoryPacketName_Bank();

	public static string Client { get; } = Strings.Current.ContactCategoryPacketName_Client();

	public static string Creditor { get; } = Strings.Current.ContactCategoryPacketName_Creditor();

	public static string Court { get; } = Strings.Current.ContactCategoryPacketName_Court();

	public static string Expert { get; } = Strings.Current.ContactCategoryPacketName_Expert();

	public static string Insurance { get; } = Strings.Current.ContactCategoryPacketName_Insurance();

	public static string Judge { get; } = Strings.Current.ContactCategoryPacketName_Judge();

	public static string LawFirm { get; } = Strings.Current.ContactCategoryPacketName_LawFirm();

	public static string RelatedParty { get; } = Strings.Current.ContactCategoryPacketName_RelatedParty();

	public static string Vendor { get; } = Strings.Current.ContactCategoryPacketName_Vendor();

	public static string Witness { get; } = Strings.Current.ContactCategoryPacketName_Witness();

	/// <summary>
	/// The name that callers use for the category of the user who closes a matter; its text is not in
	/// this repository, so it gives its own name.
	/// </summary>
	public static string ClosingUser { get; } = nameof(ClosingUser);
}
