/*
 * Builds request content holding a single Id member of any type. RequestJsons.GetById wraps it in
 * a FilterRequestJson.
 */
using System.Dynamic;
using System.Text;
namespace UniversalMigrator.Connectivity.SimpleLaw;

public record IdRequestJson<TId>
  : RequestJson
{
  #region Properties

  public required TId Id
  {
    get;
    init;
  } = default!;

  #endregion

  #region Methods

  /// <summary>
  /// Builds a fresh object holding only Id and does not start from the base's empty object. Because
  /// Id is required, every instance has it set at construction.
  /// </summary>
  protected override ExpandoObject? GetNextContent()
  {
    return
      new ExpandoObject()
        .AddProperty(Id, nameof(Id));
  }

  public override string ToString()
  {
    var Builder = new StringBuilder();
    Builder.Append(nameof(IdRequestJson<TId>));
    Builder.Append(" { ");
    if (PrintMembers(Builder))
    {
      Builder.Append(' ');
    }

    Builder.Append('}');
    return Builder.ToString();
  }

  protected override bool PrintMembers(StringBuilder Builder)
  {
    var InheritedPrint = base.PrintMembers(Builder);
    if (InheritedPrint)
    {
      Builder.Append(", ");
    }

    Builder.Append(nameof(Id));
    Builder.Append($" = ");
    Builder.Append(Id);
    return true;
  }

  #endregion
}
