/*
 * Immutable record holding the parameters of a person search. Every property except direction has
 * a default, so callers set only the values that differ, through init or a with expression.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Tallerel;

public record PersonSearchRequest
  : JsonBase
{
  public string query { get; init; } = string.Empty;

  public ImmutableArray<long> filterByOrgIDs { get; init; } = [];

  public ImmutableArray<long> filterByPersonTypeIDs { get; init; } = [];

  public ImmutableArray<object> filterByHashtags { get; init; } = [];

  public bool filterByIsArchived { get; init; } = true;

  public bool includeAggregateCounts { get; init; } = false;

  public int skip { get; init; } = 0;

  /// <summary>
  /// Nullable and null by default, separate from skip, which is a plain count that starts at 0.
  /// </summary>
  public long? skipToPersonID { get; init; } = null;

  public int take { get; init; } = 100;

  public string sort { get; init; } = "fullName";

  /// <summary>
  /// There is no initializer, so direction stays null until a caller sets it.
  /// </summary>
  public string direction { get; init; }
}
