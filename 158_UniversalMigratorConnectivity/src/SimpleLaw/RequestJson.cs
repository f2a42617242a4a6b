using System.Dynamic;
using System.Text;
namespace UniversalMigrator.Connectivity.SimpleLaw;

/// <summary>
/// Base body: an empty object. Derived records add their fields to it.
/// </summary>
public record RequestJson
  : DisplayRecord,
    ICustomContent<ExpandoObject?>
{
  #region Methods

  protected virtual ExpandoObject? GetNextContent()
  {
    return
      new ExpandoObject();
  }

  /// <summary>
  /// Explicit interface member that forwards to the protected virtual, so the override in each
  /// derived record is the one that runs.
  /// </summary>
  object? ICustomContent<ExpandoObject?>.GetNextContent()
  {
    return
      GetNextContent();
  }

  /// <summary>
  /// A null input stays null; any other value becomes its UTC DateTime.
  /// </summary>
  protected static DateTime? UtcDateTimeConverter(DateTimeOffset? Input)
  {
    return
      Input switch
      {
        DateTimeOffset Input2 =>
          Input2.UtcDateTime,
        _ =>
          default(DateTime?)
      };
  }

  protected static string EnumConverter<T>(T Input)
    where T : Enum
  {
    return $"{Input}";
  }

  /// <summary>
  /// Maps false to "External" and true to "Internal".
  /// </summary>
  protected static string YesNoBooleanConverter(bool Input)
  {
    return Input switch
    {
      false =>
        "External",
      true =>
        "Internal"
    };
  }

  public override string ToString()
  {
    var Builder = new StringBuilder();
    Builder.Append(nameof(RequestJson));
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
    return
      base.PrintMembers(Builder);
  }

  #endregion
}
