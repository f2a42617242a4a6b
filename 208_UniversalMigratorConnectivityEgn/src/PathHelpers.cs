namespace UniversalMigrator.Connectivity.Egnyte;

/// <summary>
/// Paths of the file system the file endpoints take.
/// </summary>
internal static class PathHelpers
{
  /// <summary>
  /// The top of the file system, whose listing holds the shared and private folders.
  /// </summary>
  public static string GetRootPath() => "/";
}
