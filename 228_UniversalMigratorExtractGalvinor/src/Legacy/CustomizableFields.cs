using System;

namespace UniversalMigrator.Extract.Galvinor.Legacy
{
	/// <summary>
	/// Each entry pairs a field label the billing system lets users rename with the label it ships
	/// with, and names the column of the label table (CLDFLT) that holds it.
	/// </summary>
	internal static class CustomizableFields
	{
		/// <summary>
		/// The columns are those that CustomFieldDefinition selects; add a new field with its own
		/// explicit column.
		/// </summary>
		public static CustomizableField Contact { get; } = new CustomizableField { DefaultValue = "Contact", Column = "CONTACT" };
		public static CustomizableField OrigAtty { get; } = new CustomizableField { DefaultValue = "Orig. Atty.", Column = "ORIG_ATTY" };
		public static CustomizableField ReferredBy { get; } = new CustomizableField { DefaultValue = "Referred By", Column = "REFERRED_BY" };
		public static CustomizableField ClientType { get; } = new CustomizableField { DefaultValue = "Client Type", Column = "CLIENTYPE" };
		public static CustomizableField ClientGroup { get; } = new CustomizableField { DefaultValue = "Client Group", Column = "CLIENGRP" };
		public static CustomizableField Department { get; } = new CustomizableField { DefaultValue = "Department", Column = "DEPARTMNT" };
		public static CustomizableField Location { get; } = new CustomizableField { DefaultValue = "Location", Column = "MATLOC" };
		public static CustomizableField Email { get; } = new CustomizableField { DefaultValue = "Email", Column = "MATEMAIL" };
		public static CustomizableField MatterTitle { get; } = new CustomizableField { DefaultValue = "Matter Title", Column = "MATTER" };
		public static CustomizableField Line2 { get; } = new CustomizableField { DefaultValue = "Line 2", Column = "MATTXT2" };
		public static CustomizableField Line3 { get; } = new CustomizableField { DefaultValue = "Line 3", Column = "MATTXT3" };
		public static CustomizableField Line4 { get; } = new CustomizableField { DefaultValue = "Line 4", Column = "MATTXT4" };
		public static CustomizableField Line5 { get; } = new CustomizableField { DefaultValue = "Line 5", Column = "MATTXT5" };
		public static CustomizableField RespAtty { get; } = new CustomizableField { DefaultValue = "Resp. Atty.", Column = "RESP_ATTY" };
		public static CustomizableField BillingAtty { get; } = new CustomizableField { DefaultValue = "Billing Atty.", Column = "BILL_ATTY" };
		public static CustomizableField MatterType { get; } = new CustomizableField { DefaultValue = "Matter Type", Column = "MATTYPE" };
		public static CustomizableField MatterGroup { get; } = new CustomizableField { DefaultValue = "Matter Group", Column = "MATGRP" };
	}
}
