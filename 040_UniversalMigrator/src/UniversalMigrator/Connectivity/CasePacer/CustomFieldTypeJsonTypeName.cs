using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePacer;

/// <summary>
///   The CasePacer <c>customfieldtype_json</c> type-name enumeration
///   — the upstream value type of a custom field.
/// </summary>
public enum CustomFieldTypeJsonTypeName
{
   /// <summary>
   /// Zero is the default value, so unset types read as Unknown.
   /// </summary>
   Unknown = 0,

   Bool = 1,

   Currency = 2,

   DateTime = 3,

   Date = 4,

   Decimal = 5,

   String = 6,

   Url = 7,

   DropDown = 8,

   State = 9,

   /// <summary>
   /// The wire name contains a space, so the attribute maps "Text Area" to this member; renaming
   /// the member alone leaves the wire name unchanged.
   /// </summary>
   [JsonPropertyName("Text Area")]
   TextArea = 10
}
