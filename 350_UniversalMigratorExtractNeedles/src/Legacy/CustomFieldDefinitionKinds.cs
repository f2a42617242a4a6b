/*
 * Turns a FIELDTYPE string into a CustomFieldDefinitionKind, ignoring case through
 * ToUpperInvariant, and null or any unlisted text gives Unknown.
 */
namespace UniversalMigrator.Extract.Needles.Legacy;

internal static class CustomFieldDefinitionKinds
{
  public static CustomFieldDefinitionKind Parse(string? Input)
  {
    // The names do not match the kinds one to one: "BOOL" gives Checkbox rather than Boolean, and
    // "DIGIT" gives Contact, so "bool" and "Boolean" land on different kinds.
    return Input?.ToUpperInvariant() switch
    {
      "TEXT" => CustomFieldDefinitionKind.Text,
      "BOOLEAN" => CustomFieldDefinitionKind.Boolean,
      "BOOL" => CustomFieldDefinitionKind.Checkbox,
      "DATE" => CustomFieldDefinitionKind.Date,
      "PICKLIST" => CustomFieldDefinitionKind.Picklist,
      "MONEY" => CustomFieldDefinitionKind.Money,
      "DIGIT" => CustomFieldDefinitionKind.Contact,
      "NUMBER" => CustomFieldDefinitionKind.Number,
      "USER" => CustomFieldDefinitionKind.User,
      "STATE" => CustomFieldDefinitionKind.State,
      "TIME" => CustomFieldDefinitionKind.Time,
      _ => CustomFieldDefinitionKind.Unknown
    };
  }
}
