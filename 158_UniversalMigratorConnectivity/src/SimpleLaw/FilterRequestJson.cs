/*
 * A request body that carries an arbitrary object under a single "Content" property.
 * GetNextContent passes Content to RequestJsons.Create and reads the result's content as an
 * ExpandoObject. It then nests that content under "Content" in a fresh object. ToString and
 * PrintMembers give the record-style text.
 */
using System.Dynamic;
using System.Text;

namespace UniversalMigrator.Connectivity.SimpleLaw;

/// <summary>
/// Structure with settings public to a feed whose response to GET is GetResponseJson.
/// </summary>
public record FilterRequestJson : RequestJson {
  public object Content {
    get;
    init;
  } = default!;

  /// <summary>
  /// Yields null if Content is null or its converted content is null. Otherwise it yields a new
  /// object with exactly one property, "Content".
  /// </summary>
  protected override ExpandoObject? GetNextContent() =>
    Content is { } ObletPropertyAccess
    && RequestJsons
      .Create(ObletPropertyAccess)
      .GetContent<ExpandoObject>()
      is { } MemberContent
      ? new ExpandoObject().AddProperty(MemberContent, nameof(Content))
      : null;

  public override string ToString() {
    StringBuilder Builder = new();
    _ = Builder.Append(nameof(FilterRequestJson));
    _ = Builder.Append(" { ");
    if (PrintMembers(Builder)) _ = Builder.Append(' ');
    _ = Builder.Append('}');
    return Builder.ToString();
  }
  protected override bool PrintMembers(StringBuilder builder) {
    // Returns true in every case, so ToString always puts a space before the closing brace.
    if (base.PrintMembers(builder)) _ = builder.Append(", ");
    _ = builder.Append("Content = ");
    _ = builder.Append (Content);
    return true;
  }
}
