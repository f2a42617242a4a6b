namespace UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields
{
	/// <summary>
	/// Defines the possible data types for a custom field property.
	/// </summary>
	internal enum FieldDataType
	{
		/// <summary>Initial state.</summary>
		Unknown,
		/// <summary>Text.</summary>
		Text,
		/// <summary>Number</summary>
		Number,
		/// <summary>Date</summary>
		Date,
		/// <summary>Time</summary>
		Time,
		/// <summary>Checkbox</summary>
		Checkbox,
		/// <summary>Phone number</summary>
		PhoneNumber,
		/// <summary>Money</summary>
		Money,
		/// <summary>Social security number</summary>
		SocialSecurityNumber,
		/// <summary>Email address</summary>
		EmailAddress,
		/// <summary>Fax number</summary>
		FaxNumber,
		/// <summary>Web address</summary>
		WebAddress,
		/// <summary>Calculated field</summary>
		Calculated,
		/// <summary>Postal zip code</summary>
		ZipCode,
		/// <summary>Launcher custom field</summary>
		Launcher,
		/// <summary>Hidden text</summary>
		Hidden,
	}
}
