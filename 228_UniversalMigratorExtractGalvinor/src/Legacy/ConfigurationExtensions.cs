/*
 * Gives CustomFieldDefinition one test per renamable field label, each reporting whether the
 * stored label still equals the default that CustomizableFields lists for that field. Each method
 * reads one property and compares it with the matching entry's DefaultValue, and none of them
 * reads or changes any other state.
 */
namespace UniversalMigrator.Extract.Galvinor.Legacy
{
	internal static class ConfigurationExtensions
	{
		/// <summary>
		/// The check uses ==, and when both sides are strings this is an ordinal, case-sensitive
		/// match, so a stored value of "contact", or null, returns false against the default
		/// "Contact".
		/// </summary>
		public static bool IsContactDefault(this CustomFieldDefinition This) => This.Contact == CustomizableFields.Contact.DefaultValue;
		public static bool IsOrigAttyDefault(this CustomFieldDefinition This) => This.OrigAtty == CustomizableFields.OrigAtty.DefaultValue;
		public static bool IsReferredByDefault(this CustomFieldDefinition This) => This.ReferredBy == CustomizableFields.ReferredBy.DefaultValue;
		public static bool IsClientTypeDefault(this CustomFieldDefinition This) => This.ClientType == CustomizableFields.ClientType.DefaultValue;
		public static bool IsClientGroupDefault(this CustomFieldDefinition This) => This.ClientGroup == CustomizableFields.ClientGroup.DefaultValue;
		public static bool IsDepartmentDefault(this CustomFieldDefinition This) => This.Department == CustomizableFields.Department.DefaultValue;
		public static bool IsLocationDefault(this CustomFieldDefinition This) => This.Location == CustomizableFields.Location.DefaultValue;
		public static bool IsEmailDefault(this CustomFieldDefinition This) => This.Email == CustomizableFields.Email.DefaultValue;
		public static bool IsMatterTitleDefault(this CustomFieldDefinition This) => This.MatterTitle == CustomizableFields.MatterTitle.DefaultValue;
		public static bool IsLine2Default(this CustomFieldDefinition This) => This.Line2 == CustomizableFields.Line2.DefaultValue;
		public static bool IsLine3Default(this CustomFieldDefinition This) => This.Line3 == CustomizableFields.Line3.DefaultValue;
		public static bool IsLine4Default(this CustomFieldDefinition This) => This.Line4 == CustomizableFields.Line4.DefaultValue;
		public static bool IsLine5Default(this CustomFieldDefinition This) => This.Line5 == CustomizableFields.Line5.DefaultValue;
		public static bool IsRespAttyDefault(this CustomFieldDefinition This) => This.RespAtty == CustomizableFields.RespAtty.DefaultValue;
		public static bool IsBillingAttyDefault(this CustomFieldDefinition This) => This.BillingAtty == CustomizableFields.BillingAtty.DefaultValue;
		public static bool IsMatterTypeDefault(this CustomFieldDefinition This) => This.MatterType == CustomizableFields.MatterType.DefaultValue;
		public static bool IsMatterGroupDefault(this CustomFieldDefinition This) => This.MatterGroup == CustomizableFields.MatterGroup.DefaultValue;
	}
}
