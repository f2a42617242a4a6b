namespace UniversalMigrator.Extract.LawLogix.Legacy;

/// <summary>
/// Maps numeric table codes from the legacy database to known table kinds.
/// </summary>
internal static class Tables
{
  /// <summary>
  /// Maps an incoming number to a <see cref="Table"/> instance.
  /// Returns <see cref="Table.Unknown"/> if no matching value is found.
  /// </summary>
  /// <param name="Input">Number to map.</param>
  /// <returns>An instance value.</returns>
  public static Table Parse(
    long Input)
    => Input switch
    {
      37L => Table.Con,
      14L => Table.Fnl,
      61L => Table.Fom,
      35L => Table.Frm,
      54L => Table.I_129F,
      273L => Table.Interpreter,
      38L => Table.Pro,
      _ => Table.Unknown,
    }
  ;
}
