/*
 * Wraps any payload so that its content goes out nested under a single Content property. The
 * payload passes through RequestJsons.Create, which returns a RequestJson unchanged, so an
 * existing request keeps its own content building.
 */
using System.Dynamic;
using System.Text;
namespace UniversalMigrator.Connectivity.SimpleLaw;

public record DataRequestJson
  : RequestJson
{
  #region Properties

  public object Content
  {
    get;
    init;
  } = default!;

  #endregion

  #region Methods

  /// <summary>
  /// Returns null when Content is null. Otherwise the wrapped request's content becomes the value
  /// of a property named Content, for example an IdRequestJson with Id 5 gives an object whose
  /// Content member holds Id 5.
  /// </summary>
  protected override ExpandoObject? GetNextContent()
  {
    ExpandoObject Result = null;
    var ContentCustomContent = Content;
    if (ContentCustomContent is not null)
    {
      var ContentExpando =
        RequestJsons.Create(ContentCustomContent)
          .GetContent();
      Result =
        new ExpandoObject()
          .AddProperty(ContentExpando, nameof(Content));
    }
    return Result;
  }

  /// <summary>
  /// PrintMembers here always returns true, so the text always ends with a space before the closing
  /// brace.
  /// </summary>
  public override string ToString()
  {
    var Builder = new StringBuilder();
    Builder.Append(nameof(DataRequestJson));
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
