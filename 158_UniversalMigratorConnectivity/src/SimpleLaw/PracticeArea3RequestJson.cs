/*
 * Describes practice-area content made of a reference code, a subject, a description and a
 * PracticeArea2Id link, each held as an Optional<string>. These fields are added, in declaration
 * order, to whatever content the BaseRequestJson base produces, and they are printed after the
 * base members.
 */
using System.Dynamic;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.SimpleLaw;

public record PracticeArea3RequestJson
  : BaseRequestJson
{
  #region Properties

  public Optional<string> ReferenceCode
  {
    get;
    init;
  } = default!;

  public Optional<string> Subject
  {
    get;
    init;
  } = default!;

  public Optional<string> Description
  {
    get;
    init;
  } = default!;

  public Optional<string> PracticeArea2Id
  {
    get;
    init;
  } = default!;

  #endregion

  #region Methods

  /// <summary>
  /// Starts from the base content, or from a new empty object when the base returns null, so the
  /// four fields always land on a non-null object. Member names come from nameof, so renaming a
  /// property also renames the member it produces.
  /// </summary>
  protected override ExpandoObject? GetNextContent()
  {
    return
      (base.GetNextContent()
        ?? new ExpandoObject())
        .AddProperty(ReferenceCode, nameof(ReferenceCode))
        .AddProperty(Subject, nameof(Subject))
        .AddProperty(Description, nameof(Description))
        .AddProperty(PracticeArea2Id, nameof(PracticeArea2Id));
  }

  /// <summary>
  /// Writes a separator only when the base printed something, then always reports true so that
  /// ToString closes with a space.
  /// </summary>
  protected override bool PrintMembers(StringBuilder Builder)
  {
    var InheritedPrint = base.PrintMembers(Builder);
    if (InheritedPrint)
    {
      Builder.Append(", ");
    }

    Builder.Append(nameof(ReferenceCode));
    Builder.Append($" = ");
    Builder.Append(ReferenceCode);
    Builder.Append(", ");
    Builder.Append(nameof(Subject));
    Builder.Append($" = ");
    Builder.Append(Subject);
    Builder.Append(", ");
    Builder.Append(nameof(Description));
    Builder.Append($" = ");
    Builder.Append(Description);
    Builder.Append(", ");
    Builder.Append(nameof(PracticeArea2Id));
    Builder.Append($" = ");
    Builder.Append(PracticeArea2Id);
    return true;
  }

  #endregion
}
