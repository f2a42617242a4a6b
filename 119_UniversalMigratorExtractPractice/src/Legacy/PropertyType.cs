using System;

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy
{
	// The enum PropertyType is built from DataModel.cs, which gives the same members their explicit
	// values.

	static class PropertyTypes
	{
		/// <summary>
		/// Maps the stored numeric code onto the enum; null and any code outside 0 to 7 become
		/// Unknown rather than throwing.
		/// </summary>
		public static PropertyType Parse( long? Input ) => Input switch
		{
			0 => PropertyType.InternalProperty,
			1 => PropertyType.MatterProperty,
			2 => PropertyType.SupplierProperty,
			3 => PropertyType.ClientProperty,
			4 => PropertyType.FileProperty,
			5 => PropertyType.WorkflowProperty,
			6 => PropertyType.EmployeeProperty,
			7 => PropertyType.TransactionProperty,

			_ => PropertyType.Unknown,
		};

	}
}
