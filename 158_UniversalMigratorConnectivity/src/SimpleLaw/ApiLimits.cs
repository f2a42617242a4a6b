/*
 * Supplies a fixed, read-only Take value of 1000.
 */
namespace UniversalMigrator.Connectivity.SimpleLaw;

public static class ApiLimits
{
  #region Properties

  public static int Take
  {
    get;
  } = 1000;

  #endregion
}
