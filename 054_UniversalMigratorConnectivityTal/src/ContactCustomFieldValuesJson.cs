/*
 * Carries one contact's custom field values for one tab, keyed by organization, person and tab
 * IDs.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Tallerel;

/// <summary>Contact custom fields.</summary>
/// <seealso cref="ContactCustomFieldValueEndpoint"/>
public record ContactCustomFieldValuesJson : JsonRecord {
  public required long OrgId { get; init; }

  public required long PersonId { get; init; }

  public required long TabId { get; init; }

  /// <summary>
  /// Not required, so it stays null when deserialized JSON omits it.
  /// </summary>
  public JsonRecord? CustomData { get; init; }
}
