/*
 * Caches the root path, computed once when the class is first used.
 */
namespace UniversalMigrator.Connectivity.Egnyte;

public static class DocumentContentJsons
{
  public static string RootPath { get; } = PathHelpers.GetRootPath();
}
