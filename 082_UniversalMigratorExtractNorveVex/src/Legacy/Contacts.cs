namespace UniversalMigrator.Extract.NorveVex.Legacy;

internal static class Contacts
{
	/// <summary>
	/// A contact stands for a user when its type signs in: every type but a plain contact, an
	/// employer and an unknown one.
	/// </summary>
	public static bool IsUser(this Contact Input) => Input.Type is not (ContactType.Contact or ContactType.Employer or ContactType.Unknown);
}
