/*
 * Carries a ready-made ExpandoObject and hands it out as the request content. RequestJsons.Create
 * builds one of these for any payload that is not already a RequestJson.
 */
using System.Dynamic;
using System.Text;
namespace UniversalMigrator.Connectivity.SimpleLaw;

public record DynamicRequestJson
  : RequestJson
{
  #region Properties

  public ExpandoObject Content
  {
    get;
    init;
  } = default!;

  #endregion

  #region Methods

  /// <summary>
  /// Returns the stored instance itself rather than building a new one, so a null Content yields
  /// null content.
  /// </summary>
  protected override ExpandoObject? GetNextContent()
  {
    return Content;
  }

  public override string ToString()
  {
    var Builder = new StringBuilder();
    Builder.Append(nameof(DynamicRequestJson));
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

    Builder.Append(nameof(Content));
    Builder.Append($" = ");
    Builder.Append(Content);
    return true;
  }

  #endregion
}
