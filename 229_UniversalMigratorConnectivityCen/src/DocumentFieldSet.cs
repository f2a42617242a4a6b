/*
 * Groups one TField per document attribute, such as paths, size and version, and flattens them
 * after the base entries into a list.
 */
namespace UniversalMigrator.Connectivity.CenterBase;

public record DocumentFieldSet<TField, TOption>
  : FieldSet<TField, TOption> {
  public required TField Category { get; init; }
  public required TField DocumentCode { get; init; }
  public required TField Description { get; init; }
  public required TField ExtraPath { get; init; }
  public required TField OriginalPath { get; init; }
  public required TField Matter { get; init; }
  public required TField PotentialNewClient { get; init; }
  public required TField Size { get; init; }
  public required TField Version { get; init; }

  /// <summary>
  /// The nine entries follow the base ones in declared order, so reordering them shifts the
  /// position of every later entry.
  /// </summary>
  public override List<TField> ToList()
    => [
      .. base.ToList(),
      Category,
      DocumentCode,
      Description,
      ExtraPath,
      OriginalPath,
      Matter,
      PotentialNewClient,
      Size,
      Version
    ];
}
