/*
 * Builds paging content from a Skip offset and a Take count. RequestJsons.GetPage derives both
 * values from a page number and a page size.
 */
using System.Dynamic;
using System.Text;
namespace UniversalMigrator.Connectivity.SimpleLaw;

public record PageRequestJson
  : RequestJson
{
  #region Properties

  public required int Skip
  {
    get;
    init;
  } = default!;

  public required int Take
  {
    get;
    init;
  } = default!;

  #endregion

  #region Methods

  /// <summary>
  /// Adds Skip first and then Take, for example Skip 100 and Take 50 for the third page of 50.
  /// </summary>
  protected override ExpandoObject? GetNextContent()
  {
    return
      new ExpandoObject()
        .AddProperty(Skip, nameof(Skip))
        .AddProperty(Take, nameof(Take));
  }

  public override string ToString()
  {
    var Builder = new StringBuilder();
    Builder.Append(nameof(PageRequestJson));
    Builder.Append(" { ");
    if (PrintMembers(Builder))
    {
      Builder.Append(' ');
    }

    Builder.Append('}');
    return Builder.ToString();
  }

  /// <summary>
  /// Both ints are printed with ToString, which gives text such as Skip = 100, Take = 50.
  /// </summary>
  protected override bool PrintMembers(StringBuilder Builder)
  {
    var InheritedPrint = base.PrintMembers(Builder);
    if (InheritedPrint)
    {
      Builder.Append(", ");
    }

    Builder.Append(nameof(Skip));
    Builder.Append($" = ");
    Builder.Append(Skip.ToString());
    Builder.Append(", ");
    Builder.Append(nameof(Take));
    Builder.Append($" = ");
    Builder.Append(Take.ToString());
    return true;
  }

  #endregion
}
