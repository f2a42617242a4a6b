using System;

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy
{
#pragma warning disable CA1027 // Mark enums with FlagsAttribute
	enum PropertyType
	{
		/// <summary>
		/// Unknown is enum value 0 but stands for no stored code, so stored code 0 maps to
		/// InternalProperty, not here.
		/// </summary>
		Unknown,

		InternalProperty,
		MatterProperty,
		SupplierProperty,
		ClientProperty,
		FileProperty,
		WorkflowProperty,
		EmployeeProperty,
		TransactionProperty,
	}
#pragma warning restore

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
