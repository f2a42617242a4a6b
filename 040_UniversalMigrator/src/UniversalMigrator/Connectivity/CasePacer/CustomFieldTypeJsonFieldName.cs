namespace UniversalMigrator.Connectivity.CasePacer;

/// <summary>
///   The CasePacer <c>customfieldtype_json</c> field-name
///   discriminator enumeration — wire-side JSON property that holds
///   the typed value.
/// </summary>
public enum CustomFieldTypeJsonFieldName
{
   /// <summary>
   /// Zero is the default value, so an unset discriminator reads as Unknown.
   /// </summary>
   Unknown = 0,

   BoolVal = 1,

   DecimalVal = 2,

   DateTimeVal = 3,

   StringVal = 4
}
