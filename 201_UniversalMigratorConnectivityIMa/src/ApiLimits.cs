/*
 * Fixed maximum lengths for custom descriptions, custom keys and document comments.
 */
namespace UniversalMigrator.Connectivity.IManageWork;

public static class ApiLimits
{
  public static int Custom_Descrption_Length { get; } = 254;
  public static int Custom_Key_Length { get; } = 32;
  public static int Document_Comment_Length { get; } = 8000;
}
