using System;

namespace UniversalMigrator.Extract.Galvinor.Legacy
{
	/// <summary>
	/// Each entry pairs a field label the billing system lets users rename with the label it ships
	/// with. Column is only carried here; nothing shown reads it.
	/// </summary>
	internal static class CustomizableFields
	{
		/// <summary>
		/// Column numbers are not contiguous, so they cannot be derived from declaration order; add
		/// a new field with its own explicit column.
		/// </summary>
		public static CustomizableField Contact { get; } = new CustomizableField { DefaultValue = "Contact", Column = 103 };
		public static CustomizableField OrigAtty { get; } = new CustomizableField { DefaultValue = "Orig. Atty.", Column = 132 };
		public static CustomizableField ReferredBy { get; } = new CustomizableField { DefaultValue = "Referred By", Column = 133 };
		public static CustomizableField ClientType { get; } = new CustomizableField { DefaultValue = "Client Type", Column = 139 };
		public static CustomizableField ClientGroup { get; } = new CustomizableField { DefaultValue = "Client Group", Column = 145 };
		public static CustomizableField Department { get; } = new CustomizableField { DefaultValue = "Department", Column = 156 };
		public static CustomizableField Location { get; } = new CustomizableField { DefaultValue = "Location", Column = 161 };
		public static CustomizableField Email { get; } = new CustomizableField { DefaultValue = "Email", Column = 162 };
		public static CustomizableField MatterTitle { get; } = new CustomizableField { DefaultValue = "Matter Title", Column = 197 };
		public static CustomizableField Line2 { get; } = new CustomizableField { DefaultValue = "Line 2", Column = 198 };
		public static CustomizableField Line3 { get; } = new CustomizableField { DefaultValue = "Line 3", Column = 199 };
		public static CustomizableField Line4 { get; } = new CustomizableField { DefaultValue = "Line 4", Column = 200 };
		public static CustomizableField Line5 { get; } = new CustomizableField { DefaultValue = "Line 5", Column = 201 };
		public static CustomizableField RespAtty { get; } = new CustomizableField { DefaultValue = "Resp. Atty.", Column = 204 };
		public static CustomizableField BillingAtty { get; } = new CustomizableField { DefaultValue = "Billing Atty.", Column = 205 };
		public static CustomizableField MatterType { get; } = new CustomizableField { DefaultValue = "Matter Type", Column = 225 };
		public static CustomizableField MatterGroup { get; } = new CustomizableField { DefaultValue = "Matter Group", Column = 231 };
	}
}
