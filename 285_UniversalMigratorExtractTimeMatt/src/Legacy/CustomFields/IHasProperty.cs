namespace UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields
{
	/// <summary>
	/// Describes an object that has a custom field property schema.
	/// </summary>
	internal interface IHasProperty
	{
		/// <summary>
		/// Identifier of the custom field property schema this object is tied to.
		/// </summary>
		long PropertyId { get; }
	}
}
