/*
 * Groups one TField per contact attribute and flattens them, after the base set's entries, into a
 * list in a fixed order.
 */
namespace UniversalMigrator.Connectivity.CenterBase;

public record ContactFieldSet<TField, TOption>
  : FieldSet<TField, TOption> {
  public required TField Company_Id { get; init; }
  public required TField Name_First { get; init; }
  public required TField Name_Middle { get; init; }
  public required TField Name_Last { get; init; }
  public required TField Prefix { get; init; }
  public required TField Suffix { get; init; }
  public required TField Status { get; init; }
  public required TField DateOfBirth { get; init; }
  public required TField SocialSecurityNumber { get; init; }

  /// <summary>
  /// The result holds the base entries first, then these nine; a new property must be added here
  /// too or the list omits it.
  /// </summary>
  public override List<TField> ToList()
    => [
      .. base.ToList(),
      Company_Id,
      Name_First,
      Name_Middle,
      Name_Last,
      Prefix,
      Suffix,
      Status,
      DateOfBirth,
      SocialSecurityNumber
    ];
}
