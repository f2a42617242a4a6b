using System.Collections.Generic;

namespace UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields
{
	/// <summary>
	/// Describes an object that has custom column schemas.
	/// </summary>
	internal interface IHasColumns
	{
		/// <summary>
		/// Returns the custom column schemas this object defines; the shown code sets no order or
		/// count.
		/// </summary>
		IEnumerable<CustomColumnSchema> GetColumns();
	}
}
