/*
 * Fluent setters for the contact, address and participant packets. Each method writes one value
 * into the packet it is given and returns that same instance, so a chain builds one object without
 * copies. The generic methods are constrained to Packet or AddressPacket yet return TPacket, so
 * after SetId on a PhoneAddressPacket the chain still sees a PhoneAddressPacket and can call
 * WithPhoneNumber. No method checks its input.
 */
namespace UniversalMigrator.Extract.CaseAdvantage.Agents;

/// <summary>
/// The chained setters that the misc contact agent fills its packets with: each sets one field of
/// the packet and hands the packet on, so the chain ends in the packet's Create or CreateIfValid.
/// </summary>
internal static class PacketBuilders
{
	/// <summary>
	/// Being extension methods, these accept a null receiver without complaint; the first
	/// assignment then throws NullReferenceException.
	/// </summary>
	public static TPacket SetId<TPacket>(this TPacket This, string Id) where TPacket : Packet
	{
		This.Id = Id;
		return This;
	}

	public static TPacket WithDisplayOrder<TPacket>(this TPacket This, long idx) where TPacket : Packet
	{
		This.DisplayOrder = idx;
		return This;
	}

	public static TPacket WithUpdated<TPacket>(this TPacket This, DateTimeOffset? At) where TPacket : Packet
	{
		// Writes into the object already held by Updated instead of replacing it, so Updated must
		// be non-null before this call; a null At is stored as is.
		This.Updated.At = At;
		return This;
	}

	public static ContactPacket WithKind(this ContactPacket This, ContactPacketKind Kind) { This.Kind = Kind; return This; }
	/// <summary>
	/// The ! operator only silences the nullable warning: a null argument is stored unchanged in
	/// the field, here and in every string setter below.
	/// </summary>
	public static ContactPacket WithFullName(this ContactPacket This, string? FullName) { This.FullName = FullName!; return This; }
	public static ContactPacket WithPrefix(this ContactPacket This, string? Prefix) { This.Prefix = Prefix!; return This; }
	public static ContactPacket WithFirstName(this ContactPacket This, string? FirstName) { This.FirstName = FirstName!; return This; }
	public static ContactPacket WithMiddleName(this ContactPacket This, string? MiddleName) { This.MiddleName = MiddleName!; return This; }
	public static ContactPacket WithLastName(this ContactPacket This, string? LastName) { This.LastName = LastName!; return This; }
	public static ContactPacket WithSuffix(this ContactPacket This, string? Suffix) { This.Suffix = Suffix!; return This; }

	public static TPacket WithSubject<TPacket>(this TPacket This, string? Subject) where TPacket : AddressPacket { This.Subject = Subject!; return This; }
	public static TPacket WithLocation<TPacket>(this TPacket This, AddressPacketLocation Location) where TPacket : AddressPacket { This.Location = Location; return This; }
	/// <summary>
	/// PolymorphicIds.From receives the id first and the type second, the reverse of the argument
	/// order of WithParticipant below.
	/// </summary>
	public static TPacket WithParent<TPacket>(this TPacket This, string Id, string Type) where TPacket : AddressPacket { This.Parent = PolymorphicIds.From(Id, Type); return This; }

	public static PostalAddressPacket WithCity(this PostalAddressPacket This, string? City) { This.City = City!; return This; }
	public static PostalAddressPacket WithRegion(this PostalAddressPacket This, string? Region) { This.Region = Region!; return This; }
	public static PostalAddressPacket WithPostalCode(this PostalAddressPacket This, string? PostalCode) { This.PostalCode = PostalCode!; return This; }

	/// <summary>
	/// Overloads the ContactPacket WithKind above; the receiver's static type picks which one runs.
	/// </summary>
	public static PhoneAddressPacket WithKind(this PhoneAddressPacket This, PhoneAddressPacketKind Kind) { This.Kind = Kind; return This; }
	public static PhoneAddressPacket WithPhoneNumber(this PhoneAddressPacket This, string? PhoneNumber) { This.PhoneNumber = PhoneNumber!; return This; }
	public static PhoneAddressPacket WithExtension(this PhoneAddressPacket This, string? Extension) { This.Extension = Extension!; return This; }

	public static EmailAddressPacket WithValue(this EmailAddressPacket This, string? Value) { This.Value = Value!; return This; }

	public static ContactCategoryParticipatingEntityPacket WithContactCategoryId(this ContactCategoryParticipatingEntityPacket This, string Id) { This.ContactCategory.Id = Id; return This; }

	public static ContactCategoryParticipatingEntityPacket WithParticipant(this ContactCategoryParticipatingEntityPacket This, string Type, string Id)
	{
		This.Participant.Type = Type;
		This.Participant.Id = Id;
		return This;
	}
}
