namespace UniversalMigrator.Connectivity.ZolaSuite;

/// <summary>Type of address for an address of a person or company.</summary>
public enum ContactAddressType
{
	/// <summary>
	/// Zero is the value a missing or unset field gets by default, so it is kept apart from every
	/// named type.
	/// </summary>
	Unknown = 0,

	/// <summary>Home</summary>
	Home = 1,
	/// <summary>Work (default)</summary>
	Work,
	/// <summary>Billing</summary>
	Billing,
	/// <summary>Other</summary>
	Other,
	// Types that callers name and the list above lacks.
	Shipping,
	Physical,
}
