namespace UniversalMigrator.Connectivity.FirmCentral.Contacts;

public enum AddressType
{
	/// <summary>
	/// Unknown sits at zero, the default, so an unset address kind reads as Unknown rather than
	/// Home.
	/// </summary>
	Unknown,
	Home,
	Work,
	Other,
	// Types that the extract agents map and the list above lacks.
	Business,
}

public enum EmailType
{
	Unknown,
	Home,
	Work,
	Other,
	// Types that the extract agents map and the list above lacks.
	Email,
	WebSite,
}

public enum PhoneType
{
	Unknown,
	Home,
	Work,
	Mobile,
	Fax,
	Other,
	// Types that the extract agents map and the list above lacks.
	Business,
	BusinessFax,
	Cell,
	Pager,
}
