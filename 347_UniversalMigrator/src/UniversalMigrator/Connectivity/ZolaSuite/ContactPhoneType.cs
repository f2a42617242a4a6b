namespace UniversalMigrator.Connectivity.ZolaSuite;

/// <summary>Type of phone number for a person or company.</summary>
public enum ContactPhoneType
{
	/// <summary>
	/// Zero marks an unset phone type; the named types run from 1 to 8 with explicit values, so
	/// none may be renumbered.
	/// </summary>
	Unknown = 0,

	/// <summary>Home</summary>
	Home = 1,
	/// <summary>Business (default)</summary>
	Business = 2,
	/// <summary>Toll free</summary>
	TollFree = 3,
	/// <summary>Mobile</summary>
	Mobile = 4,
	/// <summary>Fax</summary>
	Fax = 5,
	/// <summary>Pager</summary>
	Pager = 6,
	/// <summary>Direct</summary>
	Direct = 7,
	/// <summary>Other</summary>
	Other = 8,
	// Types that callers name and the list above lacks.
	Phone,
	Office,
}
