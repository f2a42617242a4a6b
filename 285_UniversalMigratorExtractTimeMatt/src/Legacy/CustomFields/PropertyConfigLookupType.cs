namespace UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields
{
	/// <summary>
	/// Defines the possible lookup types for a custom field property configuration.
	/// </summary>
	internal enum PropertyConfigLookupType
	{
		/// <summary>Initial state.</summary>
		None,
		/// <summary>Contacts</summary>
		Contact,
		/// <summary>Matters</summary>
		Matter,
		/// <summary>Staff members</summary>
		Staff,
		/// <summary>Users</summary>
		User,
		/// <summary>Events</summary>
		Event,
		/// <summary>To-dos</summary>
		ToDo,
		/// <summary>From-file</summary>
		FromFile,
		/// <summary>Custom Contact List set</summary>
		Custom1,
		/// <summary>Custom Matter List set</summary>
		Custom2,
		/// <summary>Custom Staff List set</summary>
		Custom3,
		/// <summary>Custom User List set</summary>
		Custom4,
		/// <summary>Custom Event List set</summary>
		Custom5,
	}
}
