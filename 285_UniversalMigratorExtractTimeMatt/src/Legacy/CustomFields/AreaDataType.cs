namespace UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields
{
	/// <summary>
	/// Defines the possible data types for an area custom field property.
	/// </summary>
	internal enum AreaDataType
	{
		/// <summary>Initial state.</summary>
		Unknown,
		/// <summary>United States format address.</summary>
		LocalAddress,
		/// <summary>This name is used for phonetic information in other languages (e.g. Japanese).</summary>
		Custom6,
		/// <summary>This name is used for UTF-8 information in other languages.</summary>
		Custom8,
		/// <summary>International format address.</summary>
		InternationalAddress,
		/// <summary>Memo or other long-form text</summary>
		Memo,
		/// <summary>List property with multiple items</summary>
		List,
		/// <summary>Hidden text</summary>
		Hidden,
	}
}
