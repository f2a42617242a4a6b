namespace UniversalMigrator.Connectivity.FirmCentral.Contacts.Details;

public enum ContactType
{
	/// <summary>
	/// Unknown is zero, the default, so an unset contact reads as neither Person nor Organization.
	/// </summary>
	Unknown,
	Person,
	Organization,
	// A type that the extract agents map and the list above lacks.
	Company,
}
