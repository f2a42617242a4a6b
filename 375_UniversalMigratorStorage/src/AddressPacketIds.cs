namespace UniversalMigrator.Storage;

/// <summary>
/// The parts that tell apart the ids of a contact's phone numbers: each gives its own name.
/// </summary>
public static class PhoneAddressPacketIds
{
	public static string Fax { get; } = nameof(Fax);

	public static string Work { get; } = nameof(Work);

	public static string WorkPhone { get; } = nameof(WorkPhone);

	public static string HomePhone { get; } = nameof(HomePhone);

	public static string MobilePhone { get; } = nameof(MobilePhone);
}

/// <summary>
/// The parts that tell apart the ids of a contact's e-mail addresses: each gives its own name.
/// </summary>
public static class EmailAddressPacketIds
{
	public static string Other { get; } = nameof(Other);

	public static string Office { get; } = nameof(Office);

	public static string WorkEmail { get; } = nameof(WorkEmail);
}

/// <summary>
/// The ids of the categories that a contact takes part in by its role rather than by a category
/// of the source: each gives its own name.
/// </summary>
public static class ParticipatingContactCategory_SpecialIds
{
	public static string OtherAttorney { get; } = nameof(OtherAttorney);
}
